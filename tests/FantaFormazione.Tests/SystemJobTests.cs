/*
 * Checks the parts the system starts rather than the user: the boot broadcast that starts the
 * FFService reminder, the alarm notification, backup and restore through RDCloud against a
 * CloudServer.Server run in the test, and the backup agent. Each test resets the device and points
 * it at the app's assembly before sending it anything.
 */
using System;
using System.IO;
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using FantaFormazione;
using Xunit;

namespace FantaFormazione.Tests
{
    /// <summary>What runs beside the app or is started by the system: reminder, alarm, cloud, backup agent.</summary>
    public class SystemJobTests
    {
        static int Notifiche(int ms)
        {
            Device.Pump(ms);
            // TakeLog hands over the lines logged since its last call, so each count covers only
            // the pumped interval.
            return Device.TakeLog().Count(l => l.StartsWith("Notification: FantaFormazione PRO"));
        }

        [Fact]
        public void J12_TheBootStartsTheReminderWhichNotifiesOnceAnHourBeforeTheFirstAnticipo()
        {
            Fresh.Storage();
            Device.Start();
            Device.App = typeof(MainActivity).Assembly;
            // The first match is a day away: the service starts but stays silent.
            VG.CalendarioMan = new Calendario { DataOraPrimoAnticipo = DateTime.Now.AddDays(1) };
            Device.SendBroadcast(new Intent(Intent.ActionBootCompleted));
            Assert.Equal(0, Notifiche(2500));
            Assert.IsType<FFService>(Device.Services.Single());

            // Moved to within the hour: one notification, then none in the next pump.
            VG.CalendarioMan.DataOraPrimoAnticipo = DateTime.Now.AddMinutes(30);
            Assert.Equal(1, Notifiche(2500));
            Assert.Equal(0, Notifiche(1500));
            Device.Start();   // stops the service
        }

        [Fact]
        public void J13_AnAlarmShowsItsTitleAndMessage()
        {
            Device.Start();
            Device.App = typeof(MainActivity).Assembly;
            var alarm = new Intent(Application.Context, typeof(AlarmReceiver));
            alarm.PutExtra("title", "Promemoria");
            alarm.PutExtra("message", "Schiera la formazione");
            Device.SendBroadcast(alarm);
            Device.PumpIdle();
            var n = Device.Notifications.Single();
            Assert.Equal("Promemoria", n.Title);
            Assert.Equal("Schiera la formazione", n.Text);
            // Tapping the notification opens the main screen.
            Assert.Equal(typeof(MainActivity), n.ContentIntent.Intent.Component);
        }

        [Fact]
        public void J14_ABackupIsRestoredAsSentAndTheDataFolderAnswers()
        {
            string dir = Fresh.Storage();
            // Listens on port 2330, with the data folder beside the test binaries, and keeps
            // backups under the temp storage.
            var server = new CloudServer.Server(2330, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), Path.Combine(dir, "cloud"));
            Environment.SetEnvironmentVariable("RDCLOUD_HOST", "127.0.0.1");
            // With nothing listening, Connetti reports the failure as a string rather than
            // throwing.
            Assert.Equal("ConnectionFailed", new RDCloud().Connetti());   // nobody listens yet
            server.Start();
            try
            {
                VG.PhoneNumber = "3331234567";
                var cloud = new RDCloud();
                Assert.True(cloud.client.IsConnected);
                var file = new FileBackup { Filename = "Squadra1.team", Linee = new[] { "865#Dzeko E.#Rom#30#A#T", "123#Krapikas T.#Sam#0#P#T" } };
                Assert.Equal("OK", cloud.DoBackupFile(file));
                // Restore returns the encoded form that was sent, and an empty string for a file
                // never backed up.
                Assert.Equal(file.Encoded, cloud.RestoreBackupFile("Squadra1.team"));
                Assert.Equal("", cloud.RestoreBackupFile("Altra.team"));
                Assert.Equal(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ANTICIPO.txt")), cloud.UpdateGen());
                Assert.StartsWith("Roma*Sassuolo", cloud.InfoIncontro("Roma"));

                var raw = new MicroTcpClient.SimpleTcpClient();   // bytes without lines
                raw.ConnectRaw("127.0.0.1", 2330, 3000);
                // The same request sent as raw bytes, framed by the literal text markers, must get
                // the same answer once the markers are stripped.
                Assert.Equal(cloud.UpdateGen(), System.Text.Encoding.UTF8.GetString(raw.SendReceiveBytes(System.Text.Encoding.UTF8.GetBytes("<STX>ANTICIPO<ETX>"), 1000, 6000, 500)).Replace("<STX>", "").Replace("<ETX>", ""));
                raw.Disconnect();
            }
            finally
            {
                // Runs even when an assert fails, so the port and the environment variable are
                // freed for later tests.
                server.Stop();
                Environment.SetEnvironmentVariable("RDCLOUD_HOST", null);
            }
        }

        [Fact]
        public void J17_TheManifestsBackupAgentIsCreatedAndRegistersThePreferences()
        {
            Device.Start();
            Device.App = typeof(MainActivity).Assembly;
            // The agent comes from the manifest; its helper under "TEST" describes the preferences
            // group it backs up.
            var agent = Device.RequestBackup();
            Assert.IsType<MyBackupAgentHelper>(agent);
            Assert.Equal("shared preferences TESTGROUPS", agent.Helpers["TEST"].ToString());
        }
    }
}
