/*
 * Exercises the parts that need no screen: settings written and read back, roster files added,
 * renamed, deleted and imported, the round-robin calendar, and a long string sent through a
 * socket. Each test starts with Fresh.Storage, so files and statics come from an empty folder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading.Tasks;
using FantaFormazione;
using RDWebSocket;
using Sockets.Plugin;
using Sockets.Plugin.Abstractions;
using Xunit;

namespace FantaFormazione.Tests
{
    /// <summary>The jobs whose logic runs without the device: settings, rosters, calendar, socket strings.</summary>
    public class JobTests
    {
        [Fact]
        public async Task J7_SettingsAreSavedAndReadBack()
        {
            Fresh.Storage();
            VG.MailDest = "mister@esempio.it";
            VG.NomeAllenatore = "Mister";
            VG.PanchinaLibera = true;
            VG.ConTrequartista = true;
            VG.VotoGiornale = VotoFonte.Corriere;
            VG.VotiSelez = VotoEnum.RuoloTreq;
            await VG.SaveSettings();

            // Every value is changed in memory after saving, so the asserts below pass only if
            // LoadSettings really reads the values from the file.
            VG.MailDest = ""; VG.NomeAllenatore = ""; VG.PanchinaLibera = false; VG.ConTrequartista = false;
            VG.VotoGiornale = VotoFonte.Gazzetta; VG.VotiSelez = VotoEnum.Classico;
            Assert.Equal("ok", await VG.LoadSettings());
            Assert.Equal("mister@esempio.it", VG.MailDest);
            Assert.Equal("Mister", VG.NomeAllenatore);
            Assert.True(VG.PanchinaLibera);
            Assert.True(VG.ConTrequartista);
            Assert.Equal(VotoFonte.Corriere, VG.VotoGiornale);
            Assert.Equal(VotoEnum.RuoloTreq, VG.VotiSelez);
        }

        [Fact]
        public async Task J7_ABrokenSettingsFileIsReplacedByTheDefaults()
        {
            string dir = Fresh.Storage();
            // "forse" is not a boolean, so the file cannot be parsed. LoadSettings reports a
            // message starting with "EliminatoFile", and the default mail destination comes back.
            File.WriteAllText(Path.Combine(dir, VG.FantaFolder, VG.IniSettings), "MostraPrimaVoltaHelp = forse\r\n");
            Assert.StartsWith("EliminatoFile", await VG.LoadSettings());
            Assert.Equal("esempio@gmail.com", VG.MailDest);
        }

        [Fact]
        public async Task J8_RostersAreAddedRenamedAndDeletedButNeverTheLast()
        {
            string dir = Fresh.Storage();
            VG.RoseMan = new RoseManager();
            // With no roster files, a first load makes one roster, Squadra1.
            Assert.Equal("ok", await VG.RoseMan.LoadFormazioni());
            Assert.Equal(new[] { "Squadra1" }, VG.RoseMan.ListaSquadre);

            await VG.RoseMan.AddFormazione();
            Assert.Equal(new[] { "Squadra1", "Squadra2" }, VG.RoseMan.ListaSquadre);
            // ChangeNomeFormaz and DeleteFormazione act on VG.Team, so the second roster is chosen
            // first.
            VG.Team = VG.RoseMan.Formazioni[1];
            Assert.Equal("ok", await VG.RoseMan.ChangeNomeFormaz("Titani"));
            string folder = Path.Combine(dir, VG.FantaFolder);
            // A rename writes the file under the new name and removes the old one.
            Assert.True(File.Exists(Path.Combine(folder, "Titani.team")));
            Assert.False(File.Exists(Path.Combine(folder, "Squadra2.team")));
            // the same name again, another roster's name, a name whose file cannot be written: no file is lost
            Assert.Equal("ok", await VG.RoseMan.ChangeNomeFormaz("Titani"));
            Assert.True(File.Exists(Path.Combine(folder, "Titani.team")));
            Assert.Equal("Nome già presente", await VG.RoseMan.ChangeNomeFormaz("Squadra1"));
            Assert.Equal(new[] { "Squadra1", "Titani" }, VG.RoseMan.ListaSquadre);
            // The slash makes the file name unwritable: the call fails, and both the file and the
            // list stay as they were.
            Assert.NotEqual("ok", await VG.RoseMan.ChangeNomeFormaz("Ti/tani"));
            Assert.True(File.Exists(Path.Combine(folder, "Titani.team")));
            Assert.Equal(new[] { "Squadra1", "Titani" }, VG.RoseMan.ListaSquadre);

            // Deleting the current roster switches VG.Team to the one that is left.
            Assert.Equal("ok", await VG.RoseMan.DeleteFormazione());
            Assert.Equal(new[] { "Squadra1" }, VG.RoseMan.ListaSquadre);
            Assert.Equal("Squadra1", VG.Team.Nome);
            Assert.Equal("Non è possibile eliminare tutte le squadre", await VG.RoseMan.DeleteFormazione());

            // the rosters come back from their files
            VG.Team = null;
            // A new manager reads only from disk, so this shows the deleted roster's file is gone.
            VG.RoseMan = new RoseManager();
            await VG.RoseMan.LoadFormazioni();
            Assert.Equal(new[] { "Squadra1" }, VG.RoseMan.ListaSquadre);
        }

        [Fact]
        public async Task J8_TheOldTeamFileStaysWhenItsRosterCannotBeSaved()
        {
            string dir = Fresh.Storage();
            string vecchio = Path.Combine(dir, VG.FantaFolder, "Team.txt");
            // A single old-format line: ID, name, team, value, role and position.
            File.WriteAllLines(vecchio, new[] { "865#Dzeko E.#Rom#30#A#T" });
            VG.NomeAllenatore = "Mister/1";   // the roster takes the coach's name, which no file can have
            VG.RoseMan = new RoseManager();
            Assert.Equal("ok", await VG.RoseMan.LoadFormazioni());
            // Title rows have IsTitolo set, so the one other player must be the imported line.
            Assert.Equal("Dzeko E.", VG.Team.Players.Single(p => !p.IsTitolo).Nome);
            // Saving under the coach's name fails, and the old file is kept.
            Assert.True(File.Exists(vecchio));
        }

        [Fact]
        public async Task J8_ARosterKeepsItsPlayersThroughSaveAndLoad()
        {
            Fresh.Storage();
            var t = Fresh.Team442();
            Fresh.P(t, 101).Cap = CAPEnum.CAP;
            Fresh.P(t, 101).Squadra = EnumSquadre.Juv;
            Assert.Equal("ok", await t.SaveTeam());
            var back = new FormazioneManager(0, "Prova");
            Assert.Equal("ok", await back.LoadTeam(VG.FantaFolder, "Prova.team"));
            // Eleven players plus four role title rows.
            Assert.Equal(4 + 11, back.Players.Count);
            var p = back.Players.First(x => x.ID == 101);
            Assert.Equal(CAPEnum.CAP, p.Cap);
            Assert.Equal(EnumSquadre.Juv, p.Squadra);
            Assert.Equal(PosizioneEnum.T, p.Posizione);
            Assert.True(back.Players[0].IsTitolo);   // sorted: PORTIERI (99) first
        }

        [Theory]
        [InlineData(6, GironeEnum.AndataRitorno)]
        [InlineData(5, GironeEnum.SoloAndata)]
        public void J15_BergerCalendarMakesEveryPairMeetOncePerLeg(int numSquadre, GironeEnum tipo)
        {
            var squadre = Enumerable.Range(1, numSquadre).Select(i => "S" + i).ToList();
            var girone = new CampionatoGirone { Tipo = tipo };
            girone.Crea(squadre);

            int n = numSquadre % 2 == 0 ? numSquadre : numSquadre + 1;   // an odd count rests in turn
            int legs = tipo == GironeEnum.AndataRitorno ? 2 : 1;
            // For example, 6 teams in a double round give 5 days a leg, 10 in all. 5 teams on one
            // leg are counted as 6 and give 5 days.
            Assert.Equal((n - 1) * legs, girone.Giornate.Count);
            for (int leg = 0; leg < legs; leg++)
            {
                // Sorting the two names makes a home meeting and an away meeting the same pair.
                // Each leg must hold n(n-1)/2 pairs, which is 15 for n = 6, all of them different.
                var pairs = girone.Giornate.Skip(leg * (n - 1)).Take(n - 1).SelectMany(g => g.Partite)
                    .Select(p => string.Join("-", new[] { p.SquadraCasa, p.SquadraTrasferta }.OrderBy(s => s))).ToList();
                Assert.Equal(n * (n - 1) / 2, pairs.Count);
                Assert.Equal(pairs.Count, pairs.Distinct().Count());
            }
            // With an odd count, every day still shows n distinct names, so the resting team
            // appears paired with an extra entry.
            foreach (var g in girone.Giornate)   // nobody plays twice in a day
                Assert.Equal(n, g.Partite.SelectMany(p => new[] { p.SquadraCasa, p.SquadraTrasferta }).Distinct().Count());

            var prossimo = new CampionatoGirone { Tipo = tipo };   // the next girone draws from the same list
            prossimo.Crea(squadre);
            Assert.Equal(girone.Giornate.Count, prossimo.Giornate.Count);
        }

        /// <summary>
        /// Wraps the accepted server connection as an ITcpSocketClient that reads and writes the
        /// same network stream, so SendString and ReceiveString work on the server end too.
        /// </summary>
        class Accepted : ITcpSocketClient
        {
            public Accepted(TcpClient c) { ReadStream = WriteStream = c.GetStream(); }
            public Stream ReadStream { get; }
            public Stream WriteStream { get; }
        }

        [Fact]
        public async Task J16_AStringSentOverASocketIsReadBackWhole()
        {
            // Port 0 lets the system choose a free port, which is read back below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new TcpSocketClient();
            await client.ConnectAsync("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            var server = new Accepted(await listener.AcceptTcpClientAsync());

            // A hundred thousand characters plus a non-ASCII letter: far more than one small read,
            // and it must come back unchanged.
            string testo = "Formazione: " + new string('x', 100000) + " è pronta";
            await client.SendString(testo);
            Assert.Equal(testo, server.ReceiveString());
            // An empty string must also come back as an empty string.
            await server.SendString("");
            Assert.Equal("", client.ReceiveString());
            client.Dispose();
            listener.Stop();
        }
    }
}
