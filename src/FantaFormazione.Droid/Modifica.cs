/*
 * Two landscape activities that edit state held on VG. Modifica shows VG.Team.PlayerInRun in text
 * fields and role radio buttons. It writes the parsed values back on save, or removes the player
 * after a confirmation dialog. In both cases it awaits VG.Team.SaveTeam and then closes.
 * frmRoseMan lists VG.RoseMan.ListaSquadre in a single-choice list and makes the tapped entry the
 * current VG.Team. It adds, renames or deletes entries through VG.RoseMan and rebuilds the adapter
 * after each change, with indexItem as the checked row. It can also pass the text from
 * VG.Team.GetTestoRosa to WhatsApp.
 */
using System;
using System.Timers;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace FantaFormazione
{
    //-----------------------------------------------------------------------------------------------------------------
    [Activity (Label = "Modifica", ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape)]
    public class Modifica : Activity
    {
        /// <summary>
        /// Bound once in OnCreate. OnStart writes the player into these views and Save_Click reads
        /// them back. The five radio buttons map one to one onto RuoloEnum P, D, C, T and A.
        /// </summary>
        private TextView id;
        private TextView name;
        private TextView team;
        private TextView val;
        private RadioButton por;
        private RadioButton dif;
        private RadioButton cen;
        private RadioButton tre;
        private RadioButton att;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.frmModifica);

            id = this.FindViewById<TextView>(Resource.Id.txtId);
            name = this.FindViewById<TextView>(Resource.Id.txtNome);
            team = this.FindViewById<TextView>(Resource.Id.txtSquadra);
            val = this.FindViewById<TextView>(Resource.Id.txtValore);
            por = this.FindViewById<RadioButton>(Resource.Id.rdP);
            dif = this.FindViewById<RadioButton>(Resource.Id.rdD);
            cen = this.FindViewById<RadioButton>(Resource.Id.rdC);
            tre = this.FindViewById<RadioButton>(Resource.Id.rdT);
            att = this.FindViewById<RadioButton>(Resource.Id.rdA);

            // With VG.ConTrequartista false the T button is hidden, so only four roles can be
            // picked; OnStart can still check it for a player already stored with role T.
            if (!VG.ConTrequartista)
                tre.Visibility = ViewStates.Gone;

            Button btnSave = this.FindViewById<Button>(Resource.Id.btnSave);
            Button btnDelete = this.FindViewById<Button>(Resource.Id.btnDelete);

            btnSave.Click += Save_Click;
            btnDelete.Click += Delete_Click;
        }

        /// <summary>
        /// The views are filled here rather than in OnCreate, so they are reloaded from PlayerInRun
        /// each time the activity becomes visible again, replacing any text typed but not saved.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // When PlayerInRun is null the views keep the text defined by the layout.
            if (VG.Team.PlayerInRun != null)
            {
                id.Text = VG.Team.PlayerInRun.ID.ToString();
                name.Text = VG.Team.PlayerInRun.Nome;
                // The enum member name shown here is what Save_Click turns back into EnumSquadre
                // with Enum.TryParse, which is case-sensitive and also accepts a plain number.
                team.Text = VG.Team.PlayerInRun.Squadra.ToString();
                val.Text = VG.Team.PlayerInRun.Valore.ToString();

                // There is no default case: a role outside these five leaves every radio button
                // unchecked.
                switch (VG.Team.PlayerInRun.Ruolo)
                {
                    case RuoloEnum.P:
                        por.Checked = true;
                        break;
                    case RuoloEnum.D:
                        dif.Checked = true;
                        break;
                    case RuoloEnum.C:
                        cen.Checked = true;
                        break;
                    case RuoloEnum.T:
                        tre.Checked = true;
                        break;
                    case RuoloEnum.A:
                        att.Checked = true;
                        break;
                }
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
        }
        //---------------------------------------------------
        protected async void Save_Click(object sender, EventArgs e)
        {
            // All three conversions are checked before the player is touched, so one failing parse
            // (for example "12a" in the value field) only shows the toast and leaves PlayerInRun
            // unchanged.
            int nuovoId, nuovoVal;
            EnumSquadre nuovaSquadra;
            if (!System.Int32.TryParse(id.Text, out nuovoId) || !System.Int32.TryParse(val.Text, out nuovoVal) || !System.Enum.TryParse(team.Text, out nuovaSquadra))
            {
                Toast.MakeText(this, "Dati non validi", ToastLength.Short).Show();
                return;
            }
            VG.Team.PlayerInRun.ID = nuovoId;
            // The name is taken as typed, with no check, so an empty name is stored.
            VG.Team.PlayerInRun.Nome = name.Text;
            VG.Team.PlayerInRun.Squadra = nuovaSquadra;
            VG.Team.PlayerInRun.Valore = nuovoVal;
            // The first checked button wins; if none is checked, Ruolo keeps its previous value.
            if (por.Checked)
                VG.Team.PlayerInRun.Ruolo = RuoloEnum.P;
            else if (dif.Checked)
                VG.Team.PlayerInRun.Ruolo = RuoloEnum.D;
            else if (cen.Checked)
                VG.Team.PlayerInRun.Ruolo = RuoloEnum.C;
            else if (tre.Checked)
                VG.Team.PlayerInRun.Ruolo = RuoloEnum.T;
            else if (att.Checked)
                VG.Team.PlayerInRun.Ruolo = RuoloEnum.A;

            // Finish runs only after SaveTeam completes, so the activity stays open while the team
            // is being written.
            await VG.Team.SaveTeam();
            Finish();
        }
        //---------------------------------------------------
        protected void Delete_Click(object sender, EventArgs e)
        {
            // Deletion is deferred to the dialog: SI calls ConfermaDelete, and NO calls
            // AnnullaDelete, which does nothing, so the dialog just closes.
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle(Android.Resource.String.DialogAlertTitle);
            alert.SetIcon(Android.Resource.Drawable.IcDialogAlert);
            alert.SetMessage("Eliminare il giocatore dalla rosa?");
            alert.SetPositiveButton("SI", ConfermaDelete);
            alert.SetNegativeButton("NO", AnnullaDelete);
            alert.Show();
        }
        //---------------------------------------------------
        private async void ConfermaDelete(object dialog, DialogClickEventArgs e)
        {
            // The player is removed before saving, so the persisted team no longer contains it.
            VG.Team.RemovePlayerInRun();
            await VG.Team.SaveTeam();
            Finish();
        }
        //---------------------------------------------------
        private void AnnullaDelete(object dialog, DialogClickEventArgs e)
        { }
    }
    //-----------------------------------------------------------------------------------------------------------------
    [Activity(Label = "frmRoseMan", ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape)]
    public class frmRoseMan : Activity
    {
        /// <summary>
        /// Text for ShowToast, which takes no arguments. It is set just before each
        /// RunOnUiThread(ShowToast) call.
        /// </summary>
        private string toastMess = "";
        /// <summary>
        /// Row passed to SetItemChecked by OnStart and Update. It starts at -1 until OnStart looks
        /// up the current team's name.
        /// </summary>
        private int indexItem = -1;
        /// <summary>
        /// Cleared only while OnListItemClick runs LoadFormaz, so a click arriving during that call
        /// is ignored.
        /// </summary>
        private bool GoEventShort = true;

        private ListView listView;
        private EditText editNomeRosa;
        /// <summary>
        /// Replaced with a new adapter built from a fresh array on every refresh rather than
        /// updated in place.
        /// </summary>
        private ArrayAdapter<string> myAdapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.frmRoseMan);

            this.Title = "Gestione Rose";

            listView = FindViewById<ListView>(Resource.Id.lstRose);
            listView.ItemClick += OnListItemClick;

            editNomeRosa = FindViewById<EditText>(Resource.Id.editNomeRosa);

            Button btnAddRosa = this.FindViewById<Button>(Resource.Id.btnAddRosa);
            Button btnDelRosa = this.FindViewById<Button>(Resource.Id.btnDelRosa);
            Button btnSaveNomeRosa = this.FindViewById<Button>(Resource.Id.btnSaveNomeRosa);
            Button btnSendRosa = this.FindViewById<Button>(Resource.Id.btnSendRosa);

            btnAddRosa.Click += Add_Click;
            btnDelRosa.Click += Delete_Click;
            btnSaveNomeRosa.Click += Save_Click;
            btnSendRosa.Click += Send_Click;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The adapter is built from a ToArray snapshot. Later changes to ListaSquadre show
            // only when Update builds a new adapter.
            myAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItemSingleChoice, VG.RoseMan.ListaSquadre.ToArray());
            listView.Adapter = myAdapter;

            listView.ChoiceMode = ChoiceMode.Single;
            indexItem = VG.RoseMan.GetIndexFormazByName(VG.Team.Nome);
            // OnStart already runs on the UI thread, so RunOnUiThread runs Update immediately.
            // Update replaces the adapter built above and checks indexItem.
            RunOnUiThread(Update);
            listView.SetItemChecked(indexItem, true);
            editNomeRosa.Text = VG.Team.Nome;
            listView.RequestFocus();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }
        //---------------------------------------------------
        protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (GoEventShort)
            {
                GoEventShort = false;

                // Remembering the position keeps this row checked when Update rebuilds the adapter
                // later.
                indexItem = e.Position;
                LoadFormaz(e.Position);

                GoEventShort = true;
            }
        }
        //---------------------------------------------------
        protected async void Add_Click(object sender, EventArgs e)
        {
            await VG.RoseMan.AddFormazione();
            RunOnUiThread(Update);
            // Points at the last row, for example 3 when NumeroSquadre is 4.
            indexItem = VG.RoseMan.NumeroSquadre - 1;
        }
        //---------------------------------------------------
        protected void Delete_Click(object sender, EventArgs e)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle(Android.Resource.String.DialogAlertTitle);
            alert.SetIcon(Android.Resource.Drawable.IcDialogAlert);
            alert.SetMessage("Eliminare l'intera rosa?");
            alert.SetPositiveButton("SI", ConfermaDelete);
            alert.SetNegativeButton("NO", AnnullaDelete);
            alert.Show();
        }
        //---------------------------------------------------
        protected async void Save_Click(object sender, EventArgs e)
        {
            // An empty name is rejected here without calling ChangeNomeFormaz. Any result other
            // than "ok" is shown as an error, for example a result "x" shows "ERRORE: x".
            if (editNomeRosa.Text != "")
            {
                string res = await VG.RoseMan.ChangeNomeFormaz(editNomeRosa.Text);
                switch (res)
                {
                    case "ok":
                        RunOnUiThread(Update);
                        break;
                    default:
                        toastMess = res;
                        RunOnUiThread(ShowToast);
                        break;
                }
            }
            else
            {
                toastMess = "Nome non valido";
                RunOnUiThread(ShowToast);
            }
        }
        //--------------------------------------------------
        protected void Send_Click(object sender, EventArgs e)
        {
            // Only the package name is checked. The ACTION_SEND text/plain intent is then pinned
            // to that package and wrapped in a chooser.
            if (appInstalledOrNot("com.whatsapp"))
            {
                Intent WhatsApp = new Intent(Intent.ActionSend);
                WhatsApp.SetType("text/plain");
                WhatsApp.SetPackage("com.whatsapp");
                
                string txtToSend = VG.Team.GetTestoRosa();
                if (WhatsApp != null)
                {
                    WhatsApp.PutExtra(Intent.ExtraText, txtToSend);
                    StartActivity(Intent.CreateChooser(WhatsApp, "WhatsApp"));
                }
                else
                {
                    Toast.MakeText(this, "WhatsApp not Installed", ToastLength.Short).Show();
                    Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=com.whatsapp");
                    Intent ShareIntent = new Intent(Intent.ActionView, uri);
                }
            }
            else
            {
                Toast.MakeText(this, "WhatsApp not Installed", ToastLength.Short).Show();
                Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=com.whatsapp");
                Intent ShareIntent = new Intent(Intent.ActionView, uri);
            }
        }

        //---------------------------------------------------
        private void LoadFormaz(int pos)
        {
            // pos comes from the list, so Formazioni must be in the same order as ListaSquadre for
            // the tapped row to load the matching team.
            VG.Team = VG.RoseMan.Formazioni[pos];
            editNomeRosa.Text = VG.Team.Nome;
        }
        //---------------------------------------------------
        private async void ConfermaDelete(object dialog, DialogClickEventArgs e)
        {
            // On "ok", indexItem is reset to 0. AfterDeleteOK then shows the name of whatever
            // VG.Team refers to after DeleteFormazione and rebuilds the list.
            string res = await VG.RoseMan.DeleteFormazione();
            switch (res)
            {
                case "ok":
                    indexItem = 0;
                    RunOnUiThread(AfterDeleteOK);
                    break;
                default:
                    toastMess = res;
                    RunOnUiThread(ShowToast);
                    break;
            }
        }
        //---------------------------------------------------
        private void AnnullaDelete(object dialog, DialogClickEventArgs e)
        { }
        //---------------------------------------------------
        private void Update()
        {
            myAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItemSingleChoice, VG.RoseMan.ListaSquadre.ToArray());
            listView.Adapter = myAdapter;
            // The new adapter starts with nothing checked, so the selection must be set again
            // after each rebuild.
            listView.SetItemChecked(indexItem, true);
        }
        //---------------------------------------------------
        private void ShowToast()
        {
            Toast.MakeText(this, "ERRORE: " + toastMess, ToastLength.Short).Show();
        }
        //---------------------------------------------------
        private void AfterDeleteOK()
        {
            editNomeRosa.Text = VG.Team.Nome;
            Update();
        }
        //---------------------------------------------------
        private bool appInstalledOrNot(string uri)
        {
            Android.Content.PM.PackageManager pm = this.PackageManager;
            bool app_installed = false;
            try
            {
                // GetPackageInfo throws when the package is not installed. Any exception here is
                // treated as not installed.
                pm.GetPackageInfo(uri, Android.Content.PM.PackageInfoFlags.Activities);
                app_installed = true;
            }
            catch (Exception e)
            {
                app_installed = false;
            }
            return app_installed;
        }
    }
}
