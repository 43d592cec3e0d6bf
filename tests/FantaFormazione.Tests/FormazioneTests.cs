/*
 * Checks the lineup rules, the e-mail text and the weekly score on teams built in memory by
 * Fresh.Team442, a valid 4-4-2. xUnit builds a new instance for each test, so the constructor
 * resets storage and sets every VG option these rules read before each one. Tests then flip single
 * options to reach each branch.
 */
using System;
using System.Collections.Generic;
using FantaFormazione;
using Xunit;

namespace FantaFormazione.Tests
{
    /// <summary>The lineup rules (CheckFormazione), the e-mail text and the weekly score.</summary>
    public class FormazioneTests
    {
        public FormazioneTests()
        {
            Fresh.Storage();
            // The baseline: tactic check on, no trequartista, one bench shared as a single order,
            // defence modifier on, and Gazzetta votes.
            VG.DisabilitaControlloTattica = false;
            VG.ConTrequartista = false;
            VG.PanchinaLibera = false;
            VG.PanchinaDivisa = false;
            VG.PanchinaInRiga = false;
            VG.ModificatoreDifesa = true;
            VG.VotoGiornale = VotoFonte.Gazzetta;
        }

        [Fact]
        public void CheckFormazione_AcceptsA442AndNamesItsTactic()
        {
            string tattica;
            Assert.Equal("ok", Fresh.Team442().CheckFormazione(out tattica));
            Assert.Equal("4-4-2", tattica);
        }

        [Fact]
        public void CheckFormazione_RefusesMissingGoalkeeperTooManyDefendersAndTacticsNotAllowed()
        {
            string tattica;
            var t = Fresh.Team442();
            // Taking 101 out of the starters leaves no starting goalkeeper.
            Fresh.P(t, 101).Posizione = PosizioneEnum.F;
            Assert.Equal("Nessun portiere titolare", t.CheckFormazione(out tattica));

            t = Fresh.Team442();
            Fresh.P(t, 501).Posizione = PosizioneEnum.F;   // a midfielder out, two more defenders in: twelve, 6-3-2
            Fresh.Add(t, 205, RuoloEnum.D, PosizioneEnum.T);
            Fresh.Add(t, 206, RuoloEnum.D, PosizioneEnum.T);
            // the tactic check has the last word: 6-3-2 is refused as a tactic not allowed
            Assert.Equal("Tattica non ammessa", t.CheckFormazione(out tattica));
            Assert.Equal("6-3-2", tattica);
            VG.DisabilitaControlloTattica = true;         // without it, only the goalkeeper and the count of starters
            Assert.Equal("Più di 11 titolari", t.CheckFormazione(out tattica));
            VG.DisabilitaControlloTattica = false;

            VG.ConTrequartista = true;                    // 4-4-0-2 counts, but 4-3-1-2 is allowed and 4-2-2-2 is not
            t = Fresh.Team442();
            // With ConTrequartista, two midfielders turned T count as a fourth group: 4-2-2-2,
            // which is not an allowed tactic.
            Fresh.P(t, 501).Ruolo = RuoloEnum.T;
            Fresh.P(t, 502).Ruolo = RuoloEnum.T;
            Assert.Equal("Tattica non ammessa", t.CheckFormazione(out tattica));
            Assert.Equal("4-2-2-2", tattica);
        }

        [Fact]
        public void CheckFormazione_RefusesTwoPlayersOnOneBenchPlace()
        {
            string tattica;
            var t = Fresh.Team442();
            Fresh.Add(t, 205, RuoloEnum.D, PosizioneEnum.P1);
            Fresh.Add(t, 206, RuoloEnum.D, PosizioneEnum.P1);
            // Without PanchinaLibera, each role has its own bench order, so two defenders at P1
            // clash and the message names the role.
            Assert.Equal("Trovati più difensori in posizione P1", t.CheckFormazione(out tattica));

            VG.PanchinaLibera = true;
            t = Fresh.Team442();
            Fresh.Add(t, 205, RuoloEnum.D, PosizioneEnum.P4);
            Fresh.Add(t, 806, RuoloEnum.A, PosizioneEnum.P4);
            // With PanchinaLibera, bench places are shared by all roles, so a defender and a
            // forward both at P4 clash.
            Assert.Equal("Trovati più giocatori in posizione P4", t.CheckFormazione(out tattica));
        }

