/*
 * Builds the statistics list for one player and displays it. GetStatByPlayer turns a Player into
 * fifteen StatStruct rows, each holding an image id, a description and a value text.
 * StatistAdapter renders such a list, one ListItemStatPhone row per entry.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace FantaFormazione
{
    public class StatisticheManager
    {
        /// <summary>
        /// The row order is fixed. First comes a header row with team image, name and role, then
        /// four rows without an icon, then goals, penalties and cards with their drawables.
        /// </summary>
        static public List<StatStruct> GetStatByPlayer(Player P)
        {
            List<StatStruct> ItemsStat = new List<StatStruct>();

            // The header row reuses the columns: team image id as the image, name as the
            // description and role name as the value.
            ItemsStat.Add(new StatStruct(P.SquadraImage, P.Nome, P.Ruolo.ToString()));
            // -1 matches StatStruct's default image and is passed to SetImageResource by the
            // adapter.
            ItemsStat.Add(new StatStruct(-1, "MediaVoto", P.MediaVotoGazza));
            ItemsStat.Add(new StatStruct(-1, "FantaMediaVoto", P.FantaMediaVotoGazza));
            ItemsStat.Add(new StatStruct(-1, "Partite Giocate", P.PartiteGiocate));
            ItemsStat.Add(new StatStruct(-1, "Partite Titolare", P.PartiteTitolare));

            ItemsStat.Add(new StatStruct(Resource.Drawable.gol, "Gol Fatti", P.GolFatti));
            ItemsStat.Add(new StatStruct(Resource.Drawable.golsubito, "Gol Subiti", P.GolSubiti));
            ItemsStat.Add(new StatStruct(Resource.Drawable.passaggiogol, "Assist", P.Assist));
            ItemsStat.Add(new StatStruct(Resource.Drawable.golautogol, "Autogol", P.Autogol));

            ItemsStat.Add(new StatStruct(Resource.Drawable.rigore, "Rigori Trasformati", P.RigoriTrasformati));
            ItemsStat.Add(new StatStruct(Resource.Drawable.parata, "Rigori Parati", P.RigoriParati));
            ItemsStat.Add(new StatStruct(Resource.Drawable.golrigoreparato, "Rigori Sbagliati", P.RigoriSbagliati));
            ItemsStat.Add(new StatStruct(Resource.Drawable.golrigore, "Rigori Subiti", P.RigoriSubiti));

            ItemsStat.Add(new StatStruct(Resource.Drawable.ammonizione, "Ammonizioni", P.Ammonizioni));
            ItemsStat.Add(new StatStruct(Resource.Drawable.cartellino, "Espulsioni", P.Espulsioni));

            return ItemsStat;
        }
    }

    /// <summary>
    /// Holds one row. All values are strings, so numbers must be formatted before construction.
    /// </summary>
    public class StatStruct
    {
        public int image = -1;
        public string Descrizione = "";
        public string Valore = "";

        /// <summary>
        /// The parameterless form leaves image at -1 and both texts empty.
        /// </summary>
        public StatStruct()
        {

        }

        public StatStruct(int ima, string desc, string val)
        {
            image = ima;
            Descrizione = desc;
            Valore = val;
        }
    }

    /// <summary>
    /// Follows the same recycling pattern as PlayerAdapter: positions double as ids, and the list
    /// is used by reference.
    /// </summary>
    class StatistAdapter : BaseAdapter<StatStruct>
    {
        List<StatStruct> items;
        Activity context;
        public StatistAdapter(Activity context, List<StatStruct> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            return position;
        }
        public override StatStruct this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            StatStruct item = items[position];
            View view = convertView;
            // A view is inflated only when none is recycled. Both size branches use the same phone
            // layout.
            if (view == null)
            {
                if (VG.ScreenWidth > 480 && VG.ScreenHeight > 480)
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.ListItemStatPhone, null);
                }
                else
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.ListItemStatPhone, null);
                }

            }
            // Each call sets the image, both texts and the background, so the recycled row's icon,
            // texts and background are all replaced.
            view.FindViewById<ImageView>(Resource.Id.LogoStat).SetImageResource(item.image);

            view.FindViewById<TextView>(Resource.Id.TVDescrStat).Text = item.Descrizione;
            view.FindViewById<TextView>(Resource.Id.TVValStat).Text = item.Valore;
            view.SetBackgroundResource(Resource.Drawable.ListSFV_sfondo);

            return view;
        }
    }
}
