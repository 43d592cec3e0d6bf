// Stand-in for the smaller parts of Mono.Android that the app calls: Android.OS, Android.Runtime,
// Android.Net, Java.Lang, the framework's own resources (Android.Resource) and the support library's
// fragments and notifications (Android.Support.V4.App).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Java.Lang
{
	public class Object : IDisposable
	{
		public void Dispose() { Dispose(true); }
		protected virtual void Dispose(bool disposing) { }
	}

	public sealed class Class : Object
	{
		public Type Type { get; private set; }
		public static Class FromType(Type type) { return new Class { Type = type }; }
	}

	public static class JavaSystem
	{
		public static long CurrentTimeMillis() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
	}
}

namespace Android.OS
{
	public interface IBinder { }

	public enum BuildVersionCodes { M = 23 }

	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt { get { return (BuildVersionCodes)Device.SdkInt; } }
		}
	}

	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public void PutInt(string key, int value) { values[key] = value; }
		public void PutString(string key, string value) { values[key] = value; }
		public int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public string GetString(string key) { object v; return values.TryGetValue(key, out v) ? v as string : null; }
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	public static class ResourceIdManager
	{
		static bool done;
		/// <summary>Gives the libraries' resource ids the app's values, through the app's Resource.UpdateIdValues.</summary>
		public static void UpdateIdValues()
		{
			if (done || Device.App == null) return;
			done = true;
			foreach (var t in Device.App.GetTypes())
				if (t.Name == "Resource" && t.DeclaringType == null)
				{
					var m = t.GetMethod("UpdateIdValues");
					if (m != null) m.Invoke(null, null);
				}
		}
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;
		Uri(string text) { this.text = text; }
		public static Uri Parse(string uriString) { return new Uri(uriString); }
		public override string ToString() { return text; }
	}
}

namespace Android
{
	/// <summary>The framework's own resources that the app names.</summary>
	public sealed class Resource
	{
		public sealed class String { public const int DialogAlertTitle = 17039380; }
		public sealed class Drawable { public const int IcDialogAlert = 17301543; }
		public sealed class Layout { public const int SimpleListItemSingleChoice = 17367055; }
		public sealed class Style { public const int Theme = 16973829; }
	}

	static class AndroidStrings
	{
		public static string Get(int id) { return id == Resource.String.DialogAlertTitle ? "Alert" : AppResources.Value("string", AppResources.Name("String", id)); }
	}
}

namespace Android.Support.V4.App
{
	public class FragmentActivity : Activity
	{
		/// <summary>
		/// Each read gives a new FragmentManager, while Android gives the activity's one manager
		/// every time.
		/// </summary>
		public FragmentManager SupportFragmentManager { get { return new FragmentManager(this); } }
	}

	public class FragmentManager : Java.Lang.Object
	{
		internal readonly Activity Activity;
		internal FragmentManager(Activity activity) { Activity = activity; }
	}

	public class Fragment : Java.Lang.Object
	{
		public Bundle Arguments { get; set; }
		public virtual void OnResume() { }
	}

	/// <summary>Shown as a dialog holding the view of OnCreateView.</summary>
	public class DialogFragment : Fragment
	{
		public const int StyleNoFrame = 2;
		public Dialog Dialog { get; private set; }
		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { return null; }
		/// <summary>
		/// The style and theme are ignored; Android applies them to the dialog it creates.
		/// </summary>
		public void SetStyle(int style, int theme) { }

		public void Show(FragmentManager manager, string tag)
		{
			// The dialog is built, shown and resumed at once; Android's Show commits a fragment
			// transaction that runs later on the UI thread, and records the tag, which is ignored
			// here.
			Dialog = new Dialog(manager.Activity);
			Dialog.SetContentView(OnCreateView(new LayoutInflater(manager.Activity), null, null));
			Dialog.Show();
			OnResume();
		}

		public void Dismiss() { Dialog.Dismiss(); }
	}

	public static class NotificationCompat
	{
		public abstract class Style : Java.Lang.Object { }

		public class BigTextStyle : Style
		{
			/// <summary>
			/// The text is dropped, and SetStyle and SetWhen below keep nothing either, so only
			/// what is passed on to Notification.Builder is kept.
			/// </summary>
			public BigTextStyle BigText(string cs) { return this; }
		}

		public class Builder : Java.Lang.Object
		{
			readonly Notification.Builder b;
			public Builder(Context context) { b = new Notification.Builder(context); }
			public Builder SetContentIntent(PendingIntent intent) { b.SetContentIntent(intent); return this; }
			public Builder SetSmallIcon(int icon) { b.SetSmallIcon(icon); return this; }
			public Builder SetContentTitle(string title) { b.SetContentTitle(title); return this; }
			public Builder SetContentText(string text) { b.SetContentText(text); return this; }
			public Builder SetStyle(Style style) { return this; }
			public Builder SetWhen(long when) { return this; }
			public Builder SetAutoCancel(bool autoCancel) { b.SetAutoCancel(autoCancel); return this; }
			public Notification Build() { return b.Build(); }
		}
	}

	public class NotificationManagerCompat : Java.Lang.Object
	{
		public static NotificationManagerCompat From(Context context) { return new NotificationManagerCompat(); }
		public void Notify(int id, Notification notification) { Device.Notify(id, notification); }
	}
}

// Namespaces that the app's files import without calling anything in them.
namespace Android.Media { class Placeholder { } }
namespace Android.Telephony { class Placeholder { } }
namespace Android.Text.Method { class Placeholder { } }
namespace Android.Util { class Placeholder { } }
namespace Android.Views.InputMethods { class Placeholder { } }
