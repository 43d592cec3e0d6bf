using System.IO;
using System.Linq;
using Android;
using Android.Content;
using FantaFormazione;
using Xamarin.InAppBilling;
using Xunit;

namespace FantaFormazione.Tests
{
    /// <summary>Jobs J1-J11 on the device stand-in, touched as a user would.</summary>
    public class DeviceJobTests
    {
        [Fact]
        public void J1_StartFromAnEmptyStorageFolderReachesTheMainScreen()
        {
            // Phone.Start gives back the storage folder, so the files the app wrote can be checked
            // below.
            string dir = Phone.Start();
            Assert.Equal("Squadra1", Device.Top.Title);
            Assert.Contains("PORTIERI", Phone.Screen);
            Assert.True(File.Exists(Path.Combine(dir, VG.FantaFolder, "Squadra1.team")));
            Assert.True(File.Exists(Path.Combine(dir, VG.FantaFolder, VG.IniSettings)));
            Assert.NotEmpty(VG.GiocatoriMan.ListaTutti);
            Phone.NoCrash();
        }

        [Fact]
        public void J2_ALineupSetByTapsIsCheckedSavedAndSentToTheMailOfSettings()
        {
            string dir = Phone.Start(rosa: Phone.Rosa);
            VG.MailDest = "mister@esempio.it";
            Phone.Tap("BtnSaveFormaz");
            // Saving before any player is a starter shows that the tactic check refuses an empty
            // lineup.
            Assert.Equal("Tattica non ammessa", Phone.LastToast);

            // Row numbers are list positions, title rows included (J4 shows PORTIERI at row 0), so
            // row 1 is the first goalkeeper.
            foreach (int row in new[] { 1, 4, 5, 6, 7, 10, 11, 12, 13, 15, 16 }) Phone.Row("listForm", row);   // F -> T
            Phone.Row("listForm", Phone.Cerofolini); Phone.Row("listForm", Phone.Cerofolini);                 // F -> T -> P1
            for (int i = 0; i < 5; i++) Phone.Row("listForm", Phone.Simic);                                    // F -> T -> P1 -> P2 -> P3 -> F
            Assert.Contains("| Simic S. | D | ", Phone.RowText("listForm", Phone.Simic));
            Assert.EndsWith("| F | [question]", Phone.RowText("listForm", Phone.Simic));
            Assert.Contains("| P1 |", Phone.RowText("listForm", Phone.Cerofolini));

            Phone.Tap("BtnSaveFormaz");
            // The toast names the tactic counted from the eleven starters.
            Assert.Equal("Formazione salvata (4-4-2)", Phone.LastToast);
            // A player is a '#'-separated line that begins with id, name, team, value, role and
            // position; Krapikas is saved as goalkeeper P and starter T.
            Assert.Contains("123#Krapikas T.#Sam#0#P#T#", File.ReadAllText(Path.Combine(dir, VG.FantaFolder, "Squadra1.team")));

            Phone.Tap("BtnSendFormaz");
            // SentToOtherApps records the intents the app handed on; the last one is the mail just
            // sent.
            var mail = Device.SentToOtherApps.Last().Target;
            Assert.Equal(Intent.ActionSend, mail.Action);
            Assert.Equal("mister@esempio.it", mail.GetStringExtra(Intent.ExtraEmail));
            // The bench goalkeeper at P1 follows the starting goalkeeper in brackets, on the next
            // line.
            Assert.Contains("Krapikas T." + System.Environment.NewLine + "(Cerofolini M.)", mail.GetStringExtra(Intent.ExtraText));
            Phone.NoCrash();
        }

