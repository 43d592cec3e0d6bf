/*
 * Writes a fixed string under the key PrefName in the private shared preferences file
 * FantaFormazione, and reads that key back with null as the default when it is absent.
 */
using System;
using Environment = System.Environment;

using Android.App;
using Android.Content;

namespace FantaFormazione.Droid
{
    class FileDroid
    {
        public void SaveSet()
        {
            var prefs = Application.Context.GetSharedPreferences("FantaFormazione", FileCreationMode.Private);
      
            var prefEditor = prefs.Edit();
            prefEditor.PutString("PrefName", "Some value");
            prefEditor.Commit();
        }

        public void RetrieveSet()
        {
            var prefs = Application.Context.GetSharedPreferences("FantaFormazione", FileCreationMode.Private);
            string savedText = prefs.GetString("PrefName", null);

        }

    }
}
