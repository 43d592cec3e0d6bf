/*
 * An activity with no layout; OnCreate only calls the base implementation.
 */
using Android.App;
using Android.Views;
using Android.OS;
using Android.Widget;

namespace FantaFormazione
{
    [Activity (Label = "frmTestPage")]		
	public class frmTestPage : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}
	}
}
