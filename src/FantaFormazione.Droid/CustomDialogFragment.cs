/*
 * Two borderless dialog fragments report the user's choice back through events.
 * CustomDialogFragment_ModificaVoto reads a player's name and two vote strings from its Arguments
 * bundle and lets the user edit them. Its button raises Finished with the id and the edited text.
 * CustomDialogFragment offers five buttons, and each one raises Finished with one TipoSceltaPlayer
 * value. In both classes a click raises the event only if someone has subscribed, then dismisses
 * the dialog whether or not anyone listened, so subscribers run before the dismissal.
 */
using System;
using System.Text;
using Android.Support.V4.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace FantaFormazione
{
    /// <summary>
    /// Callers must set Arguments with the string keys "Nome", "V" and "FV" and the int key "ID"
    /// before the view is created. A missing string key gives null text, and a missing "ID" gives
    /// 0.
    /// </summary>
    public class CustomDialogFragment_ModificaVoto : DialogFragment
    {
        Button Button_Edit;
        EditText Edit_Voto;
        EditText Edit_FVoto;
        /// <summary>
        /// Passed back unchanged in FinishModVotoEventArgs.ID so the subscriber knows which record
        /// was edited.
        /// </summary>
        int id;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
         Bundle savedInstanceState)
        {
            // Android requires window features to be requested before any content is added, so
            // this call comes before the layout is inflated.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.DialogCapLayout_ModVoto, container, true);
            Button_Edit = view.FindViewById<Button>(Resource.Id.Button_Edit);
            Button_Edit.Click += Button_Edit_Click;
            Edit_Voto = view.FindViewById<EditText>(Resource.Id.Edit_Voto);
            Edit_FVoto = view.FindViewById<EditText>(Resource.Id.Edit_FVoto);
            // The edit fields start from the current values, while the TextViews below keep the
            // original values visible during editing.
            Edit_Voto.Text = this.Arguments.GetString("V");
            Edit_FVoto.Text = this.Arguments.GetString("FV");
            id = this.Arguments.GetInt("ID");

            view.FindViewById<TextView>(Resource.Id.TV_Nome).Text = this.Arguments.GetString("Nome");
            view.FindViewById<TextView>(Resource.Id.TV_Voto).Text = this.Arguments.GetString("V");
            view.FindViewById<TextView>(Resource.Id.TV_FVoto).Text = this.Arguments.GetString("FV");

            return view;
        }

        public override void OnResume()
        {
            // A wrap-content size and a transparent window background leave the inflated layout's
            // own appearance as the only visible frame.
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragment.StyleNoFrame, Android.Resource.Style.Theme);
            base.OnResume();
        }

        public event FinishModVotoFire Finished;

        void Button_Edit_Click(object sender, EventArgs e)
        {
            if (Finished != null)
            {
                // The values are passed exactly as typed, with no parsing or validation, so
                // subscribers must handle empty or non-numeric text.
                FinishModVotoEventArgs args = new FinishModVotoEventArgs(id, Edit_Voto.Text, Edit_FVoto.Text);
                Finished(this, args);
            }
            this.Dismiss();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The handler is removed only on explicit disposal, which releases the button's
            // reference to this fragment.
            if (disposing)
            {
                Button_Edit.Click -= Button_Edit_Click;
            }
        }
    }
    public partial class FinishModVotoEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the dialog's id and the two edited strings. The constructor replaces the
        /// empty-string initializers.
        /// </summary>
        public int ID;
        public string Voto = "";
        public string FVoto = "";
        public FinishModVotoEventArgs(int id, string voto, string fvoto)
        {
            ID = id;
            Voto = voto;
            FVoto = fvoto;
        }
    }

    /// <summary>
    /// Player action menu. Subscribers read FinishEventArgs.SceltaFatta to learn which of the five
    /// buttons was pressed.
    /// </summary>
    public class CustomDialogFragment : DialogFragment
    {
        Button Button_CAP;
        Button Button_VCAP;
        Button Button_Stat;
        Button Button_Edit;
        Button Button_Delete;

        /// <summary>
        /// Reset to Cancel each time the view is built. The click handlers report choices through
        /// Finished, not through this field.
        /// </summary>
        public TipoSceltaPlayer SceltaPlayer;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
         Bundle savedInstanceState)
        {
            SceltaPlayer = TipoSceltaPlayer.Cancel;

            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.DialogPlayerPhone, container, true);
            Button_CAP = view.FindViewById<Button>(Resource.Id.Button_CAP);
            Button_CAP.Click += Button_CAP_Click;
            Button_VCAP = view.FindViewById<Button>(Resource.Id.Button_VCAP);
            Button_VCAP.Click += Button_VCAP_Click;
            Button_Stat = view.FindViewById<Button>(Resource.Id.Button_Stat);
            Button_Stat.Click += Button_Stat_Click;
            Button_Edit = view.FindViewById<Button>(Resource.Id.Button_Edit);
            Button_Edit.Click += Button_Edit_Click;
            Button_Delete = view.FindViewById<Button>(Resource.Id.Button_Delete);
            Button_Delete.Click += Button_Delete_Click;
            return view;
        }

        public override void OnResume()
        {
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragment.StyleNoFrame, Android.Resource.Style.Theme);

            base.OnResume();
        }

        public event FinishFire Finished;

        /// <summary>
        /// The CAP, VCAP, Stat, Edit and Delete handlers share one shape: build FinishEventArgs
        /// with their own value, raise Finished if it has subscribers, then dismiss.
        /// </summary>
        void Button_CAP_Click(object sender, EventArgs e)
        {
            if (Finished != null)
            {
                FinishEventArgs args = new FinishEventArgs(TipoSceltaPlayer.CAP);
                Finished(this, args);
            }
            this.Dismiss();
        }

        void Button_VCAP_Click(object sender, EventArgs e)
        {
            if (Finished != null)
            {
                FinishEventArgs args = new FinishEventArgs(TipoSceltaPlayer.VCAP);
                Finished(this, args);
            }
            this.Dismiss();
        }

        void Button_Stat_Click(object sender, EventArgs e)
        {
            if (Finished != null)
            {
                FinishEventArgs args = new FinishEventArgs(TipoSceltaPlayer.Statistiche);
                Finished(this, args);
            }
            this.Dismiss();
        }

        void Button_Edit_Click(object sender, EventArgs e)
        {
            if (Finished != null)
            {
                FinishEventArgs args = new FinishEventArgs(TipoSceltaPlayer.Modifica);
                Finished(this, args);
            }
            this.Dismiss();
        }

        void Button_Delete_Click(object sender, EventArgs e)
        {
            if (Finished != null)
            {
                FinishEventArgs args = new FinishEventArgs(TipoSceltaPlayer.Elimina);
                Finished(this, args);
            }
            this.Dismiss();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Button_Stat.Click -= Button_Stat_Click;
                Button_Edit.Click -= Button_Edit_Click;
                Button_Delete.Click -= Button_Delete_Click;
            }
        }
    }

    public partial class FinishEventArgs : EventArgs
    {
        /// <summary>
        /// Cancel is only the initializer default. The sole constructor overwrites it with the
        /// chosen value.
        /// </summary>
        public TipoSceltaPlayer SceltaFatta = TipoSceltaPlayer.Cancel;

        public FinishEventArgs(TipoSceltaPlayer scelta)
        {
            SceltaFatta = scelta;
        }
    }
}
