/*
 * Lists every known player in portrait and adds the tapped one to the team. On each start it marks
 * the players the team already owns, then rebinds the list. A tap loads the player as
 * VG.Team.PlayerInRun and checks, in order, for a duplicate and for the goalkeeper, defender,
 * midfielder and forward limits. If all pass, it adds, sorts and saves the team, then refreshes.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;

namespace FantaFormazione
{
    [Activity(Label = "Aggiungi giocatore", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class frmCercaGiocatore : Activity
    {
        private ListView listView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.CercaGiocatore);

            listView = FindViewById<ListView>(Resource.Id.listGiocatori);
            listView.ItemClick += OnListItemClick;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Refreshing in OnStart recomputes ownership every time the screen comes back into
            // view.
            Update();
        }
        //---------------------------------------------------
        private void Update()
        {
            // IsMine is recomputed from the team's IDs on each refresh, so players removed
            // elsewhere lose their mark.
            foreach (Player p in VG.GiocatoriMan.ListaTutti)
                p.IsMine = VG.Team.ListaID.Contains(p.ID);
            listView.Adapter = new CercaGiocatoreAdapter(this, VG.GiocatoriMan.ListaTutti);
        }
        //---------------------------------------------------
        protected async void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The click position indexes ListaTutti directly, because the adapter is built over
            // that same list.
            VG.Team.LoadPlayerInRunByID(VG.GiocatoriMan.ListaTutti[e.Position].ID);
            Player p = VG.Team.PlayerInRun;

            string errore = "";
            // The first failing check gives the message. Role T has no limit check here.
            if (!VG.Team.CanAddPlayer)
                errore = "Giocatore già presente nella rosa";
            else if (p.Ruolo == RuoloEnum.P && !VG.Team.CanAddPor)
                errore = "Troppi portieri";
            else if (p.Ruolo == RuoloEnum.D && !VG.Team.CanAddDif)
                errore = "Troppi difensori";
            else if (p.Ruolo == RuoloEnum.C && !VG.Team.CanAddCen)
                errore = "Troppi centrocampisti";
            else if (p.Ruolo == RuoloEnum.A && !VG.Team.CanAddAtt)
                errore = "Troppi attaccanti";

            if (errore != "")
            {
                Toast.MakeText(this, errore, ToastLength.Short).Show();
                return;
            }

            // The player is added, then the formation is sorted, then saved. The list is refreshed
            // last, so the new player shows as owned.
            VG.Team.AddPlayerInRun();
            VG.Team.OrdinaFormazione();
            await VG.Team.SaveTeam();
            Toast.MakeText(this, p.Nome + " aggiunto alla rosa", ToastLength.Short).Show();
            Update();
        }
    }
}
