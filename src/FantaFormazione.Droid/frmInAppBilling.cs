/*
 * Shows the team's sorted players with their votes and weekly total, lets the user download votes,
 * edit one player's vote and share the score, and places vote downloads behind a subscription
 * bought through the in-app billing service. OnCreate wires the views and builds the billing
 * connection. OnStart connects it when online and rebuilds the list; once connected, the handler
 * stores the available and owned subscriptions in static fields on VGDroid. BtnUpdVoti_Click reads
 * those fields to choose between downloading votes and starting a purchase, and each path that
 * changes player data ends in Update, which refreshes the adapter and the totals.
 * ListaPlayerOrdinati is shared by the adapter, the click handlers, the edit-dialog callback and
 * the image renderer, so list positions map directly to players.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Environment = System.Environment;
using Android.Net;
using Android.Graphics;
using Xamarin.InAppBilling;

namespace FantaFormazione
{
    /// <summary>
    /// Derives from FragmentActivity so the vote-edit dialog can be shown through
    /// SupportFragmentManager.
    /// </summary>
    [Activity(Label = "frmInAppBilling", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class frmInAppBilling : FragmentActivity
    {
        /// <summary>
        /// Created in OnCreate, connected in OnStart only when the device is online, and
        /// disconnected in OnDestroy; its BillingHandler events are hooked only inside the
        /// OnConnected callback.
        /// </summary>
        InAppBillingServiceConnection _serviceConnection;
        private Android.Widget.ListView listViewTit;
        private TextView totale;
        private TextView modif;
        private TextView labmodif;
        /// <summary>
        /// Filled through ref by VG.Team.CreaListaPlayerOrdinati and CalcolaPunteggio. List-view
        /// positions index straight into it, so after any rebuild the adapter must be recreated or
        /// notified before the rows match the data again.
        /// </summary>
        private List<Player> ListaPlayerOrdinati;
        private int numP;
        private int numD;
        private int numC;
        private int numT;
        private int numA;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.InAppBiling);
            Title = "FantaVoti";


            // Short and long taps on a row pass the row position to the guarded ItemCliccato
            // handlers.
            listViewTit = FindViewById<ListView>(Resource.Id.listView1);
            listViewTit.ItemClick += OnListItemClick;
            listViewTit.ItemLongClick += OnListItemLongClick;
            FindViewById<Button>(Resource.Id.btnupdVoti).Click += BtnUpdVoti_Click;
            FindViewById<Button>(Resource.Id.btnAcquista).Click += BtnAcquista_Click;
            var btnRosaPrev = FindViewById<Button>(Resource.Id.btnRosaPrev);
            btnRosaPrev.Click += BtnRosaPrev_Click;
            // The previous and next roster buttons get handlers but start hidden, so they cannot
            // be tapped on this screen.
            btnRosaPrev.Visibility = ViewStates.Gone;
            var btnRosaNext = FindViewById<Button>(Resource.Id.btnRosaNext);
            btnRosaNext.Click += BtnRosaNext_Click;
            btnRosaNext.Visibility = ViewStates.Gone;

            totale = FindViewById<TextView>(Resource.Id.Totale);
            modif = FindViewById<TextView>(Resource.Id.Modif);
            labmodif = FindViewById<TextView>(Resource.Id.labModif);

            // The key bytes held by VGDroid are turned into a string with ASCII decoding, so the
            // stored bytes must be the ASCII characters of the base64 key that the connection
            // expects.
            var base64PublicKey = Encoding.ASCII.GetString(VGDroid.Base64PublicKey);
            _serviceConnection = new InAppBillingServiceConnection(this, base64PublicKey);
            // Connection-level billing errors are shown as a short toast with the error value and
            // its message.
            _serviceConnection.OnInAppBillingError += (error, message) =>
            {
                Toast.MakeText(this, error.ToString() + " " + message, ToastLength.Short).Show();
            };

            // Handler errors are hooked only after the service connects, because BillingHandler is
            // used only from here on. Inventory is awaited before purchases are loaded, so both
            // VGDroid lists are filled by the time this callback finishes.
            _serviceConnection.OnConnected += async () =>
            {
                _serviceConnection.BillingHandler.OnGetProductsError += (responseCode, ownedItems) =>
                {
                    Toast.MakeText(this, "Error getting products", ToastLength.Short).Show();
                };

                _serviceConnection.BillingHandler.OnInvalidOwnedItemsBundleReturned += (ownedItems) =>
                {
                    Toast.MakeText(this, "Invalid owned items bundle returned", ToastLength.Short).Show();
                };

                _serviceConnection.BillingHandler.OnProductPurchasedError += (responseCode, sku) =>
                {
                    Toast.MakeText(this, "Error purchasing item", ToastLength.Short).Show();
                };

                _serviceConnection.BillingHandler.OnPurchaseConsumedError += (responseCode, token) =>
                {
                    Toast.MakeText(this, "Error consuming previous purchase", ToastLength.Short).Show();
                };

                _serviceConnection.BillingHandler.InAppBillingProcesingError += (message) =>
                {
                    Toast.MakeText(this, "In app billing processing error " + message, ToastLength.Short).Show();
                };

                // Maps the purchase response code to an Italian message for the toast. Codes
                // outside 0–8 leave res empty, so the toast shows only the prefix.
                _serviceConnection.BillingHandler.BuyProductError += (responseCode, sku) =>
                {
                    string res = "";
                    switch (responseCode)
                    {
                        case 3:
                            res = "Prodotto non disponibile";
                            break;
                        case 5:
                            res = "Error23";
                            break;
                        case 6:
                            res = "Errore Generico";
                            break;
                        case 7:
                            res = "Già acquistato";
                            break;
                        case 8:
                            res = "Non acquistato";
                            break;
                        case 4:
                            res = "Prodotto non disponibile";
                            break;
                        case 0:
                            res = "OK";
                            break;
                        case 2:
                            res = "Servizione non disponibile";
                            break;
                        case 1:
                            res = "Utente eliminato";
                            break;
                    }
                    Toast.MakeText(this, "Risultato Acquisto: " + res, ToastLength.Short).Show();
                };

                // Fills VGDroid.InAppProductsDisponibili first; LoadPurchasedItems then fills
                // InAppProductsAcquistati, which BtnUpdVoti_Click checks to decide whether the
                // user may download votes.
                await GetInventory();

                LoadPurchasedItems();
            };
        }

        /// <summary>
        /// Re-entry guards for the row tap handlers; each is reset to true before its handler
        /// returns.
        /// </summary>
        bool GoEventShort = true;
        bool GoEventLong = true;

        protected override void OnStart()
        {
            base.OnStart();

            // Without connectivity the billing service is never connected, so the VGDroid product
            // lists keep whatever values they already had.
            if (RDConnectivity.Connesso)
            {
                _serviceConnection.Connect();
            }

            // Drops previously downloaded votes, then rebuilds the sorted player list and a new
            // adapter over it so the rows match the fresh list instance.
            VG.VotiLista = new List<VotoGiocatore>();
            VG.Team.CreaListaPlayerOrdinati(ref ListaPlayerOrdinati);
            listViewTit.Adapter = new VotoAdapter(this, ListaPlayerOrdinati);
            // "##0.0" always keeps one decimal and at least one integer digit: 72.5 gives "72.5"
            // and 0 gives "0.0".
            totale.Text = VG.Team.PunteggioSettimanale.ToString("##0.0");
        }

        protected override void OnDestroy()
        {
            // Disconnects only an open connection; when OnStart skipped Connect because the device
            // was offline, there is nothing to close.
            if (_serviceConnection != null && _serviceConnection.Connected)
            {
                _serviceConnection.Disconnect();
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Downloads votes and recalculates the score, either freely or, past the cutoff, only for
        /// users with an owned subscription. Otherwise it launches the purchase of the first
        /// available subscription. If both product lists are null or empty, the tap does nothing.
        /// </summary>
        protected async void BtnUpdVoti_Click(object sender, EventArgs e)
        {
            DateTime wDataFine = DateTime.Now;
            DateTime wDataData = new DateTime(2017, 10, 31);
            if (VG.Vers == TipoVersione.Pro)
            {
                wDataData = new DateTime(2017, 10, 31);
            }
            // The free path applies before the fixed cutoff or for the one coach name checked
            // here, whatever the version type.
            if (DateTime.Now < wDataData || (VG.NomeAllenatore == "AllenatoreProva01"))
            {
                await DownloadVoti();
                float wPunt = 0;
                // Any scoring exception is swallowed and wPunt stays 0, so a failed calculation
                // shows the same "votes not yet available" toast as an all-zero total.
                try
                {
                    wPunt = VG.Team.CalcolaPunteggio(ref ListaPlayerOrdinati);
                }
                catch (Exception)
                {
                }

                // A new adapter is built because CalcolaPunteggio takes the list by ref and may
                // have replaced the instance the old adapter held.
                listViewTit.Adapter = new VotoAdapter(this, ListaPlayerOrdinati);
                if (wPunt == 0)
                {
                    Toast.MakeText(this, "Somma uguale a zero. Probabilmente i voti non sono ancora disponibili", ToastLength.Short).Show();
                }
                RunOnUiThread(Update);
            }
            else
            {
                // Paid path: at least one owned subscription allows the download. Here
                // CalcolaPunteggio is not wrapped in a try, so its exceptions are not caught in
                // this method.
                if ((VGDroid.InAppProductsAcquistati != null) && (VGDroid.InAppProductsAcquistati.Count > 0)) {
                    await DownloadVoti();
                    if (VG.Team.CalcolaPunteggio(ref ListaPlayerOrdinati) == 0) {
                        Toast.MakeText(this, "Somma uguale a zero. Probabilmente i voti non sono ancora disponibili", ToastLength.Short).Show();
                    }
                    RunOnUiThread(Update);
                }
                else if ((VGDroid.InAppProductsDisponibili != null) && (VGDroid.InAppProductsDisponibili.Count > 0))
                {
                    //Acquisto
                    _serviceConnection.BillingHandler.BuyProduct(VGDroid.InAppProductsDisponibili[0]);
                }
            }
        }

        private void VoglioAcquistare(object dialog, DialogClickEventArgs e)
        {

        }

        private void Annulla(object dialog, DialogClickEventArgs e)
        {

        }

        /// <summary>
        /// Shares the score as plain text: the send intent is limited to one app package and opened
        /// through a chooser. The text holds the coach name on one line and the weekly score on the
        /// next.
        /// </summary>
        protected void BtnAcquista_Click(object sender, EventArgs e)
        {
            Intent waIntent = new Intent(Intent.ActionSend);

            string values;
            if (waIntent != null)
            {
                waIntent.SetType("text/plain");
                waIntent.SetPackage("com.whatsapp");
                // PunteggioSettimanale is concatenated with its default ToString, not the "##0.0"
                // format used on screen.
                values = "FantaFormazione " + VG.NomeAllenatore + System.Environment.NewLine + "Punteggio: " + VG.Team.PunteggioSettimanale;

                waIntent.PutExtra(Intent.ExtraText, values);
                this.StartActivity(Intent.CreateChooser(waIntent, "WhatsApp"));
            }
            else
            {
                Toast.MakeText(this, "WhatsApp not Installed", ToastLength.Short).Show();
                Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=com.whatsapp");
                Intent waInstallIntent = new Intent(Intent.ActionView, uri);
            }
        }

        protected void BtnRosaPrev_Click(object sender, EventArgs e)
        {
        }

        protected void BtnRosaNext_Click(object sender, EventArgs e)
        {
        }

        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ItemCliccatoShort(e.Position);
        }

        protected void OnListItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            ItemCliccatoLong(e.Position);
        }

        private void ItemCliccatoShort(int pos)
        {
            if (GoEventShort)
            {
                GoEventShort = false;
                GoEventShort = true;
            }
        }

        /// <summary>
        /// A long tap opens the vote-edit dialog for the player at that position, passing the ID,
        /// the name and the vote and fanta-vote of the selected newspaper source.
        /// </summary>
        private void ItemCliccatoLong(int pos)
        {
            if (GoEventLong)
            {
                GoEventLong = false;
                var p = ListaPlayerOrdinati[pos];
                // Rows whose IsTitolo is true never open the dialog.
                if ((p != null) && (p.IsTitolo == false))
                {
                    Bundle args = new Bundle();
                    args.PutInt("ID", p.ID);
                    args.PutString("Nome", p.Nome);
                    // Only these three sources are handled; for any other VotoGiornale value the
                    // bundle has no V or FV entries.
                    switch (VG.VotoGiornale)
                    {
                        case VotoFonte.Gazzetta:
                            args.PutString("V", p.Voto.VotoGazza);
                            args.PutString("FV", p.Voto.FantaVotoGazza);
                            break;
                        case VotoFonte.TuttoSport:
                            args.PutString("V", p.Voto.VotoTutto);
                            args.PutString("FV", p.Voto.FantaVotoTutto);
                            break;
                        case VotoFonte.Corriere:
                            args.PutString("V", p.Voto.VotoCorri);
                            args.PutString("FV", p.Voto.FantaVotoCorri);

                            break;
                    }



                    CustomDialogFragment_ModificaVoto d = new CustomDialogFragment_ModificaVoto();
                    d.Arguments = args;
                    // The dialog reports back through dialog_FinishEvent, which writes the edited
                    // values into the list.
                    d.Finished += dialog_FinishEvent;
                    d.Show(SupportFragmentManager, "dialog");
                }
                GoEventLong = true;
            }
        }

        /// <summary>
        /// Finds the player with the dialog's ID and stores the new vote and fanta-vote in the
        /// fields of the current newspaper source, the same fields ItemCliccatoLong read.
        /// </summary>
        void dialog_FinishEvent(object sender, FinishModVotoEventArgs e)
        {
            foreach (Player p in ListaPlayerOrdinati)
            {
                if (p.ID == e.ID)
                {
                    switch (VG.VotoGiornale)
                    {
                        case VotoFonte.Gazzetta:
                            p.Voto.VotoGazza = e.Voto;
                            p.Voto.FantaVotoGazza = e.FVoto;
                            break;
                        case VotoFonte.TuttoSport:
                            p.Voto.VotoTutto = e.Voto;
                            p.Voto.FantaVotoTutto = e.FVoto;
                            break;
                        case VotoFonte.Corriere:
                            p.Voto.VotoCorri = e.Voto;
                            p.Voto.FantaVotoCorri = e.FVoto;

                            break;
                    }
                    // Player IDs are taken to be unique; the search stops at the first match, and
                    // an unknown ID changes nothing.
                    break;
                }
            }

            // Rebuilds the sorted list, then refreshes the adapter and the totals through Update
            // on the UI thread.
            VG.Team.CreaListaPlayerOrdinati(ref ListaPlayerOrdinati);
            RunOnUiThread(Update);
        }

        /// <summary>
        /// Runs the blocking UpdateVoti call for the selected matchday on a thread-pool thread,
        /// then stores the result in the shared VG.VotiLista that scoring reads.
        /// </summary>
        private async Task DownloadVoti()
        {
            VG.VotiLista = await Task.Run(() => VGDroid.InfoWeb.UpdateVoti(VG.VotiSelez));
        }


        /// <summary>
        /// Draws the lineup as a 500-pixel-wide black image: a title, one 40-pixel row per player
        /// with name, event icons, vote and fanta-vote, an optional defence-modifier row and the
        /// total.
        /// </summary>
        private Android.Graphics.Bitmap CreaImmagine()
        {
            int qW = 500;
            // Height is 110 for the title area, 40 per player and 40 for the total row: with 11
            // players, 110 + 440 + 40 = 590, or 630 with the defence modifier.
            int qH = 110 + 40 * ListaPlayerOrdinati.Count + 40;
            if (VG.ModificatoreDifesa)
                qH += 40;

            Bitmap bitmap = Bitmap.CreateBitmap(qW, qH, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            Paint paint;

            paint = new Paint(PaintFlags.AntiAlias);
            paint.Color = Color.Black;
            paint.SetStyle(Paint.Style.Fill);
            canvas.DrawPaint(paint);
            int x, xv, xf;
            int y;
            x = 10;
            // The vote is right-aligned at x = 430 and the fanta-vote at x = 490, both measured
            // from the right edge.
            xv = qW - 70;
            xf = qW - 10;
            y = 60;

            paint = new Paint(PaintFlags.AntiAlias);
            paint.Color = Color.White;
            paint.TextSize = 24f;
            canvas.DrawText("FantaFormazione", x, y, paint);
            y += 50;
            foreach (Player p in ListaPlayerOrdinati)
            {
                paint = new Paint(PaintFlags.AntiAlias);
                // Only players whose Posizione is T get a colour by role; every other player is
                // drawn in gray.
                switch (p.Posizione)
                {
                    case PosizioneEnum.T:
                        switch (p.Ruolo)
                        {
                            case RuoloEnum.P:
                                paint.Color = Color.Yellow;
                                break;
                            case RuoloEnum.D:
                                paint.Color = Color.Lime;
                                break;
                            case RuoloEnum.C:
                                paint.Color = Color.Cyan;
                                break;
                            case RuoloEnum.T:
                                paint.Color = Color.Fuchsia;
                                break;
                            case RuoloEnum.A:
                                paint.Color = Color.Red;
                                break;

                        }
                        break;
                    default:
                        paint.Color = Color.Gray;
                        break;
                }

                paint.TextSize = 20f;
                canvas.DrawText(p.Nome, x, y, paint);

                String wV = "";
                String wFV = "";
                string wGolFatto = "";
                string wGolSubiti = "";
                string wAssist = "";
                string wAutoGol = "";
                switch (VG.VotoGiornale)
                {
                    case VotoFonte.Gazzetta:
                        wV = p.Voto.VotoGazza;
                        wFV = p.Voto.FantaVotoGazza;
                        wGolFatto = p.Voto.GazzaGolFatto;
                        wAssist = p.Voto.GazzaAssist;
                        wAutoGol = p.Voto.GazzaAutoGol;
                        wGolSubiti = p.Voto.GazzaGolSubito;
                        break;
                    case VotoFonte.TuttoSport:
                        wV = p.Voto.VotoTutto;
                        wFV = p.Voto.FantaVotoTutto;
                        wGolFatto = p.Voto.TuttoGolFatto;
                        wAssist = p.Voto.TuttoAssist;
                        wAutoGol = p.Voto.TuttoAutoGol;
                        wGolSubiti = p.Voto.TuttoGolSubito;
                        break;
                    case VotoFonte.Corriere:
                        wV = p.Voto.VotoCorri;
                        wFV = p.Voto.FantaVotoCorri;
                        wGolFatto = p.Voto.CorriGolFatto;
                        wAssist = p.Voto.CorriAssist;
                        wAutoGol = p.Voto.CorriAutoGol;
                        wGolSubiti = p.Voto.CorriGolSubito;
                        break;

                }
                // Icon slots are 24×24 and step 30 pixels leftwards from x = 370: substitution at
                // 370, goals at 340, assist at 310, penalty at 280 and card at 250. Each slot
                // spans from 18 above to 6 below the text baseline y.
                int wW = 30;
                int wH = 24;
                int wHsm = 18;
                int wHp = 6;
                int xg = qW - 100 - wW;
                Rect rect = new Rect(xg, y-wHsm, xg + wH, y+wHp);
                xg -= wW;
                Rect rect1 = new Rect(xg, y-wHsm, xg + wH, y+wHp);
                xg -= wW;
                Rect rect2 = new Rect(xg, y - wHsm, xg + wH, y + wHp);
                xg -= wW;
                Rect rect3 = new Rect(xg, y - wHsm, xg + wH, y + wHp);
                xg -= wW;
                Rect rect4 = new Rect(xg, y - wHsm, xg + wH, y + wHp);
                xg -= wW;
                Rect rect5 = new Rect(0, 0,  wH, wH);
                paint = new Paint(PaintFlags.AntiAlias);
                int qIcon = 20;
                // Nine icons are decoded from resources and scaled to 20×20 once per player row,
                // then drawn into the slot rectangles.
                Android.Graphics.Bitmap img_Amm = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.ammonito), qIcon, qIcon, true);
                Android.Graphics.Bitmap img_Esp = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.espulso), qIcon, qIcon, true);
                Android.Graphics.Bitmap img_RigoreSbagliato = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.rigore_sbagliato), qIcon, qIcon, true);
                Android.Graphics.Bitmap img_RigoreParato = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.rigore_parato), qIcon, qIcon, true);
                Android.Graphics.Bitmap img_Assist = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.assist_yel), qIcon, qIcon, true);
                Android.Graphics.Bitmap img_Gol = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.gol2), qIcon, qIcon, true);
                Android.Graphics.Bitmap img_GolSubito = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.golsubito2), qIcon, qIcon, true);
                Android.Graphics.Bitmap img_SostituitoIN = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.sostituzione_int), qIcon, qIcon, true);
                Android.Graphics.Bitmap img_SostituitoOUT = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.sostituzione_out), qIcon, qIcon, true);
                // An empty string or "0" means no event. Expulsion is drawn in place of a yellow
                // card, and a missed penalty in place of a saved one.
                if ((p.Voto.Esp != "") && (p.Voto.Esp != "0"))
                {
                    canvas.DrawBitmap(img_Esp, rect5, rect4, paint);
                }
                else if ((p.Voto.Amm != "") && (p.Voto.Amm != "0"))
                {
                    canvas.DrawBitmap(img_Amm, rect5, rect4, paint);
                }
                if ((p.Voto.RigoreSbagliato != "") && (p.Voto.RigoreSbagliato != "0"))
                {
                    canvas.DrawBitmap(img_RigoreSbagliato, rect5, rect3, paint);
                }
                else if ((p.Voto.RigoreParato != "") && (p.Voto.RigoreParato != "0"))
                {
                    canvas.DrawBitmap(img_RigoreParato, rect5, rect3, paint);
                }
                if ((wAssist != "") && (wAssist != "0"))
                {
                    canvas.DrawBitmap(img_Assist, rect5, rect2, paint);
                }
                // The goal count is drawn in green beside the goal icon. Goals conceded, in red,
                // appear only when the player scored none.
                if ((wGolFatto != "") && (wGolFatto != "0"))
                {
                    canvas.DrawBitmap(img_Gol, rect5, rect1, paint);
                    paint = new Paint(PaintFlags.AntiAlias);
                    paint.Color = Color.Lime;
                    paint.TextSize = 16f;
                    canvas.DrawText(wGolFatto, rect1.Left + qIcon - 8, y, paint);
                }
                else if ((wGolSubiti != "") && (wGolSubiti != "0"))
                {
                    canvas.DrawBitmap(img_GolSubito, rect5, rect1, paint);
                    paint = new Paint(PaintFlags.AntiAlias);
                    paint.Color = Color.Red;
                    paint.TextSize = 16f;
                    canvas.DrawText(wGolSubiti, rect1.Left + qIcon - 8, y, paint);
                }
                if (p.IsEntrato)
                {
                    canvas.DrawBitmap(img_SostituitoIN, rect5, rect, paint);
                }
                else if (p.IsUscito)
                {
                    canvas.DrawBitmap(img_SostituitoOUT, rect5, rect, paint);
                }

                // An empty vote becomes "s.v."; a whole number gains ",0", so "6" becomes "6,0",
                // while "6.5" or "6,5" stays as it is.
                if (wV == "")
                {
                    wV += "s.v.";
                }
                else if (!wV.Contains(".") && !wV.Contains(","))
                {
                    wV += ",0";
                }

                if (wFV == "")
                {
                    wFV += "s.v.";
                }
                else if (!wFV.Contains(".") && !wFV.Contains(","))
                {
                    wFV += ",0";
                }

                paint = new Paint(PaintFlags.AntiAlias);
                paint.Color = Color.White;
                paint.TextSize = 20f;
                paint.TextAlign = Paint.Align.Right;
                canvas.DrawText(wV, xv, y, paint);
                canvas.DrawText(wFV, xf, y, paint);

                y += 40;
            }

            // The modifier row uses the extra 40 pixels that were added to qH when
            // ModificatoreDifesa is set.
            if (VG.ModificatoreDifesa)
            {
                paint = new Paint(PaintFlags.AntiAlias);
                paint.Color = Color.White;
                paint.TextSize = 24f;
                canvas.DrawText("Modificatore Difesa", x, y, paint);
                paint = new Paint(PaintFlags.AntiAlias);
                paint.Color = Color.White;
                paint.TextSize = 24f;
                paint.TextAlign = Paint.Align.Right;
                canvas.DrawText(VG.Team.ModificatoreSettimanale.ToString("##0.0"), xf, y, paint);

                y += 40;
            }

            // The total row is drawn at the last y, which is 40 pixels above the bottom edge of
            // the bitmap.
            paint = new Paint(PaintFlags.AntiAlias);
            paint.Color = Color.White;
            paint.TextSize = 24f;
            canvas.DrawText("Totale", x, y, paint);
            paint = new Paint(PaintFlags.AntiAlias);
            paint.Color = Color.White;
            paint.TextSize = 24f;
            paint.TextAlign = Paint.Align.Right;
            canvas.DrawText(VG.Team.PunteggioSettimanale.ToString("##0.0"), xf, y, paint);

            return bitmap;
        }

        /// <summary>
        /// Queries the listed subscription SKU and stores the result in the shared
        /// VGDroid.InAppProductsDisponibili. BtnUpdVoti_Click buys the item at index 0 of that
        /// list.
        /// </summary>
        private async Task GetInventory()
        {
            var p = await _serviceConnection.BillingHandler.QueryInventoryAsync(new List<string> { "fantaformazvoti" }, ItemType.Subscription);

            // A null result is also stored, which clears any earlier list; the early return then
            // skips the summary.
            VGDroid.InAppProductsDisponibili = p;
            if (VGDroid.InAppProductsDisponibili == null)
                return;

            // Builds a text summary with ID, title, description, price and type for each product.
            var pro = "";
            foreach (var wp in VGDroid.InAppProductsDisponibili)
            {
                pro += "ID: " + wp.ProductId + System.Environment.NewLine;
                pro += "Title: " + wp.Title + System.Environment.NewLine;
                pro += "Desc: " + wp.Description + System.Environment.NewLine;
                pro += "Price: " + wp.Price + System.Environment.NewLine;
                pro += "Type: " + wp.Type + System.Environment.NewLine;
            }
        }

        /// <summary>
        /// Stores the owned subscriptions in the shared VGDroid.InAppProductsAcquistati; a
        /// non-empty list allows vote downloads past the cutoff.
        /// </summary>
        private void LoadPurchasedItems()
        {
            VGDroid.InAppProductsAcquistati = _serviceConnection.BillingHandler.GetPurchases(ItemType.Subscription);
        }

        /// <summary>
        /// Redraws the list rows from the current data and shows the defence-modifier fields only
        /// when ModificatoreSettimanaleVis is set. It then refreshes the total, so callers run it
        /// on the UI thread.
        /// </summary>
        void Update()
        {
            ((BaseAdapter)listViewTit.Adapter).NotifyDataSetChanged();
            
            if (VG.Team.ModificatoreSettimanaleVis)
            {
                labmodif.Visibility = ViewStates.Visible;
                modif.Visibility = ViewStates.Visible;
                // "###.0" drops the leading zero below one, so 0.5 shows as ".5" while 1.5 shows
                // as "1.5".
                modif.Text = VG.Team.ModificatoreSettimanale.ToString("###.0");
            }
            else
            {
                modif.Visibility = ViewStates.Gone;
                labmodif.Visibility = ViewStates.Gone;
            }
            totale.Text = VG.Team.PunteggioSettimanale.ToString("##0.0");
        }

    }
}
