/*
 * Draws one row per player in the match-grades list, recycling rows through convertView. The name
 * is coloured by role for players at position T and grey for all others. Grade, fanta-grade, goals
 * and assists are read from whichever source VG.VotoGiornale selects. Icons then show cards
 * (expulsion over booking), penalties (missed over saved), an assist with its count, goals scored
 * or conceded, and substitution in or out. Each slot is set in every branch, with an empty
 * drawable when there is nothing to show, so a recycled row keeps no leftover icon.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace FantaFormazione
{
    public class VotoAdapter : BaseAdapter<Player>
    {
        /// <summary>
        /// Holds the caller's list reference, so the count and rows follow that list.
        /// </summary>
        List<Player> items;
        Activity context;
        public VotoAdapter(Activity context, List<Player> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            // The row id is just the position.
            return position;
        }
        public override Player this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Player p = items[position];
            View view = convertView;
            // A row is inflated only when no recycled view is given, and is inflated without a
            // parent.
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.InAppView, null);

            TextView nome = view.FindViewById<TextView>(Resource.Id.inappPlayerName);
            nome.Text = p.Nome;
            if (p.Posizione == PosizioneEnum.T)
            {
                // A role outside these five leaves whatever colour the recycled view already had.
                switch (p.Ruolo)
                {
                    case RuoloEnum.P: nome.SetTextColor(Android.Graphics.Color.Yellow); break;
                    case RuoloEnum.D: nome.SetTextColor(Android.Graphics.Color.Lime); break;
                    case RuoloEnum.C: nome.SetTextColor(Android.Graphics.Color.Cyan); break;
                    case RuoloEnum.T: nome.SetTextColor(Android.Graphics.Color.Fuchsia); break;
                    case RuoloEnum.A: nome.SetTextColor(Android.Graphics.Color.Red); break;
                }
            }
            else
                nome.SetTextColor(Android.Graphics.Color.Gray);

            // If VotoGiornale matches none of the three sources, all fields stay empty. The row
            // then shows "s.v." for both grades and no assist or goal icon.
            string wV = "", wFV = "", wGolFatto = "", wGolSubiti = "", wAssist = "";
            switch (VG.VotoGiornale)
            {
                case VotoFonte.Gazzetta:
                    wV = p.Voto.VotoGazza; wFV = p.Voto.FantaVotoGazza;
                    wGolFatto = p.Voto.GazzaGolFatto; wGolSubiti = p.Voto.GazzaGolSubito; wAssist = p.Voto.GazzaAssist;
                    break;
                case VotoFonte.TuttoSport:
                    wV = p.Voto.VotoTutto; wFV = p.Voto.FantaVotoTutto;
                    wGolFatto = p.Voto.TuttoGolFatto; wGolSubiti = p.Voto.TuttoGolSubito; wAssist = p.Voto.TuttoAssist;
                    break;
                case VotoFonte.Corriere:
                    wV = p.Voto.VotoCorri; wFV = p.Voto.FantaVotoCorri;
                    wGolFatto = p.Voto.CorriGolFatto; wGolSubiti = p.Voto.CorriGolSubito; wAssist = p.Voto.CorriAssist;
                    break;
            }

            //cartellini
            if (p.Voto.Esp != "" && p.Voto.Esp != "0")
                SetImage(view, Resource.Id.inappImage1, Resource.Drawable.espulso);
            else if (p.Voto.Amm != "" && p.Voto.Amm != "0")
                SetImage(view, Resource.Id.inappImage1, Resource.Drawable.ammonito);
            else
                SetImage(view, Resource.Id.inappImage1, Resource.Drawable.empty);
            //rigori
            if (p.Voto.RigoreSbagliato != "" && p.Voto.RigoreSbagliato != "0")
                SetImage(view, Resource.Id.inappImage2, Resource.Drawable.rigore_sbagliato);
            else if (p.Voto.RigoreParato != "" && p.Voto.RigoreParato != "0")
                SetImage(view, Resource.Id.inappImage2, Resource.Drawable.rigore_parato);
            else
                SetImage(view, Resource.Id.inappImage2, Resource.Drawable.empty);
            //assist
            bool assist = wAssist != "" && wAssist != "0";
            // The assist icon and its count are set or cleared together. An empty value or "0"
            // counts as no assist.
            SetImage(view, Resource.Id.inappImage3, assist ? Resource.Drawable.assist_yel : Resource.Drawable.empty);
            view.FindViewById<TextView>(Resource.Id.inappLittleNum3).Text = assist ? wAssist : "";
            //gol fatti o subiti
            TextView numGol = view.FindViewById<TextView>(Resource.Id.inappLittleNum4);
            // Goals scored take precedence over goals conceded. The count is drawn in lime for
            // scored goals and red for conceded ones. When there are neither, only the text is
            // cleared and the colour is left as it was.
            if (wGolFatto != "" && wGolFatto != "0")
            {
                SetImage(view, Resource.Id.inappImage4, Resource.Drawable.gol2);
                numGol.Text = wGolFatto;
                numGol.SetTextColor(Android.Graphics.Color.Lime);
            }
            else if (wGolSubiti != "" && wGolSubiti != "0")
            {
                SetImage(view, Resource.Id.inappImage4, Resource.Drawable.golsubito2);
                numGol.Text = wGolSubiti;
                numGol.SetTextColor(Android.Graphics.Color.Red);
            }
            else
            {
                SetImage(view, Resource.Id.inappImage4, Resource.Drawable.empty);
                numGol.Text = "";
            }
            //sostituzioni
            if (p.IsEntrato)
                SetImage(view, Resource.Id.inappImage5, Resource.Drawable.sostituzione_int);
            else if (p.IsUscito)
                SetImage(view, Resource.Id.inappImage5, Resource.Drawable.sostituzione_out);
            else
                SetImage(view, Resource.Id.inappImage5, Resource.Drawable.empty);

            // An empty grade shows as "s.v.". A whole number gets a decimal part: "6" becomes
            // "6,0". "6.5" and "6,5" already contain a separator and are left as they are.
            if (wV == "")
                wV = "s.v.";
            else if (!wV.Contains(".") && !wV.Contains(","))
                wV += ",0";
            if (wFV == "")
                wFV = "s.v.";
            else if (!wFV.Contains(".") && !wFV.Contains(","))
                wFV += ",0";
            view.FindViewById<TextView>(Resource.Id.inappVoto).Text = wV;
            view.FindViewById<TextView>(Resource.Id.inappFantaVoto).Text = wFV;

            return view;
        }

        /// <summary>
        /// Sets the drawable of the ImageView with the given id inside the row.
        /// </summary>
        private void SetImage(View view, int id, int image)
        {
            view.FindViewById<ImageView>(id).SetImageResource(image);
        }
    }
}