        [Fact]
        public void GetTestoMail_PutsTheBenchUnderEachRoleOrAfterTheStarters()
        {
            string tattica;
            var t = Fresh.Team442();
            Fresh.P(t, 101).Cap = CAPEnum.CAP;
            Fresh.Add(t, 102, RuoloEnum.P, PosizioneEnum.P1, "PanchinaP");
            Fresh.Add(t, 205, RuoloEnum.D, PosizioneEnum.P1, "PanchinaD");
            Assert.Equal("ok", t.CheckFormazione(out tattica));
            string single = t.GetTestoMail();
            // Each bench player goes in brackets under the last starter of his role, here under
            // the captain.
            Assert.Contains("P101 (CAP)" + Environment.NewLine + "(PanchinaP)" + Environment.NewLine, single);
            Assert.Contains("D204" + Environment.NewLine + "(PanchinaD)" + Environment.NewLine, single);
            Assert.DoesNotContain("Panchina" + Environment.NewLine, single);

            VG.PanchinaDivisa = true;
            VG.PanchinaInRiga = true;
            string split = t.GetTestoMail();
            // PanchinaDivisa with PanchinaInRiga puts the bench after the starters, on one line,
            // with a comma after each name.
            Assert.Contains("A802" + Environment.NewLine + Environment.NewLine + "Panchina: PanchinaP,PanchinaD,", split);
            Assert.DoesNotContain("(PanchinaP)", split);
        }

        static VotoGiocatore Voto(int id, string voto, string fanta)
        {
            // Sets only the Gazzetta fields, which match VG.VotoGiornale set in the constructor.
            return new VotoGiocatore { ID = id.ToString(), VotoGazza = voto, FantaVotoGazza = fanta };
        }

        [Fact]
        public void CalcolaPunteggio_BringsInTheBenchPlayerOfTheSameRole()
        {
            VG.ModificatoreDifesa = false;
            var t = Fresh.Team442();
            var senzaVoto = Fresh.Add(t, 206, RuoloEnum.D, PosizioneEnum.P1);
            var panchina = Fresh.Add(t, 205, RuoloEnum.D, PosizioneEnum.P2);
            foreach (var p in t.Players)
                if (!p.IsTitolo && p.ID != 204) VG.VotiLista.Add(Voto(p.ID, "6", "6"));   // 204 did not play
            VG.VotiLista.Find(v => v.ID == "205").FantaVotoGazza = "7.5";
            var nessunVoto = VG.VotiLista.Find(v => v.ID == "206");   // no vote, first on the bench
            // "s,v," counts as no vote. So 206, first on the bench, is passed over and 205 at P2
            // replaces 204: ten 6s plus 7.5 gives 67.5.
            nessunVoto.VotoGazza = nessunVoto.FantaVotoGazza = "s,v,";

            var ordinati = new List<Player>();
            Assert.Equal(10 * 6 + 7.5f, t.CalcolaPunteggio(ref ordinati));
            Assert.True(panchina.IsEntrato);
            Assert.False(senzaVoto.IsEntrato);
            Assert.True(Fresh.P(t, 204).IsUscito);
            // CalcPosiz becomes T while Posizione stays P2.
            Assert.Equal(PosizioneEnum.T, panchina.CalcPosiz);
        }

        [Fact]
        public void CalcolaPunteggio_AddsTheDefenceModifierFromGoalkeeperAndBestThreeDefenders()
        {
            var t = Fresh.Team442();
            foreach (var p in t.Players) if (!p.IsTitolo) VG.VotiLista.Add(Voto(p.ID, "6", "6"));
            VG.VotiLista.Find(v => v.ID == "101").VotoGazza = "7";
            // Goalkeeper 101 and defenders 201 to 203 at 7; 204's 6 is left out of the best three.
            foreach (int id in new[] { 201, 202, 203 }) VG.VotiLista.Find(v => v.ID == id.ToString()).VotoGazza = "7";
            // 7 + 7 + 7 + 7 = 28: more than 27, 5 points
            Assert.Equal(11 * 6 + 5, t.CalcolaPunteggio());
            Assert.Equal(5, t.ModificatoreSettimanale);
            Assert.True(t.ModificatoreSettimanaleVis);

            VG.ModificatoreDifesa = false;
            // With the modifier off, only the eleven 6s count: 66.
            Assert.Equal(11 * 6, t.CalcolaPunteggio());
        }
    }
}
