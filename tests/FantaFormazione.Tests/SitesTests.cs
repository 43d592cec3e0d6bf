/*
 * Runs the app's download and parsing calls against the pages served by Sites, then the match
 * info, teletext and votes screens end to end. Web gives a fresh start pointed at that server,
 * with the first roster loaded plus player 865 and new calendar and player managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android;
using FantaFormazione;
using FantaFormazione.Droid;
using Xamarin.InAppBilling;
using Xunit;

namespace FantaFormazione.Tests
{
    /// <summary>The parsers on the web sites' stand-in, through the app's own calls, and J9-J11 with the sites up.</summary>
    public class SitesTests
    {
        static InfoWebClass Web()
        {
            Fresh.Storage();
            Device.WebServer = Sites.Url;
            VG.RoseMan = new RoseManager();
            VG.RoseMan.LoadFormazioni().Wait();
            // Player 865 is added to the roster so the updates below can be seen on a roster
            // player, not only in the full list.
            VG.Team.Players.Add(new Player(865, RuoloEnum.A) { Nome = "Dzeko E.", Squadra = EnumSquadre.Rom });
            VG.CalendarioMan = new Calendario();
            VG.GiocatoriMan = new CaricaGiocatori();
            return new InfoWebClass();
        }

        [Fact]
        public void UpdateLista_FillsThePlayerListWithTheSeasonStats()
        {
            var web = Web();
            string err = "";
            // On failure, err holds the reason, which is shown as the assert's message.
            Assert.True(web.UpdateLista(ref err), err);
            Assert.Equal(260, VG.GiocatoriMan.ListaTutti.Count);
            var dzeko = VG.GiocatoriMan.ListaTutti.Single(p => p.ID == 865);
            Assert.Equal("Dzeko E.", dzeko.Nome);
            Assert.Equal(EnumSquadre.Rom, dzeko.Squadra);
            Assert.Equal(RuoloEnum.A, dzeko.Ruolo);
            Assert.NotEqual("", dzeko.MediaVotoGazza);
            // UpdateLista also copies the stats onto the matching roster player.
            Assert.Equal(dzeko.GolFatti, VG.Team.Players.Single(p => p.ID == 865).GolFatti);   // the roster's player too
        }

        [Fact]
        public void UpdateProbFormaz_FillsTenMatchesTheFirstMatchTimeAndThePlayersStates()
        {
            var web = Web();
            string err = "";
            // The player list is filled first, so the lineup states have players to land on.
            web.UpdateLista(ref err);
            Assert.True(web.UpdateProbFormaz(true, ref err), err + " " + Decodifica.help);
            Assert.Equal(10, VG.IncontriLista.Count);
            // The matches are numbered 1 to 10 in list order. Index 7 is the eighth match, the one
            // btnM8 opens in J9.
            Assert.Equal(Enumerable.Range(1, 10), VG.IncontriLista.Select(i => i.Indice));
            Assert.Equal("Sassuolo - Roma", VG.IncontriLista[7].Casa.Nome + " - " + VG.IncontriLista[7].Fuori.Nome);
            var anticipo = VG.CalendarioMan.DataOraPrimoAnticipo;
            Assert.Equal(new[] { 12, 12, 15 }, new[] { anticipo.Month, anticipo.Day, anticipo.Hour });
            Assert.True(anticipo > DateTime.Now);

            var dzeko = VG.Team.Players.Single(p => p.ID == 865);
            // All three sources must mark player 865 as a starter, and the first source also gives
            // a percentage.
            Assert.Equal(StatoEnum.Titolare, dzeko.StatoFG);
            Assert.EndsWith("%", dzeko.Percentuale);
            Assert.Equal(StatoEnum.Titolare, dzeko.StatoGdS);
            Assert.Equal(StatoEnum.Titolare, dzeko.StatoPF);
            // Other states must appear somewhere, so each parser must read more than starters.
            Assert.Contains(VG.GiocatoriMan.ListaTutti, p => p.StatoFG == StatoEnum.Panchina);
            Assert.Contains(VG.GiocatoriMan.ListaTutti, p => p.StatoGdS == StatoEnum.Infortunato);
            Assert.Contains(VG.GiocatoriMan.ListaTutti, p => p.StatoPF == StatoEnum.Squalificato);
        }

        [Fact]
        public void UpdateVoti_ReturnsTheRoundsVotes()
        {
            var web = Web();
            var voti = web.UpdateVoti(VotoEnum.Classico);
            // 240 votes, of which 20 carry "s.v." as the vote.
            Assert.Equal(240, voti.Count);
            var dzeko = voti.Single(v => v.ID == "865");
            Assert.Equal("Dzeko E.", dzeko.Nome);
            Assert.Equal("ROM", dzeko.Squadra);
            Assert.NotEqual("", dzeko.FantaVotoGazza);
            Assert.Equal(20, voti.Count(v => v.VotoGazza == "s.v."));
        }

        [Fact]
        public async Task Televideo_CountsTheSubPagesAndDownloadsTheImages()
        {
            Web();
            Assert.Equal(3, await TelevideoRAI.GetNumSottoPagine(206));
            await TelevideoRAI.GetImages(206);
            // Each served image is as tall as its subpage number, so heights 1, 2, 3 show every
            // subpage came in, in order.
            Assert.Equal(new[] { 1, 2, 3 }, TelevideoRAI.Immagini206.Select(b => Android.Graphics.BitmapFactory.DecodeByteArray(b, 0, b.Length).Height));
            await TelevideoRAI.GetImages(Enumerable.Range(220, 9).ToList());
            // Here the width matches the page number: one image for each page from 220 to 228.
            Assert.Equal(Enumerable.Range(220, 9), TelevideoRAI.Immagini220.Select(b => Android.Graphics.BitmapFactory.DecodeByteArray(b, 0, b.Length).Width));
        }

        [Fact]
        public void J9_MatchInfoShowsEachMatchAndMovesWithPreviousAndNext()
        {
            Phone.Start(Sites.Url);
            // Opens the match info on the first match.
            Phone.Tap("BtnProbFromaz");
            Assert.Contains("IM_texTitle TextView \"Cagliari - Atalanta\"", Phone.Screen);
            Assert.Contains("IM_texDataOra TextView \"Sabato 12 Dicembre ore 15:00\"", Phone.Screen);
            Phone.Tap("btnM8");
            Assert.Contains("IM_texTitle TextView \"Sassuolo - Roma\"", Phone.Screen);
            Assert.Contains("IM_texFuoriNome TextView \"Roma (4-4-2)\"", Phone.Screen);
            Phone.Tap("btnNext");
            Assert.Contains("IM_texTitle TextView \"Spal - Sampdoria\"", Phone.Screen);
            // Next from the eighth match reached the ninth; two steps back land on the seventh.
            Phone.Tap("btnPrev");
            Phone.Tap("btnPrev");
            Assert.Contains("IM_texTitle TextView \"Napoli - Crotone\"", Phone.Screen);
            Phone.NoCrash();
        }

        [Fact]
        public void J10_EachTelevideoButtonShowsItsFirstImageAndATapTheNext()
        {
            Phone.Start(Sites.Url);
            Phone.Tap("BtnTxt");
            Phone.Tap("btnTabellini");
            // The screen prints a bitmap as width x height, so 206x1 is page 206, subpage 1; a tap
            // on the image shows subpage 2.
            Assert.Contains("imgTelevideo ImageView [bitmap 206x1]", Phone.Screen);
            Phone.Tap("imgTelevideo");
            Assert.Contains("imgTelevideo ImageView [bitmap 206x2]", Phone.Screen);
            Phone.Tap("btnLiveScore");
            Assert.Contains("imgTelevideo ImageView [bitmap 220x1]", Phone.Screen);
            Phone.Tap("imgTelevideo");
            // On the live score, a tap moves to the next page, 221, rather than to a subpage.
            Assert.Contains("imgTelevideo ImageView [bitmap 221x1]", Phone.Screen);
            Phone.Tap("btnClassifica");
            Assert.Contains("imgTelevideo ImageView [bitmap 203x1]", Phone.Screen);
            Phone.NoCrash();
        }

        [Fact]
        public void J11_WithAPurchaseTheVotesAreDownloadedAndTheWeekScored()
        {
            Phone.Start(Sites.Url, Phone.Rosa);
            // Row numbers count the role title rows at 0, 3, 9 and 14, so these rows are one
            // goalkeeper, four defenders, four midfielders and both forwards. The score below
            // takes only starters.
            foreach (int row in new[] { 1, 4, 5, 6, 7, 10, 11, 12, 13, 15, 16 }) Phone.Row("listForm", row);
            // The subscription is recorded before the votes screen opens.
            InAppBillingHandler.AddPurchaseForTest("fantaformazvoti", ItemType.Subscription);
            Phone.Tap("BtnVoti");
            // There is no pump here, so the next line checks the list before the background
            // download has finished.
            Device.Tap("btnupdVoti");
            Assert.Empty(VG.VotiLista);   // the download leaves the UI thread free
            // Up to 100 slices of 100 ms (about ten seconds) until the votes arrive.
            for (int i = 0; i < 100 && VG.VotiLista.Count == 0; i++) Device.Pump(100);
            Device.PumpIdle();
            Assert.Equal(240, VG.VotiLista.Count);
            // The week's score must equal the starters' fantavoti, parsed with a dot, plus the
            // weekly modifier, to three decimals.
            var attesi = VG.Team.Players.Where(p => p.Posizione == PosizioneEnum.T)
                .Select(p => float.Parse(VG.VotiLista.Single(v => v.ID == p.ID.ToString()).FantaVotoGazza, System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(attesi.Sum() + VG.Team.ModificatoreSettimanale, VG.Team.PunteggioSettimanale, 3);
            Assert.Contains("Totale TextView \"" + VG.Team.PunteggioSettimanale.ToString("##0.0") + "\"", Phone.Screen);
            string dzeko = Phone.Screen.Split('\n').Single(l => l.Contains("] Dzeko E. |"));
            string fv = VG.VotiLista.Single(v => v.ID == "865").FantaVotoGazza;
            // The row ends with the fantavoto as printed. A value with no dot gets ",0", so "6"
            // must show as "6,0".
            Assert.EndsWith("| " + (fv.Contains(".") ? fv : fv + ",0"), dzeko);
            Phone.NoCrash();
        }
    }
}
