/*
 * Downloads and shows Televideo page images in three modes: live score, tabellini and classifica.
 * A mode button stores the mode in TelevideoRAI.TipoPagina and calls StartThrImage, which runs
 * UpdateImages on a new thread. Meanwhile a 100 ms timer copies TelevideoRAI.ProgressMess into a
 * progress dialog until thrInRun turns false. When the download ends, Update shows the first image
 * and resets index, and tapping the image steps through the downloaded pages, wrapping at the end.
 * OnStart redisplays images TelevideoRAI already holds without downloading.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Timers;
using System.Threading;

namespace FantaFormazione
{
    [Activity(Label = "frmTelevideo",ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class frmTelevideo : Activity
    {
        private ImageView image;
        /// <summary>
        /// Position in the current mode's image list; Update resets it to 0 and the page-change
        /// methods wrap it into range.
        /// </summary>
        private int index;
        /// <summary>
        /// Polls the download state every 100 ms while a thread runs; it stops itself once thrInRun
        /// is false.
        /// </summary>
        private System.Timers.Timer Tupd;
        ProgressDialog ProgressWait;
        private string thrMess = "";

        private TextView tHelp1;
        private TextView tHelp2; 

        /// <summary>
        /// Page numbers passed as a list to TelevideoRAI.GetImages in live score mode.
        /// </summary>
        private List<int> pagine;
        private List<int> pagineClasProxTurno;

        private Thread thr;
        /// <summary>
        /// Set true before a download thread starts and false when UpdateImages ends, whether or
        /// not it threw; the timer reads it to know when to stop.
        /// </summary>
        bool thrInRun;
        int thrTent;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.Title = "Televideo RAI";

            SetContentView(Resource.Layout.frmTelevideo);
            // Filled with the nine consecutive page numbers 220 to 228.
            pagine = new List<int>();
            pagine.Add(220);
            pagine.Add(221);
            pagine.Add(222);
            pagine.Add(223);
            pagine.Add(224);
            pagine.Add(225);
            pagine.Add(226);
            pagine.Add(227);
            pagine.Add(228);

            tHelp1 = FindViewById<TextView>(Resource.Id.textHelp1);
            tHelp2 = FindViewById<TextView>(Resource.Id.textHelp2);


            Button btnLive = FindViewById<Button>(Resource.Id.btnLiveScore);
            btnLive.Click += LiveScore_Click;

            Button btnTab = FindViewById<Button>(Resource.Id.btnTabellini);
            btnTab.Click += Tabellini_Click;

            Button btnClass = FindViewById<Button>(Resource.Id.btnClassifica);
            btnClass.Click += Classifica_Click;

            Button btnHelp = FindViewById<Button>(Resource.Id.btnHelp);
            btnHelp.Click += Help_Click;
            
            image = FindViewById<ImageView>(Resource.Id.imgTelevideo);
            image.Click += Change_Click;

            // Created stopped; StartThrImage starts it for each download.
            Tupd = new System.Timers.Timer(100);
            Tupd.Elapsed += Tupd_Elapsed;

            // our progress dialog
            ProgressWait = new ProgressDialog(this);
            // set some properties - can we cancel it?
            ProgressWait.SetCancelable(true);
            ProgressWait.SetTitle("Prego attendere");
            ProgressWait.SetMessage("Aggiornamento...");
            // An indeterminate spinner, so the only progress shown is the message UpdateWait
            // copies in.
            ProgressWait.SetProgressStyle(ProgressDialogStyle.Spinner);
            ProgressWait.Indeterminate = true;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Shows whatever TelevideoRAI already holds for the stored mode, at the current index
            // for the two list modes; nothing is downloaded here.
            switch(TelevideoRAI.TipoPagina)
            {
                case TvTipoPagina.Tabellini:
                AggiornaImmagineTabellini();
                break;
                case TvTipoPagina.Classifica:
                AggiornaImmagineClassifica();
                break;
                case TvTipoPagina.LiveScore:
                AggiornaImmagineLiveScore();
                break;

            }

        }
        /// <summary>
        /// Each mode button hides both help labels, stores its mode and starts a fresh download.
        /// </summary>
        protected void LiveScore_Click(object sender, System.EventArgs e)
        {
            if(tHelp1.Visibility == Android.Views.ViewStates.Visible)
                tHelp1.Visibility = Android.Views.ViewStates.Gone;
            if (tHelp2.Visibility == Android.Views.ViewStates.Visible)
                tHelp2.Visibility = Android.Views.ViewStates.Gone;

            TelevideoRAI.TipoPagina = TvTipoPagina.LiveScore;
            StartThrImage();
        }

        protected void Tabellini_Click(object sender, System.EventArgs e)
        {
            if (tHelp1.Visibility == Android.Views.ViewStates.Visible)
                tHelp1.Visibility = Android.Views.ViewStates.Gone;
            if (tHelp2.Visibility == Android.Views.ViewStates.Visible)
                tHelp2.Visibility = Android.Views.ViewStates.Gone;

            TelevideoRAI.TipoPagina = TvTipoPagina.Tabellini;
            StartThrImage();
        }

        protected void Classifica_Click(object sender, System.EventArgs e)
        {
            if (tHelp1.Visibility == Android.Views.ViewStates.Visible)
                tHelp1.Visibility = Android.Views.ViewStates.Gone;
            if (tHelp2.Visibility == Android.Views.ViewStates.Visible)
                tHelp2.Visibility = Android.Views.ViewStates.Gone;

            TelevideoRAI.TipoPagina = TvTipoPagina.Classifica;
            StartThrImage();
        }

        /// <summary>
        /// Toggles each label on its own; since mode buttons hide both, the two normally show and
        /// hide together.
        /// </summary>
        protected void Help_Click(object sender, System.EventArgs e)
        {
            if (tHelp1.Visibility == Android.Views.ViewStates.Visible)
                tHelp1.Visibility = Android.Views.ViewStates.Gone;
            else
                tHelp1.Visibility = Android.Views.ViewStates.Visible;

            if (tHelp2.Visibility == Android.Views.ViewStates.Visible)
                tHelp2.Visibility = Android.Views.ViewStates.Gone;
            else
                tHelp2.Visibility = Android.Views.ViewStates.Visible;
        }

        /// <summary>
        /// Steps back one page in the current mode.
        /// </summary>
        protected void Indietro_Click(object sender, System.EventArgs e)
        {
            CambiaPagIndietro();
        }

        protected void Avanti_Click(object sender, System.EventArgs e)
        {
            CambiaPagAvanti();
        }

        /// <summary>
        /// Tapping the image advances to the next page.
        /// </summary>
        protected void Change_Click(object sender, System.EventArgs e)
        {
            CambiaPagAvanti();
        }

        /// <summary>
        /// Runs on a timer thread, so the dialog text is changed through RunOnUiThread.
        /// </summary>
        protected void Tupd_Elapsed(object o, ElapsedEventArgs args)
        {
            if(thrInRun == false)
            {
                Tupd.Stop();
                ProgressWait.Dismiss();
                return;
            }

            RunOnUiThread(() => UpdateWait());   //update your UI here.     
        }     

        /// <summary>
        /// Wraps forward: with 3 tabellini images and index 2, index becomes 3, which is above
        /// Count - 1 = 2, so it returns to 0. Classifica has no case, so index changes but the
        /// image does not.
        /// </summary>
        private void CambiaPagAvanti()
        {
            index++;

            switch(TelevideoRAI.TipoPagina)
            {
                case TvTipoPagina.Tabellini:
                    if (index > TelevideoRAI.Immagini206.Count - 1)
                        index = 0;
                    AggiornaImmagineTabellini();
                    break;
                case TvTipoPagina.LiveScore:
                    if (index > TelevideoRAI.Immagini220.Count - 1)
                        index = 0;
                    AggiornaImmagineLiveScore();
                    break;

                    
            }      
        }

        /// <summary>
        /// Wraps backward: from index 0, index becomes -1 and is set to Count - 1, the last image.
        /// </summary>
        private void CambiaPagIndietro()
        {
            index--;
            switch(TelevideoRAI.TipoPagina)
            {
                case TvTipoPagina.Tabellini:
                    if (index < 0)
                        index = TelevideoRAI.Immagini206.Count - 1;
                    AggiornaImmagineTabellini();
                    break;
                case TvTipoPagina.LiveScore:
                    if (index < 0)
                        index = TelevideoRAI.Immagini220.Count- 1;
                    AggiornaImmagineLiveScore();
                    break;
            }           
        }

        private void AggiornaImmagineTabellini()
        {
            // ElementAtOrDefault gives null when index is out of range, as with an empty list, and
            // then the shown image is left unchanged.
            var imgP = TelevideoRAI.Immagini206.ElementAtOrDefault(index);
            if(imgP != null)
            {             
                Android.Graphics.Bitmap b = Android.Graphics.BitmapFactory.DecodeByteArray(imgP, 0, imgP.Length);
                image.SetImageBitmap(b);
            }           
        }

        private void AggiornaImmagineLiveScore()
        {
            var imgP = TelevideoRAI.Immagini220.ElementAtOrDefault(index);
            if (imgP != null)
            {
                Android.Graphics.Bitmap b = Android.Graphics.BitmapFactory.DecodeByteArray(imgP, 0, imgP.Length);
                image.SetImageBitmap(b);
            }
        }

        /// <summary>
        /// Classifica is a single image, so index plays no part.
        /// </summary>
        private void AggiornaImmagineClassifica()
        {
            var imgP = TelevideoRAI.ImmaginePagina;
            if (imgP != null)
            {
                Android.Graphics.Bitmap b = Android.Graphics.BitmapFactory.DecodeByteArray(imgP, 0, imgP.Length);
                image.SetImageBitmap(b);
            }
        }

        /// <summary>
        /// The old timer and thread are stopped first so that only one download is tracked.
        /// thrInRun is set before the timer starts, so the first tick does not stop the timer and
        /// dismiss the dialog at once.
        /// </summary>
        private void StartThrImage()
        {
            Tupd.Stop();
            StopThrInfo();
            thrInRun = true;
            Tupd.Start();
            ProgressWait.Show();
            thr = new Thread(UpdateImages); //Actual thread
            thr.Start();
        }

        private void StopThrInfo()
        {
            if (thr != null)
            {
                thr.Abort();
                thr = null;
            }
        }

        /// <summary>
        /// Tabellini and Classifica pass their mode's enum value as an int, while live score passes
        /// the page list. Errors are shown as a short toast on the UI thread. thrInRun is cleared
        /// after the try/catch in either case, and the timer notices within 100 ms.
        /// </summary>
        private async void UpdateImages()
        {
            try
            {
                switch(TelevideoRAI.TipoPagina)
                {
                    case TvTipoPagina.Tabellini:
                        await TelevideoRAI.GetImages((int)TvTipoPagina.Tabellini);
                        break;
                    case TvTipoPagina.Classifica:
                        await TelevideoRAI.GetImage((int)TvTipoPagina.Classifica);
                        break;
                    case TvTipoPagina.LiveScore:
                        await TelevideoRAI.GetImages(pagine);
                        break;

                }

                // Update changes views, so it must run on the UI thread.
                RunOnUiThread(() => Update());
            }
            catch(Exception ex)
            {
                RunOnUiThread(() => Toast.MakeText(this, ex.Message, ToastLength.Short).Show());
            }
            
            thrInRun = false;
        }

        /// <summary>
        /// Resets index to 0 and shows the first image of the new set; if the list is empty or the
        /// classifica image is null, the previous image stays.
        /// </summary>
        private void Update()
        {
            index = 0;
            byte[] imgP = null;
            switch(TelevideoRAI.TipoPagina)
            {
                case TvTipoPagina.Tabellini:
                    if (TelevideoRAI.Immagini206.Count > 0)
                        imgP = TelevideoRAI.Immagini206[0];
                    break;
                case TvTipoPagina.Classifica:
                    if (TelevideoRAI.ImmaginePagina != null)
                        imgP = TelevideoRAI.ImmaginePagina;
                    break;
                case TvTipoPagina.LiveScore:
                    if (TelevideoRAI.Immagini220.Count > 0)
                        imgP = TelevideoRAI.Immagini220[0];
                    break;

            }
                        
            if (imgP != null)
            {
                Android.Graphics.Bitmap b = Android.Graphics.BitmapFactory.DecodeByteArray(imgP, 0, imgP.Length);
                image.SetImageBitmap(b);
            }
           
        }

        /// <summary>
        /// Called on the UI thread at each timer tick while a download runs.
        /// </summary>
        private void UpdateWait()
        {
            ProgressWait.SetMessage(TelevideoRAI.ProgressMess);
        }
    }
}
