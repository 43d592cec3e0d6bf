/*
 * Holds an empty placeholder class, a backup agent that registers the shared-preferences file
 * "TESTGROUPS" with Android key/value backup, and a list adapter that shows each
 * FormazioneManager's name and weekly score. The agent must add its helper in OnCreate, before the
 * backup framework asks it for data.
 */
using System.Collections.Generic;

using Android.App;
using Android.App.Backup;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace FantaFormazione
{
    public class BackupTest
    {
        public BackupTest()
        {
        }
    }

    public class MyBackupAgentHelper : BackupAgentHelper
    {
        public override void OnCreate()
        {
            base.OnCreate();
            var helper = new SharedPreferencesBackupHelper(Application.Context, "TESTGROUPS");
            // Restore matches saved data by the key "TEST", so the key has to stay the same
            // between backup and restore.
            AddHelper("TEST", helper);
        }
    }

	public class FormazAdapter: BaseAdapter<FormazioneManager> {
		List<FormazioneManager> items;
		Activity context;
		public FormazAdapter(Activity context, List<FormazioneManager> items) : base()
		{
			this.context = context;
			// The list is kept by reference, so later edits to it show up once the list view is
			// refreshed.
			this.items = items;
		}
		public override long GetItemId(int position)
		{
			return position;
		}
		public override FormazioneManager this[int position]
		{
			get { return items[position]; }
		}
		public override int Count
		{
			get { return items.Count; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
            FormazioneManager item = items[position];
            View view = convertView;
			// A recycled row keeps its old layout, and every field is overwritten below.
			if (view == null) // no view to re-use, create new
				view = context.LayoutInflater.Inflate(Resource.Layout.formazionelistitem, null);
			
			view.FindViewById<TextView>(Resource.Id.NameTextView).Text = item.Nome;
			// One decimal place: 7.26 shows as "7.3" and 7 as "7.0", with the current culture's
			// decimal separator.
			view.FindViewById<TextView>(Resource.Id.Weekpoint).Text = item.PunteggioSettimanale.ToString("0.0");
			view.SetBackgroundResource (Resource.Drawable.listview_background);
			return view;
		}
	}
}
