// The host's part of the phone: sets the device up from its settings, launches the app's main launcher
// activity as the launcher icon would, prints the screen, then reads one touch a line from standard input
// and prints what happened and the screen after each.
using System;
using System.Linq;
using Android;
using Android.App;
using Android.Content;

static class Program
{
	const string Usage = "touches: tap ID | row LIST N | longrow LIST N | type ID TEXT | check ID | press BUTTON | back | wait MS | boot | alarm TITLE|MESSAGE | backup | screen (all rows) | quit";

	static int Main(string[] args)
	{
		// settings: FF_STORAGE (the app's storage folder), FF_WEB (the local web server), FF_PACKAGES (installed apps, comma separated)
		string storage = Environment.GetEnvironmentVariable("FF_STORAGE");
		if (!string.IsNullOrEmpty(storage)) Environment.SetEnvironmentVariable("PCLSTORAGE_LOCALSTORAGE", storage);
		string packages = Environment.GetEnvironmentVariable("FF_PACKAGES") ?? "com.whatsapp,com.google.android.gm";
		Device.InstalledPackages.AddRange(packages.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		Device.WebServer = Environment.GetEnvironmentVariable("FF_WEB");

		Device.Start();
		Console.WriteLine(Usage);
		var launcher = typeof(FantaFormazione.frmLoading).Assembly.GetTypes()
			.First(t => t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher));
		Device.Launch(launcher);
		Show();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			string[] w = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			string rest = line.Contains(" ") ? line.Substring(line.IndexOf(' ') + 1) : "";
			try
			{
				switch (w[0])
				{
					case "tap": case "check": Device.Tap(w[1]); break;
					case "row": Device.TapRow(w[1], int.Parse(w[2])); break;
					case "longrow": Device.TapRow(w[1], int.Parse(w[2]), true); break;
					case "type": Device.Type(w[1], w.Length > 2 ? w[2] : ""); break;
					case "press": Device.Press(rest); break;
					case "back": Device.Back(); break;
					case "wait": Device.Pump(int.Parse(w[1])); break;
					case "boot": Device.SendBroadcast(new Intent(Intent.ActionBootCompleted)); break;
					case "alarm":   // the system delivers an alarm to the app's receiver
						var alarm = new Intent(Application.Context, typeof(FantaFormazione.AlarmReceiver));
						alarm.PutExtra("title", rest.Split('|')[0].Trim());
						alarm.PutExtra("message", rest.Contains("|") ? rest.Substring(rest.IndexOf('|') + 1).Trim() : "");
						Device.SendBroadcast(alarm);
						break;
					case "backup": Device.RequestBackup(); break;
					case "screen": Device.PumpIdle(); Console.Write(Device.Screen(int.MaxValue)); continue;
					case "quit": Environment.Exit(0); break;
					default: Console.WriteLine(Usage); continue;
				}
			}
			catch (Exception e) when (e is InvalidOperationException || e is IndexOutOfRangeException || e is FormatException)
			{
				Console.WriteLine("! " + e.Message);
			}
			Show();
		}
		Environment.Exit(0);
		return 0;
	}

	static void Show()
	{
		Device.PumpIdle();
		foreach (var l in Device.TakeLog()) Console.WriteLine("* " + l);
		Console.Write(Device.Screen());
	}
}
