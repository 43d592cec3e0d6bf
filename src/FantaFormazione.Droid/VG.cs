/*
 * Holds the app's global state as static fields, together with the routines that load and save it.
 * InitAll runs startup in order: settings first, then the saved formations, then the calendar and
 * the player list, raising InitProgress step by step and clearing Aspetta at the end. Settings
 * live in an 18-line text file of "Key = value" lines. The position of a line, not its key,
 * decides which field it fills, so LoadSettings and SaveSettings must keep the same order. The
 * helpers split strings on a separator, sort players by ID and map team codes to display names.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FantaFormazione
{
    class VG
    {
        /// <summary>
        /// Folder and file names passed to RDFile to locate the settings file.
        /// </summary>
        public static string FantaFolder = "FantaFormazione";
        public static string IniSettings = "Settings.ini";
        public static string IniPlayers = "Players.ini";

        public static int NumErr = 0;
        public static bool InfoDisponibili = false;


        /// <summary>
        /// While this is Free, LoadSettings tracks LastSpot and decides MostraSPOT from it.
        /// </summary>
        public static TipoVersione Vers = TipoVersione.Free;
        public static TipoSceltaPlayer SceltaPlayer = TipoSceltaPlayer.Cancel;
        public static RoseManager RoseMan;
        public static FormazioneManager Team;
        public static Calendario CalendarioMan;
        public static CaricaGiocatori GiocatoriMan;
        public static InfoIncontro IncontroInRun;
        public static List<InfoIncontro> IncontriLista;

        public static List<VotoGiocatore> VotiLista = new List<VotoGiocatore>();
        public static string UltimoAggiornamento = "-";
        public static string UltimoBackup = "-";
        public static string PhoneNumber="-";

        /// <summary>
        /// A date stored as dd_MM_yyyy, used in the free version to decide MostraSPOT.
        /// </summary>
        public static string LastSpot = "";
        public static int LastNews = 0;
        /// <summary>
        /// Formation file names, each one ending with '*', rebuilt on every SaveSettings.
        /// </summary>
        public static string FomazioniLista = "";

        public static bool MostraSPOT = true;
        public static bool MostraNews = false;

        public static int ScreenWidth = 0;
        public static int ScreenHeight = 0;

        public static bool MostraPrimaVoltaHelp = true;
        public static bool PrimaVoltaHelp = true;
        public static bool PrimoAvvio = true;
        public static string NomeAllenatore = "InserisciNome";
        public static string MailDest = "";
        public static int NumMaxPlayers = 25;
        public static int NumMaxPanchinari = 10;
        public static bool DisabilitaControlloTattica = false;
        /// <summary>
        /// Compared with LastNews on load: while LastNews is lower, the news is shown once and
        /// LastNews is raised to this value.
        /// </summary>
        public static int NewsNumber = 10;
        public static string NewsTesto = "Disponibile ora la visualizzazione dei voti dei calciatori della tua FantaFormazione e il relativo punteggio settimanale";
        public static string NewsTestoFree = "Scusate il ritardo. Per scusarmi fino al 31 ottobre avrete la possibilità di testare gratuitamente tutte le funzionalità della versione PRO!";

        public static bool PanchinaDivisa = false;
        public static bool PanchinaInRiga = false;
        public static bool ModificatoreDifesa = true;
        public static VotoFonte VotoGiornale = VotoFonte.Gazzetta;
        public static bool ConTrequartista = false;
        public static bool PanchinaLibera = false;
        public static VotoEnum VotiSelez = VotoEnum.Classico;
        //Twiter
        public static string twitter_user_name = "";

        /// <summary>
        /// Startup progress percentage set by InitAll, moving from 0 to 10, 30, 50, 80 and 100.
        /// </summary>
        public static int InitProgress = 0;

        /// <summary>
        /// Stays true until InitAll has finished every step.
        /// </summary>
        public static bool Aspetta = true;
        
        public static string DebugAggiornaOnLine = "";
        public static string DebugAvvio = "";

        public static async Task InitAll()
        {
            // Awaiting short pauses between stages lets other work run in between.
            int delay = 50;
            await Task.Delay(delay);

            InitProgress = 10;
            // Settings load first. Their save path reads RoseMan, which is still null at this
            // point on the first call, so a save made during this step writes an empty formation
            // list.
            await LoadSettings();
            await Task.Delay(delay);

            InitProgress = 30;
            RoseMan = new RoseManager();
            await RoseMan.LoadFormazioni();
            await Task.Delay(delay);

            InitProgress = 50;
            // The calendar exists before the player list loads; InfoWebClass later reads
            // CalendarioMan for kickoff times and the matchday number.
            CalendarioMan = new Calendario();
            GiocatoriMan = new CaricaGiocatori();
            await GiocatoriMan.Init();
            await Task.Delay(delay);

            InitProgress = 80;
            IncontriLista = new List<InfoIncontro>();
            InitProgress = 100;
            await Task.Delay(delay);
            Aspetta = false;
            
        }

        public static async Task<string> LoadSettings()
        {
            string ret = "ok";
            // With no settings file the array stays empty, and every field below takes its
            // default.
            string[] s = new string[] { };
            if (await RDFile.Exists(FantaFolder, IniSettings))
            {
                s = await RDFile.ReadAllLines(FantaFolder, IniSettings);
            }
            bool Modif = false;
            try
            {
                // Each line is taken by its index and its "Key = " prefix is removed. A missing
                // line gives the default, while a malformed value throws and sends control to the
                // catch block.
                VG.MostraPrimaVoltaHelp = (s.Length >= 1) ? bool.Parse(s[0].Replace("MostraPrimaVoltaHelp = ", "")) : true;
                VG.MailDest = (s.Length >= 2) ? s[1].Replace("MailDest = ", "") : "esempio@gmail.com";
                VG.NomeAllenatore = (s.Length >= 3) ? s[2].Replace("NomeAllenatore = ", "") : "InserisciNome";
                VG.NumMaxPlayers = (s.Length >= 4) ? int.Parse(s[3].Replace("NumMaxPlayers = ", "")) : 25;
                VG.NumMaxPanchinari = (s.Length >= 5) ? int.Parse(s[4].Replace("NumMaxPanchinari = ", "")) : 10;
                VG.PanchinaDivisa = (s.Length >= 6) ? bool.Parse(s[5].Replace("PanchinaDivisa = ", "")) : false;
                VG.PanchinaInRiga = (s.Length >= 7) ? bool.Parse(s[6].Replace("PanchinaInRiga = ", "")) : false;
                VG.ModificatoreDifesa = (s.Length >= 8) ? bool.Parse(s[7].Replace("ModificatoreDifesa = ", "")) : true;
                VG.VotoGiornale = (s.Length >= 9) ? (VotoFonte)Enum.Parse(typeof(VotoFonte), s[8].Replace("VotoGiornale = ", "")) : VotoFonte.Gazzetta;
                VG.ConTrequartista = (s.Length >= 10) ? bool.Parse(s[9].Replace("ConTrequartista = ", "")) : false;
                VG.DisabilitaControlloTattica = (s.Length >= 11) ? bool.Parse(s[10].Replace("DisabilitaControlloTattica = ", "")) : false;
                VG.PanchinaLibera = (s.Length >= 12) ? bool.Parse(s[11].Replace("PanchinaLibera = ", "")) : false;
                VG.UltimoAggiornamento = (s.Length >= 13) ? s[12].Replace("UltimoAggiornamento = ", "") : "-";
                VG.UltimoBackup = (s.Length >= 14) ? s[13].Replace("UltimoBackup = ", "") : "-";
                VG.LastSpot = (s.Length >= 15) ? s[14].Replace("LastSpot = ", "") : "";
                // Here the prefix is replaced with "0" instead of being removed, so "LastNews = 7"
                // becomes "07" and parses to 7, and an empty value becomes "0".
                VG.LastNews = (s.Length >= 16) ? int.Parse(s[15].Replace("LastNews = ", "0")) : 0;
                VG.FomazioniLista = (s.Length >= 17) ? s[16].Replace("FomazioniLista = ", "") : "";
                VG.VotiSelez = (s.Length >= 18) ? (VotoEnum)Enum.Parse(typeof(VotoEnum), s[17].Replace("VotiSelez = ", "")) : VotoEnum.Classico;
                //se ho il Primoavvio .. mostro le Novità
                VG.PrimaVoltaHelp = VG.MostraPrimaVoltaHelp;
                // PrimaVoltaHelp keeps the loaded value for this session, while the stored flag is
                // cleared and saved, so the next load reads false.
                if (VG.MostraPrimaVoltaHelp)
                {
                    VG.MostraPrimaVoltaHelp = false;
                    Modif = true;
                }
                //gestisco versione free
                if (VG.Vers == TipoVersione.Free)
                {
                    // On the first load in the free version, today's date is stored and MostraSPOT
                    // keeps its current value, which is true by default.
                    if (VG.LastSpot == "")
                    {
                        VG.LastSpot = DateTime.Now.ToString("dd_MM_yyyy");
                        Modif = true;
                    }
                    else
                    {
                        // Day, month and year are parsed back from the stored string. MostraSPOT
                        // becomes true once more than 14 days have passed, so a date stored 15
                        // days ago gives true and one stored 10 days ago gives false.
                        string[] DLastSpot = VG.LastSpot.Split('_');
                        DateTime dt = new DateTime(int.Parse(DLastSpot[2]), int.Parse(DLastSpot[1]), int.Parse(DLastSpot[0]));
                        TimeSpan ts = new TimeSpan(14, 0, 0, 0); //14 giorni
                        VG.MostraSPOT = DateTime.Now - dt > ts;
                    }
                }
                //se ho nuove news le visualizzo
                if (VG.LastNews < VG.NewsNumber)
                {
                    Modif = true;
                    VG.LastNews = VG.NewsNumber;
                    VG.MostraNews = true;
                }
                //salvo
                if (Modif) await VG.SaveSettings();
            }
            catch (Exception ee)
            {
                // On any parse error the file is deleted and LoadSettings runs again. That call
                // finds no file and applies the defaults, while the message returned here still
                // reports the deletion.
                ret = "EliminatoFile, causa: " + ee.Message;
                await RDFile.Delete(FantaFolder, IniSettings);
                await LoadSettings();
            }
            return ret;
        }

        public static async Task SaveSettings()
        {
            // Lines are written in the order LoadSettings reads them; a new setting has to go at
            // the end so that older files still map by index.
            string[] s = new string[18];
            s[0] = "MostraPrimaVoltaHelp = " + MostraPrimaVoltaHelp.ToString();
            s[1] = "MailDest = " + MailDest;
            s[2] = "NomeAllenatore = " + NomeAllenatore;
            s[3] = "NumMaxPlayers = " + NumMaxPlayers;
            s[4] = "NumMaxPanchinari = " + NumMaxPanchinari;
            s[5] = "PanchinaDivisa = " + PanchinaDivisa.ToString();
            s[6] = "PanchinaInRiga = " + PanchinaInRiga.ToString();
            s[7] = "ModificatoreDifesa = " + ModificatoreDifesa.ToString();
            s[8] = "VotoGiornale = " + VotoGiornale;
            s[9] = "ConTrequartista = " + ConTrequartista.ToString();
            s[10] = "DisabilitaControlloTattica = " + DisabilitaControlloTattica.ToString();
            s[11] = "PanchinaLibera = " + PanchinaLibera.ToString();
            s[12] = "UltimoAggiornamento = " + UltimoAggiornamento;
            s[13] = "UltimoBackup = " + UltimoBackup;
            s[14] = "LastSpot = " + LastSpot;
            s[15] = "LastNews = " + LastNews;
            //ragiono lista formazioni
            FomazioniLista = "";
            // When RoseMan is null or has no formations, the list is saved as an empty string.
            if (RoseMan != null)
            {
                if (RoseMan.Formazioni.Count > 0)
                {
                    foreach (FormazioneManager a in RoseMan.Formazioni)
                    {
                        // '$' and '*' in a name become '_' so that '*' can act as a terminator:
                        // the names A*B and C give "A_B*C*".
                        FomazioniLista += a.NomeFile.Replace("$", "_").Replace("*", "_") + "*";
                    }
                }
            }
            s[16] = "FomazioniLista = " + FomazioniLista;
            s[17] = "VotiSelez = " + VotiSelez;
            await RDFile.WriteAllLines(VG.FantaFolder, VG.IniSettings, s);
        }

        /// <summary>
        /// Splits on sep and keeps the empty pieces between adjacent separators, but adds no empty
        /// piece after a trailing one: "A**B*" gives A, an empty string and B. An empty input gives
        /// an empty list.
        /// </summary>
        public static List<string> SplitString(string Stringa, char sep)
        {
            List<string> Ret = new List<string>();
            string S = "";
            for (int i = 0; i < Stringa.Length; i++)
            {
                if (Stringa[i] == sep)
                {
                    Ret.Add(S);
                    S = "";
                }
                else
                {
                    S += Stringa[i];
                }
            }
            if (S.Length > 0)
            {
                Ret.Add(S);
            }
            return Ret;
        }

        /// <summary>
        /// Sorts by ascending ID with a shell sort on an array copy, then replaces the contents of
        /// the caller's list with the sorted array.
        /// </summary>
        public static void OrdinaPlayers(ref List<Player> Players)
        {
            int i, j;
            int gap = 3;
            Player temp;

            Player[] a = Players.ToArray();

            while (gap > 0)
            {
                for (i = 0; i < Players.Count; i++)
                {
                    j = i;
                    temp = a[i];
                    // Earlier elements move gap positions to the right while their ID is larger
                    // than the one being inserted; equal IDs are not moved.
                    while ((j >= gap) && (a[j - gap].ID > temp.ID))
                    {
                        a[j] = a[j - gap];
                        j = j - gap;
                    }
                    a[j] = temp;
                }

                // The gaps are 3 and then 1. 3/2 gives 1, and at 1 the division gives 0, so the
                // gap becomes 0 and the loop ends. The final gap-1 pass is a plain insertion sort,
                // which leaves the array fully ordered.
                if (gap / 2 != 0)
                    gap = gap / 2;
                else if (gap == 1)
                    gap = 0;
                else
                    gap = 1;
            }

            Players.Clear();
            Players.AddRange(a);

        }

        /// <summary>
        /// Returns the display name for a team code, or an empty string for any code not listed.
        /// </summary>
        public static string GetSquadraLong(EnumSquadre Squadra)
        {
            switch (Squadra)
            {
                case EnumSquadre.Fio: return "Fiorentina";
                case EnumSquadre.Car: return "Carpi";
                case EnumSquadre.Cro: return "Crotone";
                case EnumSquadre.Bol: return "Bologna";
                case EnumSquadre.Fro: return "Frosinone";
                case EnumSquadre.Cag: return "Cagliari";
                case EnumSquadre.Ver: return "Verona Hellas";
                case EnumSquadre.Sas: return "Sassuolo";
                case EnumSquadre.Int: return "Inter";
                case EnumSquadre.Juv: return "Juventus";
                case EnumSquadre.Laz: return "Lazio";
                case EnumSquadre.Chi: return "Chievo";
                case EnumSquadre.Pal: return "Palermo";
                case EnumSquadre.Ces: return "Cesena";
                case EnumSquadre.Nap: return "Napoli";
                case EnumSquadre.Ata: return "Atalanta";
                case EnumSquadre.Par: return "Parma";
                case EnumSquadre.Pes: return "Pescara";
                case EnumSquadre.Rom: return "Roma";
                case EnumSquadre.Sam: return "Sampdoria";
                case EnumSquadre.Gen: return "Genoa";
                case EnumSquadre.Tor: return "Torino";
                case EnumSquadre.Mil: return "Milan";
                case EnumSquadre.Udi: return "udinese";
                case EnumSquadre.Emp: return "Empoli";
                default: return "";
            }
        }


    }
}
