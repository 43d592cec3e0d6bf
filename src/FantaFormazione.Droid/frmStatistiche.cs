/*
 * Lists statistics for the player in VG.Team.PlayerInRun. The adapter is rebuilt in each OnStart,
 * so the list follows the current player whenever the screen is shown again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using LicenseVerificationLibrary;

namespace FantaFormazione
{
    [Activity(Label = "StatPlayer",ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class StatPlayer : Activity
    {
        private ListView listView;

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
            SetContentView (Resource.Layout.StatPlayer);

            this.Title = "Statistiche";
            listView = FindViewById<ListView>(Resource.Id.listStat);
        }

		protected override void OnStart ()
		{
			base.OnStart ();
			// Data is fetched anew on every start, not only in OnCreate.
			listView.Adapter = new StatistAdapter(this, StatisticheManager.GetStatByPlayer(VG.Team.PlayerInRun));
		}


    }
}
