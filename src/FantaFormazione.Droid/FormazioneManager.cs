/*
 * Holds one fantasy-football squad and turns it into a saved file, a checked line-up, shareable
 * text and a weekly score. The roster lives in Players, which ResettaRosa resets to four heading
 * entries (IsTitolo). LoadTeam fills it from '#'-separated lines and sorts it by ID, and SaveTeam
 * writes it back through GetLinesToSave in the same field order. CheckFormazione counts starters
 * and bench slots against the VG options and, on success, calls CreoFormazione to fill Titolari
 * and the bench arrays that GetTestoMail reads. CalcolaPunteggio builds an ordered list with
 * CreaListaPlayerOrdinati, attaches votes from VG.VotiLista, lets CheckTitolari swap unrated
 * starters for bench players, and sums the result with an optional defence bonus.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;

using Android.App;
using Android.Content;
using Android.Media;


namespace FantaFormazione
{
    /// <summary>
    /// Shares state with the rest of the app through the static VG settings and VG.GiocatoriMan.
    /// Most methods read those flags at call time, so their results change when the options change.
    /// </summary>
    public class FormazioneManager
    {
        /// <summary>
        /// Team name and the base of the file name built by NomeFile, so a rename needs MoveTeam to
        /// drop the old file.
        /// </summary>
        public string Nome = "";
        public int ID = -1;
        
        /// <summary>
        /// Roster in display order, including the four heading entries with IsTitolo set. LoadTeam
        /// leaves it sorted by ID, so the heading IDs decide where each heading lands among the
        /// players. Being a BindingList, each Add, Remove and Clear raises list-change events for
        /// any bound view.
        /// </summary>
        public BindingList<Player> Players;
        /// <summary>
        /// IDs of players loaded from file or added through AddPlayerInRun. Heading entries are
        /// never put here. AddPlayerInRun uses it to reject duplicates.
        /// </summary>
        public List<int> ListaID;

        /// <summary>
        /// Starters ordered goalkeeper, defenders, midfielders, trequartisti, attackers.
        /// CreoFormazione replaces this array; until then its 11 slots are null, so GetTestoMail
        /// needs CreoFormazione to have run first.
        /// </summary>
        public Player[] Titolari = new Player[11];
        /// <summary>
        /// Bench by role and slot, rebuilt by CreoFormazione with 14 entries: 0-1 goalkeepers in
        /// P1-P2, 2-4 defenders, 5-7 midfielders, 8-10 trequartisti, 11-13 attackers. Each trio is
        /// in P1, P2, P3 order, and empty slots stay null.
        /// </summary>
        public Player[] Panchinari = new Player[13];
        /// <summary>
        /// Free bench indexed by position only, P1 at 0 through P11 at 10, whatever the role.
        /// CreoFormazione also gives it 14 slots, so the last three stay null.
        /// </summary>
        public Player[] PanchinariLibera = new Player[13];


        /// <summary>
        /// Player currently being edited or looked up. CanAddPlayer, AddPlayerInRun and
        /// RemovePlayerInRun dereference it, so it must be set first.
        /// </summary>
        public Player PlayerInRun;

        /// <summary>
        /// Last result of CalcolaPunteggio, defence bonus included.
        /// </summary>
        public float PunteggioSettimanale;
        /// <summary>
        /// Defence bonus from the last CalcolaPunteggio, reset to 0 at each run.
        /// ModificatoreSettimanaleVis tells whether the bonus applied, and the debug text lists the
        /// votes it used.
        /// </summary>
        public float ModificatoreSettimanale;
        public bool ModificatoreSettimanaleVis;
        public string ModificatoreSettimanaleDebug = "";
        public float PunteggioGenerale;

        /// <summary>
        /// The lists must be created before ResettaRosa, which clears them and then adds the four
        /// headings.
        /// </summary>
        public FormazioneManager(int id, string nome)
        {
            ID = id;
            Nome = nome;
            Players = new BindingList<Player>();
            ListaID = new List<int>();
            ResettaRosa();
        }

        /// <summary>
        /// File name under VG.FantaFolder. MoveTeam rebuilds the old name with the same ".team"
        /// suffix, so both places must change together.
        /// </summary>
        public string NomeFile
        {
            get { return Nome + ".team"; }
        }

        /// <summary>
        /// Replaces the roster with the contents of folder/file. It returns "ok"; an empty string
        /// when the file does not exist, leaving only the headings; or the exception message. Each
        /// non-blank line is split on '#' and read by position: 0 ID, 1 name, 2 team, 3 value, 4
        /// role, 5 position, then optional captain, status and statistics fields, matching
        /// GetLinesToSave. An unparsable role, team or position throws and stops the load; the
        /// players read so far are kept and the list is left unsorted.
        /// </summary>
        public async Task<string> LoadTeam(string folder, string file)
        {
            string ret = "";

            // Starting from the headings means a missing or failed file never leaves players from
            // a previous team.
            ResettaRosa();


            try
            {
                if (await RDFile.Exists(folder, file))
                {
                    string[] lines = await RDFile.ReadAllLines(folder, file);

                    int Q = 0;

                    int a;

                    Player p;
                    foreach (string d in lines)
                    {
                        if (d.Trim() != "")
                        {
                            // Fields 0 to 5 are read without a count check, so a line needs at
                            // least six fields; a shorter line throws and ends the load through
                            // the outer catch.
                            List<string> items = VG.SplitString(d, '#');
                            // A non-numeric ID becomes 0 instead of failing the line.
                            if (!int.TryParse(items[0], out a))
                                a = 0;
                            RuoloEnum rr = (RuoloEnum)Enum.Parse(typeof(RuoloEnum), items[4]);
                            p = new Player(a, rr);
                            p.Nome = items[1];

                            p.Squadra = (EnumSquadre)Enum.Parse(typeof(EnumSquadre), items[2]);
                            // Same fallback for the value: text that is not an integer, such as an
                            // empty field, gives 0.
                            if (int.TryParse(items[3], out Q))
                                p.Valore = Q;
                            else
                                p.Valore = 0;
                            p.Posizione = (PosizioneEnum)Enum.Parse(typeof(PosizioneEnum), items[5]);
                            // Files with fewer fields still load, because each optional field is
                            // read only when the line is long enough.
                            if (items.Count > 6)
                                p.Cap = (CAPEnum)Enum.Parse(typeof(CAPEnum), items[6]);

                            // A bad status value is ignored. Reaching field 7 also sets the global
                            // VG.InfoDisponibili, which marks status data as present.
                            try
                            {
                                if (items.Count > 7)
                                {
                                    VG.InfoDisponibili = true;
                                    p.StatoFG = (StatoEnum)Enum.Parse(typeof(StatoEnum), items[7]);
                                }
                            }
                            catch { }

                            if (items.Count > 8)
                                p.Percentuale = items[8];
                            if (items.Count > 9)
                                p.PartiteGiocate = items[9];
                            if (items.Count > 10)
                                p.PartiteTitolare = items[10];
                            if (items.Count > 11)
                                p.QuotazioneFinale = items[11];
                            if (items.Count > 12)
                                p.MediaVotoGazza = items[12];
                            if (items.Count > 13)
                                p.MediaVotoCorri = items[13];
                            if (items.Count > 14)
                                p.MediaVotoTutto = items[14];
                            if (items.Count > 15)
                                p.FantaMediaVotoGazza = items[15];
                            if (items.Count > 16)
                                p.FantaMediaVotoCorri = items[16];
                            if (items.Count > 17)
                                p.FantaMediaVotoTutto = items[17];
                            if (items.Count > 18)
                                p.GolSubiti = items[18];
                            if (items.Count > 19)
                                p.GolFatti = items[19];
                            if (items.Count > 20)
                                p.Autogol = items[20];
                            if (items.Count > 21)
                                p.Ammonizioni = items[21];
                            if (items.Count > 22)
                                p.Espulsioni = items[22];
                            if (items.Count > 23)
                                p.Assist = items[23];
                            if (items.Count > 24)
                                p.RigoriSbagliati = items[24];
                            if (items.Count > 25)
                                p.RigoriParati = items[25];
                            if (items.Count > 26)
                                p.RigoriTrasformati = items[26];
                            if (items.Count > 27)
                                p.RigoriSubiti = items[27];
                            // StatoGdS comes from field 28, and field 29 carries StatoFG again,
                            // which overrides the value from field 7. A bad value here is
                            // swallowed, so StatoGdS may be set while StatoFG keeps its field 7
                            // value.
                            try
                            {
                                if (items.Count > 28)
                                    p.StatoGdS = (StatoEnum)Enum.Parse(typeof(StatoEnum), items[28]);
                                if (items.Count > 29)
                                    p.StatoFG = (StatoEnum)Enum.Parse(typeof(StatoEnum), items[29]);
                            }
                            catch { }

                            // Every player read from the team file is flagged as part of this
                            // squad.
                            p.IsMine = true;
                            
                            Players.Add(p);
                            // Keeps ListaID in step with Players for the duplicate check in
                            // AddPlayerInRun.
                            ListaID.Add(p.ID);
                        }
                    }
                    
                    ret = "ok";              
                }
                
                // Runs even when the file does not exist. Sorting by ID places the heading IDs 99,
                // 199, 499 and 799 among the player IDs.
                OrdinaFormazione();

            }
            catch (Exception e)
            {
                ret = e.Message;
            }

            return ret;
        }

        /// <summary>
        /// Writes the squad to VG.FantaFolder/NomeFile, then saves the global settings. It returns
        /// "ok" or the exception message; if the file write throws, the settings are not saved.
        /// </summary>
        public async Task<string> SaveTeam()
        {
            string ret = "";

            try
            {
                string[] lines = GetLinesToSave();
                // An empty squad is written as one empty line so the file still exists. LoadTeam
                // skips blank lines and reads it back as just the headings.
                if (lines.Length == 0)
                {
                    lines = new string[1];
                    lines[0] = "";
                }
                await RDFile.WriteAllLines(VG.FantaFolder, NomeFile, lines);
                await VG.SaveSettings();
                ret = "ok";
            }
            catch (Exception e)
            {
                ret = e.Message;
            }

            return ret;
        }


        /// <summary>
        /// Used after a rename. It saves under the current Nome first and deletes oldname.team only
        /// if that save returned "ok" and the name changed, so a failed save leaves the old file in
        /// place.
        /// </summary>
        public async Task<string> MoveTeam(string oldname)
        {
            string risp = await SaveTeam();

            if (risp == "ok" && oldname != Nome)
                await RDFile.Delete(VG.FantaFolder, oldname + ".team");
            return risp;
        }


        /// <summary>
        /// Turns each non-heading player into one '#'-separated line in the order LoadTeam reads: 0
        /// ID, 1 name, 2 team, 3 value, 4 role, 5 position, 6 captain, 7 StatoFG, 8 to 27
        /// statistics, 28 StatoGdS, 29 StatoFG again. Enums are written by name, which matches the
        /// Enum.Parse calls on load. Every field, the last one included, is followed by '#'.
        /// </summary>
        public string[] GetLinesToSave()
        {
            List<string> L = new List<string>();

                string line = "";

            foreach (Player p in Players)
            {
                if (!p.IsTitolo)
                {

                    line = p.ID + "#";
                    line += p.Nome + "#";
                    line += p.Squadra + "#";
                    line += p.Valore + "#";
                    line += p.Ruolo + "#";
                    line += p.Posizione + "#";
                    line += p.Cap.ToString() + "#";
                    line += p.StatoFG + "#";

                    line += p.Percentuale + "#";
                    line += p.PartiteGiocate + "#";
                    line += p.PartiteTitolare + "#";
                    line += p.QuotazioneFinale + "#";
                    line += p.MediaVotoGazza + "#";
                    line += p.MediaVotoCorri + "#";
                    line += p.MediaVotoTutto + "#";
                    line += p.FantaMediaVotoGazza + "#";
                    line += p.FantaMediaVotoCorri + "#";
                    line += p.FantaMediaVotoTutto + "#";
                    line += p.GolSubiti + "#";
                    line += p.GolFatti + "#";
                    line += p.Autogol + "#";
                    line += p.Ammonizioni + "#";
                    line += p.Espulsioni + "#";
                    line += p.Assist + "#";
                    line += p.RigoriSbagliati + "#";
                    line += p.RigoriParati + "#";
                    line += p.RigoriTrasformati + "#";
                    line += p.RigoriSubiti + "#";
                    line += p.StatoGdS + "#";
                    line += p.StatoFG + "#";

                    L.Add(line);
                }
            }

            return L.ToArray();
            
        }

        /// <summary>
        /// Passes each player's current role and name, headings included, to
        /// VG.GiocatoriMan.TornaRuoloByNome and stores the role it returns.
        /// </summary>
        public void UpdateRuoloTeam()
        {
            foreach (Player p in Players)
                p.Ruolo = VG.GiocatoriMan.TornaRuoloByNome(p.Ruolo, p.Nome);
        }

        /// <summary>
        /// Keeps only starter (T) and bench slots P1 to P3. Every other position, including P4 to
        /// P11 of the free bench, becomes F.
        /// </summary>
        public void UpdatePosTeam()
        {
            foreach (Player p in Players)
                if (!(p.Posizione == PosizioneEnum.P1 || p.Posizione == PosizioneEnum.P2 || p.Posizione == PosizioneEnum.P3 || p.Posizione == PosizioneEnum.T))
                    p.Posizione = PosizioneEnum.F;
        }


        /// <summary>
        /// Empties the squad and adds one heading entry per role: goalkeepers 99, defenders 199,
        /// midfielders 499, attackers 799. There is no trequartisti heading. Headings are flagged
        /// IsTitolo and never enter ListaID. GetLinesToSave, GetNumberRuolo and
        /// CreaListaPlayerOrdinati skip them.
        /// </summary>
        public void ResettaRosa()
        {
            Players.Clear();
            ListaID.Clear();

            Player nuovo = new Player(99, RuoloEnum.P);
            nuovo.Nome = "PORTIERI";
            nuovo.IsTitolo = true;
            Players.Add(nuovo);
            nuovo = new Player(199, RuoloEnum.D);
            nuovo.Nome = "DIFENSORI";
            nuovo.IsTitolo = true;
            Players.Add(nuovo);
            nuovo = new Player(499, RuoloEnum.C);
            nuovo.Nome = "CENTROCAMPISTI";
            nuovo.IsTitolo = true;
            Players.Add(nuovo);
            nuovo = new Player(799, RuoloEnum.A);
            nuovo.Nome = "ATTACCANTI";
            nuovo.IsTitolo = true;
            Players.Add(nuovo);
        }


        /// <summary>
        /// Checks the line-up and returns "ok" or an Italian error message, with the formation
        /// string in tattica: defenders-midfielders-[trequartisti-]attackers, with the goalkeeper
        /// left out. It counts starters (T) per role, bench slots P1-P3 per role, and bench slots
        /// P1-P11 across all roles. It then applies the count rules of the active mode, and only if
        /// those pass calls CreoFormazione and checks the bench for repeated slots. The tactic
        /// check runs last and can override any earlier message.
        /// </summary>
        public string CheckFormazione(out string tattica)
        {
            tattica = "";

            int numTitP = 0;
            int numTitD = 0;
            int numTitC = 0;
            int numTitT = 0;
            int numTitA = 0;
            int numPorP1 = 0;
            int numPorP2 = 0;
            int numDifP1 = 0;
            int numDifP2 = 0;
            int numDifP3 = 0;
            int numCenP1 = 0;
            int numCenP2 = 0;
            int numCenP3 = 0;
            int numTreP1 = 0;
            int numTreP2 = 0;
            int numTreP3 = 0;
            int numAttP1 = 0;
            int numAttP2 = 0;
            int numAttP3 = 0;
            // Free-bench tally: index 0 counts players in P1, up to index 10 for P11, whatever
            // their role.
            int[] numPanGen = new int[11];

            for (int i = 0; i < numPanGen.Length; i++)
                numPanGen[i] = 0;

            // Players is not filtered on IsTitolo here, so heading entries are counted too, by
            // their role and position.
            foreach (Player p in Players)
            {
                switch (p.Ruolo)
                {
                    case RuoloEnum.P:
                        switch (p.Posizione)
                        {
                            case PosizioneEnum.T:
                                numTitP++;
                                break;
                            case PosizioneEnum.P1:
                                numPorP1++;
                                break;
                            case PosizioneEnum.P2:
                                numPorP2++;
                                break;
                        }
                        break;
                    case RuoloEnum.D:
                        switch (p.Posizione)
                        {
                            case PosizioneEnum.T:
                                numTitD++;
                                break;
                            case PosizioneEnum.P1:
                                numDifP1++;
                                break;
                            case PosizioneEnum.P2:
                                numDifP2++;
                                break;
                            case PosizioneEnum.P3:
                                numDifP3++;
                                break;
                        }
                        break;
                    case RuoloEnum.C:
                        switch (p.Posizione)
                        {
                            case PosizioneEnum.T:
                                numTitC++;
                                break;
                            case PosizioneEnum.P1:
                                numCenP1++;
                                break;
                            case PosizioneEnum.P2:
                                numCenP2++;
                                break;
                            case PosizioneEnum.P3:
                                numCenP3++;
                                break;
                        }
                        break;
                    case RuoloEnum.T:
                        switch (p.Posizione)
                        {
                            case PosizioneEnum.T:
                                numTitT++;
                                break;
                            case PosizioneEnum.P1:
                                numTreP1++;
                                break;
                            case PosizioneEnum.P2:
                                numTreP2++;
                                break;
                            case PosizioneEnum.P3:
                                numTreP3++;
                                break;
                        }
                        break;
                    case RuoloEnum.A:
                        switch (p.Posizione)
                        {
                            case PosizioneEnum.T:
                                numTitA++;
                                break;
                            case PosizioneEnum.P1:
                                numAttP1++;
                                break;
                            case PosizioneEnum.P2:
                                numAttP2++;
                                break;
                            case PosizioneEnum.P3:
                                numAttP3++;
                                break;
                        }
                        break;
                }

                // Counted regardless of role, for the free-bench duplicate check.
                switch (p.Posizione)
                {
                    case PosizioneEnum.P1:
                        numPanGen[0]++;
                        break;
                    case PosizioneEnum.P2:
                        numPanGen[1]++;
                        break;
                    case PosizioneEnum.P3:
                        numPanGen[2]++;
                        break;
                    case PosizioneEnum.P4:
                        numPanGen[3]++;
                        break;
                    case PosizioneEnum.P5:
                        numPanGen[4]++;
                        break;
                    case PosizioneEnum.P6:
                        numPanGen[5]++;
                        break;
                    case PosizioneEnum.P7:
                        numPanGen[6]++;
                        break;
                    case PosizioneEnum.P8:
                        numPanGen[7]++;
                        break;
                    case PosizioneEnum.P9:
                        numPanGen[8]++;
                        break;
                    case PosizioneEnum.P10:
                        numPanGen[9]++;
                        break;
                    case PosizioneEnum.P11:
                        numPanGen[10]++;
                        break;
                }
                
            }

            string ret = "ok";

            // Allowed formations. The same list is repeated in CheckTattica, so any edit has to be
            // made in both places.
            List<string> tattiche = new List<string>();
            
            tattiche.Add("3-4-3");
            tattiche.Add("3-4-2-1");
            tattiche.Add("3-4-1-2");
            tattiche.Add("3-5-2");
            tattiche.Add("3-5-1-1");
            tattiche.Add("4-5-1");
            tattiche.Add("4-4-2");
            tattiche.Add("4-3-3");
            tattiche.Add("4-1-4-1");
            tattiche.Add("4-2-3-1");
            tattiche.Add("4-3-1-2");
            tattiche.Add("4-3-2-1");
            tattiche.Add("4-4-1-1");
            tattiche.Add("5-4-1");
            tattiche.Add("5-3-2");
            tattiche.Add("5-3-1-1");

            // With tactic control off, only the goalkeeper and the total of eleven are checked.
            if (VG.DisabilitaControlloTattica)
            {
                if (numTitP > 1) ret = "Più portieri titolari";
                else if (numTitP == 0) ret = "Nessun portiere titolare";
                else if(numTitP + numTitD + numTitC + numTitT + numTitA > 11) ret = "Più di 11 titolari";
                else if (numTitP + numTitD + numTitC + numTitT + numTitA < 11) ret = "Meno di 11 titolari";
            }
            else if (VG.ConTrequartista)
            {
                // Trequartista mode needs 1 goalkeeper, 3-5 defenders, 1-5 midfielders, at most 4
                // trequartisti, 1-3 attackers and eleven in total. The checks run in this order
                // and the first failure is the message.
                if (numTitP > 1) ret = "Più portieri titolari";
                else if (numTitP == 0) ret = "Nessun portiere titolare";
                else if (numTitD < 3) ret = "Pochi difensori titolari";
                else if (numTitD > 5) ret = "Troppi difensori titolari";

                else if (numTitC == 0) ret = "Nessun centrocampista titolare";
                else if (numTitC > 5) ret = "Troppi centrocampisti titolari";

                else if (numTitT > 4) ret = "Troppi trequartisti titolari";

                else if (numTitA == 0) ret = "Nessun attaccante titolare";
                else if (numTitA > 3) ret = "Troppi attaccanti titolari";
                
                else if (numTitP + numTitD + numTitC + numTitT + numTitA > 11) ret = "Più di 11 titolari";
                else if (numTitP + numTitD + numTitC + numTitT + numTitA < 11) ret = "Meno di 11 titolari";
            }
            else
            {
                // Classic mode needs 3-5 defenders, 3-5 midfielders and 1-3 attackers, and
                // trequartisti are not part of the total of eleven. Example: 1 P, 4 D, 4 C, 2 A
                // makes 11 and moves on to the tactic check as 4-4-2.
                if (numTitP > 1) ret = "Più portieri titolari";
                else if (numTitP == 0) ret = "Nessun portiere titolare";
                else if (numTitD < 3) ret = "Pochi difensori titolari";
                else if (numTitC < 3) ret = "Pochi centrocampisti titolari";
                else if (numTitA == 0) ret = "Nessun attaccante titolari";
                else if (numTitD > 5) ret = "Troppi difensori titolari";
                else if (numTitC > 5) ret = "Troppi centrocampisti titolari";
                else if (numTitA > 3) ret = "Troppi attaccanti titolari";
                else if (numTitP + numTitD + numTitC + numTitA > 11) ret = "Più di 11 titolari";
                else if (numTitP + numTitD + numTitC + numTitA < 11) ret = "Meno di 11 titolari";
            }



            // CreoFormazione runs only when the counts pass, so on failure Titolari and the bench
            // arrays keep their previous contents.
            if (ret == "ok")
            {
                CreoFormazione();
                // Free bench: any slot P1-P11 held by two or more players, of any roles, fails,
                // and the first such slot is reported.
                if (VG.PanchinaLibera)
                {
                    for (int i = 0; i < numPanGen.Length; i++)
                    {
                        if (numPanGen[i] > 1)
                        {
                            ret = "Trovati più giocatori in posizione P" + (i + 1);
                            break;
                        }
                    }
                }
                else
                {
                    // Split bench: each role may use each slot once. These are separate ifs, so
                    // when several clash, the last one listed is the message returned.
                    if (numPorP1 > 1) ret = "Trovati più portieri in posizione P1";
                    if (numPorP2 > 1) ret = "Trovati più portieri in posizione P2";
                    if (numDifP1 > 1) ret = "Trovati più difensori in posizione P1";
                    if (numDifP2 > 1) ret = "Trovati più difensori in posizione P2";
                    if (numDifP3 > 1) ret = "Trovati più difensori in posizione P3";
                    if (numCenP1 > 1) ret = "Trovati più centrocampisti in posizione P1";
                    if (numCenP2 > 1) ret = "Trovati più centrocampisti in posizione P2";
                    if (numCenP3 > 1) ret = "Trovati più centrocampisti in posizione P3";
                    if (numTreP1 > 1) ret = "Trovati più trequartisti in posizione P1";
                    if (numTreP2 > 1) ret = "Trovati più trequartisti in posizione P2";
                    if (numTreP3 > 1) ret = "Trovati più trequartisti in posizione P3";
                    if (numAttP1 > 1) ret = "Trovati più attaccanti in posizione P1";
                    if (numAttP2 > 1) ret = "Trovati più attaccanti in posizione P2";
                    if (numAttP3 > 1) ret = "Trovati più attaccanti in posizione P3";
                }
            }


            // Built on every outcome so the caller can show it even with an error. Trequartisti
            // appear only when at least one starts: 4 D, 2 C, 3 T, 1 A gives "4-2-3-1", and 4 D, 4
            // C, 2 A gives "4-4-2".
            if (numTitT > 0)
                tattica = numTitD + "-" + numTitC + "-" + numTitT + "-" + numTitA;
            else
                tattica = numTitD + "-" + numTitC + "-" + numTitA;

            // Skipped when tactic control is off. Otherwise a formation missing from the list
            // replaces any earlier result, a bench error included.
            if (!VG.DisabilitaControlloTattica && !tattiche.Contains(tattica))
                ret = "Tattica non ammessa";

            return ret;
        }


        /// <summary>
        /// Splits Players by position into the starters array and the two bench arrays that
        /// GetTestoMail reads. Starters are grouped by role and keep Players order within each
        /// role. Bench players go to fixed slots, and a later player in the same slot overwrites an
        /// earlier one. Both bench arrays are recreated with 14 entries on each call.
        /// </summary>
        public void CreoFormazione()
        {
            List<Player> L = new List<Player>();
            List<Player> D = new List<Player>();
            List<Player> C = new List<Player>();
            List<Player> TQ = new List<Player>();
            List<Player> A = new List<Player>();

            Panchinari = new Player[14];
            PanchinariLibera = new Player[14];

            foreach (Player p in Players)
            {
                switch (p.Posizione)
                {
                    case PosizioneEnum.T:
                        switch (p.Ruolo)
                        {
                            case RuoloEnum.P:
                                L.Add(p);
                                break;
                            case RuoloEnum.D:
                                D.Add(p);
                                break;
                            case RuoloEnum.C:
                                C.Add(p);
                                break;
                            case RuoloEnum.T:
                                TQ.Add(p);
                                break;
                            case RuoloEnum.A:
                                A.Add(p);
                                break;
                        }
                        break;
                    // P1 fills the role's first slot in Panchinari and slot 0 of PanchinariLibera,
                    // so each bench player is recorded in both layouts.
                    case PosizioneEnum.P1:
                        switch (p.Ruolo)
                        {
                            case RuoloEnum.P:
                                Panchinari[0] = p;
                                break;
                            case RuoloEnum.D:
                                Panchinari[2] = p;
                                break;
                            case RuoloEnum.C:
                                Panchinari[5] = p;
                                break;
                            case RuoloEnum.T:
                                Panchinari[8] = p;
                                break;
                            case RuoloEnum.A:
                                Panchinari[11] = p;
                                break;
                        }
                        PanchinariLibera[0] = p;
                        break;
                    case PosizioneEnum.P2:
                        switch (p.Ruolo)
                        {
                            case RuoloEnum.P:
                                Panchinari[1] = p;
                                break;
                            case RuoloEnum.D:
                                Panchinari[3] = p;
                                break;
                            case RuoloEnum.C:
                                Panchinari[6] = p;
                                break;
                            case RuoloEnum.T:
                                Panchinari[9] = p;
                                break;
                            case RuoloEnum.A:
                                Panchinari[12] = p;
                                break;
                        }
                        PanchinariLibera[1] = p;
                        break;
                    // A goalkeeper in P3 has no Panchinari slot and appears only in
                    // PanchinariLibera[2].
                    case PosizioneEnum.P3:
                        switch (p.Ruolo)
                        {
                            case RuoloEnum.D:
                                Panchinari[4] = p;
                                break;
                            case RuoloEnum.C:
                                Panchinari[7] = p;
                                break;
                            case RuoloEnum.T:
                                Panchinari[10] = p;
                                break;
                            case RuoloEnum.A:
                                Panchinari[13] = p;
                                break;
                        }
                        PanchinariLibera[2] = p;
                        break;
                    // P4 to P11 exist only on the free bench.
                    case PosizioneEnum.P4:
                        PanchinariLibera[3] = p;
                        break;
                    case PosizioneEnum.P5:
                        PanchinariLibera[4] = p;
                        break;
                    case PosizioneEnum.P6:
                        PanchinariLibera[5] = p;
                        break;
                    case PosizioneEnum.P7:
                        PanchinariLibera[6] = p;
                        break;
                    case PosizioneEnum.P8:
                        PanchinariLibera[7] = p;
                        break;
                    case PosizioneEnum.P9:
                        PanchinariLibera[8] = p;
                        break;
                    case PosizioneEnum.P10:
                        PanchinariLibera[9] = p;
                        break;
                    case PosizioneEnum.P11:
                        PanchinariLibera[10] = p;
                        break;
                }
            }
            
            // The order of concatenation sets the starter order. GetTestoMail relies on it to
            // start a new group each time the role changes.
            List<Player> F = new List<Player>();

            F.AddRange(L);
            F.AddRange(D);
            F.AddRange(C);
            F.AddRange(TQ);
            F.AddRange(A);

            // The array length equals the number of starters found, not a fixed eleven.
            Titolari = F.ToArray();
        }

        /// <summary>
        /// Sorts Players by ascending ID with a Shell sort on a copied array, then refills the
        /// BindingList. The gaps are 3 then 1: from h = 3, 3/2 = 1 so h becomes 1; then 1/2 = 0 and
        /// h == 1, so h becomes 0 and the loop ends. The final gap-1 pass is a full insertion sort,
        /// so the result is ordered whatever the first pass did. Players with equal IDs may not
        /// keep their relative order.
        /// </summary>
        public void OrdinaFormazione()
        {
            int count, i;
            int h = 3;
            
            try
            {
                Player tempVal;
                // Sorting a copy leaves Players untouched until the single Clear and refill below.
                Player[] A = Players.ToArray();
                while (h > 0)
                {
                    for (count = 0; count < Players.Count; count++)
                    {
                        i = count;
                        tempVal = A[count];
                        while ((i >= h) && (A[i - h].ID > tempVal.ID))
                        {
                            A[i] = A[i - h];
                            i = i - h;
                        }
                        A[i] = tempVal;
                    }
                    if (h / 2 != 0)
                        h = h / 2;
                    else if (h == 1)
                        h = 0;
                    else
                        h = 1;
                }


                // The refill comes only after the sort completes. An exception before this point
                // leaves Players as it was, because the catch below ignores it.
                Players.Clear();
                foreach (Player a in A)
                    Players.Add(a);

            }
            catch (Exception) { }
        }


        /// <summary>
        /// Builds the line-up message from Titolari and the bench arrays, so CreoFormazione must
        /// have run first (CheckFormazione calls it). Captains get " (CAP)" and vice-captains "
        /// (V.CAP)". With a divided or free bench, all starters come first, with a blank line
        /// between roles, followed by a "Panchina" section. Otherwise each role's bench players
        /// follow that role's starters, in parentheses.
        /// </summary>
        public string GetTestoMail()
        {
            string ret = "";

            RuoloEnum rtmp = RuoloEnum.P;

            ret += Environment.NewLine;

            if (VG.PanchinaDivisa || VG.PanchinaLibera)
            {
                for (int i = 0; i < Titolari.Length; i++)
                {
                    // rtmp starts at P, so no blank line comes before the goalkeeper, and one is
                    // added at each later role change.
                    if (rtmp != Titolari[i].Ruolo)
                    {
                        ret += Environment.NewLine;
                        rtmp = Titolari[i].Ruolo;
                    }

                    if (Titolari[i].Cap == CAPEnum.CAP)
                        ret += Titolari[i].Nome + " (CAP)" + Environment.NewLine;
                    else if (Titolari[i].Cap == CAPEnum.VCAP)
                        ret += Titolari[i].Nome + " (V.CAP)" + Environment.NewLine;
                    else
                        ret += Titolari[i].Nome + Environment.NewLine;
                }

                ret += Environment.NewLine + "Panchina";
                // With PanchinaInRiga the bench goes on one line after "Panchina: ", each name
                // followed by a comma. Otherwise it is one name per line after a blank line.
                if (VG.PanchinaInRiga)
                    ret += ": ";
                else
                {
                    ret += Environment.NewLine;
                    ret += Environment.NewLine;
                }

                // The free bench lists names in P1 to P11 order and skips empty slots.
                if (VG.PanchinaLibera)
                {
                    for (int i = 0; i < PanchinariLibera.Length; i++)
                    {
                        if (PanchinariLibera[i] != null)
                        {
                            ret += PanchinariLibera[i].Nome;
                            if (VG.PanchinaInRiga)
                                ret += ",";
                            else
                                ret += Environment.NewLine;

                        }
                    }
                }
                else
                {
                    // The split bench lists Panchinari in slot order: goalkeepers, defenders,
                    // midfielders, trequartisti, attackers.
                    rtmp = RuoloEnum.P;
                    for (int i = 0; i < Panchinari.Length; i++)
                    {
                        if (Panchinari[i] != null)
                        {
                            if (rtmp != Panchinari[i].Ruolo)
                                rtmp = Panchinari[i].Ruolo;

                            ret += Panchinari[i].Nome;
                            if (VG.PanchinaInRiga)
                                ret += ",";
                            else
                                ret += Environment.NewLine;
                        }
                    }
                }
            }
            else
            {
                // Role-by-role layout: when the role changes, the bench of the role just finished
                // is written before the blank line, so goalkeeper reserves follow the goalkeeper,
                // and so on. Attackers have no following role, so their reserves in slots 11-13
                // are added after the last starter.
                for (int i = 0; i < Titolari.Length; i++)
                {
                    if (rtmp != Titolari[i].Ruolo)
                    {
                        switch (rtmp)
                        {
                            case RuoloEnum.P:
                                if (Panchinari[0] != null)
                                    ret += "(" + Panchinari[0].Nome + ")" + Environment.NewLine;
                                if (Panchinari[1] != null)
                                    ret += "(" + Panchinari[1].Nome + ")" + Environment.NewLine;
                                break;

                            case RuoloEnum.D:
                                if (Panchinari[2] != null)
                                    ret += "(" + Panchinari[2].Nome + ")" + Environment.NewLine;
                                if (Panchinari[3] != null)
                                    ret += "(" + Panchinari[3].Nome + ")" + Environment.NewLine;
                                if (Panchinari[4] != null)
                                    ret += "(" + Panchinari[4].Nome + ")" + Environment.NewLine;
                                break;

                            case RuoloEnum.C:
                                if (Panchinari[5] != null)
                                    ret += "(" + Panchinari[5].Nome + ")" + Environment.NewLine;
                                if (Panchinari[6] != null)
                                    ret += "(" + Panchinari[6].Nome + ")" + Environment.NewLine;
                                if (Panchinari[7] != null)
                                    ret += "(" + Panchinari[7].Nome + ")" + Environment.NewLine;
                                break;

                            case RuoloEnum.T:
                                if (Panchinari[8] != null)
                                    ret += "(" + Panchinari[8].Nome + ")" + Environment.NewLine;
                                if (Panchinari[9] != null)
                                    ret += "(" + Panchinari[9].Nome + ")" + Environment.NewLine;
                                if (Panchinari[10] != null)
                                    ret += "(" + Panchinari[10].Nome + ")" + Environment.NewLine;
                                break;

                        }

                        ret += Environment.NewLine;
                        rtmp = Titolari[i].Ruolo;
                    }

                    if (Titolari[i].Cap == CAPEnum.CAP)
                        ret += Titolari[i].Nome + " (CAP)" + Environment.NewLine;
                    else if (Titolari[i].Cap == CAPEnum.VCAP)
                        ret += Titolari[i].Nome + " (V.CAP)" + Environment.NewLine;
                    else
                        ret += Titolari[i].Nome + Environment.NewLine;

                    // Runs only on the last starter, so with no starters the attacker reserves are
                    // not written. The last reserve gets no trailing newline.
                    if (i == Titolari.Length - 1)
                    {
                        if (Panchinari[11] != null)
                            ret += "(" + Panchinari[11].Nome + ")" + Environment.NewLine;
                        if (Panchinari[12] != null)
                            ret += "(" + Panchinari[12].Nome + ")" + Environment.NewLine;
                        if (Panchinari[13] != null)
                            ret += "(" + Panchinari[13].Nome + ")";
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Lists the whole squad, headings excluded, under role titles after the team name. Each
        /// line reads name (team), or name (team, value) when the value is positive; a value of 25
        /// adds ", 25" before the closing bracket. Within a role, players keep their Players order.
        /// </summary>
        public string GetTestoRosa()
        {
            List<string> L1 = new List<string>();
            List<string> L2 = new List<string>();
            List<string> L3 = new List<string>();
            List<string> L4 = new List<string>();
            List<string> L5 = new List<string>();

            foreach (Player p in Players)
            {
                if (!p.IsTitolo)
                {
                    string line = p.Nome + " (" + p.Squadra;
                    if (p.Valore > 0)
                        line += ", " + p.Valore;
                    line += ")";
                    switch(p.Ruolo)
                    {
                        case RuoloEnum.P:
                            L1.Add(line);
                            break;
                        case RuoloEnum.D:
                            L2.Add(line);
                            break;
                        case RuoloEnum.C:
                            L3.Add(line);
                            break;
                        case RuoloEnum.T:
                            L4.Add(line);
                            break;
                        case RuoloEnum.A:
                            L5.Add(line);
                            break;
                    }
                }
            }

            string ret = "";


            ret += " - " + Nome + " - " + Environment.NewLine;
            ret += Environment.NewLine + "PORTIERI" + Environment.NewLine + Environment.NewLine;
            foreach (string s in L1)
                ret += s + Environment.NewLine;

            ret += Environment.NewLine + "DIFENSORI" + Environment.NewLine + Environment.NewLine;
            foreach (string s in L2)
                ret += s + Environment.NewLine;

            ret += Environment.NewLine + "CENTROCAMPISTI" + Environment.NewLine + Environment.NewLine;
            foreach (string s in L3)
                ret += s + Environment.NewLine;

            // Trequartisti are printed only when the mode is on; otherwise players with that role
            // are left out of the text.
            if (VG.ConTrequartista)
            {
                ret += Environment.NewLine + "TREQUARTISTI" + Environment.NewLine + Environment.NewLine;
                foreach (string s in L4)
                    ret += s + Environment.NewLine;
            }

            ret += Environment.NewLine + "ATTACCANTI" + Environment.NewLine + Environment.NewLine;
            foreach (string s in L5)
                ret += s + Environment.NewLine;

            return ret;
        }


        /// <summary>
        /// An index past the end clears PlayerInRun.
        /// </summary>
        public void LoadPlayerInRunByIndex(int index)
        {
            if (Players.Count > index)
                PlayerInRun = Players[index];
            else
                PlayerInRun = null;
        }

        /// <summary>
        /// Searches the global catalogue VG.GiocatoriMan.ListaTutti, not this squad. It takes the
        /// first match, or leaves PlayerInRun null when nothing matches.
        /// </summary>
        public void LoadPlayerInRunByID(int id)
        {
            PlayerInRun = null; 
            foreach (Player p in VG.GiocatoriMan.ListaTutti)
                if (p.ID == id)
                {
                    PlayerInRun = p;
                    break;
                }
        }


        /// <summary>
        /// Returns null when id is past the end. The parameter is an index into Players, headings
        /// included.
        /// </summary>
        public Player GetPlayerByIndex(int id)
        {
            Player ret = null;
            if (Players.Count > id)
                ret = Players[id];
            return ret;
        }

        /// <summary>
        /// Convenience overload that discards the per-role starter counts.
        /// </summary>
        public void CreaListaPlayerOrdinati(ref List<Player> ListaPlayerOrdinati)
        {
            int numP = 0;
            int numD = 0;
            int numC = 0;
            int numT = 0;
            int numA = 0;
            CreaListaPlayerOrdinati(ref ListaPlayerOrdinati, ref numP, ref numD, ref numC, ref numT, ref numA);
        }
        /// <summary>
        /// Builds the list used for scoring: starters (T) in Players order, then at most one player
        /// per bench slot, then players marked F. Headings are skipped. Each player's IsEntrato and
        /// IsUscito flags are cleared and CalcPosiz is reset to Posizione, so CheckTitolari always
        /// starts from the saved line-up. The ref counts return starters per role for CheckTattica.
        /// </summary>
        public void CreaListaPlayerOrdinati(ref List<Player> ListaPlayerOrdinati, ref int numP, ref int numD, ref int numC, ref int numT, ref int numA)
        {
            ListaPlayerOrdinati = new List<Player>();

            List<Player> Titolari = new List<Player>();
            List<Player> Panchina = new List<Player>();
            List<Player> Altro = new List<Player>();

            numP = 0;
            numD = 0;
            numC = 0;
            numT = 0;
            numA = 0;

            foreach (Player p in Players)
            {
                p.IsEntrato = p.IsUscito = false;
                
                if (!p.IsTitolo)
                {
                    switch (p.Posizione)
                    {
                        case PosizioneEnum.T:
                            Titolari.Add(p);
                            switch (p.Ruolo)
                            {
                                case RuoloEnum.P:
                                    numP++;
                                    break;
                                case RuoloEnum.D:
                                    numD++;
                                    break;
                                case RuoloEnum.C:
                                    numC++;
                                    break;
                                case RuoloEnum.T:
                                    numT++;
                                    break;
                                case RuoloEnum.A:
                                    numA++;
                                    break;
                            }
                            break;
                        case PosizioneEnum.F:
                            Altro.Add(p);
                            break;
                    }
                    // Every non-heading player gets CalcPosiz copied here, including bench players
                    // that may not be picked below.
                    p.CalcPosiz = p.Posizione;
                }
            }


            // Bench slots to search, in priority order. This order decides which bench player
            // CheckTitolari tries first as a substitute.
            List<PosizioneEnum> posList = new List<PosizioneEnum>();
            posList.Add(PosizioneEnum.P1);
            posList.Add(PosizioneEnum.P2);
            posList.Add(PosizioneEnum.P3);
            if (VG.PanchinaLibera)  //se la panchina è libera cerco il primo per posizione
            {
                posList.Add(PosizioneEnum.P4);
                posList.Add(PosizioneEnum.P5);
                posList.Add(PosizioneEnum.P6);
                posList.Add(PosizioneEnum.P7);
                posList.Add(PosizioneEnum.P8);
                posList.Add(PosizioneEnum.P9);
                posList.Add(PosizioneEnum.P10);
                posList.Add(PosizioneEnum.P11);
            }


            // Free bench: for each slot, the first non-heading player in it is taken, whatever the
            // role. A second player in the same slot is left out of the list.
            if (VG.PanchinaLibera)
            {
                for (int j = 0; j < posList.Count; j++)
                {
                    foreach (Player p in Players)
                    {
                        if (!p.IsTitolo && p.Posizione == posList[j])
                        {

                            Panchina.Add(p);
                            p.CalcPosiz = p.Posizione;
                            break;
                        }
                    }
                }

            }
            else
            {
                // Split bench: goalkeepers first, then defenders, midfielders, trequartisti when
                // enabled, and attackers, each in P1-P3 order, taking the first player per role
                // and slot. With the trequartista mode off, trequartisti on the bench are not
                // listed at all.
                List<RuoloEnum> ruoloList = new List<RuoloEnum>();
                ruoloList.Add(RuoloEnum.P);
                ruoloList.Add(RuoloEnum.D);
                ruoloList.Add(RuoloEnum.C);
                if (VG.ConTrequartista)
                    ruoloList.Add(RuoloEnum.T);
                ruoloList.Add(RuoloEnum.A);

                for (int j = 0; j < ruoloList.Count; j++)
                {
                    for (int k = 0; k < posList.Count; k++)
                    {
                        foreach (Player p in Players)
                        {
                            if (!p.IsTitolo && p.Ruolo == ruoloList[j] && p.Posizione == posList[k])
                            {

                                Panchina.Add(p);
                                p.CalcPosiz = p.Posizione;
                                break;
                            }
                        }
                    }
                }
            }


            // Order matters here. CheckTitolari searches for substitutes only after the starter's
            // index, which works because every bench player comes after every starter.
            ListaPlayerOrdinati.AddRange(Titolari);
            ListaPlayerOrdinati.AddRange(Panchina);
            ListaPlayerOrdinati.AddRange(Altro);
        }

        /// <summary>
        /// Applies automatic substitutions to the ordered list. A starter whose vote is empty or
        /// "s.v." and whose fantavote is empty, "0" or "s.v." is set to F and marked as out. The
        /// first later bench player of the same role with a usable fantavote comes in: it is set to
        /// T, marked as entered and moved just after the player it replaces. If none is found and
        /// the bench is free, an outfield player may be replaced by another role when CheckTattica
        /// accepts the new formation.
        /// </summary>
        public void CheckTitolari(ref List<Player> ListaPlayerOrdinati, ref int numD, ref int numC, ref int numT, ref int numA)
        {
            string voto = "";
            string fanta = "";
            
            string voto2 = "";
            string fanta2 = "";

            int num_sv = 0;

            for(int i = 0; i < ListaPlayerOrdinati.Count; i++)
            {
                Player o = ListaPlayerOrdinati[i];
                
                // Reads vote and fantavote from the source chosen by VG.VotoGiornale.
                switch (VG.VotoGiornale)
                {
                    case VotoFonte.Gazzetta:
                        voto = o.Voto.VotoGazza;
                        fanta = o.Voto.FantaVotoGazza;
                        break;
                    case VotoFonte.TuttoSport:
                        voto = o.Voto.VotoTutto;
                        fanta = o.Voto.FantaVotoTutto;
                        break;
                    case VotoFonte.Corriere:
                        voto = o.Voto.VotoCorri;
                        fanta = o.Voto.FantaVotoCorri;
                        break;
                }

                // The comma spelling of "no vote" is normalised so the checks below compare a
                // single form.
                if (voto == "s,v,") voto = "s.v.";
                if (fanta == "s,v,") fanta = "s.v.";

                if (o.CalcPosiz == PosizioneEnum.T)
                {
                    if (voto == "" || voto == "s.v.")
                    {
                        if (fanta == "" || fanta == "0" || fanta == "s.v.")
                        {
                            o.CalcPosiz = PosizioneEnum.F;
                            bool found = false;
                            for (int j = i+1; j < ListaPlayerOrdinati.Count; j++)
                            {
                                Player o2 = ListaPlayerOrdinati[j];
                                switch (VG.VotoGiornale)
                                {
                                    case VotoFonte.Gazzetta:
                                        voto2 = o2.Voto.VotoGazza;
                                        fanta2 = o2.Voto.FantaVotoGazza;
                                        break;
                                    case VotoFonte.TuttoSport:
                                        voto2 = o2.Voto.VotoTutto;
                                        fanta2 = o2.Voto.FantaVotoTutto;
                                        break;
                                    case VotoFonte.Corriere:
                                        voto2 = o2.Voto.VotoCorri;
                                        fanta2 = o2.Voto.FantaVotoCorri;
                                        break;
                                }

                                if (voto2 == "s,v,") voto2 = "s.v.";
                                if (fanta2 == "s,v,") fanta2 = "s.v.";

                                // Only unused bench players qualify: T means already on the pitch
                                // or brought in, and F means excluded.
                                if (o2.CalcPosiz != PosizioneEnum.T && o2.CalcPosiz != PosizioneEnum.F)
                                {
                                    if (o2.Ruolo == o.Ruolo)
                                    {
                                        if (fanta2 != "" && fanta2 != "s.v.")
                                        {
                                            // Rejects a substitute whose fantavote is "0" together
                                            // with a vote of "s.v.". A "0" with a real vote is
                                            // accepted.
                                            if (fanta2 != "0" || voto2 != "s.v.")
                                            {

                                                o2.CalcPosiz = PosizioneEnum.T;
                                                o2.IsEntrato = true;
                                                o.IsUscito = true;
                                                
                                                // Moving the substitute to i+1 and advancing i keeps
                                                // it from being checked as a starter in the next
                                                // step, and the list order shows who replaced whom.
                                                ListaPlayerOrdinati.Remove(o2);
                                                ListaPlayerOrdinati.Insert(i + 1, o2);
                                                i++;
                                              
                                                num_sv++;
                                                found = true;
                                                break;
                                            }

                                        }
                                    }
                                }
                            }
                            // The cross-role fallback applies only to outfield players and only
                            // with a free bench. CheckTattica updates the ref counts when it
                            // accepts, so later swaps see the new formation.
                            if (!found && o.Ruolo != RuoloEnum.P && VG.PanchinaLibera)
                            {
                                //se non ho trovato il sostituto stesso ruolo provo con altro ruolo
                                for (int j = i + 1; j < ListaPlayerOrdinati.Count; j++)
                                {
                                    Player o2 = ListaPlayerOrdinati[j];
                                    switch (VG.VotoGiornale)
                                    {
                                        case VotoFonte.Gazzetta:
                                            voto2 = o2.Voto.VotoGazza;
                                            fanta2 = o2.Voto.FantaVotoGazza;
                                            break;
                                        case VotoFonte.TuttoSport:
                                            voto2 = o2.Voto.VotoTutto;
                                            fanta2 = o2.Voto.FantaVotoTutto;
                                            break;
                                        case VotoFonte.Corriere:
                                            voto2 = o2.Voto.VotoCorri;
                                            fanta2 = o2.Voto.FantaVotoCorri;
                                            break;
                                    }

                                    if (voto2 == "s,v,") voto2 = "s.v.";
                                    if (fanta2 == "s,v,") fanta2 = "s.v.";

                                    if (o2.CalcPosiz != PosizioneEnum.T && o2.CalcPosiz != PosizioneEnum.F )
			                        {
                                        // Stricter than the same-role test: here the vote itself
                                        // must not be "s.v.".
                                        if(voto2 != "s.v." && fanta2 != "" && fanta2 != "s.v." && CheckTattica(o.Ruolo, o2.Ruolo, ref numD, ref numC, ref numT, ref numA))
                                        {
                                            o2.CalcPosiz = PosizioneEnum.T;
                                            o2.IsEntrato = true;
                                            o.IsUscito = true;

                                            ListaPlayerOrdinati.Remove(o2);
                                            ListaPlayerOrdinati.Insert(i + 1, o2);
                                            i++;

                                            num_sv++;
                                            found = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests whether replacing a starter of role from with one of role to still gives an
        /// allowed formation. It works on copies of the counts and writes them back only on
        /// success. Example: 4-4-2 losing an attacker to a midfielder gives 4-5-1, which is
        /// allowed, so the counts become 4, 5, 0, 1 and it returns true. 3-4-3 losing a defender to
        /// an attacker gives 2-4-4, which is rejected, and the counts are unchanged.
        /// </summary>
        public bool CheckTattica(RuoloEnum from, RuoloEnum to, ref int numD, ref int numC, ref int numT, ref int numA)
        {
            List<string> tattiche = new List<string>();

            tattiche.Add("3-4-3");
            tattiche.Add("3-4-2-1");
            tattiche.Add("3-4-1-2");
            tattiche.Add("3-5-2");
            tattiche.Add("3-5-1-1");
            tattiche.Add("4-5-1");
            tattiche.Add("4-4-2");
            tattiche.Add("4-3-3");
            tattiche.Add("4-1-4-1");
            tattiche.Add("4-2-3-1");
            tattiche.Add("4-3-1-2");
            tattiche.Add("4-3-2-1");
            tattiche.Add("4-4-1-1");
            tattiche.Add("5-4-1");
            tattiche.Add("5-3-2");
            tattiche.Add("5-3-1-1");


            int ntmpD = numD;
            int ntmpC = numC;
            int ntmpT = numT;
            int ntmpA = numA;
            
            // Goalkeepers are not part of the formation string, so P on either side changes
            // nothing here.
            switch (from)
            {
                case RuoloEnum.D: ntmpD--; break;
                case RuoloEnum.C: ntmpC--; break;
                case RuoloEnum.T: ntmpT--; break;
                case RuoloEnum.A: ntmpA--; break;
            }

            switch (to)
            {
                case RuoloEnum.D: ntmpD++; break;
                case RuoloEnum.C: ntmpC++; break;
                case RuoloEnum.T: ntmpT++; break;
                case RuoloEnum.A: ntmpA++; break;
            }

            // Same format as the tattica string in CheckFormazione, with trequartisti only when
            // above zero, so both can match the same list.
            string myTattica = ntmpD + "-" + ntmpC + "-";
            if (ntmpT > 0)
                myTattica += ntmpT + "-";
            myTattica += ntmpA;

            if (tattiche.Contains(myTattica))
            {
                numD = ntmpD;
                numC = ntmpC;
                numT = ntmpT;
                numA = ntmpA;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Scores with a throwaway list when the caller does not need the substitution result.
        /// </summary>
        public float CalcolaPunteggio()
        {
            List<Player> ListaPlayerOrdinati = new List<Player>();
            return CalcolaPunteggio(ref ListaPlayerOrdinati);
        }

        /// <summary>
        /// Computes the weekly score. It builds the ordered list, attaches votes and applies
        /// substitutions, then sums the fantavotes of the final starters and adds the defence bonus
        /// when enabled. The result is stored in PunteggioSettimanale and returned.
        /// ListaPlayerOrdinati comes back with CalcPosiz, IsEntrato and IsUscito set for display.
        /// </summary>
        public float CalcolaPunteggio(ref List<Player> ListaPlayerOrdinati)
        {
            int numP = 0;
            int numD = 0;
            int numC = 0;
            int numT = 0;
            int numA = 0;
            CreaListaPlayerOrdinati(ref ListaPlayerOrdinati,ref numP, ref numD, ref numC, ref numT, ref numA);

            foreach (Player p in ListaPlayerOrdinati)
            {
                // Each player starts with an empty vote, then takes the first VG.VotiLista entry
                // whose ID text parses to the player's ID. Entries with non-numeric IDs never
                // match.
                p.Voto = new VotoGiocatore();
                foreach (VotoGiocatore g in VG.VotiLista)
                {
                    int id = 0;
                    if (int.TryParse(g.ID, out id) && p.ID == id)
                    {
                        p.Voto = g;
                        break;
                    }
                }
            }

            CheckTitolari(ref ListaPlayerOrdinati, ref numD, ref numC, ref numT, ref numA);

            float ret = 0;

            int numPor = 0;
            int numDif = 0;
            string voto = "";
            string fanta = "";
            float valore = 0;
            List<float> difese = new List<float>();
            float portiere = 0;
            foreach (Player p in ListaPlayerOrdinati)
            {
                if (p.CalcPosiz == PosizioneEnum.T)
                {
                    switch (VG.VotoGiornale)
                    {
                        case VotoFonte.Gazzetta:
                            voto = p.Voto.VotoGazza;
                            fanta = p.Voto.FantaVotoGazza;
                            break;
                        case VotoFonte.TuttoSport:
                            voto = p.Voto.VotoTutto;
                            fanta = p.Voto.FantaVotoTutto;
                            break;
                        case VotoFonte.Corriere:
                            voto = p.Voto.VotoCorri;
                            fanta = p.Voto.FantaVotoCorri;
                            break;
                    }

                    // Dots become the current culture's decimal separator, so "6.5" also parses
                    // under cultures that use a comma. A fantavote that does not parse, such as
                    // "s.v.", adds nothing and keeps the player out of the defence counts.
                    if (float.TryParse(fanta.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out valore))
                    {
                        ret += valore;


                        if (p.Ruolo == RuoloEnum.P || p.Ruolo == RuoloEnum.D)
                        {
                            float res = 6;

                            switch (p.Ruolo)
                            {
                                case RuoloEnum.P:
                                    numPor++;
                                    // A goalkeeper without a vote counts as 6 for the bonus. An
                                    // unparsable vote leaves res at 0, because float.TryParse sets
                                    // it to 0 on failure.
                                    if (voto == "s.v." || voto == "s.s." || voto == "s,v," || voto == "s.s" || voto == "s,v")
                                        res = 6;
                                    else
                                    {
                                        voto = voto.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                                        float.TryParse(voto, out res);
                                    }
                                    // When more than one goalkeeper is scored, only the last one
                                    // processed is kept.
                                    portiere = res;
                                    break;

                                case RuoloEnum.D:
                                    numDif++;
                                    // Defender votes that do not parse are recorded as 0.
                                    voto = voto.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                                    float.TryParse(voto, out res);

                                    difese.Add(res);
                                    break;
                            }
                        }
                    }
                }
            }

            ModificatoreSettimanale = 0;
            // With the option off, ModificatoreSettimanale stays 0 while the visibility flag and
            // the debug text keep their last values.
            if (VG.ModificatoreDifesa)
            {
                // The bonus needs a scored goalkeeper and at least four scored defenders, so a
                // three-defender line-up never gets it.
                if (numPor > 0 && numDif > 3)
                {
                    float somma = portiere;
                    string debug = "P: " + portiere + "; ";
                    // Adds the best three defender votes: each pass finds the highest and removes
                    // one occurrence of it. Example: goalkeeper 6.5 and defenders 7, 6.5, 6, 5.5
                    // give 6.5 + 7 + 6.5 + 6 = 26.
                    for (int i = 0; i < 3; i++)
                    {
                        float max = 0;
                        for (int j = 0; j < difese.Count; j++)
                        {
                            if (difese[j] > max)
                                max = difese[j];
                        }
                        somma += max;
                        debug += "D: " + max + "; ";

                        difese.Remove(max);
                    }

                    float bonus = 0;
                    // The thresholds are strict: above 28 gives 6, down to above 23.5 giving 1.
                    // The example sum of 26 is not above 26, so it earns 3.
                    if (somma > 28)
                        bonus += 6;
                    else if (somma > 27)
                        bonus += 5;
                    else if (somma > 26)
                        bonus += 4;
                    else if (somma > 25)
                        bonus += 3;
                    else if (somma > 24)
                        bonus += 2;
                    else if (somma > 23.5)
                        bonus += 1;


                    // SUM shows the score before the bonus is added.
                    debug += "SUM: " + ret + "; SUMMOD: " + somma + "; PUNTI: " + bonus;

                    ModificatoreSettimanaleDebug = debug;
                    ModificatoreSettimanale = bonus;
                    ModificatoreSettimanaleVis = true;

                    ret += bonus;       
                }
                else
                    ModificatoreSettimanaleVis = false;
            }

            PunteggioSettimanale = ret;

            return ret;
        }


        /// <summary>
        /// True when PlayerInRun's ID is not yet in Players. PlayerInRun must be set.
        /// </summary>
        public bool CanAddPlayer
        {
            get
            {
                foreach(Player p in Players)
                {
                    if (p.ID == PlayerInRun.ID)
                        return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Role caps, headings excluded: 3 goalkeepers, 8 defenders, 8 midfielders, 6 attackers.
        /// There is no cap for trequartisti.
        /// </summary>
        public bool CanAddPor { get { return GetNumberRuolo(RuoloEnum.P) < 3; } }
        public bool CanAddDif { get { return GetNumberRuolo(RuoloEnum.D) < 8; } }
        public bool CanAddCen { get { return GetNumberRuolo(RuoloEnum.C) < 8; } }
        public bool CanAddAtt { get { return GetNumberRuolo(RuoloEnum.A) < 6; } }

        /// <summary>
        /// Adds PlayerInRun to both lists only when its ID is not already in ListaID.
        /// </summary>
        public void AddPlayerInRun()
        {
            if (!ListaID.Contains(PlayerInRun.ID))
            {
                Players.Add(PlayerInRun);
                ListaID.Add(PlayerInRun.ID);
            }
        }

        /// <summary>
        /// Removes the first player with PlayerInRun's ID from both lists, then clears PlayerInRun.
        /// The break is required: changing Players while enumerating it would make the next
        /// iteration throw.
        /// </summary>
        public void RemovePlayerInRun()
        {
            foreach (Player p in Players)
            {
                if (p.ID == PlayerInRun.ID)
                {
                    Players.Remove(p);
                    ListaID.Remove(p.ID);
                    break; 
                }
            }
                  
            PlayerInRun = null;
        }

        /// <summary>
        /// Adds a placeholder player with the first free ID from 100 and the first role with room,
        /// and returns it for editing.
        /// </summary>
        public Player NewPlayer()
        {
            Player p = new Player(GetProvvisoryCode(), GetProvvisoryRuolo());
            Players.Add(p);
            return p;
        }

        /// <summary>
        /// Includes heading IDs, so GetProvvisoryCode never hands out 199, 499 or 799 while the
        /// headings are present.
        /// </summary>
        public List<int> GetListaCodiciPresenti()
        {
            List<int> ret = new List<int>();
            foreach (Player p in Players)
            {
                ret.Add(p.ID);
            }
            return ret;
        }

        public int GetNumberRuolo(RuoloEnum R)
        {
            int ret = 0;
            foreach (Player p in Players)
            {
                if (p.Ruolo == R && !p.IsTitolo)
                    ret++;
            }

            return ret;
        }

        /// <summary>
        /// Unlike GetNumberRuolo, this count does not filter out headings.
        /// </summary>
        public int GetNumberRuoloPos(RuoloEnum R, PosizioneEnum Pos)
        {
            int ret = 0;
            foreach (Player p in Players)
            {
                if (p.Ruolo == R && p.Posizione == Pos)
                    ret++;
            }

            return ret;
        }


        /// <summary>
        /// Returns the lowest ID from 100 to 999 not yet used, for example 102 when 100 and 101 are
        /// taken. If all are used it returns 1000 without checking it.
        /// </summary>
        private int GetProvvisoryCode()
        {
            int ret = 1000;
            List<int> lCodici = GetListaCodiciPresenti();

            for (int i = 100; i < 1000; i++)
            {
                if (!lCodici.Contains(i))
                    return i;
            }
            return ret;
        }

        /// <summary>
        /// Picks the first role under its cap, checking goalkeeper, then defender, then midfielder.
        /// Attacker is returned even when the attackers are full.
        /// </summary>
        private RuoloEnum GetProvvisoryRuolo()
        {
            if (CanAddPor) return RuoloEnum.P;
            if (CanAddDif) return RuoloEnum.D;
            if (CanAddCen) return RuoloEnum.C;
            return RuoloEnum.A;
        }
        
    }
}
