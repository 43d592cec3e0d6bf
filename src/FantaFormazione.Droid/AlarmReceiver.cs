/*
 * Turns a broadcast that carries "title" and "message" extras into a notification that opens
 * MainActivity when tapped. The message is the collapsed text and, through BigTextStyle, is shown
 * in full when the notification is expanded.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;


namespace FantaFormazione
{
    [BroadcastReceiver]
    public class AlarmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            string text=intent.GetStringExtra ("message");
            string title=intent.GetStringExtra ("title");

            Intent mainIntent = new Intent (context, typeof (MainActivity));
			// CancelCurrent with request code 0 cancels any earlier pending intent for the same
			// target before creating this one, so only the newest tap action is live.
			PendingIntent pendingMainIntent = PendingIntent.GetActivity (context, 0,mainIntent, PendingIntentFlags.CancelCurrent);
			
			NotificationManagerCompat notificationManager = NotificationManagerCompat.From (context);
			
			var bigText = new NotificationCompat.BigTextStyle ();
			bigText.BigText (text);
			
			Notification notify = new NotificationCompat.Builder (context)
				.SetContentIntent (pendingMainIntent)
				.SetSmallIcon (Resource.Drawable.ic_stat_Logo)
				.SetContentTitle (title)
				.SetContentText(text)
				.SetStyle (bigText)
				.SetWhen (Java.Lang.JavaSystem.CurrentTimeMillis ())
				.SetAutoCancel (true)
				.Build();
			
			// The id is always 0, so each alarm replaces the previous notification instead of
			// stacking a new one.
			notificationManager.Notify (0, notify);
        }

    }
}