        [Fact]
        public void J3_PlayerMenuSetsOneCaptainAndOneViceAndRemoves()
        {
            string dir = Phone.Start(rosa: Phone.Rosa);
            Phone.LongRow("listForm", Phone.Krapikas);
            Phone.Tap("Button_CAP");
            Phone.LongRow("listForm", Phone.Albiol);
            Phone.Tap("Button_VCAP");
            Assert.Contains("Krapikas T. (CAP)", Phone.Screen);
            Assert.Contains("Albiol R. (V.CAP)", Phone.Screen);

            // Giving Albiol the captaincy takes it from Krapikas and clears Albiol's vice mark, so
            // afterwards no V.CAP is left on screen.
            Phone.LongRow("listForm", Phone.Albiol);
            Phone.Tap("Button_CAP");
            Assert.Contains("Albiol R. (CAP)", Phone.Screen);
            Assert.DoesNotContain("Krapikas T. (CAP)", Phone.Screen);
            Assert.DoesNotContain("V.CAP", Phone.Screen);

            Phone.LongRow("listForm", Phone.Dzeko);
            Phone.Tap("Button_Delete");
            Assert.DoesNotContain("Dzeko", Phone.Screen);
            // Removing a player also rewrites the team file, not just the list.
            Assert.DoesNotContain("Dzeko", File.ReadAllText(Path.Combine(dir, VG.FantaFolder, "Squadra1.team")));
            Phone.NoCrash();
        }

        [Fact]
        public void J4_APlayerIsAddedOnceAndNotPastItsRoleLimit()
        {
            Phone.Start();
            Phone.Tap("BtnAddGioc");
            var lista = VG.GiocatoriMan.ListaTutti;
            // Indices in ListaTutti of the first four goalkeepers; the test relies on row N of
            // listGiocatori being ListaTutti[N].
            var portieri = Enumerable.Range(0, lista.Count).Where(i => lista[i].Ruolo == RuoloEnum.P).Take(4).ToList();

            Phone.Row("listGiocatori", portieri[0]);                    // 3 goalkeepers at most
            Assert.Equal(lista[portieri[0]].Nome + " aggiunto alla rosa", Phone.LastToast);
            Assert.Contains("[myplayer] | " + lista[portieri[0]].Nome, Phone.RowText("listGiocatori", portieri[0]));
            Phone.Row("listGiocatori", portieri[0]);
            // A second tap on the same player is refused as a duplicate.
            Assert.Equal("Giocatore già presente nella rosa", Phone.LastToast);
            Phone.Row("listGiocatori", portieri[1]);
            Phone.Row("listGiocatori", portieri[2]);
            Phone.Row("listGiocatori", portieri[3]);
            Assert.Equal("Troppi portieri", Phone.LastToast);

            Phone.Back();
            // A new roster starts with 4 players, and only 3 of the 4 goalkeepers were added: 4 +
            // 3.
            Assert.Equal(4 + 3, VG.Team.Players.Count);
            Assert.Contains("PORTIERI", Phone.RowText("listForm", 0));
            // The three goalkeepers take rows 1 to 3, which pushes the DIFENSORI title to row 4.
            Assert.Contains("DIFENSORI", Phone.RowText("listForm", 4));   // the three goalkeepers sorted under their title
            Phone.NoCrash();
        }

        [Fact]
        public void J5_APlayerIsEditedAndDeleted()
        {
            string dir = Phone.Start(rosa: Phone.Rosa);
            Phone.LongRow("listForm", Phone.Dzeko);
            Phone.Tap("Button_Edit");
            Assert.Contains("txtNome EditText \"Dzeko E.\"", Phone.Screen);
            Phone.Type("txtNome", "Dzeko Edin");
            Phone.Type("txtValore", "trenta");
            Phone.Tap("btnSave");
            // A value that isn't a number is refused, and the edit screen stays on top with its
            // text kept.
            Assert.Equal("Dati non validi", Phone.LastToast);
            Assert.IsType<Modifica>(Device.Top);
            Phone.Type("txtValore", "30");
            Phone.Tap("btnSave");
            Assert.Contains("Dzeko Edin", Phone.RowText("listForm", Phone.Dzeko));
            // After the fix to the value, the file holds the new name and the value 30.
            Assert.Contains("865#Dzeko Edin#Rom#30#A#", File.ReadAllText(Path.Combine(dir, VG.FantaFolder, "Squadra1.team")));

            Phone.LongRow("listForm", Phone.Dzeko);
            Phone.Tap("Button_Edit");
            Phone.Tap("btnDelete");
            // Deleting asks for confirmation; SI confirms it and returns to the main screen.
            Phone.Press("SI");
            Assert.IsType<MainActivity>(Device.Top);
            Assert.DoesNotContain("Dzeko", Phone.Screen);
            Phone.NoCrash();
        }

