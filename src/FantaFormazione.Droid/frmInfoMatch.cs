/*
 * frmInfoMatch shows up to ten match buttons and lets the user move VG.IncontroInRun through
 * VG.IncontriLista. When the list is empty it loads it on a worker thread, while a 100 ms timer
 * updates a progress dialog and waits for the worker to clear thrInRun. frmLoading is the launcher
 * activity. On Android M and later it first gets the permissions in VGDroid.PermissionsFF. InitApp
 * then starts FFService for the Pro version and awaits VG.InitAll. After that it calls
 * VGDroid.InfoWeb.UpdateLista, opens MainActivity and finishes.
 */
using System;
using System.Timers;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.InAppBilling;

namespace FantaFormazione
{
    //-----------------------------------------------------------------------------------------------------------------
    [Activity (Label = "frmInfoMatch", ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape)]
    public partial class frmInfoMatch : Activity
    {
        /// <summary>
        /// A cancelable spinner. StartThrInfo shows it and Tupd_Elapsed dismisses it once the
        /// worker clears thrInRun.
        /// </summary>
        private ProgressDialog ProgressWait;

        /// <summary>
        /// Elapsed fires on a thread-pool thread every 100 ms, so UI work from its handler goes
        /// through RunOnUiThread.
        /// </summary>
        private System.Timers.Timer Tupd;
        /// <summary>
        /// Written by the worker thread and shown on the UI thread by UpdateWait and UpdateBtns.
        /// </summary>
        private string ProgressMess = "";

        private Button btnM1;
        private Button btnM2;
        private Button btnM3;
        private Button btnM4;
        private Button btnM5;
        private Button btnM6;
        private Button btnM7;
        private Button btnM8;
        private Button btnM9;
        private Button btnM10;

        private Thread thrInfo = null;
        /// <summary>
        /// Set true before the worker starts and false by the worker once UpdateProbFormaz returns.
        /// Tupd_Elapsed polls this flag to know when loading is done.
        /// </summary>
        private bool thrInRun = false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.frmInfoMatch);

            this.Title = "Ultime dai campi";

            btnM1 = this.FindViewById<Button>(Resource.Id.btnM1);
            // Each Tag holds the 1-based position of its match. BtnMatch_Click subtracts 1 to
            // index IncontriLista.
            btnM1.Tag = 1;
            btnM2 = this.FindViewById<Button>(Resource.Id.btnM2);
            btnM2.Tag = 2;
            btnM3 = this.FindViewById<Button>(Resource.Id.btnM3);
            btnM3.Tag = 3;
            btnM4 = this.FindViewById<Button>(Resource.Id.btnM4);
            btnM4.Tag = 4;
            btnM5 = this.FindViewById<Button>(Resource.Id.btnM5);
            btnM5.Tag = 5;
            btnM6 = this.FindViewById<Button>(Resource.Id.btnM6);
            btnM6.Tag = 6;
            btnM7 = this.FindViewById<Button>(Resource.Id.btnM7);
            btnM7.Tag = 7;
            btnM8 = this.FindViewById<Button>(Resource.Id.btnM8);
            btnM8.Tag = 8;
            btnM9 = this.FindViewById<Button>(Resource.Id.btnM9);
            btnM9.Tag = 9;
            btnM10 = this.FindViewById<Button>(Resource.Id.btnM10);
            btnM10.Tag = 10;

            btnM1.Click += BtnMatch_Click;
            btnM2.Click += BtnMatch_Click;
            btnM3.Click += BtnMatch_Click;
            btnM4.Click += BtnMatch_Click;
            btnM5.Click += BtnMatch_Click;
            btnM6.Click += BtnMatch_Click;
            btnM7.Click += BtnMatch_Click;
            btnM8.Click += BtnMatch_Click;
            btnM9.Click += BtnMatch_Click;
            btnM10.Click += BtnMatch_Click;

            // Buttons beyond the number of entries keep their layout text. OnStart may overwrite
            // these captions from IncontriLista.
            List<string> incs = VG.CalendarioMan.GetPartite();

            if (incs.Count > 0)
                btnM1.Text = incs[0];
            if (incs.Count > 1)
                btnM2.Text = incs[1];
            if (incs.Count > 2)
                btnM3.Text = incs[2];
            if (incs.Count > 3)
                btnM4.Text = incs[3];
            if (incs.Count > 4)
                btnM5.Text = incs[4];
            if (incs.Count > 5)
                btnM6.Text = incs[5];
            if (incs.Count > 6)
                btnM7.Text = incs[6];
            if (incs.Count > 7)
                btnM8.Text = incs[7];
            if (incs.Count > 8)
                btnM9.Text = incs[8];
            if (incs.Count > 9)
                btnM10.Text = incs[9];

