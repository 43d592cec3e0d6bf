/*
 * Feeds a ListView with Player rows, building each row in GetView from the item at that position.
 * Items flagged IsTitolo become section headers coloured by role, with their other fields blanked.
 * Other items show the name with a captain suffix, the role, the match, the position and the team
 * logo. In the Pro version, when info is available, they also show an availability status, a
 * percentage and averages. Text colours and the name's font style then follow the player's
 * position: bright tones for T, darker ones for P1 to P11, and gray otherwise. Count and the
 * indexer read the BindingList directly.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.ComponentModel;
using Android.Graphics.Drawables;

namespace FantaFormazione
{
    public class PlayerAdapter : BaseAdapter<Player>
    {
        /// <summary>
        /// Held by reference, not copied. This adapter does not listen to ListChanged, so list
        /// changes show only after the caller asks the ListView to refresh.
        /// </summary>
        BindingList<Player> items;
        /// <summary>
        /// The Activity supplies the LayoutInflater and the context passed to SetTextAppearance.
        /// </summary>
        Activity context;
        public PlayerAdapter(Activity context, BindingList<Player> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// Ids are just positions, so they change when the list is reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        /// <summary>
        /// A position outside the list throws ArgumentOutOfRangeException from the BindingList
        /// indexer.
        /// </summary>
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
            // The item is fetched first, so an out-of-range position fails before any view is
            // inflated.
            Player item = items[position];
            View view = convertView;
            // Only a new row is inflated. A recycled convertView keeps the layout it was first
            // inflated with, plus the texts, images and colours another item last gave it.
            if (view == null)
            {
                // Both screen sides must exceed 480 to select the tablet layout. For example, 800
                // by 480 fails because 480 is not above 480, so it falls to the phone layout.
                if (VG.ScreenWidth > 480 && VG.ScreenHeight > 480)
                {
                    // The tablet layout must contain the same view ids as the phone layout, since
                    // the code below looks them up without checking for null.
                    view = context.LayoutInflater.Inflate(Resource.Layout.ListItemPlayerTablet, null);
                }
                else
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.ListItemPlayerPhone, null);
                }
            }
            // Header rows show only the name, clear every other text, use question-mark images and
            // apply a large font style.
            if (item.IsTitolo)
            {
                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).Text = item.Nome;
                // Cleared so that a recycled player row does not leave its role, match, position
                // or status under the header name.
                view.FindViewById<TextView>(Resource.Id.TVRuolo).Text = "";
                view.FindViewById<TextView>(Resource.Id.TVSquadra).Text = "";
                view.FindViewById<TextView>(Resource.Id.TVPosizione).Text = "";
                view.FindViewById<TextView>(Resource.Id.TVStato).Text = "";
                // The background drawable and the name colour depend on the role. A role without a
                // case keeps whatever the recycled view already had.
                switch (item.Ruolo)
                {
                    // P uses the ListSFV_P background with a DarkGoldenrod name. D, C and A follow
                    // the same pattern with their own drawable and colour.
                    case RuoloEnum.P:
                        view.SetBackgroundResource(Resource.Drawable.ListSFV_P);
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                        break;
                    case RuoloEnum.D:
                        view.SetBackgroundResource(Resource.Drawable.ListSFV_D);
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.DarkGreen);
                        break;
                    case RuoloEnum.C:
                        view.SetBackgroundResource(Resource.Drawable.ListSFV_C);
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.DarkSlateGray);
                        break;
                    case RuoloEnum.A:
                        view.SetBackgroundResource(Resource.Drawable.ListSFV_A);
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.Maroon);
                        break;
                }
                // Both images get the question-mark drawable, replacing any team logo or status
                // icon left from a recycled player row.
                view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.question);
                view.FindViewById<ImageView>(Resource.Id.LogoStato).SetImageResource(Resource.Drawable.question);
                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextAppearance(context, Resource.Style.TxtSfondoFontGrande);
                // Percent and vote are cleared too, which completes the reset of every text and
                // image a player row fills.
                view.FindViewById<TextView>(Resource.Id.TVPercent).Text = "";
                view.FindViewById<TextView>(Resource.Id.TVVoto).Text = "";
            }
            else
            {
                // Player rows reset the background that a recycled header row may have set.
                view.SetBackgroundResource(Resource.Drawable.ListSFV_sfondo);
                // Captain markers are appended to the name: CAP gives Nome followed by " (CAP)",
                // VCAP gives Nome followed by " (V.CAP)".
                switch (item.Cap)
                {
                    // NONE shows the name alone. A Cap value outside these three leaves the
                    // recycled name text.
                    case CAPEnum.NONE:
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).Text = item.Nome;
                        break;
                    case CAPEnum.VCAP:
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).Text = item.Nome + " (V.CAP)";
                        break;
                    case CAPEnum.CAP:
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).Text = item.Nome + " (CAP)";
                        break;
                }
                // The role is shown by its enum name, so RuoloEnum.D becomes "D".
                view.FindViewById<TextView>(Resource.Id.TVRuolo).Text = item.Ruolo.ToString();

                // Status, percentage and averages appear only when VG.Vers is Pro and
                // VG.InfoDisponibili is true. The else branch blanks them but still shows the
                // match.
                if (VG.Vers == TipoVersione.Pro && VG.InfoDisponibili)
                {
                    // The text GetPartita returns for the player's team fills the match column.
                    // VG.CalendarioMan must be non-null here and in the else branch.
                    view.FindViewById<TextView>(Resource.Id.TVSquadra).Text = VG.CalendarioMan.GetPartita(item.Squadra);

                    // StatoFG wins unless it is Altro; otherwise StatoGdS is used, then StatoPF.
                    // Example: FG Altro, GdS Panchina and PF Titolare give Panchina, while three
                    // Altro values stay Altro. Stato is a local copy, so the item is not changed.
                    StatoEnum Stato = item.StatoFG;
                    if (Stato == StatoEnum.Altro)
                    {
                        // Checked in this order, so StatoGdS takes precedence over StatoPF when
                        // both are known.
                        if (item.StatoGdS != StatoEnum.Altro)
                            Stato = item.StatoGdS;
                        else if (item.StatoPF != StatoEnum.Altro)
                            Stato = item.StatoPF;
                    }

                    // Injured players show 0% whatever Percentuale holds. InDubbio changes only
                    // the label.
                    if (Stato == StatoEnum.Infortunato)
                    {
                        // Doubtful and confirmed injuries share the injury icon, and only the
                        // label tells them apart.
                        view.FindViewById<ImageView>(Resource.Id.LogoStato).SetImageResource(Resource.Drawable.injury);
                        if (item.InDubbio)
                            view.FindViewById<TextView>(Resource.Id.TVStato).Text = "in dubbio";
                        else
                            view.FindViewById<TextView>(Resource.Id.TVStato).Text = "Infort.";
                        view.FindViewById<TextView>(Resource.Id.TVPercent).Text = "0%";
                    }
                    else if (Stato == StatoEnum.Squalificato)
                    {
                        // The cartellino drawable marks suspensions here and also the Espulsioni
                        // row in the statistics list.
                        view.FindViewById<ImageView>(Resource.Id.LogoStato).SetImageResource(Resource.Drawable.cartellino);
                        view.FindViewById<TextView>(Resource.Id.TVStato).Text = "Squal.";
                        // Suspended players also show 0%, and there is no doubtful variant.
                        view.FindViewById<TextView>(Resource.Id.TVPercent).Text = "0%";
                    }
                    else if (Stato == StatoEnum.Titolare)
                    {
                        // Starter and bench states show the Percentuale text exactly as it is.
                        view.FindViewById<ImageView>(Resource.Id.LogoStato).SetImageResource(Resource.Drawable.titolare);
                        view.FindViewById<TextView>(Resource.Id.TVStato).Text = "Titol.";
                        view.FindViewById<TextView>(Resource.Id.TVPercent).Text = item.Percentuale;
                    }
                    else if (Stato == StatoEnum.Panchina)
                    {
                        // The bench case mirrors the starter case with its own icon and label.
                        view.FindViewById<ImageView>(Resource.Id.LogoStato).SetImageResource(Resource.Drawable.panchina);
                        view.FindViewById<TextView>(Resource.Id.TVStato).Text = "Panch.";
                        view.FindViewById<TextView>(Resource.Id.TVPercent).Text = item.Percentuale;
                    }
                    else
                    {
                        // Any other resolved state, including Altro, gets its label from the
                        // percentage instead.
                        view.FindViewById<ImageView>(Resource.Id.LogoStato).SetImageResource(Resource.Drawable.altro);
                        // An empty string or a lone "%" counts as no data and is shown as 0%.
                        if (item.Percentuale == "" || item.Percentuale == "%")
                        {
                            // With no usable percentage no label can be derived, so it falls back
                            // to "Altro".
                            view.FindViewById<TextView>(Resource.Id.TVStato).Text = "Altro";
                            view.FindViewById<TextView>(Resource.Id.TVPercent).Text = "0%";
                        }
                        else
                        {
                            // Thresholds on ValPerc: 75 gives "Titol.", while 50 gives "Panch."
                            // because the test is strictly above 50. A value of 2 gives "Panch.",
                            // and 1 or less gives "Altro".
                            if (item.ValPerc > 50)
                                view.FindViewById<TextView>(Resource.Id.TVStato).Text = "Titol.";
                            else if (item.ValPerc > 1)
                                view.FindViewById<TextView>(Resource.Id.TVStato).Text = "Panch.";
                            else
                                view.FindViewById<TextView>(Resource.Id.TVStato).Text = "Altro";
                            // The raw Percentuale string is displayed, while ValPerc only chooses
                            // the label.
                            view.FindViewById<TextView>(Resource.Id.TVPercent).Text = item.Percentuale;
                        }
                    }
                    // The two averages are joined as text, so "6.5" and "7" give "6.5(7)".
                    view.FindViewById<TextView>(Resource.Id.TVVoto).Text = item.MediaVotoGazza + "(" + item.FantaMediaVotoGazza + ")";
                }
                else
                {
                    view.FindViewById<TextView>(Resource.Id.TVSquadra).Text = VG.CalendarioMan.GetPartita(item.Squadra);
                    view.FindViewById<TextView>(Resource.Id.TVStato).Text = "";
                    // The question-mark icon replaces any status icon left from a recycled Pro
                    // row.
                    view.FindViewById<ImageView>(Resource.Id.LogoStato).SetImageResource(Resource.Drawable.question);
                    view.FindViewById<TextView>(Resource.Id.TVPercent).Text = "";
                    view.FindViewById<TextView>(Resource.Id.TVVoto).Text = "";
                }

                // The position is shown by its enum name, so PosizioneEnum.P3 appears as "P3".
                view.FindViewById<TextView>(Resource.Id.TVPosizione).Text = item.Posizione.ToString();

                // Each team value maps to the drawable with the same name. A value with no case
                // leaves the logo from the recycled row.
                switch (item.Squadra)
                {
                    case EnumSquadre.Ata:
                        // Example: EnumSquadre.Ata sets Resource.Drawable.Ata, and the remaining
                        // cases repeat this pattern with their own names.
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Ata);
                        break;
                    case EnumSquadre.Ben:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Ben);
                        break;
                    case EnumSquadre.Bol:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Bol);
                        break;
                    case EnumSquadre.Car:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Car);
                        break;
                    case EnumSquadre.Ces:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Ces);
                        break;
                    case EnumSquadre.Cag:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Cag);
                        break;
                    case EnumSquadre.Pal:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Pal);
                        break;
                    case EnumSquadre.Chi:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Chi);
                        break;
                    case EnumSquadre.Fio:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Fio);
                        break;
                    case EnumSquadre.Fro:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Fro);
                        break;
                    case EnumSquadre.Gen:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Gen);
                        break;
                    case EnumSquadre.Int:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Int);
                        break;
                    case EnumSquadre.Juv:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Juv);
                        break;
                    case EnumSquadre.Laz:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Laz);
                        break;
                    case EnumSquadre.Emp:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Emp);
                        break;
                    case EnumSquadre.Cro:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Cro);
                        break;
                    case EnumSquadre.Pes:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Pes);
                        break;
                    case EnumSquadre.Mil:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Mil);
                        break;
                    case EnumSquadre.Nap:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Nap);
                        break;
                    case EnumSquadre.Par:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Par);
                        break;
                    case EnumSquadre.Rom:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Rom);
                        break;
                    case EnumSquadre.Sam:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Sam);
                        break;
                    case EnumSquadre.Sas:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Sas);
                        break;
                    case EnumSquadre.Spa:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Spa);
                        break;
                    case EnumSquadre.Tor:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Tor);
                        break;
                    case EnumSquadre.Udi:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Udi);
                        break;
                    case EnumSquadre.Ver:
                        view.FindViewById<ImageView>(Resource.Id.LogoSquadra).SetImageResource(Resource.Drawable.Ver);
                        break;
                }

                // Colours the name, role, match and position texts together and sets the name
                // style. T uses bright role colours with the tiny style, P1 to P11 use darker ones
                // with the small style, and anything else gets gray with the small style.
                switch (item.Posizione)
                {
                    // Example: a T midfielder (RuoloEnum.C) gets Cyan, while the same role at P4
                    // gets DarkCyan.
                    case PosizioneEnum.T:
                        switch (item.Ruolo)
                        {
                            // Goalkeepers in T are Yellow across all four texts. Each role case
                            // colours the same four views.
                            case RuoloEnum.P:
                                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.Yellow);
                                view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.Yellow);
                                view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.Yellow);
                                view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.Yellow);
                                break;
                            case RuoloEnum.D:
                                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.Lime);
                                view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.Lime);
                                view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.Lime);
                                view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.Lime);
                                break;
                            case RuoloEnum.C:
                                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.Cyan);
                                view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.Cyan);
                                view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.Cyan);
                                view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.Cyan);
                                break;
                            case RuoloEnum.T:
                                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.Fuchsia);
                                view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.Fuchsia);
                                view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.Fuchsia);
                                view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.Fuchsia);
                                break;
                            case RuoloEnum.A:
                                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.Red);
                                view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.Red);
                                view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.Red);
                                view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.Red);
                                break;
                        }
                        // Only the name text gets the tiny style; the role, match and position
                        // texts keep their layout styles.
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextAppearance(context, Resource.Style.TxtSfondoFontTiny); 
                        break;

                    // The eleven numbered positions share one block, and their colours are darker
                    // variants of those used for T.
                    case PosizioneEnum.P1: case PosizioneEnum.P2: case PosizioneEnum.P3: case PosizioneEnum.P4: case PosizioneEnum.P5:
                    case PosizioneEnum.P6: case PosizioneEnum.P7: case PosizioneEnum.P8: case PosizioneEnum.P9: case PosizioneEnum.P10:
                    case PosizioneEnum.P11:
                        switch (item.Ruolo)
                        {
                            // Goalkeepers here use DarkGoldenrod, the same colour as the P header
                            // name.
                            case RuoloEnum.P:
                                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                                view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                                view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                                view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                                break;
                            case RuoloEnum.D:
                                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.DarkGreen);
                                view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.DarkGreen);
                                view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.DarkGreen);
                                view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.DarkGreen);
                                break;
                            case RuoloEnum.C:
                                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.DarkCyan);
                                view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.DarkCyan);
                                view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.DarkCyan);
                                view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.DarkCyan);
                                break;
                            case RuoloEnum.T:
                                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.DarkViolet);
                                view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.DarkViolet);
                                view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.DarkViolet);
                                view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.DarkViolet);
                                break;
                            // Attackers use DarkRed here, while headers for the same role use
                            // Maroon.
                            case RuoloEnum.A:
                                view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.DarkRed);
                                view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.DarkRed);
                                view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.DarkRed);
                                view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.DarkRed);
                                break;
                        }
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextAppearance(context, Resource.Style.TxtSfondoFontPiccolo); 
                        break;

                    // Covers any position that is neither T nor P1 to P11, with no distinction by
                    // role.
                    default:
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextColor(Android.Graphics.Color.Gray);
                        view.FindViewById<TextView>(Resource.Id.TVRuolo).SetTextColor(Android.Graphics.Color.Gray);
                        view.FindViewById<TextView>(Resource.Id.TVSquadra).SetTextColor(Android.Graphics.Color.Gray);
                        view.FindViewById<TextView>(Resource.Id.TVPosizione).SetTextColor(Android.Graphics.Color.Gray);
                        // The small style is set here as well, so only T rows show the tiny style,
                        // even on recycled views.
                        view.FindViewById<TextView>(Resource.Id.TVNomePlayer).SetTextAppearance(context, Resource.Style.TxtSfondoFontPiccolo);
                        break;
                }
            }
            // Returns the supplied view when one was recycled, now refilled for this item.
            return view;
        }
    }
}
