/*
 * Adapts a list of Player objects to search-result rows showing name, team, role and an icon that
 * depends on IsMine. The list passed in is held by reference, so the adapter reflects it as it is
 * when the view is next refreshed.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;


namespace FantaFormazione
{
    class CercaGiocatoreAdapter: BaseAdapter<Player> {
        List<Player> items;
        Activity context;
        public CercaGiocatoreAdapter(Activity context, List<Player> items) : base()
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            // The position doubles as the id, so ids follow the order of the list rather than the
            // player.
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
            Player item = items[position];
            View view = convertView;
            // A new row is inflated only when the list view has none to recycle; otherwise the old
            // row's fields are overwritten.
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.cercaGiocatoreListItem, null);
            view.FindViewById<TextView>(Resource.Id.NameTextView).Text = item.Nome;
            // Team and role are shown through their ToString text.
            view.FindViewById<TextView>(Resource.Id.TeamTextView).Text = item.Squadra.ToString();
            view.FindViewById<TextView>(Resource.Id.RoleTextView).Text = item.Ruolo.ToString();
            // Both branches set the icon because a recycled row may still show the previous
            // player's icon.
            if (item.IsMine) {
                view.FindViewById<ImageView>(Resource.Id.CircleImageView).SetImageResource(Resource.Drawable.myplayer);
            } else  {
                view.FindViewById<ImageView>(Resource.Id.CircleImageView).SetImageResource(Resource.Drawable.jmyplayer);
            }
            return view;
        }
    }
}
