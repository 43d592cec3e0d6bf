/*
 * Shows the settings stored in VG, saves any edits back and can wipe the whole roster after
 * confirmation. OnStart copies each VG value into its control and keeps the current trequartista
 * flag, and Save_Click reads the controls back into VG and persists them with VG.SaveSettings.
 * Save_Click then rebuilds player roles and formation positions where needed and closes. Its
 * result code tells the calling activity whether the trequartista option changed.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace FantaFormazione
{
    [Activity(Label = "Impostazioni",ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class frmSettings : Activity
    {
		/// <summary>
		/// Holds the value of VG.ConTrequartista from OnStart; Save_Click compares it with the
		/// saved value to decide whether to reload players and which result code to return.
		/// </summary>
		bool old_treq;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.Settings);



			// Handlers are attached once here, while OnStart refills the control values each time
			// the activity becomes visible.
			Button btSave = FindViewById<Button> (Resource.Id.btSave);
			btSave.Click += Save_Click;
			Button btDelete = FindViewById<Button> (Resource.Id.btDelete);
			btDelete.Click += ResetRosa_Click;
		}		


		protected override void OnStart ()
		{
			base.OnStart ();

			// Taken before the controls are filled, so it holds the stored value and not any later
			// edit.
			old_treq = VG.ConTrequartista;

			FindViewById<TextView> (Resource.Id.txtAddress).Text = VG.MailDest;
			FindViewById<TextView> (Resource.Id.txtNickname).Text = VG.NomeAllenatore;

			FindViewById<CheckBox> (Resource.Id.chkdivisa).Checked = VG.PanchinaDivisa;
			FindViewById<CheckBox> (Resource.Id.chkInRiga).Checked = VG.PanchinaInRiga;
			FindViewById<CheckBox> (Resource.Id.chkModDif).Checked   = VG.ModificatoreDifesa;
			FindViewById<CheckBox> (Resource.Id.chkTreq).Checked   = VG.ConTrequartista;
			FindViewById<CheckBox> (Resource.Id.chkPanch).Checked   = VG.PanchinaLibera;
			FindViewById<CheckBox> (Resource.Id.chkNoTattica).Checked   = VG.DisabilitaControlloTattica;

			// A radio button is checked only when VotoGiornale equals its source; a value other
			// than these three leaves all of them unchecked.
			FindViewById<RadioButton> (Resource.Id.rdGazzetta).Checked   = (VG.VotoGiornale == VotoFonte.Gazzetta);
			FindViewById<RadioButton> (Resource.Id.rdTuttoSport).Checked   = (VG.VotoGiornale == VotoFonte.TuttoSport);           
			FindViewById<RadioButton> (Resource.Id.rdCorriere).Checked   = (VG.VotoGiornale == VotoFonte.Corriere);

			FindViewById<RadioButton> (Resource.Id.rdClass).Checked   = (VG.VotiSelez == VotoEnum.Classico);
			FindViewById<RadioButton> (Resource.Id.rdRuolo).Checked   = (VG.VotiSelez == VotoEnum.Ruolo);
			FindViewById<RadioButton> (Resource.Id.rdRuoloTreq).Checked   = (VG.VotiSelez == VotoEnum.RuoloTreq);

			FindViewById<TextView> (Resource.Id.txtUsernameSettings).RequestFocus();          
		}			

        /// <summary>
        /// async void: an exception from any step, the awaited save included, lands in the catch
        /// below, so a toast is shown and the activity stays open.
        /// </summary>
        protected async void Save_Click (object sender, EventArgs e)
		{
            try
			{
				VG.MailDest = FindViewById<EditText> (Resource.Id.txtAddress).Text;
				VG.NomeAllenatore = FindViewById<EditText> (Resource.Id.txtNickname).Text;
				VG.PanchinaDivisa = FindViewById<CheckBox> (Resource.Id.chkdivisa).Checked;
				VG.PanchinaInRiga = FindViewById<CheckBox> (Resource.Id.chkInRiga).Checked;
				VG.ModificatoreDifesa = FindViewById<CheckBox> (Resource.Id.chkModDif).Checked;
				VG.ConTrequartista = FindViewById<CheckBox> (Resource.Id.chkTreq).Checked;
				VG.PanchinaLibera = FindViewById<CheckBox> (Resource.Id.chkPanch).Checked;
				VG.DisabilitaControlloTattica = FindViewById<CheckBox> (Resource.Id.chkNoTattica).Checked;


				// If no source radio button is checked, VotoGiornale keeps its previous value; the
				// same holds for VotiSelez below.
				if(FindViewById<RadioButton> (Resource.Id.rdGazzetta).Checked == true)
					VG.VotoGiornale = VotoFonte.Gazzetta;  
				else if(FindViewById<RadioButton> (Resource.Id.rdTuttoSport).Checked == true)
					VG.VotoGiornale = VotoFonte.TuttoSport;        
				else if(FindViewById<RadioButton> (Resource.Id.rdCorriere).Checked == true)
					VG.VotoGiornale = VotoFonte.Corriere;

				
				if(FindViewById<RadioButton> (Resource.Id.rdClass).Checked == true)
					VG.VotiSelez = VotoEnum.Classico;
				else if(FindViewById<RadioButton> (Resource.Id.rdRuolo).Checked == true)
					VG.VotiSelez = VotoEnum.Ruolo;
				else if(FindViewById<RadioButton> (Resource.Id.rdRuoloTreq).Checked == true)
					VG.VotiSelez = VotoEnum.RuoloTreq;
				
	            
				// Settings are persisted before dependent data is rebuilt; if SaveSettings throws,
				// the rebuild and Finish are skipped.
				await VG.SaveSettings();

				// A changed trequartista option rebuilds the player list and updates roles in the
				// saved formations.
				if(old_treq != VG.ConTrequartista)
				{
					VG.GiocatoriMan = new CaricaGiocatori();
					VG.RoseMan.UpdateRuoloFormazioni();
				}
				// When the bench is not free, formation positions are updated on every save,
				// whether or not anything changed.
				if(!VG.PanchinaLibera)
				VG.RoseMan.UpdatePosFormazioni();

				Intent intent = new Intent (this, typeof(MainActivity));
				// Result.Ok only when the trequartista option changed, Result.Canceled otherwise;
				// the intent carries no extras, so the result code is all the caller gets.
				if(old_treq != VG.ConTrequartista)
				{
					SetResult (Result.Ok, intent);
				}
				else
				{
					SetResult (Result.Canceled, intent);
				}

                Finish();
            }
            catch (Exception ex)
            {
                Android.Widget.Toast.MakeText(this, "Error save: " + ex.Message, Android.Widget.ToastLength.Long).Show();

            }
        }

        /// <summary>
        /// Only shows a confirmation dialog; the roster is reset only from the positive button's
        /// handler.
        /// </summary>
        protected void ResetRosa_Click(object sender, EventArgs e)
        {
            var confirm = new AlertDialog.Builder(this);
            confirm.SetTitle(Android.Resource.String.DialogAlertTitle);
            confirm.SetIcon(Android.Resource.Drawable.IcDialogAlert);
            confirm.SetMessage("Stai per eliminare l'intera rosa. Confermare?");
            confirm.SetPositiveButton("SI", ConfermaDelete);
            confirm.SetNegativeButton("NO", AnnullaDelete);
            confirm.Show();
        }

        /// <summary>
        /// Clears the roster, saves the team and closes the settings screen without saving the
        /// settings form.
        /// </summary>
        async private void ConfermaDelete(object dialog, DialogClickEventArgs e)
        {
			VG.Team.ResettaRosa();
			var res = await VG.Team.SaveTeam();           

            Finish();
        }

        /// <summary>
        /// Does nothing, so the dialog just closes and the roster is left as it is.
        /// </summary>
        private void AnnullaDelete(object dialog, DialogClickEventArgs e)
        {

        }


    }
}
