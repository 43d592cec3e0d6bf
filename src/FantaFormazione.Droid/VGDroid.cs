using System.Collections.Generic;
using FantaFormazione.Droid;
using Xamarin.InAppBilling;

namespace FantaFormazione
{
    class VGDroid
    {
        public static InfoWebClass InfoWeb = new InfoWebClass();

        //permessi a runtime richiesti dal manifest
        public static string[] PermissionsFF = new string[] { "android.permission.READ_EXTERNAL_STORAGE", "android.permission.WRITE_EXTERNAL_STORAGE" };

        public static IList<Product> InAppProductsDisponibili;
        public static IList<Purchase> InAppProductsAcquistati;

        //chiave pubblica del Play Store: non disponibile
        public static byte[] Base64PublicKey = new byte[] { };
    }
}