            Button btnPrev = this.FindViewById<Button>(Resource.Id.btnPrev);
            Button btnNext = this.FindViewById<Button>(Resource.Id.btnNext);
            btnPrev.Click += BtnPrev_Click;
            btnNext.Click += BtnNext_Click;

            // Created here but started only by StartThrInfo.
            Tupd = new System.Timers.Timer(100);
            Tupd.Elapsed += new ElapsedEventHandler(Tupd_Elapsed);

            ProgressWait = new ProgressDialog(this);
            // Cancelling hides the dialog only; the worker thread keeps running.
            ProgressWait.SetCancelable(true);
            ProgressWait.SetTitle("Prego attendere");
            ProgressWait.SetMessage("Caricamento...");
            ProgressWait.SetProgressStyle(ProgressDialogStyle.Spinner);
            ProgressWait.Indeterminate = true;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // An empty list is loaded from the web when connected. Otherwise the list already
            // loaded is shown with its first match selected.
            if (VG.IncontriLista.Count == 0)
            {
                bool conn = RDConnectivity.Connesso;
                if (conn)
                    StartThrInfo();
                else
                    Toast.MakeText(this, "Non connesso", ToastLength.Short).Show();
            }
            else
            {
                VG.IncontroInRun = VG.IncontriLista[0];

                if (VG.IncontriLista.Count > 0)
                    btnM1.Text = VG.IncontriLista[0].ToString();
                if (VG.IncontriLista.Count > 1)
                    btnM2.Text = VG.IncontriLista[1].ToString();
                if (VG.IncontriLista.Count > 2)
                    btnM3.Text = VG.IncontriLista[2].ToString();
                if (VG.IncontriLista.Count > 3)
                    btnM4.Text = VG.IncontriLista[3].ToString();
                if (VG.IncontriLista.Count > 4)
                    btnM5.Text = VG.IncontriLista[4].ToString();
                if (VG.IncontriLista.Count > 5)
                    btnM6.Text = VG.IncontriLista[5].ToString();
                if (VG.IncontriLista.Count > 6)
                    btnM7.Text = VG.IncontriLista[6].ToString();
                if (VG.IncontriLista.Count > 7)
                    btnM8.Text = VG.IncontriLista[7].ToString();
                if (VG.IncontriLista.Count > 8)
                    btnM9.Text = VG.IncontriLista[8].ToString();
                if (VG.IncontriLista.Count > 9)
                    btnM10.Text = VG.IncontriLista[9].ToString();
                RunOnUiThread(UpdateInfoM);
            }
        }        
        //---------------------------------------------------
        protected void BtnMatch_Click(object sender, EventArgs e)
        {
            // Example: btnM3 has Tag 3, giving idx 2. If the list has only two entries, or entry 2
            // has an empty home team name, only the toast is shown and the selection stays.
            Button button = sender as Button;
            int idx = -1;
            if (Int32.TryParse(button.Tag.ToString(), out idx))
            {
                idx = idx - 1;
                if (VG.IncontriLista.Count <= idx || VG.IncontriLista[idx].Casa.Nome == "")
                {
                    Toast.MakeText(this, "Informazioni non disponibili", ToastLength.Short).Show();
                    return;
                }

                VG.IncontroInRun = VG.IncontriLista[idx];
                RunOnUiThread(UpdateInfoM);
            }
        }
        //---------------------------------------------------
        protected void BtnPrev_Click(object sender, EventArgs e)
        {
            // Indice is used as the list position plus one. The previous match is at Indice - 2,
            // so Indice 3 selects element 1. Requiring Indice > 1 stops at the first match.
            if(VG.IncontriLista.Contains(VG.IncontroInRun) && VG.IncontroInRun.Indice > 1)
            {
                VG.IncontroInRun = VG.IncontriLista[VG.IncontroInRun.Indice - 2];
                RunOnUiThread(UpdateInfoM);
            }
        }
        //---------------------------------------------------
        protected void BtnNext_Click(object sender, EventArgs e)
        {
            // Indice itself is the index of the next element. Indice < Count keeps it in range, so
            // with 10 matches Indice 10 stays put.
            if (VG.IncontriLista.Contains(VG.IncontroInRun) && VG.IncontroInRun.Indice < VG.IncontriLista.Count)
            {
                VG.IncontroInRun = VG.IncontriLista[VG.IncontroInRun.Indice];
                RunOnUiThread(UpdateInfoM);
            }
        }

        //---------------------------------------------------
        protected void Tupd_Elapsed(object o, ElapsedEventArgs args)
        {
            // While the worker runs, each tick only refreshes the dialog text. The first tick
            // after thrInRun is cleared stops the timer and selects match 0 if any were loaded.
            if (!thrInRun)
            {
                Tupd.Stop();
                ProgressWait.Dismiss();
                if(VG.IncontriLista.Count > 0)
                {
                    VG.IncontroInRun = VG.IncontriLista[0];
                    RunOnUiThread(UpdateInfoM);
                }
            }
            else
                RunOnUiThread(UpdateWait);
        }
        //---------------------------------------------------
        private void UpdateWait()
        {
            ProgressWait.SetMessage(ProgressMess);
        }
        //---------------------------------------------------
        private void StartThrInfo()
        {
            // thrInRun is set true before the timer starts, so the first tick cannot see a stale
            // false and dismiss the dialog early.
            Tupd.Stop();
            StopThrInfo();
            thrInRun = true;
            Tupd.Start();

            ProgressWait.Show();

            thrInfo = new Thread(new ThreadStart(UpdateInfo));
            thrInfo.Start();
        }
        //---------------------------------------------------
        private void StopThrInfo()
        {
            if (thrInfo != null)
            {
                thrInfo.Abort();
                // Cleared so the next StartThrInfo creates a fresh thread.
                thrInfo = null;
            }
        }
        //---------------------------------------------------
        private void UpdateInfo()
        {
            try
            {
                ProgressMess = "Caricamento...";

                string error = "";
                // If this throws, the catch leaves thrInRun true. The timer then keeps refreshing
                // the dialog until the user cancels it.
                VGDroid.InfoWeb.UpdateProbFormaz(true, ref error);

                thrInRun = false;
                RunOnUiThread(UpdateBtns);
            }
            catch(Exception e) { }
        }
        //---------------------------------------------------
        private void UpdateBtns()
        {
            // Posted from the worker thread, so the final message is set on the UI thread.
            ProgressWait.SetMessage(ProgressMess);
        }
    }

    //-----------------------------------------------------------------------------------------------------------------
    [Activity(Label = "FantaFormazione", ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape, MainLauncher = true)]
    public class frmLoading : Activity
    {
        private System.Timers.Timer Tupd;
        private System.Timers.Timer Tinit;

        private ProgressBar PB;
        private TextView TV;

        /// <summary>
        /// Passed to RequestPermissions and matched again in OnRequestPermissionsResult.
        /// </summary>
        private const int REQUEST_CODE_ASK_MULTIPLE_PERMISSIONS = 124;

        private Thread thrInfo = null;
        private bool thrInRun = false;

        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.frmLoading);

            PB = this.FindViewById<ProgressBar>(Resource.Id.progBar);
            PB.Progress = 90;

            TV = this.FindViewById<TextView>(Resource.Id.txtLoading);
            TV.Text = "Attendi...";

            // Runtime permission requests exist only from Android M; below it, permissions are
            // granted at install and initialisation starts at once.
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
                await InitApp();
            else
                await GetPermissionApp();
        }
        //--------------------------------------------------------------
        protected override async void OnResume()
        {
            base.OnResume();
        }
        //--------------------------------------------------------------
        private async Task GetPermissionApp()
        {
            // Check for permissions
            bool needRequest = false;
            // The scan stops at the first permission not granted. The request then asks for the
            // whole array again.
            foreach (string curPermission in VGDroid.PermissionsFF)
            {
                if (CheckSelfPermission(curPermission) != Permission.Granted)
                {
                    needRequest = true;
                    break;
                }
            }

            // The request's answer arrives later in OnRequestPermissionsResult, which continues to
            // InitApp.
            if (needRequest)
                RequestPermissions(VGDroid.PermissionsFF, REQUEST_CODE_ASK_MULTIPLE_PERMISSIONS);
            else
                await InitApp();
        }

        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            switch (requestCode)
            {
                case REQUEST_CODE_ASK_MULTIPLE_PERMISSIONS:
                    {
                        // One denied permission finishes the activity without opening
                        // MainActivity. An empty grantResults array skips the loop and counts as
                        // granted.
                        bool ok = true;
                        foreach (Permission curPermission in grantResults)
                        {
                            if (curPermission != Permission.Granted)
                            {
                                ok = false;
                                break;
                            }
                        }
                        if (ok)
                            await InitApp();
                        else
                            Finish();
                        break;
                    }
            }
        }
        //-------------------------------------------------------------
        private async Task InitApp()
        {
            // Stage markers are appended as init goes on. A full run gives "START  - INIT - LIST
            // True - END", and a throw appends " - EX: " and the exception message after the last
            // stage reached.
            VG.DebugAvvio = "START ";
            // The service is started only for the Pro version, and only when no running service
            // has exactly that class name.
            if (VG.Vers == TipoVersione.Pro && !CheckRunningService("soltania.FantaFormazionePRO"))  
            {
                Intent Serv = new Intent(this, typeof(FFService));
                Serv.AddFlags(ActivityFlags.NewTask);
                StartService(Serv);
            }

            try
            {
                VG.DebugAvvio += " - INIT";
                await VG.InitAll();

                string error = "";
                bool listOk = VGDroid.InfoWeb.UpdateLista(ref error);
                VG.DebugAvvio += " - LIST " + listOk.ToString();
                VG.DebugAvvio += " - END";
            }
            catch(Exception e)
            {
                // A failure is only recorded, so MainActivity is opened whether init succeeded or
                // not.
                VG.DebugAvvio += " - EX: " + e.Message;
            }

            this.StartActivity(typeof(MainActivity));
            // Finishing removes the loading screen, so Back from MainActivity does not return
            // here.
            Finish();
        }
        //--------------------------------------------------------------
        private bool CheckRunningService(string servicename)
        {
            // int.MaxValue asks for every running service. The match is on exact class name
            // equality.
            IList<ActivityManager.RunningServiceInfo> RunningServices = ((ActivityManager)this.GetSystemService(Context.ActivityService)).GetRunningServices(int.MaxValue);

            for (int c = 0; c < RunningServices.Count; c++)
            {
                if (RunningServices[c].Service.ClassName == servicename)
                    return true;
            }
            return false;
        }
        //--------------------------------------------------------------
        protected void Tinit_Elapsed(object o, ElapsedEventArgs args)
        {
            // Stopping first makes this a one-shot tick. UpdateInfo2 is started without being
            // awaited.
            Tinit.Stop();
            UpdateInfo2();
        }
        //---------------------------------------------------
        protected void Tupd_Elapsed(object o, ElapsedEventArgs args)
        {
            // When VG.Aspetta is false, MainActivity is opened and this screen closes. Otherwise
            // the progress bar is refreshed on the UI thread.
            if (!VG.Aspetta)
            {
                Tupd.Stop();
                StartActivity(typeof(MainActivity));
                Finish();
            }
            else
                RunOnUiThread(UpdateProgBar);
        }
        //---------------------------------------------------
        private void UpdateProgBar()
        {
            // The text cycles "Attendi" → "Attendi." → "Attendi.." → "Attendi..." → "Attendi". The
            // "Attendi..." set in OnCreate becomes "Attendi" on the first tick.
            PB.Progress = VG.InitProgress;
            if (TV.Text == "Attendi" || TV.Text == "Attendi." || TV.Text == "Attendi..")
                TV.Text += ".";
            else
                TV.Text = "Attendi";
        }
        //---------------------------------------------------
        private void StartThrInfo()
        {
            // Same order as in frmInfoMatch: stop the timer and any old worker, then raise
            // thrInRun before the timer restarts.
            Tupd.Stop();
            StopThrInfo();
            thrInRun = true;
            Tupd.Start();

            thrInfo = new Thread(new ThreadStart(UpdateInfo));
            thrInfo.Start();
        }
        //---------------------------------------------------
        private void StopThrInfo()
        {
            if (thrInfo != null)
            {
                thrInfo.Abort();
                thrInfo = null;
            }
        }
        //---------------------------------------------------
        private async void UpdateInfo()
        {
            // As an async void thread body, the thread ends at the first await that has not
            // completed. Clearing thrInRun then runs as a continuation on another thread.
            try
            {
                await VG.InitAll();
                thrInRun = false;
            }
            catch
            {
            }
        }
        //---------------------------------------------------
        private async Task UpdateInfo2()
        {
            try
            {
                // Any exception from InitAll is dropped here.
                await VG.InitAll();
            }
            catch
            {
            }
        }
    }
}
