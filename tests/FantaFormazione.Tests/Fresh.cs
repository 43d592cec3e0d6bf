/*
 * Gives each test a first-start app. Storage points local storage at a new empty temp folder,
 * clears the static roster, matches and votes, then loads the settings, which start from their
 * defaults there. Add, P and Team442 build rosters by hand and keep Players and ListaID in step.
 * Storage must be called first, since everything else reads the VG statics it resets.
 */
using System;
using System.IO;
using FantaFormazione;
using Xunit;

// the app keeps its state in statics: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FantaFormazione.Tests
{
    /// <summary>An empty storage folder and the app's settings as on a first start.</summary>
    static class Fresh
    {
        public static string Storage()
        {
            // A GUID in "N" form gives every call its own folder, so no test sees another's files.
            string dir = Path.Combine(Path.GetTempPath(), "fftest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("PCLSTORAGE_LOCALSTORAGE", dir);
            VG.Team = null;
            VG.RoseMan = null;
            VG.IncontriLista = new System.Collections.Generic.List<InfoIncontro>();
            VG.VotiLista = new System.Collections.Generic.List<VotoGiocatore>();
            VG.LoadSettings().Wait();
            return dir;
        }

        public static Player Add(FormazioneManager team, int id, RuoloEnum ruolo, PosizioneEnum pos, string nome = null)
        {
            // Without a name, the player is named by role and ID, for example "D201".
            var p = new Player(id, ruolo) { Nome = nome ?? ruolo.ToString() + id, Posizione = pos };
            team.Players.Add(p);
            team.ListaID.Add(id);
            return p;
        }

        public static Player P(FormazioneManager team, int id)
        {
            // First throws if no player has that ID.
            return System.Linq.Enumerable.First(team.Players, p => p.ID == id);
        }

        /// <summary>A 4-4-2: goalkeeper 101, defenders 201-204, midfielders 501-504, forwards 801-802.</summary>
        public static FormazioneManager Team442()
        {
            var t = new FormazioneManager(0, "Prova");
            Add(t, 101, RuoloEnum.P, PosizioneEnum.T);
            for (int i = 1; i <= 4; i++) Add(t, 200 + i, RuoloEnum.D, PosizioneEnum.T);
            for (int i = 1; i <= 4; i++) Add(t, 500 + i, RuoloEnum.C, PosizioneEnum.T);
            for (int i = 1; i <= 2; i++) Add(t, 800 + i, RuoloEnum.A, PosizioneEnum.T);
            return t;
        }
    }
}
