/*
 * Drives the app through the Device class as a user would. Start gives the app fresh storage and,
 * if asked, a Squadra1.team roster file. Launch clears the statics left by an earlier launch,
 * resets the device, opens frmLoading and requires MainActivity on top. Every touch helper then
 * pumps the queue until idle, so Screen already shows the result when a test reads it.
 */
using System.IO;
using System.Linq;
using Android;
using FantaFormazione;
using Xunit;

namespace FantaFormazione.Tests
{
    /// <summary>The device stand-in driven as a user would: the app started from its launcher icon, then touches.</summary>
    static class Phone
    {
        /// <summary>Nothing listens there: every download fails at once.</summary>
        public const string NoWeb = "http://127.0.0.1:9";

        /// <summary>A roster file to find at the start: "ID#Nome#Squadra#Valore#Ruolo#Posizione" a line.</summary>
        public static string[] Rosa =
        {
            "123#Krapikas T.#Sam#0#P#F", "161#Cerofolini M.#Fio#0#P#F",
            "204#Albiol R.#Nap#0#D#F", "206#Andreolli M.#Cag#0#D#F", "287#Gobbi M.#Chi#0#D#F", "295#Heurtaux T.#Ver#0#D#F", "424#Simic S.#Cro#0#D#F",
            "586#Magnanelli F.#Sas#0#C#F", "617#Rog M.#Nap#0#C#F", "668#Gerson#Rom#0#C#F", "672#Ilicic J.#Ata#0#C#F",
            "834#Parigini V.#Ben#0#A#F", "865#Dzeko E.#Rom#0#A#F",
        };
        // rows of Rosa on the main screen, with the four role titles
        public const int Krapikas = 1, Cerofolini = 2, Albiol = 4, Simic = 8, Ilicic = 13, Dzeko = 16;

        public static string Start(string web = NoWeb, string[] rosa = null)
        {
            string dir = Fresh.Storage();
            // Squadra1 is the roster a first start creates, so this file is loaded as the first
            // roster.
            if (rosa != null) File.WriteAllLines(Path.Combine(dir, VG.FantaFolder, "Squadra1.team"), rosa);
            Launch(web);
            return dir;
        }

        public static void Launch(string web = NoWeb)
        {
            VG.Team = null;
            TelevideoRAI.TipoPagina = TvTipoPagina.None;
            // Purchases recorded by an earlier test are cleared, so each launch starts without
            // any.
            Xamarin.InAppBilling.InAppBillingHandler.ClearPurchasesForTest();
            VGDroid.InAppProductsAcquistati = null;
            VGDroid.InAppProductsDisponibili = null;
            Device.Start();
            Device.InstalledPackages.Clear();
            Device.InstalledPackages.Add("com.whatsapp");
            // Downloads go to this address. With the default address nothing answers, so they fail
            // straight away.
            Device.WebServer = web;
            Device.Launch(typeof(frmLoading));
            Device.PumpIdle();
            // Fails if the loading screen did not hand over to the main screen.
            Assert.IsType<MainActivity>(Device.Top);
        }

        public static void Tap(string id) { Device.Tap(id); Device.PumpIdle(); }
        public static void Row(string list, int n) { Device.TapRow(list, n); Device.PumpIdle(); }
        /// <summary>
        /// true makes the tap a long press.
        /// </summary>
        public static void LongRow(string list, int n) { Device.TapRow(list, n, true); Device.PumpIdle(); }
        public static void Type(string id, string text) { Device.Type(id, text); Device.PumpIdle(); }
        public static void Press(string button) { Device.Press(button); Device.PumpIdle(); }
        public static void Back() { Device.Back(); Device.PumpIdle(); }

        public static string Screen { get { return Device.Screen(int.MaxValue); } }
        /// <summary>
        /// Null when no toast has been shown.
        /// </summary>
        public static string LastToast { get { return Device.Toasts.LastOrDefault(); } }

        /// <summary>A row of a list as the screen prints it.</summary>
        public static string RowText(string list, int n)
        {
            var lines = Screen.Split('\n');
            // If no list header matches, FindIndex returns -1 and the row search starts from the
            // first line. First throws when no row [n] follows.
            int at = System.Array.FindIndex(lines, l => l.Trim().StartsWith(list + " ListView"));
            return lines.Skip(at + 1).First(l => l.Trim().StartsWith("[" + n + "]")).Trim();
        }

        public static void NoCrash()
        {
            // Fails on any error the device recorded.
            Assert.Empty(Device.Errors);
        }
    }
}
