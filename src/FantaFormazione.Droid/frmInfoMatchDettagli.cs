/*
 * Fills the match-info screen from VG.IncontroInRun, writing the same fields for the home side and
 * the away side. GetAssenti joins a side's four absence lists into one four-line block.
 */
using System;
using Android.Widget;

namespace FantaFormazione
{
    public partial class frmInfoMatch
    {
        //---------------------------------------------------
        private void UpdateInfoM()
        {
            InfoIncontro inc = VG.IncontroInRun;
            // With no match chosen, every view keeps the text it already had.
            if (inc == null)
                return;

            FindViewById<TextView>(Resource.Id.IM_texTitle).Text = inc.Casa.Nome + " - " + inc.Fuori.Nome;
            FindViewById<TextView>(Resource.Id.IM_texDataOra).Text = inc.Casa.DataOra;
            // Shows the name with the module in brackets, such as "Roma (4-3-3)".
            FindViewById<TextView>(Resource.Id.IM_texCasaNome).Text = inc.Casa.Nome + " (" + inc.Casa.Modulo + ")";
            FindViewById<TextView>(Resource.Id.IM_texFuoriNome).Text = inc.Fuori.Nome + " (" + inc.Fuori.Modulo + ")";
            FindViewById<TextView>(Resource.Id.IM_texCasaInfo).Text = inc.Casa.Info;
            FindViewById<TextView>(Resource.Id.IM_texFuoriInfo).Text = inc.Fuori.Info;
            FindViewById<TextView>(Resource.Id.IM_texCasaTitBallot).Text = GetAssenti(inc.Casa);
            FindViewById<TextView>(Resource.Id.IM_texFuoriTitBallot).Text = GetAssenti(inc.Fuori);
            FindViewById<TextView>(Resource.Id.IM_texCasaBallot).Text = "Ballottaggi: " + inc.Casa.Ballottaggi;
            FindViewById<TextView>(Resource.Id.IM_texFuoriBallot).Text = "Ballottaggi: " + inc.Fuori.Ballottaggi;
        }
        //---------------------------------------------------
        private string GetAssenti(InfoSquadra sq)
        {
            // Each list comes from InfoSquadra as it is, after a fixed label, one label per line;
            // an empty list still prints its label.
            return "Squalificati: " + sq.Squalificati + Environment.NewLine
                + "Indisponibili: " + sq.Indisponibili + Environment.NewLine
                + "In dubbio: " + sq.InDubbio + Environment.NewLine
                + "Diffidati: " + sq.Diffidati;
        }
    }
}
