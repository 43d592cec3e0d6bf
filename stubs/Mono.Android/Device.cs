// Stand-in for the Android phone that runs the app: one UI thread with its queue, the activity stack,
// dialogs, toasts, notifications, services, receivers, permissions and preferences, the screen printed as
// text, and the touches of the host (the launcher or a test). It knows nothing of the app it runs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
	public static class Device
	{
		// ---- settings ----
		public static int SdkInt = 26;
		public static List<string> InstalledPackages = new List<string>();
		public static string WebServer { get { return webServer; } set { webServer = value; if (!string.IsNullOrEmpty(value)) RedirectWeb(); } }
		static string webServer;

		// ---- state ----
		public static Assembly App;
		public static readonly object Sync = new object();
		public static readonly List<Activity> Activities = new List<Activity>();
		public static readonly List<Dialog> Dialogs = new List<Dialog>();
		public static readonly List<Service> Services = new List<Service>();
		public static readonly List<Notification> Notifications = new List<Notification>();
		public static readonly List<string> Toasts = new List<string>();
		public static readonly List<Intent> SentToOtherApps = new List<Intent>();
		public static readonly List<Exception> Errors = new List<Exception>();
		public static readonly HashSet<string> GrantedPermissions = new HashSet<string>();
		public static readonly Dictionary<string, Dictionary<string, string>> Preferences = new Dictionary<string, Dictionary<string, string>>();
		static readonly List<string> log = new List<string>();

		public static Activity Top { get { lock (Sync) return Activities.LastOrDefault(); } }
		public static Dialog TopDialog { get { lock (Sync) return Dialogs.LastOrDefault(); } }

		public static void Log(string line)
		{
			lock (Sync) log.Add(line);
		}

		/// <summary>The log lines written since the last call.</summary>
		public static List<string> TakeLog()
		{
			lock (Sync) { var l = new List<string>(log); log.Clear(); return l; }
		}

		// ---- the UI thread ----
		static Thread uiThread;
		static readonly Queue<Action> queue = new Queue<Action>();
		static readonly AutoResetEvent signal = new AutoResetEvent(false);

		class UiContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) { Device.Post(() => d(state)); }
			public override void Send(SendOrPostCallback d, object state)
			{
				if (IsUiThread) { d(state); return; }
				var done = new ManualResetEvent(false);
				Device.Post(() => { try { d(state); } finally { done.Set(); } });
				done.WaitOne();
			}
			public override SynchronizationContext CreateCopy() { return this; }
		}

		public static bool IsUiThread { get { return Thread.CurrentThread == uiThread; } }

		/// <summary>Switches the phone on: the calling thread becomes its UI thread, and nothing runs yet.</summary>
		public static void Start()
		{
			lock (Sync)
			{
				foreach (var s in Services) s.OnDestroy();
				Activities.Clear(); Dialogs.Clear(); Services.Clear(); Notifications.Clear(); Toasts.Clear();
				SentToOtherApps.Clear(); Errors.Clear(); GrantedPermissions.Clear(); Preferences.Clear(); log.Clear();
			}
			lock (queue) queue.Clear();
			uiThread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext(new UiContext());
		}

		public static void Post(Action action)
		{
			lock (queue) queue.Enqueue(action);
			signal.Set();
		}

		static bool RunOne(int waitMs)
		{
			Action a = null;
			lock (queue) if (queue.Count > 0) a = queue.Dequeue();
			if (a == null)
			{
				signal.WaitOne(waitMs);
				lock (queue) if (queue.Count > 0) a = queue.Dequeue();
			}
			if (a == null) return false;
			try { a(); }
			catch (Exception e) { Crash(e); }
			return true;
		}

		public static void Crash(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			lock (Sync) Errors.Add(e);
			Log("FATAL EXCEPTION: " + e.GetType().Name + ": " + e.Message);
		}

		/// <summary>Runs the UI thread for the given time.</summary>
		public static void Pump(int ms)
		{
			var sw = Stopwatch.StartNew();
			while (sw.ElapsedMilliseconds < ms) RunOne((int)Math.Max(1, ms - sw.ElapsedMilliseconds));
		}

		/// <summary>Runs the UI thread until nothing has happened for quietMs and no progress dialog is shown.</summary>
		public static void PumpIdle(int quietMs = 300, int maxMs = 30000)
		{
			var sw = Stopwatch.StartNew();
			long last = 0;
			while (sw.ElapsedMilliseconds < maxMs)
			{
				if (RunOne(20)) last = sw.ElapsedMilliseconds;
				else if (sw.ElapsedMilliseconds - last >= quietMs && !Busy) return;
			}
		}

		static bool Busy { get { lock (Sync) return Dialogs.Any(d => d is ProgressDialog); } }

		// ---- activities ----
		internal static void StartActivity(Context from, Intent intent, int requestCode)
		{
			// An intent with no activity component goes straight to other apps, even where one of
			// the app's own activities declares a matching intent filter; Android resolves such
			// implicit intents against the app's own activities too.
			if (intent.Component == null || !typeof(Activity).IsAssignableFrom(intent.Component))
			{
				SendToOtherApp(intent);
				return;
			}
			Post(() =>
			{
				var prev = Top;
				var a = (Activity)Activator.CreateInstance(intent.Component);
				a.Intent = intent;
				a.RequestCode = requestCode;
				a.ResultTo = requestCode >= 0 ? from as Activity : null;
				var attr = intent.Component.GetCustomAttribute<ActivityAttribute>();
				a.Title = attr != null ? attr.Label : intent.Component.Name;
				if (App == null) App = intent.Component.Assembly;
				if (prev != null) prev.OnPause();
				lock (Sync) Activities.Add(a);
				a.OnCreate(null);
				if (a.IsFinishing) return;
				a.OnStart();
				a.OnResume();
				if (prev != null && !prev.IsFinishing) prev.OnStop();
			});
		}

		/// <summary>Starts an activity as the launcher icon does.</summary>
		public static void Launch(Type activity)
		{
			// Each launch puts a new activity on top of the stack, while the Android launcher
			// brings an app that is already running back to the front of its task.
			App = activity.Assembly;
			StartActivity(Application.Context, new Intent(Application.Context, activity), -1);
		}

		internal static void Finish(Activity a)
		{
			Post(() =>
			{
				int idx;
				lock (Sync) { idx = Activities.IndexOf(a); if (idx < 0) return; Activities.RemoveAt(idx); Dialogs.RemoveAll(d => d.Owner == a); }
				bool wasTop = idx == Activities.Count;
				// When the finished activity is not on top, its result reaches ResultTo at once,
				// even while that activity lies paused beneath others; Android holds the result
				// until the caller comes back, just before its OnResume.
				if (wasTop)
				{
					a.OnPause();
					var below = Top;
					if (below != null)
					{
						below.OnRestart();
						below.OnStart();
						if (a.ResultTo == below) below.OnActivityResult(a.RequestCode, a.ResultCode, a.ResultData);
						below.OnResume();
					}
					a.OnStop();
				}
				else if (a.ResultTo != null && a.RequestCode >= 0)
					a.ResultTo.OnActivityResult(a.RequestCode, a.ResultCode, a.ResultData);
				a.OnDestroy();
			});
		}

		static void SendToOtherApp(Intent intent)
		{
			var target = intent.Target ?? intent;
			string what = "action=" + target.Action + (target.Type != null ? " type=" + target.Type : "") + (target.Package != null ? " package=" + target.Package : "");
			foreach (var e in target.Extras) what += " " + e.Key + "=" + e.Value;
			// A package missing from InstalledPackages only logs a line and returns, where
			// Android's startActivity throws ActivityNotFoundException; an intent naming no
			// package is always recorded as sent, since nothing here checks whether any app
			// handles its action or type.
			if (target.Package != null && !InstalledPackages.Contains(target.Package))
			{
				Log("No app can perform this action: " + what);
				return;
			}
			lock (Sync) SentToOtherApps.Add(intent);
			Log((intent.Target != null ? "Chooser \"" + intent.ChooserTitle + "\": " : "Sent to another app: ") + what);
		}

		// ---- services and broadcasts ----
		internal static void StartService(Context from, Intent intent)
		{
			Post(() =>
			{
				Service s;
				lock (Sync) s = Services.FirstOrDefault(x => x.GetType() == intent.Component);
				if (s == null)
				{
					s = (Service)Activator.CreateInstance(intent.Component);
					lock (Sync) Services.Add(s);
					Log("Service started: " + intent.Component.FullName);
					s.OnCreate();
				}
				// The second argument is the count of running services, not Android's start id,
				// which grows by one with each start of the same service.
				s.OnStart(intent, Services.Count);
			});
		}

		/// <summary>Delivers a broadcast: an explicit intent to its receiver, else to every receiver whose intent filter names the action.</summary>
		public static void SendBroadcast(Intent intent)
		{
			// Only types in the app's assembly that carry the receiver and a matching intent
			// filter attribute are found; Android also delivers to receivers registered at run
			// time.
			var receivers = new List<Type>();
			if (intent.Component != null) receivers.Add(intent.Component);
			else if (App != null)
				foreach (var t in App.GetTypes())
					if (typeof(BroadcastReceiver).IsAssignableFrom(t) && t.GetCustomAttribute<BroadcastReceiverAttribute>() != null
						&& t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)))
						receivers.Add(t);
			foreach (var t in receivers)
				Post(() => ((BroadcastReceiver)Activator.CreateInstance(t)).OnReceive(Application.Context, intent));
		}

		/// <summary>Backs the app up as the system's backup manager would: creates the manifest's backup agent and runs OnCreate.</summary>
		public static Android.App.Backup.BackupAgentHelper RequestBackup()
		{
			var manifest = XDocument.Load(AppResources.Open("AndroidManifest.xml"));
			string name = (string)manifest.Root.Element("application").Attribute(AppResources.AndroidNs + "backupAgent");
			var type = App.GetTypes().First(t => t.Name == name.Substring(name.LastIndexOf('.') + 1));
			var agent = (Android.App.Backup.BackupAgentHelper)Activator.CreateInstance(type);
			agent.OnCreate();
			foreach (var h in agent.Helpers) Log("Backup: " + h.Key + " " + h.Value);
			return agent;
		}

		internal static void Notify(int id, Notification n)
		{
			lock (Sync) { Notifications.RemoveAll(x => x.Id == id); n.Id = id; Notifications.Add(n); }
			Log("Notification: " + n.Title + " - " + n.Text);
		}

		internal static void ShowToast(string text)
		{
			lock (Sync) Toasts.Add(text);
			Log("Toast: " + text);
		}

		// ---- the web: every http and https request of the app goes to the local server that names its host ----
		class Redirect : IWebRequestCreate
		{
			public WebRequest Create(Uri uri)
			{
				if (string.IsNullOrEmpty(webServer)) return WebRequest.CreateDefault(uri);
				var local = new Uri(webServer.TrimEnd('/') + "/" + uri.Host + uri.AbsolutePath + uri.Query);
				return WebRequest.CreateDefault(local);
			}
		}
		static bool redirected;
		static void RedirectWeb()
		{
			if (redirected) return;
			redirected = true;
			WebRequest.RegisterPrefix("http://", new Redirect());
			WebRequest.RegisterPrefix("https://", new Redirect());
		}

		// ---- touches ----
		static View Root
		{
			get
			{
				var d = TopDialog;
				if (d != null) return d.ContentView;
				var a = Top;
				return a != null ? a.ContentView : null;
			}
		}

		public static View Find(string idName)
		{
			var v = Root == null ? null : Root.All().FirstOrDefault(x => x.IdName == idName && x.Shown);
			if (v == null) throw new InvalidOperationException("No view '" + idName + "' on the screen");
			return v;
		}

		public static void Tap(string idName) { var v = Find(idName); Safe(() => v.PerformClick()); }

		public static void Type(string idName, string text) { var v = (TextView)Find(idName); Safe(() => v.Text = text); }

		public static void TapRow(string listId, int position, bool longTap = false)
		{
			var list = (ListView)Find(listId);
			if (position < 0 || list.Adapter == null || position >= list.Adapter.Count) throw new InvalidOperationException("No row " + position + " in " + listId);
			Safe(() => { if (longTap) list.PerformItemLongClick(position); else list.PerformItemClick(position); });
		}

		public static void Press(string buttonText)
		{
			var d = TopDialog as AlertDialog;
			if (d == null || !d.Buttons.ContainsKey(buttonText)) throw new InvalidOperationException("No dialog button '" + buttonText + "'");
			Safe(() => d.Press(buttonText));
		}

		public static void Back()
		{
			var d = TopDialog;
			Safe(() => { if (d != null) { if (d.Cancelable) d.Dismiss(); } else if (Top != null) Top.OnBackPressed(); });
		}

		/// <summary>Runs a touch on the UI thread (the caller's): what the app throws crashes it, as on a phone.</summary>
		static void Safe(Action a)
		{
			try { a(); }
			catch (Exception e) { Crash(e); }
		}

		// ---- the screen ----
		/// <summary>The screen as text; a list shows at most maxRows rows.</summary>
		public static string Screen(int maxRows = 25)
		{
			var sb = new StringBuilder();
			var a = Top;
			if (a == null) return "(home screen)\n";
			sb.AppendLine("== " + a.GetType().Name + ": " + a.Title + " ==");
			if (a.ContentView != null) Print(a.ContentView, sb, "", maxRows);
			lock (Sync)
				foreach (var d in Dialogs)
				{
					sb.AppendLine("-- dialog" + (d.Title != null ? ": " + d.Title : "") + " --");
					if (d.Message != null) sb.AppendLine(d.Message);
					if (d.ContentView != null) Print(d.ContentView, sb, "", maxRows);
					var ad = d as AlertDialog;
					if (ad != null && ad.Buttons.Count > 0) sb.AppendLine(string.Join(" ", ad.Buttons.Keys.Select(k => "[" + k + "]")));
				}
			return sb.ToString();
		}

		static void Print(View v, StringBuilder sb, string indent, int maxRows)
		{
			if (v.Visibility != ViewStates.Visible) return;
			string d = v.Describe();
			if (d != null) sb.AppendLine(indent + d);
			var list = v as ListView;
			if (list != null && list.Adapter != null)
				for (int i = 0; i < list.Adapter.Count; i++)
				{
					if (i == maxRows) { sb.AppendLine(indent + "  ... " + (list.Adapter.Count - i) + " more rows"); break; }
					var row = list.Adapter.GetView(i, null, list);
					var parts = row.All().Where(x => x.Shown).Select(x => x.Summary()).Where(s => !string.IsNullOrEmpty(s));
					sb.AppendLine(indent + "  [" + i + "]" + (list.IsItemChecked(i) ? " (*)" : "") + " " + string.Join(" | ", parts));
				}
			var g = v as ViewGroup;
			if (g != null && list == null) foreach (var c in g.Children) Print(c, sb, indent + "  ", maxRows);
		}
	}

	/// <summary>The app's packaged resources (layouts, drawables, values, manifest) and its Resource constants.</summary>
	public static class AppResources
	{
		public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
		static readonly Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>();

		static Dictionary<string, int> Constants(string kind)
		{
			lock (byName)
			{
				Dictionary<string, int> d;
				if (byName.TryGetValue(kind, out d)) return d;
				d = new Dictionary<string, int>();
				var res = Device.App.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.DeclaringType == null && t.GetNestedType("Layout") != null);
				var nested = res == null ? null : res.GetNestedType(kind);
				if (nested != null)
					foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
						if (f.FieldType == typeof(int)) d[f.Name] = (int)f.GetValue(null);
				byName[kind] = d;
				return d;
			}
		}

		public static int Id(string kind, string name)
		{
			int v;
			if (!Constants(kind).TryGetValue(name, out v)) throw new Android.Content.Res.Resources.NotFoundException("No resource " + kind + "." + name);
			return v;
		}

		public static string Name(string kind, int id)
		{
			foreach (var kv in Constants(kind)) if (kv.Value == id) return kv.Key;
			return null;
		}

		public static Stream Open(string path)
		{
			var s = Device.App.GetManifestResourceStream(path);
			if (s == null) throw new Android.Content.Res.Resources.NotFoundException("Resource file " + path + " is not packaged");
			return s;
		}

		public static bool Exists(string path) { return Device.App.GetManifestResourceInfo(path) != null; }

		/// <summary>The drawable's name; an id that names no packaged drawable is an error.</summary>
		public static string Drawable(int id)
		{
			string name = Name("Drawable", id);
			// Only PNG files under drawable/ count, so a drawable that Android would load from
			// XML, JPEG or another format is reported as not found here.
			if (name == null || !Exists("drawable/" + name + ".png")) throw new Android.Content.Res.Resources.NotFoundException("Drawable 0x" + id.ToString("x") + " (" + name + ") not found");
			return name;
		}

		public static string Value(string kind, string name)
		{
			var doc = XDocument.Load(Open("values/" + (kind == "string" ? "strings" : "styles") + ".xml"));
			var e = doc.Root.Elements(kind).FirstOrDefault(x => (string)x.Attribute("name") == name);
			if (e == null) throw new Android.Content.Res.Resources.NotFoundException(kind + "/" + name);
			return e.Value;
		}

		public static View Inflate(Context context, int layout)
		{
			string name = Name("Layout", layout);
			if (name == null) throw new InflateException("Layout 0x" + layout.ToString("x") + " not found");
			var doc = XDocument.Load(Open("layout/" + name + ".axml"));
			return Build(context, doc.Root);
		}

		static View Build(Context context, XElement e)
		{
			View v;
			switch (e.Name.LocalName)
			{
				case "TextView": v = new TextView(context); break;
				case "EditText": v = new EditText(context); break;
				case "Button": v = new Button(context); break;
				case "CheckBox": v = new CheckBox(context); break;
				case "RadioButton": v = new RadioButton(context); break;
				case "RadioGroup": v = new RadioGroup(context); break;
				case "ImageView": v = new ImageView(context); break;
				case "ProgressBar": v = new ProgressBar(context); break;
				case "ListView": v = new ListView(context); break;
				// Any element not named above, such as a LinearLayout or a custom view, becomes a
				// plain ViewGroup, where Android's LayoutInflater builds that class or throws
				// InflateException.
				default: v = new ViewGroup(context); break;
			}
			// Only the attributes named below are read; layout sizes, margins and the rest are
			// ignored.
			foreach (var a in e.Attributes().Where(x => x.Name.Namespace == AndroidNs))
			{
				string val = a.Value;
				switch (a.Name.LocalName)
				{
					case "id":
						v.IdName = val.Substring(val.IndexOf('/') + 1);
						v.Id = Id("Id", v.IdName);
						break;
					case "text":
						((TextView)v).Text = val.StartsWith("@string/") ? Value("string", val.Substring(8)) : val;
						break;
					case "visibility":
						v.Visibility = val == "gone" ? ViewStates.Gone : val == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
						break;
					case "checked":
						((CompoundButton)v).Checked = val == "true";
						break;
					case "src":
						((ImageView)v).SetImageResource(Id("Drawable", val.Substring(val.IndexOf('/') + 1)));
						break;
					case "background":
						if (val.StartsWith("@drawable/")) v.SetBackgroundResource(Id("Drawable", val.Substring(10)));
						break;
				}
			}
			var g = v as ViewGroup;
			foreach (var c in e.Elements())
			{
				if (g == null) throw new InflateException(e.Name.LocalName + " cannot hold " + c.Name.LocalName);
				g.AddView(Build(context, c));
			}
			return v;
		}
	}
}
