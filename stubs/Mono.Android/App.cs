// Stand-in for Android.App and Android.App.Backup of Mono.Android: activities, services, dialogs,
// notifications and the backup agent, run by the Device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1 }

	public class Application : ContextWrapper
	{
		public static Context Context { get; } = new Application();
	}

	public class Activity : ContextWrapper
	{
		public Intent Intent { get; set; }
		public string Title { get; set; }
		public bool IsFinishing { get; private set; }
		internal View ContentView;
		internal int RequestCode = -1;
		internal Activity ResultTo;
		internal Result ResultCode = Result.Canceled;
		internal Intent ResultData;

		public LayoutInflater LayoutInflater { get { return new LayoutInflater(this); } }
		public Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();
		public Window Window { get; } = new Window();

		public void SetContentView(int layoutResID) { ContentView = AppResources.Inflate(this, layoutResID); }
		public T FindViewById<T>(int id) where T : View { return ContentView == null ? null : ContentView.FindViewById<T>(id); }

		protected internal virtual void OnCreate(Bundle savedInstanceState) { }
		protected internal virtual void OnStart() { }
		protected internal virtual void OnRestart() { }
		protected internal virtual void OnResume() { }
		protected internal virtual void OnPause() { }
		protected internal virtual void OnStop() { }
		protected internal virtual void OnDestroy() { }
		protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults) { }
		public virtual void OnBackPressed() { Finish(); }

		public void StartActivityForResult(Type type, int requestCode) { Device.StartActivity(this, new Intent(this, type), requestCode); }
		public void StartActivityForResult(Intent intent, int requestCode) { Device.StartActivity(this, intent, requestCode); }
		public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
		public void SetResult(Result resultCode) { ResultCode = resultCode; }

		public void Finish()
		{
			if (IsFinishing) return;
			IsFinishing = true;
			Device.Finish(this);
		}

		/// <summary>As on Android: runs now on the UI thread, else is queued to it.</summary>
		public void RunOnUiThread(Action action)
		{
			if (Device.IsUiThread) action(); else Device.Post(action);
		}

		public Permission CheckSelfPermission(string permission)
		{
			lock (Device.Sync) return Device.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
		}

		/// <summary>The device asks the user, who grants them.</summary>
		public void RequestPermissions(string[] permissions, int requestCode)
		{
			// Unlike Android, where the system asks the user and a permission may be refused,
			// every requested permission is granted at once without a prompt.
			// OnRequestPermissionsResult is then posted with Granted for each one.
			Device.Log("Permissions asked and granted: " + string.Join(", ", permissions));
			lock (Device.Sync) foreach (var p in permissions) Device.GrantedPermissions.Add(p);
			Device.Post(() => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray()));
		}
	}

	public abstract class Service : ContextWrapper
	{
		public virtual void OnCreate() { }
		public virtual void OnStart(Intent intent, int startId) { }
		public virtual void OnDestroy() { }
		public abstract IBinder OnBind(Intent intent);
	}

	public class ActivityManager : Java.Lang.Object
	{
		public class RunningServiceInfo
		{
			public ComponentName Service { get; internal set; }
		}

		public IList<RunningServiceInfo> GetRunningServices(int maxNum)
		{
			lock (Device.Sync)
				return Device.Services.Take(maxNum).Select(s => new RunningServiceInfo { Service = new ComponentName(Application.Context.PackageName, s.GetType().FullName) }).ToList();
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public bool MainLauncher { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }
		public string[] Actions { get; }
	}

	// ---- dialogs ----
	public class Dialog : Java.Lang.Object
	{
		internal Activity Owner;
		internal View ContentView;
		internal string Title;
		internal string Message;
		internal bool Cancelable = true;
		public Window Window { get; } = new Window();

		public Dialog(Context context) { Owner = context as Activity; }

		public void SetContentView(View view) { ContentView = view; }

		public void Show()
		{
			lock (Device.Sync) if (!Device.Dialogs.Contains(this)) Device.Dialogs.Add(this);
		}

		/// <summary>As on Android, may be called from any thread: off the UI thread it is queued to it.</summary>
		public void Dismiss()
		{
			if (!Device.IsUiThread) { Device.Post(Dismiss); return; }
			lock (Device.Sync) Device.Dialogs.Remove(this);
		}
	}

	public class AlertDialog : Dialog
	{
		internal readonly Dictionary<string, EventHandler<DialogClickEventArgs>> Buttons = new Dictionary<string, EventHandler<DialogClickEventArgs>>();

		public AlertDialog(Context context) : base(context) { }

		internal void Press(string text)
		{
			var handler = Buttons[text];
			// Android passes -1 for the positive button and -2 for the negative one. This stub
			// picks the value by insertion order instead: the first button added gets -1 whichever
			// setter added it. Two buttons with the same text share one entry.
			int which = Buttons.Keys.ToList().IndexOf(text) == 0 ? -1 : -2;
			Dismiss();
			if (handler != null) handler(this, new DialogClickEventArgs(which));
		}

		public class Builder
		{
			readonly AlertDialog dialog;
			public Builder(Context context) { dialog = new AlertDialog(context); }
			public Builder SetTitle(int titleId) { dialog.Title = AndroidStrings.Get(titleId); return this; }
			public Builder SetTitle(string title) { dialog.Title = title; return this; }
			public Builder SetIcon(int iconId) { return this; }
			public Builder SetMessage(string message) { dialog.Message = message; return this; }
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[text] = handler; return this; }
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[text] = handler; return this; }
			public AlertDialog Show() { dialog.Show(); return dialog; }
		}
	}

	public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog(Context context) : base(context) { }
		public bool Indeterminate { get; set; }
		public void SetCancelable(bool flag) { Cancelable = flag; }
		public void SetTitle(string title) { Title = title; }
		public void SetMessage(string message) { Message = message; }
		/// <summary>
		/// The style is ignored here, while on Android it switches between the spinner and the
		/// horizontal bar.
		/// </summary>
		public void SetProgressStyle(ProgressDialogStyle style) { }
	}

	// ---- notifications ----
	[Flags]
	public enum NotificationDefaults { Sound = 1, Vibrate = 2 }

	[Flags]
	public enum PendingIntentFlags { CancelCurrent = 0x10000000, UpdateCurrent = 0x08000000 }

	public class Notification : Java.Lang.Object
	{
		public int Id { get; internal set; }
		public string Title { get; internal set; }
		public string Text { get; internal set; }
		public PendingIntent ContentIntent { get; internal set; }

		public class Builder
		{
			readonly Notification n = new Notification();
			public Builder(Context context) { }
			public Builder SetContentTitle(string title) { n.Title = title; return this; }
			public Builder SetContentText(string text) { n.Text = text; return this; }
			public Builder SetSmallIcon(int icon) { AppResources.Drawable(icon); return this; }
			/// <summary>
			/// Sound and vibration defaults are ignored here. Android applies them when the
			/// notification is posted.
			/// </summary>
			public Builder SetDefaults(NotificationDefaults defaults) { return this; }
			public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
			/// <summary>
			/// Ignored here. On Android, auto-cancel removes the notification when it is tapped.
			/// </summary>
			public Builder SetAutoCancel(bool autoCancel) { return this; }
			public Notification Build() { return n; }
		}
	}

	public class NotificationManager : Java.Lang.Object
	{
		public void Notify(int id, Notification notification) { Device.Notify(id, notification); }
	}

	public class PendingIntent : Java.Lang.Object
	{
		public Intent Intent { get; private set; }
		/// <summary>
		/// The request code and flags are ignored, so UpdateCurrent and CancelCurrent have no
		/// effect here, unlike Android.
		/// </summary>
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) { return new PendingIntent { Intent = intent }; }
	}

	public class TaskStackBuilder : Java.Lang.Object
	{
		readonly List<Intent> intents = new List<Intent>();
		public static TaskStackBuilder Create(Context context) { return new TaskStackBuilder(); }
		public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass) { return this; }
		public TaskStackBuilder AddNextIntent(Intent nextIntent) { intents.Add(nextIntent); return this; }
		/// <summary>
		/// Only the last added intent is kept. On Android the pending intent starts the whole built
		/// stack, including parents added by AddParentStack, which this stub ignores.
		/// </summary>
		public PendingIntent GetPendingIntent(int requestCode, PendingIntentFlags flags) { return PendingIntent.GetActivity(null, requestCode, intents.Last(), flags); }
	}
}

namespace Android.App.Backup
{
	public interface IBackupHelper { }

	public class SharedPreferencesBackupHelper : Java.Lang.Object, IBackupHelper
	{
		readonly string[] groups;
		public SharedPreferencesBackupHelper(Context context, params string[] prefGroups) { groups = prefGroups; }
		public override string ToString() { return "shared preferences " + string.Join(", ", groups); }
	}

	public class BackupAgent : ContextWrapper
	{
		public virtual void OnCreate() { }
	}

	public class BackupAgentHelper : BackupAgent
	{
		public readonly Dictionary<string, IBackupHelper> Helpers = new Dictionary<string, IBackupHelper>();
		public void AddHelper(string keyPrefix, IBackupHelper helper) { Helpers[keyPrefix] = helper; }
	}
}
