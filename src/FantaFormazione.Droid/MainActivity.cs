/*
 * Shows the team's roster in landscape and lets the user arrange it. Every change goes through the
 * shared VG.Team. A tap moves a player to the next position. A long press loads the player into
 * VG.Team.PlayerInRun and opens a dialog; its Finished handler then sets the captain or vice
 * captain, opens the stats or edit screen, or deletes the player. The buttons open the other
 * screens. Save and send both validate the formation first. The list is rebuilt on every resume,
 * so changes made in other screens show on return.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;

namespace FantaFormazione
{
    [Activity(Label = "FantaFormazione", ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape)]
    public class MainActivity : FragmentActivity
    {
        /// <summary>
        /// Sent with StartActivityForResult for the settings screen, and matched in
        /// OnActivityResult so that roles are reloaded only when settings come back with Result.Ok.
        /// </summary>
        private const int REQUEST_SETTINGS = 1;

        private ListView listView;
        private TextView texTattica;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Main);

            listView = FindViewById<ListView>(Resource.Id.listForm);
            // A short tap cycles the player's position. A long press opens the per-player dialog.
            listView.ItemClick += OnListItemClick;
            listView.ItemLongClick += OnListItemLongClick;
            texTattica = FindViewById<TextView>(Resource.Id.texTattica);

            FindViewById<Button>(Resource.Id.BtnAddGioc).Click += (s, e) => StartActivity(typeof(frmCercaGiocatore));
            FindViewById<Button>(Resource.Id.BtnSaveFormaz).Click += Save_Click;
            FindViewById<Button>(Resource.Id.BtnSendFormaz).Click += Send_Click;
            // Started for a result, unlike the other screens, so that OnActivityResult learns
            // whether settings were confirmed.
            FindViewById<Button>(Resource.Id.BtnSettings).Click += (s, e) => StartActivityForResult(typeof(frmSettings), REQUEST_SETTINGS);
            FindViewById<Button>(Resource.Id.BtnRosaMan).Click += (s, e) => StartActivity(typeof(frmRoseMan));
            FindViewById<Button>(Resource.Id.BtnProbFromaz).Click += (s, e) => StartActivity(typeof(frmInfoMatch));
            FindViewById<Button>(Resource.Id.BtnTxt).Click += (s, e) => StartActivity(typeof(frmTelevideo));
            FindViewById<Button>(Resource.Id.BtnVoti).Click += (s, e) => StartActivity(typeof(frmInAppBilling));
        }

        protected override void OnResume()
        {
            base.OnResume();
            //la squadra può essere cambiata (gestione rose, modifica, reset)
            Update();
        }

        /// <summary>
        /// The steps must run in this order. Roles are reloaded first, then the formations' roles
        /// are updated from them, and only then is the list redrawn. Redrawing earlier would show
        /// the old roles.
        /// </summary>
        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == REQUEST_SETTINGS && resultCode == Result.Ok)
            {
                //cambiato il trequartista: ricarico i ruoli
                await VG.GiocatoriMan.Init();
                VG.RoseMan.UpdateRuoloFormazioni();
                Update();
            }
        }
        //---------------------------------------------------
        private void Update()
        {
            Title = VG.Team.Nome;
            // A new adapter is built over the current Players list each time instead of notifying
            // the old one, so any change to VG.Team shows on the next call.
            listView.Adapter = new PlayerAdapter(this, VG.Team.Players);
        }
        //---------------------------------------------------
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Player p = VG.Team.GetPlayerByIndex(e.Position);
            // A null player or one whose IsTitolo is set is left unchanged.
            if (p == null || p.IsTitolo)
                return;

            // The positions cycle F, T, the following enum values, up to the last allowed slot,
            // then back to F. For example, with PanchinaLibera false, a player at P3 goes to F and
            // on the next tap to T. With it true, the cycle runs on to P11.
            PosizioneEnum ultima = VG.PanchinaLibera ? PosizioneEnum.P11 : PosizioneEnum.P3;
            if (p.Posizione == PosizioneEnum.F)
                p.Posizione = PosizioneEnum.T;
            else if (p.Posizione == ultima)
                p.Posizione = PosizioneEnum.F;
            else
                p.Posizione = p.Posizione + 1;
            Update();
        }
        //---------------------------------------------------
        protected void OnListItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            // The dialog gets no player. Dialog_Finished reads the one loaded here from
            // VG.Team.PlayerInRun.
            VG.Team.LoadPlayerInRunByIndex(e.Position);
            if (VG.Team.PlayerInRun == null || VG.Team.PlayerInRun.IsTitolo)
                return;

            CustomDialogFragment d = new CustomDialogFragment();
            d.Finished += Dialog_Finished;
            d.Show(SupportFragmentManager, "dialog");
        }
        //---------------------------------------------------
        private async void Dialog_Finished(object sender, FinishEventArgs e)
        {
            Player p = VG.Team.PlayerInRun;
            switch (e.SceltaFatta)
            {
                case TipoSceltaPlayer.CAP:
                case TipoSceltaPlayer.VCAP:
                    // Any other player holding the same mark is cleared first, so the team keeps
                    // at most one CAP and one VCAP. Because Cap is a single field, making the vice
                    // captain the captain drops his VCAP.
                    CAPEnum cap = e.SceltaFatta == TipoSceltaPlayer.CAP ? CAPEnum.CAP : CAPEnum.VCAP;
                    foreach (Player altro in VG.Team.Players)
                        if (altro.Cap == cap)
                            altro.Cap = CAPEnum.NONE;
                    p.Cap = cap;
                    Update();
                    break;
                case TipoSceltaPlayer.Statistiche:
                    // PlayerInRun stays loaded when this screen and the edit screen start.
                    StartActivity(typeof(StatPlayer));
                    break;
                case TipoSceltaPlayer.Modifica:
                    StartActivity(typeof(Modifica));
                    break;
                case TipoSceltaPlayer.Elimina:
                    // The player is removed, the team is saved, and only then is the list redrawn
                    // from the saved roster.
                    VG.Team.RemovePlayerInRun();
                    await VG.Team.SaveTeam();
                    Update();
                    break;
            }
        }
        //---------------------------------------------------
        protected async void Save_Click(object sender, EventArgs e)
        {
            // Controlla also writes the tactic into texTattica, and the success message below
            // quotes that text.
            if (!Controlla())
                return;
            // SaveTeam returns "ok" on success; any other string is shown as the error.
            string res = await VG.Team.SaveTeam();
            Toast.MakeText(this, res == "ok" ? "Formazione salvata (" + texTattica.Text + ")" : "Errore: " + res, ToastLength.Short).Show();
        }
        //---------------------------------------------------
        protected void Send_Click(object sender, EventArgs e)
        {
            if (!Controlla())
                return;
            Intent mail = new Intent(Intent.ActionSend);
            // The message/rfc822 type narrows the chooser to mail apps. The recipient must be
            // passed as an array, even though there is a single address here.
            mail.SetType("message/rfc822");
            mail.PutExtra(Intent.ExtraEmail, new string[] { VG.MailDest });
            mail.PutExtra(Intent.ExtraSubject, "FantaFormazione " + VG.NomeAllenatore);
            mail.PutExtra(Intent.ExtraText, VG.Team.GetTestoMail());
            StartActivity(Intent.CreateChooser(mail, "Invia formazione"));
        }
        //---------------------------------------------------
        private bool Controlla()
        {
            string tattica;
            // The tactic text is shown whether or not the check passes. Only a result other than
            // "ok" raises a long toast, and only "ok" lets saving or sending go on.
            string res = VG.Team.CheckFormazione(out tattica);
            texTattica.Text = tattica;
            if (res != "ok")
                Toast.MakeText(this, res, ToastLength.Long).Show();
            return res == "ok";
        }
    }
}