        [Fact]
        public void J6_APlayersStatisticsAreShown()
        {
            Phone.Start(rosa: Phone.Rosa);
            // Statistics set directly on the roster's player appear on the StatPlayer screen.
            VG.Team.Players.First(p => p.ID == 865).GolFatti = "7";
            Phone.LongRow("listForm", Phone.Dzeko);
            Phone.Tap("Button_Stat");
            Assert.IsType<StatPlayer>(Device.Top);
            Assert.Contains("[0] [Rom] | Dzeko E. | A", Phone.Screen);
            Assert.Contains("[gol] | Gol Fatti | 7", Phone.Screen);
            Phone.NoCrash();
        }

        [Fact]
        public void J7_SettingsAreSavedAndTheTrequartistaChangeReloadsRoles()
        {
            string dir = Phone.Start(rosa: Phone.Rosa);
            // Writes the players file before the settings change. The Trequartista change reads
            // roles from it, so Ilicic's "T (C)" becomes T on the main list.
            File.WriteAllLines(Path.Combine(dir, VG.FantaFolder, VG.IniPlayers), new[] { "672#Ilicic J.#T (C)#Ata", "865#Dzeko E.#A#Rom" });
            Phone.Tap("BtnSettings");
            Phone.Type("txtAddress", "mister@esempio.it");
            Phone.Tap("chkTreq");
            Phone.Tap("rdCorriere");
            Phone.Tap("btSave");
            Assert.IsType<MainActivity>(Device.Top);
            Assert.Contains("| Ilicic J. | T |", Phone.RowText("listForm", Phone.Ilicic));

            // Launch starts the app again on the same storage folder, so the settings screen shows
            // only what was saved there.
            Phone.Launch();   // a new start reads them back
            Phone.Tap("BtnSettings");
            Assert.Contains("txtAddress EditText \"mister@esempio.it\"", Phone.Screen);
            Assert.Contains("chkTreq CheckBox [x]", Phone.Screen);
            Assert.Contains("rdCorriere RadioButton [x]", Phone.Screen);

            Phone.Tap("btDelete");
            Phone.Press("SI");
            Assert.IsType<MainActivity>(Device.Top);
            // Deleting the settings also resets the roster to a new one's 4 players.
            Assert.Equal(4, VG.Team.Players.Count);   // the roster reset
            Phone.NoCrash();
        }

        [Fact]
        public void J8_RostersAreAddedSwitchedRenamedSharedAndDeletedButNotTheLast()
        {
            Phone.Start(rosa: Phone.Rosa);
            Phone.Tap("BtnRosaMan");
            Phone.Tap("btnAddRosa");
            Assert.Contains("[1] Squadra2", Phone.Screen);
            Phone.Row("lstRose", 1);
            Phone.Type("editNomeRosa", "Titani");
            Phone.Tap("btnSaveNomeRosa");
            // (*) marks the current roster: tapping row 1 made it current, and the main title
            // follows it after Back.
            Assert.Contains("[1] (*) Titani", Phone.Screen);
            Phone.Back();
            Assert.Equal("Titani", Device.Top.Title);

            Phone.Tap("BtnRosaMan");
            Phone.Row("lstRose", 0);
            Phone.Tap("btnSendRosa");
            Assert.Contains("Krapikas T. (Sam)", Device.SentToOtherApps.Last().Target.GetStringExtra(Intent.ExtraText));
            Phone.Row("lstRose", 1);
            Phone.Tap("btnDelRosa");
            Phone.Press("SI");
            // After Titani is gone, this second delete would remove the last roster, so it is
            // refused and Squadra1 remains.
            Phone.Tap("btnDelRosa");
            Phone.Press("SI");
            Assert.Equal("ERRORE: Non è possibile eliminare tutte le squadre", Phone.LastToast);
            Assert.Equal(new[] { "Squadra1" }, VG.RoseMan.ListaSquadre);
            Phone.NoCrash();
        }

