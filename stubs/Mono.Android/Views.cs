// Stand-in for Android.Views and Android.Widget of Mono.Android: views that keep their state, inflated
// from the app's layouts, and describe themselves for the Device's screen.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum WindowFeatures { NoTitle = 1 }

	public class InflateException : Exception
	{
		public InflateException(string message) : base(message) { }
	}

	public class View : Java.Lang.Object
	{
		public View(Context context) { Context = context; }
		public Context Context { get; }
		public int Id { get; set; }
		public string IdName { get; set; }
		public ViewStates Visibility { get; set; }
		public object Tag { get; set; }
		public ViewGroup Parent { get; internal set; }
		public string Background { get; private set; }

		public event EventHandler Click;

		public virtual bool PerformClick()
		{
			if (Click == null) return false;
			Click(this, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// Always true and moves no focus; Android returns false when the view cannot take focus.
		/// </summary>
		public bool RequestFocus() { return true; }

		public void SetBackgroundResource(int resid) { Background = AppResources.Drawable(resid); }

		public T FindViewById<T>(int id) where T : View
		{
			return All().FirstOrDefault(v => v.Id == id) as T;
		}

		/// <summary>This view and all the views below it, in layout order.</summary>
		public IEnumerable<View> All()
		{
			yield return this;
			var g = this as ViewGroup;
			if (g != null) foreach (var c in g.Children) foreach (var v in c.All()) yield return v;
		}

		/// <summary>Visible here and in every parent.</summary>
		public bool Shown { get { return Visibility == ViewStates.Visible && (Parent == null || Parent.Shown); } }

		/// <summary>A line for the screen, or null for a plain container.</summary>
		public virtual string Describe() { return null; }
		/// <summary>The view's content in a list row.</summary>
		public virtual string Summary() { return null; }
	}

	public class ViewGroup : View
	{
		public ViewGroup(Context context) : base(context) { }
		public readonly List<View> Children = new List<View>();
		public void AddView(View child) { child.Parent = this; Children.Add(child); }

		public class LayoutParams
		{
			public const int WrapContent = -2;
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;
		public LayoutInflater(Context context) { this.context = context; }

		public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var v = AppResources.Inflate(context, resource);
			if (root != null && attachToRoot) { root.AddView(v); return root; }
			return v;
		}
	}

	public class Window : Java.Lang.Object
	{
		public bool RequestFeature(WindowFeatures featureId) { return true; }
		public void SetLayout(int width, int height) { }
		public void SetBackgroundDrawable(Drawable drawable) { }
	}
}

namespace Android.Widget
{
	public enum ToastLength { Short = 0, Long = 1 }
	public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

	public class Toast : Java.Lang.Object
	{
		string text;
		/// <summary>
		/// The duration is ignored.
		/// </summary>
		public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast { text = text }; }
		public void Show() { Device.ShowToast(text); }
	}

	public class TextView : View
	{
		public TextView(Context context) : base(context) { Text = ""; }
		public string Text { get; set; }
		public Color TextColor { get; private set; }
		public void SetTextColor(Color color) { TextColor = color; }
		/// <summary>
		/// Only looks the style's name up and applies nothing to the text, where Android sets the
		/// style's size, colour and font.
		/// </summary>
		public void SetTextAppearance(Context context, int resId) { AppResources.Name("Style", resId); }
		public override string Describe() { return (IdName ?? "-") + " " + GetType().Name + " \"" + Text + "\""; }
		public override string Summary() { return Text; }
	}

	public class EditText : TextView { public EditText(Context context) : base(context) { } }

	public class Button : TextView { public Button(Context context) : base(context) { } }

	public abstract class CompoundButton : Button
	{
		protected CompoundButton(Context context) : base(context) { }
		bool isChecked;
		public bool Checked
		{
			get { return isChecked; }
			set
			{
				isChecked = value;
				// a radio group keeps one button checked
				if (value && this is RadioButton && Parent is RadioGroup)
					foreach (var other in Parent.Children.OfType<RadioButton>()) if (other != this) other.isChecked = false;
			}
		}
		public override bool PerformClick()
		{
			Checked = this is RadioButton || !Checked;
			return base.PerformClick();
		}
		public override string Describe() { return (IdName ?? "-") + " " + GetType().Name + (Checked ? " [x] " : " [ ] ") + "\"" + Text + "\""; }
	}

	public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

	public class RadioButton : CompoundButton { public RadioButton(Context context) : base(context) { } }

	public class RadioGroup : ViewGroup { public RadioGroup(Context context) : base(context) { } }

	public class ImageView : View
	{
		public ImageView(Context context) : base(context) { }
		public string Image { get; private set; }

		/// <summary>As on Android, an id that names no drawable (such as -1) shows nothing.</summary>
		public void SetImageResource(int resId)
		{
			if (AppResources.Name("Drawable", resId) == null) { Image = null; return; }
			Image = AppResources.Drawable(resId);
		}
		public void SetImageBitmap(Bitmap bm) { Image = bm == null ? null : "bitmap " + bm.Width + "x" + bm.Height; }
		public override string Describe() { return (IdName ?? "-") + " ImageView [" + Image + "]"; }
		public override string Summary() { return Image == null ? null : "[" + Image + "]"; }
	}

	public class ProgressBar : View
	{
		public ProgressBar(Context context) : base(context) { }
		/// <summary>
		/// Any value is kept as given; Android clamps progress to the bar's range, by default 0 to
		/// 100.
		/// </summary>
		public int Progress { get; set; }
		public override string Describe() { return (IdName ?? "-") + " ProgressBar " + Progress + "%"; }
	}

	public interface IListAdapter
	{
		int Count { get; }
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		public abstract int Count { get; }
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		/// <summary>The list asks its rows again each time the screen is drawn.</summary>
		public void NotifyDataSetChanged() { }
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }
	}

	public class ArrayAdapter<T> : BaseAdapter<T>
	{
		readonly Context context;
		readonly T[] objects;
		/// <summary>
		/// The layout id is ignored: each row is a new TextView of the item's ToString, where
		/// Android inflates that layout and reuses convertView.
		/// </summary>
		public ArrayAdapter(Context context, int textViewResourceId, T[] objects) { this.context = context; this.objects = objects; }
		public override int Count { get { return objects.Length; } }
		public override T this[int position] { get { return objects[position]; } }
		public override long GetItemId(int position) { return position; }
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return new TextView(context) { Text = objects[position].ToString() };
		}
	}

	public class AdapterView : ViewGroup
	{
		public AdapterView(Context context) : base(context) { }

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class ItemLongClickEventArgs : ItemClickEventArgs
		{
			public ItemLongClickEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
			public bool Handled { get; set; } = true;
		}
	}

	public class ListView : AdapterView
	{
		public ListView(Context context) : base(context) { }
		int checkedItem = -1;
		IListAdapter adapter;
		public IListAdapter Adapter { get { return adapter; } set { adapter = value; checkedItem = -1; } }
		public ChoiceMode ChoiceMode { get; set; }
		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

		public void SetItemChecked(int position, bool value) { if (value) checkedItem = position; else if (checkedItem == position) checkedItem = -1; }
		/// <summary>
		/// Only single-choice mode reports a checked row; in multiple-choice mode Android can hold
		/// many checked rows, and here none shows as checked.
		/// </summary>
		public bool IsItemChecked(int position) { return ChoiceMode == ChoiceMode.Single && checkedItem == position; }

		internal void PerformItemClick(int position)
		{
			if (ChoiceMode == ChoiceMode.Single) checkedItem = position;
			// The handler gets a null View, where Android passes the row's view.
			if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this, null, position, adapter.GetItemId(position)));
		}

		internal void PerformItemLongClick(int position)
		{
			if (ItemLongClick != null) ItemLongClick(this, new ItemLongClickEventArgs(this, null, position, adapter.GetItemId(position)));
		}

		public override string Describe() { return (IdName ?? "-") + " ListView (" + (adapter == null ? 0 : adapter.Count) + " rows)"; }
	}
}
