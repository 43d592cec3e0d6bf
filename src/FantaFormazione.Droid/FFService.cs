/*
 * Runs a one-second timer that posts a reminder notification once the time in PrimoAnticipo is
 * less than one hour and one second away. Each tick first refreshes PrimoAnticipo from
 * VG.CalendarioMan, then compares it with the clock. IconaGiaVisualizzata lets the reminder fire
 * once per upcoming time and is cleared when that time has passed.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using System.Timers;

using Android.Widget;

namespace FantaFormazione
{
    [Service]
    public class FFService : Service
    {
        private Timer _timer;
        private bool PrimaVoltaAggiornato;

        private TimeSpan Ricordatelo = new TimeSpan(1, 0, 1);
        private DateTime ProxAggiornam = DateTime.Now;

        /// <summary>
        /// Starts a week in the past, so no reminder can fire until a real time has been copied in.
        /// </summary>
        private DateTime PrimoAnticipo = DateTime.Now.AddDays(-7);

        bool IconaGiaVisualizzata = false;

        DateTime fired;

        public override void OnStart(Intent intent, int startId)
        {
            base.OnStart(intent, startId);
            fired = DateTime.Now.AddSeconds(8);
          
            // A repeated start replaces the running timer instead of adding a second one.
            if (_timer != null) _timer.Dispose();
            _timer = new Timer(1000);
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            _timer.Enabled = true;

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            _timer.Dispose();
        }

        private void ShowNotification()
        {
            Intent resultIntent = new Intent(this, typeof(MainActivity));
            TaskStackBuilder stackBuilder = TaskStackBuilder.Create(this);
            stackBuilder.AddParentStack(Java.Lang.Class.FromType(typeof(MainActivity)));
            stackBuilder.AddNextIntent(resultIntent);
            PendingIntent resultPendingIntent =
               stackBuilder.GetPendingIntent(0, PendingIntentFlags.UpdateCurrent);

            Notification notification = new Notification.Builder(this)
                .SetContentTitle("FantaFormazione PRO")
                .SetContentText("Attenzione! Fra un'ora ha inizio il primo anticipo di questa giornata!")
                .SetSmallIcon(Resource.Drawable.ic_launcher)
                .SetDefaults(NotificationDefaults.Sound | NotificationDefaults.Vibrate)
                .SetContentIntent(resultPendingIntent)
                .SetAutoCancel(true)
                .Build();

            var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
            // The fixed id 0 makes each new reminder replace any earlier one that is still shown.
            notificationManager.Notify(0, notification);
        }

        private void CheckAnticipo()
        {
            // A missing calendar or a DateTime.MinValue leaves the previous PrimoAnticipo in
            // place.
            if (VG.CalendarioMan != null && VG.CalendarioMan.DataOraPrimoAnticipo != DateTime.MinValue)
                PrimoAnticipo = VG.CalendarioMan.DataOraPrimoAnticipo;
		}

		/// <summary>
		/// Runs on a thread-pool thread every second. Example: at 20:00:00 with PrimoAnticipo at
		/// 21:00:00 the gap is 1:00:00, which is below 1:00:01, so the notification is shown and
		/// the flag is set.
		/// </summary>
		protected void _timer_Elapsed(Object o, ElapsedEventArgs args)
        {
            CheckAnticipo();
            if (PrimoAnticipo > DateTime.Now)
            {
                if ((PrimoAnticipo - DateTime.Now) < Ricordatelo && !IconaGiaVisualizzata)
                {
                    IconaGiaVisualizzata = true;
                    ShowNotification();
                }
            }
            else
            {
                IconaGiaVisualizzata = false;
            }
            
        }
        
        public override IBinder OnBind(Intent intent)
        {
            // Returning null means no client can bind, so the service runs only when started.
            return null;
        }

    }
}