        [Fact]
        public void J9_MatchInfoWithoutDataShowsTheCalendarAndSaysSo()
        {
            Phone.Start();
            Phone.Tap("BtnProbFromaz");
            Assert.IsType<frmInfoMatch>(Device.Top);
            Assert.Contains("btnM1 Button \"" + VG.CalendarioMan.GetPartite()[0] + "\"", Phone.Screen);
            Phone.Tap("btnM1");
            // The calendar shows the first match even with no data, but tapping it only gives this
            // toast.
            Assert.Equal("Informazioni non disponibili", Phone.LastToast);
            Phone.Tap("btnNext");
            Phone.Tap("btnPrev");
            Phone.NoCrash();
        }

        [Fact]
        public void J10_TelevideoWithoutPagesHidesTheHelpAndShowsNothing()
        {
            Phone.Start();
            Phone.Tap("BtnTxt");
            Assert.Contains("textHelp1", Phone.Screen);
            Phone.Tap("btnLiveScore");
            Assert.DoesNotContain("textHelp1", Phone.Screen);
            Assert.Contains("imgTelevideo ImageView []", Phone.Screen);
            // No Televideo images were fetched, so the image tap below has nothing to show.
            Assert.Empty(TelevideoRAI.Immagini220);
            Phone.Tap("imgTelevideo");   // no next image to show
            Phone.Tap("btnHelp");
            Assert.Contains("textHelp1", Phone.Screen);
            Phone.NoCrash();
        }

        [Fact]
        public void J11_VotesEndAtTheUnpaidPurchase()
        {
            Phone.Start(rosa: Phone.Rosa);
            Phone.Tap("BtnVoti");
            Assert.IsType<frmInAppBilling>(Device.Top);
            Phone.Tap("btnupdVoti");
            // With no purchase, the stub store answers that the subscription isn't paid, and no
            // votes are loaded.
            Assert.StartsWith("Risultato Acquisto", Phone.LastToast);
            Assert.Empty(VG.VotiLista);

            Phone.Tap("btnAcquista");
            Assert.Equal(Intent.ActionSend, Device.SentToOtherApps.Last().Target.Action);
            // The score text still goes out, with 0 since there are no votes.
            Assert.Contains("Punteggio: 0", Device.SentToOtherApps.Last().Target.GetStringExtra(Intent.ExtraText));
            Phone.NoCrash();
        }

        [Fact]
        public void J11_WithAPurchaseTheVotesAreAskedForAndAVoteCanBeEdited()
        {
            Phone.Start(rosa: Phone.Rosa);
            // Makes the stub store report the votes subscription as bought.
            InAppBillingHandler.AddPurchaseForTest("fantaformazvoti", ItemType.Subscription);
            // Krapikas is made a starter; the check on ID 123 below shows row 0 of listView1 is
            // his.
            VG.Team.Players.First(p => p.ID == 123).Posizione = PosizioneEnum.T;
            Phone.Tap("BtnVoti");
            Phone.Tap("btnupdVoti");
            // The purchase lets the request through, but every vote is zero, hence this toast.
            Assert.Equal("Somma uguale a zero. Probabilmente i voti non sono ancora disponibili", Phone.LastToast);

            Phone.LongRow("listView1", 0);
            Phone.Type("Edit_Voto", "7");
            Phone.Type("Edit_FVoto", "8");
            Phone.Tap("Button_Edit");
            // Edit_FVoto is stored in FantaVotoGazza.
            Assert.Equal("8", VG.Team.Players.First(p => p.ID == 123).Voto.FantaVotoGazza);
            Phone.NoCrash();
        }
    }
}
