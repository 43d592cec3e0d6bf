/*
 * Starts FFService once Android reports that the device has finished booting, so the reminder
 * timer runs without the user opening the app.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace FantaFormazione
{
    [BroadcastReceiver]
    [IntentFilter(new[] { Android.Content.Intent.ActionBootCompleted })]
    public class BootReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // The filter registers only boot completion, but the action is still checked before
            // the service is started.
            if (intent.Action == Android.Content.Intent.ActionBootCompleted)
            {
                Intent serviceIntent = new Intent(context, typeof(FantaFormazione.FFService));
                serviceIntent.AddFlags(ActivityFlags.NewTask);                   
                context.StartService(serviceIntent);
            }    
        }
    }
}
