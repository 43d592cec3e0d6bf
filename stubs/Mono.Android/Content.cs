// Stand-in for Android.Content (and its PM and Res parts) of Mono.Android: contexts, intents, receivers,
// shared preferences and the package manager, backed by the Device.
using System;
using System.Collections.Generic;
using Android.App;

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags { NewTask = 0x10000000 }

	public enum FileCreationMode { Private = 0 }

	public abstract class Context : Java.Lang.Object
	{
		public const string NotificationService = "notification";
		public const string ActivityService = "activity";

		/// <summary>
		/// This stub returns a fixed name, while Android reports the installed app's own package.
		/// </summary>
		public string PackageName { get { return "soltania.FantaFormazionePRO"; } }
		public Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

		public void StartActivity(Type type) { Device.StartActivity(this, new Intent(this, type), -1); }
		public void StartActivity(Intent intent) { Device.StartActivity(this, intent, -1); }
		public ComponentName StartService(Intent service)
		{
			Device.StartService(this, service);
			return new ComponentName(PackageName, service.Component.FullName);
		}

		public Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
				case NotificationService: return new NotificationManager();
				case ActivityService: return new ActivityManager();
				// Only these two names are known here. Android returns many more services for
				// other names.
				default: return null;
			}
		}

		public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
		{
			lock (Device.Sync)
			{
				Dictionary<string, string> d;
				if (!Device.Preferences.TryGetValue(name, out d)) Device.Preferences[name] = d = new Dictionary<string, string>();
				return new SharedPreferences(d);
			}
		}
	}

	public class ContextWrapper : Context { }

	public class ComponentName : Java.Lang.Object
	{
		public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public string PackageName { get; }
		public string ClassName { get; }
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";

		public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
		public string Action { get; set; }
		public Type Component { get; private set; }
		public string Type { get; private set; }
		public string Package { get; private set; }
		public Android.Net.Uri Data { get; private set; }
		public Intent Target { get; private set; }
		public string ChooserTitle { get; private set; }

		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent(Context packageContext, Type type) { Component = type; }

		/// <summary>
		/// The flags are dropped here. On Android, flags such as NewTask change how the activity is
		/// started.
		/// </summary>
		public Intent AddFlags(ActivityFlags flags) { return this; }
		public Intent SetType(string type) { Type = type; return this; }
		public Intent SetPackage(string packageName) { Package = packageName; return this; }
		public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
		/// <summary>
		/// Joined with commas into one string here. On Android the array is kept, and
		/// GetStringExtra on that key gives null rather than the joined text.
		/// </summary>
		public Intent PutExtra(string name, string[] value) { Extras[name] = string.Join(",", value); return this; }
		public string GetStringExtra(string name) { string v; return Extras.TryGetValue(name, out v) ? v : null; }

		public static Intent CreateChooser(Intent target, string title)
		{
			return new Intent(ActionChooser) { Target = target, ChooserTitle = title };
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute { }

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) { Which = which; }
		public int Which { get; }
	}

	public interface ISharedPreferences
	{
		string GetString(string key, string defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);
		bool Commit();
	}

	class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
	{
		readonly Dictionary<string, string> values;
		readonly Dictionary<string, string> pending = new Dictionary<string, string>();
		public SharedPreferences(Dictionary<string, string> values) { this.values = values; }
		public string GetString(string key, string defValue) { lock (Device.Sync) { string v; return values.TryGetValue(key, out v) ? v : defValue; } }
		/// <summary>
		/// Returns the same object each time, so edits pending from one Edit call are shared with
		/// the next. On Android, each edit call gives a new editor.
		/// </summary>
		public ISharedPreferencesEditor Edit() { return this; }
		public ISharedPreferencesEditor PutString(string key, string value) { pending[key] = value; return this; }
		public bool Commit() { lock (Device.Sync) foreach (var kv in pending) values[kv.Key] = kv.Value; pending.Clear(); return true; }
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Landscape = 0, Portrait = 1 }
	public enum Permission { Denied = -1, Granted = 0 }

	[Flags]
	public enum PackageInfoFlags { Activities = 1 }

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; internal set; }
	}

	public class PackageManager : Java.Lang.Object
	{
		public class NameNotFoundException : Exception
		{
			public NameNotFoundException(string name) : base(name) { }
		}

		/// <summary>Knows only the packages that the device setting lists as installed.</summary>
		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			if (!Device.InstalledPackages.Contains(packageName)) throw new NameNotFoundException(packageName);
			return new PackageInfo { PackageName = packageName };
		}
	}
}

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		public class NotFoundException : Exception
		{
			public NotFoundException(string message) : base(message) { }
		}
	}
}
