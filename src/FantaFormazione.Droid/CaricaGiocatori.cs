/*
 * Keeps an in-memory catalogue of players, filled from a '#'-separated text file or a built-in
 * fallback list, and can refresh it from an online HTML table. Init gets raw lines from
 * CaricaTutti and parses each into a Player. It then adds roster players from VG.RoseMan's
 * formations that the catalogue lacks, and copies each catalogue team back onto the matching
 * roster entries. AggiornaOnLine downloads and parses the table, rewrites the same file in the
 * format Init reads, and replaces ListaTutti; GetListaGiocatori runs that update for the current
 * round. The constructor leaves the list empty, so lookups return nothing until Init or a
 * successful update has run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace FantaFormazione
{
    /// <summary>
    /// Owns the player catalogue. TornaElenco, GetPlayerByIDs, GetPlayerByID and TornaRuoloByNome
    /// all scan ListaTutti, so their results depend on whether Init or AggiornaOnLine filled the
    /// list last.
    /// </summary>
    class CaricaGiocatori
    {
        /// <summary>
        /// The catalogue itself. Init appends to it, and a successful AggiornaOnLine clears and
        /// refills it. Duplicate IDs are not rejected when parsing the file, so a lookup by ID
        /// returns the first entry with that ID.
        /// </summary>
        public List<Player> ListaTutti;

        /// <summary>
        /// Only creates an empty list; Init must be awaited before the lookups return anything.
        /// </summary>
        public CaricaGiocatori()
        {
            ListaTutti = new List<Player>();
        }

        /// <summary>
        /// Builds ListaTutti in three passes: parse every stored line, append roster players not
        /// yet present, then push catalogue teams onto roster entries. It appends to the existing
        /// list without clearing it, so a second call adds every player again.
        /// </summary>
        public async Task Init()
        {
            // Never empty: when the file is missing or has no lines, CaricaTutti returns the
            // built-in list instead.
            List<string> LinePlayer = await CaricaTutti();
            // Records every ID added so far, including IDs that appear twice in the file, so the
            // roster merge below can tell which players are already catalogued.
            List<int> ListaId = new List<int>();
            string[] parole;
            // modo counts how many non-empty fields of the current line have been consumed: 0
            // expects the ID, 1 the name, 2 the role, 3 the team, and 4 means the line is done.
            int modo = 0;
            // These are declared outside the loop. A line with fewer than four non-empty fields
            // keeps the previous line's values for the missing ones, and on the first line those
            // values are -1, empty, P and Ata.
            int ID = -1;
            string NOME = "";
            RuoloEnum RUO = RuoloEnum.P;
            EnumSquadre EnumS = EnumSquadre.Ata;
            foreach (string line in LinePlayer)
            {
                // Reset for each line so that field counting restarts from the ID.
                modo = 0;
                // For example, "672#Name#C#Ata" splits into four tokens: "672", "Name", "C" and
                // "Ata".
                parole = line.Split('#');
                for (int i = 0; i < parole.Length; i++)
                {
                    // Empty tokens are skipped without advancing modo, so "672##Name#C#Ata" parses
                    // the same way as the single-separator form.
                    if (parole[i] != "")
                    {
                        switch (modo)
                        {
                            case 0:
                                // int.Parse throws on a non-numeric ID. Nothing catches it here,
                                // so the exception leaves Init, and only the players parsed before
                                // that line stay in ListaTutti.
                                ID = int.Parse(parole[i]);
                                modo++;
                                break;
                            case 1:
                                NOME = parole[i];
                                modo++;
                                break;
                            case 2:
                                // Two role formats have to be accepted, because AggiornaOnLine
                                // writes an attacking midfielder as "T (C)", with the base role in
                                // brackets.
                                if (VG.ConTrequartista)
                                {
                                    // With VG.ConTrequartista on, any role text containing "T",
                                    // such as "T (C)", becomes RuoloEnum.T. Other text must be an
                                    // exact enum name, or Enum.Parse throws.
                                    if (parole[i].Contains(RuoloEnum.T.ToString()))
                                        RUO = RuoloEnum.T;
                                    else
                                        RUO = (RuoloEnum)Enum.Parse(typeof(RuoloEnum), parole[i]);
                                }
                                else
                                {
                                    // With the setting off, the T and the brackets are stripped so
                                    // that the base role remains. For example, "T (C)" becomes "
                                    // (C)", then " C", and after Trim it is "C". A plain "D"
                                    // passes through unchanged.
                                    parole[i] = parole[i].Replace(RuoloEnum.T.ToString(), "").Replace("(", "").Replace(")", "").Trim();
                                    RUO = (RuoloEnum)Enum.Parse(typeof(RuoloEnum), parole[i]);
                                }
                                modo++;
                                break;
                            case 3:
                                // Maps the team text through GetEnumSquadra, so both three-letter
                                // codes and full names are accepted, in any letter case.
                                EnumS = GetEnumSquadra(parole[i]);
                                modo++;
                                break;
                        }
                    }
                    // Stops after the fourth field, so any extra '#'-separated fields on the line
                    // are ignored.
                    if (modo == 4)
                        break;
                }
                // A Player is added for every line, even when some fields fell back to earlier
                // values.
                Player NuovoGioc = new Player(ID, RUO);
                NuovoGioc.Squadra = EnumS;
                NuovoGioc.Nome = NOME;
                // Keeps ListaId in step with ListaTutti, so the roster check below also covers
                // players read from the file.
                ListaId.Add(ID);
                ListaTutti.Add(NuovoGioc);
            }
            // Adds roster players the source lines did not include, so every player already owned
            // in a formation can still be found by ID.
            foreach (FormazioneManager FM in VG.RoseMan.Formazioni)
            {
                foreach (Player Player in FM.Players)
                {
                    // Roster entries flagged IsTitolo are never added to the catalogue.
                    if (!Player.IsTitolo)
                    {
                        // Checking ListaId also stops a player who appears in several formations
                        // from being added more than once.
                        if (!ListaId.Contains(Player.ID))
                        {
                            ListaId.Add(Player.ID);
                            // The catalogue entry is a new Player built from the roster entry's
                            // ID, role, team, name and trequartista flag.
                            Player player = new Player(Player.ID, Player.Ruolo);
                            player.Squadra = Player.Squadra;
                            player.Nome = Player.Nome;
                            player.IsTrequartista = Player.IsTrequartista;
                            ListaTutti.Add(player);
                        }
                    }
                }
            }
            // The second step: for every formation, each player in VG.GiocatoriMan's catalogue
            // with a matching ID in that roster has its team overwritten by the catalogue's team.
            // The work grows with the number of formations times the catalogue size times the
            // roster size.
            foreach (FormazioneManager FM in VG.RoseMan.Formazioni)
            {
                for (int i = 0; i < VG.GiocatoriMan.ListaTutti.Count; i++)
                {   //altrimenti potreste avere nelle rose i giocatori sbagliati
                    // Collects every roster entry whose ID equals the current catalogue entry's
                    // ID.
                    List<Player> players = FM.Players.Where(x => x.ID == VG.GiocatoriMan.ListaTutti[i].ID).ToList();
                    if (players.Count > 0)
                    {
                        // Only the first match is updated, so a roster holding the same ID twice
                        // keeps the old team on the later copies.
                        players[0].Squadra = VG.GiocatoriMan.ListaTutti[i].Squadra;
                    }
                }
            }
        }
        /// <summary>
        /// Turns team text into EnumSquadre, accepting either the three-letter code or the full
        /// club name. Comparison uses the uppercased input, so "nap", "Nap" and "NAPOLI" all give
        /// Nap.
        /// </summary>
        public EnumSquadre GetEnumSquadra(string nomesquadra)
        {
            EnumSquadre EnumS = EnumSquadre.Ata;
            // The input must be non-null because ToUpper is called on it. Surrounding spaces are
            // not trimmed, so " NAP" matches no case.
            switch (nomesquadra.ToUpper())
            {
                // Each club is listed as a code plus one or more spelled-out forms. The code form
                // is needed because AggiornaOnLine writes EnumSquadre.ToString() to the file, and
                // Init reads it back through this method.
                case "ATA":
                case "ATALANTA":
                    EnumS = EnumSquadre.Ata;
                    break;
                case "BEN":
                case "BENEVENTO":
                    EnumS = EnumSquadre.Ben;
                    break;
                case "BOL":
                case "BOLOGNA":
                    EnumS = EnumSquadre.Bol;
                    break;
                case "CAR":
                case "CARPI":
                    EnumS = EnumSquadre.Car;
                    break;
                case "CAG":
                case "CAGLIARI":
                    EnumS = EnumSquadre.Cag;
                    break;
                case "CES":
                case "CESENA":
                    EnumS = EnumSquadre.Ces;
                    break;
                case "CHI":
                case "CHIEVO":
                    EnumS = EnumSquadre.Chi;
                    break;
                case "CRO":
                case "CROTONE":
                    EnumS = EnumSquadre.Cro;
                    break;
                case "EMP":
                case "EMPOLI":
                    EnumS = EnumSquadre.Emp;
                    break;
                case "FIO":
                case "FIORENTINA":
                    EnumS = EnumSquadre.Fio;
                    break;
                case "FRO":
                case "FROSINONE":
                    EnumS = EnumSquadre.Fro;
                    break;
                case "GEN":
                case "GENOA":
                    EnumS = EnumSquadre.Gen;
                    break;
                case "INT":
                case "INTER":
                    EnumS = EnumSquadre.Int;
                    break;
                case "JUV":
                case "JUVENTUS":
                    EnumS = EnumSquadre.Juv;
                    break;
                case "LAZ":
                case "LAZIO":
                    EnumS = EnumSquadre.Laz;
                    break;
                case "MIL":
                case "MILAN":
                    EnumS = EnumSquadre.Mil;
                    break;
                case "NAP":
                case "NAPOLI":
                    EnumS = EnumSquadre.Nap;
                    break;
                case "PAL":
                case "PALERMO":
                    EnumS = EnumSquadre.Pal;
                    break;
                case "PAR":
                case "PARMA":
                    EnumS = EnumSquadre.Par;
                    break;
                case "PES":
                case "PESCARA":
                    EnumS = EnumSquadre.Pes;
                    break;
                case "ROM":
                case "ROMA":
                    EnumS = EnumSquadre.Rom;
                    break;
                case "SAM":
                case "SAMPDORIA":
                    EnumS = EnumSquadre.Sam;
                    break;
                case "SAS":
                case "SASSUOLO":
                    EnumS = EnumSquadre.Sas;
                    break;
                case "TOR":
                case "TORINO":
                    EnumS = EnumSquadre.Tor;
                    break;
                case "SPA":
                case "SPAL":
                    EnumS = EnumSquadre.Spa;
                    break;
                case "UDI":
                case "UDINESE":
                    EnumS = EnumSquadre.Udi;
                    break;
                // Four spellings are accepted for this club, including a prefixed form and a
                // two-word form, so differently formatted sources all resolve to Ver.
                case "VER":
                case "VERONA":
                case "H.VERONA":
                case "VERONA HELLAS":    
                    EnumS = EnumSquadre.Ver;
                    break;
            }
            // Text that matches no case keeps the initial Ata. An unknown team therefore cannot be
            // told apart from a genuine Ata entry.
            return EnumS;

        }
        /// <summary>
        /// Builds display strings for catalogue players not yet in the current team, keeping the
        /// order of ListaTutti.
        /// </summary>
        public List<string> TornaElenco()
        {
            List<string> ElencoNomi = new List<string>();
            // IDs already present in VG.Team. Players whose IDs are in this list are left out of
            // the result.
            List<int> Gia = VG.Team.GetListaCodiciPresenti();
            foreach (Player Player in ListaTutti)
            {
                if (!Gia.Contains(Player.ID))
                    ElencoNomi.Add(Player.ID + " " + Player.Ruolo + "  " + Player.Squadra.ToString().ToUpper() + " - " + Player.Nome);
            }
            return ElencoNomi;
        }
        /// <summary>
        /// Returns catalogue players whose IDs appear in ids, in ListaTutti order rather than the
        /// order of ids. An ID repeated in ids does not duplicate a player, and an unknown ID is
        /// silently dropped.
        /// </summary>
        public List<Player> GetPlayerByIDs(List<int> ids)
        {
            List<Player> ToRet = new List<Player>();
            foreach (Player Player in ListaTutti)
            {
                // List.Contains is a linear scan, so the cost is the catalogue size times the
                // number of requested IDs.
                if (ids.Contains(Player.ID))
                    ToRet.Add(Player);
            }
            return ToRet;
        }
        /// <summary>
        /// Linear search that returns the first player with the given ID.
        /// </summary>
        public Player GetPlayerByID(int id)
        {
            foreach (Player Player in ListaTutti)
            {
                if (id == Player.ID)
                    return Player;
            }
            // Returns null when no catalogue entry has the ID, so callers must check for null
            // before using the result.
            return null;
        }
        /// <summary>
        /// Looks up a player's role by name and uses old as the fallback, so the caller's current
        /// role survives when the name is not found.
        /// </summary>
        public RuoloEnum TornaRuoloByNome(RuoloEnum old, string nome)
        {
            foreach (Player Player in ListaTutti)
            {
                // Exact, case-sensitive comparison. Because AggiustaNome recases names from the
                // online source, the name must match the stored capitalisation exactly.
                if (Player.Nome == nome)
                    return Player.Ruolo;
            }
            // Reached when no name matches, including when ListaTutti is still empty.
            return old;
        }
        /// <summary>
        /// Supplies the raw catalogue lines in "ID#Name#Role#Team" form, taken from the stored file
        /// when it has content and from a built-in list otherwise.
        /// </summary>
        private async Task<List<string>> CaricaTutti()
        {
            List<string> ListaGioc = new List<string>();
            // The read only happens when the file exists. The result's Count tells the caller
            // whether anything was loaded.
            if (await RDFile.Exists(VG.FantaFolder, VG.IniPlayers))
            {
                string[] ret = await RDFile.ReadAllLines(VG.FantaFolder, VG.IniPlayers);
                ListaGioc.AddRange(ret);
            }

            // An empty file is treated like a missing one, so Init always has data to parse.
            if (ListaGioc.Count == 0)
            {
                // The built-in entries use the same layout Init parses: numeric ID, display name,
                // single-letter role, three-letter team code. These entries carry no trequartista
                // marker.
                ListaGioc.Add("123#Krapikas T.#P#Sam");
                ListaGioc.Add("672#Ilicic J.#C#Ata");
                ListaGioc.Add("668#Gerson#C#Rom");
                ListaGioc.Add("424#Simic S.#D#Cro");
                ListaGioc.Add("834#Parigini V.#A#Ben");
                ListaGioc.Add("617#Rog M.#C#Nap");
                ListaGioc.Add("287#Gobbi M.#D#Chi");
                ListaGioc.Add("586#Magnanelli F.#C#Sas");
                ListaGioc.Add("204#Albiol R.#D#Nap");
                ListaGioc.Add("588#Marchisio C.#C#Juv");
                ListaGioc.Add("669#Giaccherini E.#C#Nap");
                ListaGioc.Add("677#Malle A.#C#Udi");
                ListaGioc.Add("865#Dzeko E.#A#Rom");
                ListaGioc.Add("625#Sosa J.#C#Mil");
                ListaGioc.Add("659#Cuadrado J.#C#Juv");
                ListaGioc.Add("206#Andreolli M.#D#Cag");
                ListaGioc.Add("161#Cerofolini M.#P#Fio");
                ListaGioc.Add("147#Skorupski L.#P#Rom");
                ListaGioc.Add("115#Donnarumma A.#P#Mil");
                ListaGioc.Add("295#Heurtaux T.#D#Ver");
                ListaGioc.Add("275#Ferrari G.#D#Sam");
                ListaGioc.Add("876#Kalinic N.#A#Mil");
                ListaGioc.Add("146#Sirigu S.#P#Tor");
                ListaGioc.Add("246#Chiriches V.#D#Nap");
                ListaGioc.Add("250#Cremonesi M.#D#Spa");
                ListaGioc.Add("884#Melchiorri F.#A#Cag");
                ListaGioc.Add("811#El Shaarawy S.#A#Rom");
                ListaGioc.Add("272#Fazio F.#D#Rom");
                ListaGioc.Add("639#Zaccagni M.#C#Ver");
                ListaGioc.Add("921#Edera S.#A#Tor");
                ListaGioc.Add("912#Thiam M.#A#Juv");
                ListaGioc.Add("711#Behrami V.#C#Udi");
                ListaGioc.Add("717#Romero A.#C#Cro");
                ListaGioc.Add("323#Martella B.#D#Cro");
                ListaGioc.Add("390#Vitor Hugo F.#D#Fio");
                ListaGioc.Add("538#De Rossi D.#C#Rom");
                ListaGioc.Add("516#Bastien S.#C#Chi");
                ListaGioc.Add("554#Freuler R.#C#Ata");
                ListaGioc.Add("318#Maietta D.#D#Bol");
                ListaGioc.Add("841#Suso J.#A#Mil");
                ListaGioc.Add("526#Castro L.#C#Chi");
                ListaGioc.Add("232#Calabria D.#D#Mil");
                ListaGioc.Add("560#Haas N.#C#Ata");
                ListaGioc.Add("313#Lucioni F.#D#Ben");
                ListaGioc.Add("252#Dainelli D.#D#Chi");
                ListaGioc.Add("597#Missiroli S.#C#Sas");
                ListaGioc.Add("540#Del Pinto L.#C#Ben");
                ListaGioc.Add("675#Kurtic J.#C#Ata");
                ListaGioc.Add("152#Szczesny W.#P#Juv");
                ListaGioc.Add("660#Dalessandro M.#C#Ben");
                ListaGioc.Add("827#Matos R.#A#Udi");
                ListaGioc.Add("392#Wallace#D#Laz");
                ListaGioc.Add("321#Manolas K.#D#Rom");
                ListaGioc.Add("622#Schiavon E.#C#Spa");
                ListaGioc.Add("132#Pegolo G.#P#Sas");
                ListaGioc.Add("710#Matuidi B.#C#Juv");
                ListaGioc.Add("644#Alvarez R.#C#Sam");
                ListaGioc.Add("674#Krejci L.#C#Bol");
                ListaGioc.Add("291#Gravillon A.#D#Ben");
                ListaGioc.Add("151#Strakosha T.#P#Laz");
                ListaGioc.Add("111#Cragno A.#P#Cag");
                ListaGioc.Add("911#Thereau C.#A#Fio");
                ListaGioc.Add("868#Galabinov A.#A#Gen");
                ListaGioc.Add("888#Palombi S.#A#Laz");
                ListaGioc.Add("305#Krafth E.#D#Bol");
                ListaGioc.Add("379#Spolli N.#D#Gen");
                ListaGioc.Add("929#Lee S.#A#Ver");
                ListaGioc.Add("310#Lichtsteiner S.#D#Juv");
                ListaGioc.Add("582#Linetty K.#C#Sam");
                ListaGioc.Add("932#Stepinski M.#A#Chi");
                ListaGioc.Add("273#Felicioli G.#D#Ver");
                ListaGioc.Add("281#Gaspar B.#D#Fio");
                ListaGioc.Add("541#Dessena D.#C#Cag");
                ListaGioc.Add("666#Fares M.#C#Ver");
                ListaGioc.Add("371#Samir#D#Udi");
                ListaGioc.Add("333#Miranda J.#D#Int");
                ListaGioc.Add("128#Milinkovic V.#P#Tor");
                ListaGioc.Add("553#Frattesi D.#C#Sas");
                ListaGioc.Add("832#Palladino R.#A#Gen");
                ListaGioc.Add("225#Bochniewicz P.#D#Udi");
                ListaGioc.Add("294#Helander F.#D#Bol");
                ListaGioc.Add("658#Costa D.#C#Juv");
                ListaGioc.Add("409#Migliore L.#D#Gen");
                ListaGioc.Add("922#Taarabt A.#A#Gen");
                ListaGioc.Add("112#Crosta L.#P#Cag");
                ListaGioc.Add("223#Biraschi D.#D#Gen");
                ListaGioc.Add("897#Pinamonti A.#A#Int");
                ListaGioc.Add("599#Mora L.#C#Spa");
                ListaGioc.Add("330#Miangue S.#D#Cag");
                ListaGioc.Add("687#Saponara R.#C#Fio");
                ListaGioc.Add("507#Badelj M.#C#Fio");
                ListaGioc.Add("211#Asamoah K.#D#Juv");
                ListaGioc.Add("297#Hristov P.#D#Fio");
                ListaGioc.Add("145#Silvestri M.#P#Ver");
                ListaGioc.Add("363#Romagnoli A.#D#Mil");
                ListaGioc.Add("807#Cerci A.#A#Ver");
                ListaGioc.Add("518#Benassi M.#C#Fio");
                ListaGioc.Add("803#Borini F.#A#Mil");
                ListaGioc.Add("271#Faraoni D.#D#Cro");
                ListaGioc.Add("823#Leandrinho#A#Nap");
                ListaGioc.Add("100#Alisson#P#Rom");
                ListaGioc.Add("203#Adnan A.#D#Udi");
                ListaGioc.Add("924#Palacio R.#A#Bol");
                ListaGioc.Add("504#Antonini Lui M.#C#Cag");
                ListaGioc.Add("513#Barella N.#C#Cag");
                ListaGioc.Add("148#Sorrentino S.#P#Chi");
                ListaGioc.Add("551#Fofana S.#C#Udi");
                ListaGioc.Add("708#Bearzotti E.#C#Ver");
                ListaGioc.Add("286#Ghoulam F.#D#Nap");
                ListaGioc.Add("641#Zuculini B.#C#Ver");
                ListaGioc.Add("357#Radu S.#D#Laz");
                ListaGioc.Add("107#Consigli A.#P#Sas");
                ListaGioc.Add("366#Rossettini L.#D#Gen");
                ListaGioc.Add("231#Cacciatore F.#D#Chi");
                ListaGioc.Add("562#Hamsik M.#C#Nap");
                ListaGioc.Add("299#Illanes J.#D#Fio");
                ListaGioc.Add("239#Castagne T.#D#Ata");
                ListaGioc.Add("414#Van Der Wiel G.#D#Cag");
                ListaGioc.Add("304#Koulibaly K.#D#Nap");
                ListaGioc.Add("663#Ewandro#C#Udi");
                ListaGioc.Add("394#Zapata C.#D#Mil");
                ListaGioc.Add("896#Petkovic B.#A#Bol");
                ListaGioc.Add("568#Jankto J.#C#Udi");
                ListaGioc.Add("524#Capezzi L.#C#Sam");
                ListaGioc.Add("561#Hallfredsson E.#C#Udi");
                ListaGioc.Add("643#Alberto L.#C#Laz");
                ListaGioc.Add("874#Immobile C.#A#Laz");
                ListaGioc.Add("159#Marson L.#P#Sas");
                ListaGioc.Add("110#Cotticelli A.#P#Ben");
                ListaGioc.Add("648#Bernardeschi F.#C#Juv");
                ListaGioc.Add("577#Laxalt D.#C#Gen");
                ListaGioc.Add("136#Puggioni C.#P#Sam");
                ListaGioc.Add("127#Meret A.#P#Spa");
                ListaGioc.Add("704#Ramirez G.#C#Sam");
                ListaGioc.Add("889#Paloschi A.#A#Spa");
                ListaGioc.Add("623#Schmidt J.#C#Ata");
                ListaGioc.Add("830#Orsolini R.#A#Ata");
                ListaGioc.Add("238#Caracciolo A.#D#Ver");
                ListaGioc.Add("362#Romagna F.#D#Cag");
                ListaGioc.Add("667#Garritano L.#C#Chi");
                ListaGioc.Add("930#Nani L.#A#Laz");
                ListaGioc.Add("640#Zielinski P.#C#Nap");
                ListaGioc.Add("254#Danilo L.#D#Udi");
                ListaGioc.Add("915#Tupta L.#A#Ver");
                ListaGioc.Add("102#Berisha E.#P#Ata");
                ListaGioc.Add("407#Ranieri L.#D#Fio");
                ListaGioc.Add("837#Politano M.#A#Sas");
                ListaGioc.Add("605#Parolo M.#C#Laz");
                ListaGioc.Add("370#Salamon B.#D#Spa");
                ListaGioc.Add("550#Fernandez M.#C#Fio");
                ListaGioc.Add("328#Mbaye I.#D#Bol");
                ListaGioc.Add("520#Bertolacci A.#C#Gen");
                ListaGioc.Add("891#Pazzini G.#A#Ver");
                ListaGioc.Add("149#Sportiello M.#P#Fio");
                ListaGioc.Add("358#Ranocchia A.#D#Int");
                ListaGioc.Add("139#Ravaglia F.#P#Bol");
                ListaGioc.Add("219#Bastos#D#Laz");
                ListaGioc.Add("163#Ichazo S.#P#Tor");
                ListaGioc.Add("327#Mattiello F.#D#Spa");
                ListaGioc.Add("154#Vargic I.#P#Laz");
                ListaGioc.Add("542#Di Gennaro D.#C#Laz");
                ListaGioc.Add("224#Boccafoglia G.#D#Spa");
                ListaGioc.Add("247#Conti A.#D#Mil");
                ListaGioc.Add("415#Rogerio O.#D#Sas");
                ListaGioc.Add("532#Crecco L.#C#Laz");
                ListaGioc.Add("703#Corlu R.#C#Rom");
                ListaGioc.Add("559#Gustafson S.#C#Tor");
                ListaGioc.Add("345#Oikonomou M.#D#Spa");
                ListaGioc.Add("118#Gollini P.#P#Ata");
                ListaGioc.Add("244#Cherubin N.#D#Ver");
                ListaGioc.Add("406#Ranieri L.#D#Fio");
                ListaGioc.Add("845#Antenucci M.#A#Spa");
                ListaGioc.Add("308#Letschert T.#D#Sas");
                ListaGioc.Add("314#Luiz Felipe R.#D#Laz");
                ListaGioc.Add("642#Zuculini F.#C#Ver");
                ListaGioc.Add("242#Ceppitelli L.#D#Cag");
                ListaGioc.Add("523#Brozovic M.#C#Int");
                ListaGioc.Add("539#Deiola A.#C#Cag");
                ListaGioc.Add("719#Jordao B.#C#Laz");
                ListaGioc.Add("604#Padoin S.#C#Cag");
                ListaGioc.Add("652#Bonaventura G.#C#Mil");
                ListaGioc.Add("529#Cigarini L.#C#Cag");
                ListaGioc.Add("697#Izco M.#C#Cro");
                ListaGioc.Add("423#Lazaar A.#D#Ben");
                ListaGioc.Add("413#Cancelo J.#D#Int");
                ListaGioc.Add("236#Capone M.#D#Tor");
                ListaGioc.Add("405#Dalbert H.#D#Int");
                ListaGioc.Add("397#Vaisanen S.#D#Spa");
                ListaGioc.Add("662#Djuricic F.#C#Sam");
                ListaGioc.Add("280#Gamberini A.#D#Chi");
                ListaGioc.Add("382#Tomic M.#D#Sam");
                ListaGioc.Add("530#Cofie I.#C#Gen");
                ListaGioc.Add("626#Spinazzola L.#C#Ata");
                ListaGioc.Add("804#Boye L.#A#Tor");
                ListaGioc.Add("651#Birsa V.#C#Chi");
                ListaGioc.Add("634#Vecino M.#C#Int");
                ListaGioc.Add("684#Perisic I.#C#Int");
                ListaGioc.Add("349#Palomino J.#D#Ata");
                ListaGioc.Add("285#Gentiletti S.#D#Gen");
                ListaGioc.Add("387#Vanheusden Z.#D#Int");
                ListaGioc.Add("103#Berni T.#P#Int");
                ListaGioc.Add("208#Ansaldi C.#D#Tor");
                ListaGioc.Add("278#Florenzi A.#D#Rom");
                ListaGioc.Add("883#Meggiorini R.#A#Chi");
                ListaGioc.Add("215#Barreca A.#D#Tor");
                ListaGioc.Add("319#Maksimovic N.#D#Nap");
                ListaGioc.Add("243#Cesar B.#D#Chi");
                ListaGioc.Add("292#Gyamfi B.#D#Ben");
                ListaGioc.Add("303#Karsdorp R.#D#Rom");
                ListaGioc.Add("879#Lapadula G.#A#Gen");
                ListaGioc.Add("906#Scamacca G.#A#Sas");
                ListaGioc.Add("630#Taider S.#C#Bol");
                ListaGioc.Add("601#Nagy A.#C#Bol");
                ListaGioc.Add("384#Tonelli L.#D#Nap");
                ListaGioc.Add("324#Marusic A.#D#Laz");
                ListaGioc.Add("591#Mauri J.#C#Mil");
                ListaGioc.Add("844#Verdi S.#A#Bol");
                ListaGioc.Add("536#Crociata G.#C#Cro");
                ListaGioc.Add("892#Pellegri P.#A#Gen");
                ListaGioc.Add("934#Lo Faso S.#A#Fio");
                ListaGioc.Add("693#Vignato E.#C#Chi");
                ListaGioc.Add("533#Crisetig L.#C#Bol");
                ListaGioc.Add("346#Olivera M.#D#Fio");
                ListaGioc.Add("237#Capuano M.#D#Cag");
                ListaGioc.Add("525#Cassata F.#C#Sas");
                ListaGioc.Add("808#Di Francesco F.#A#Bol");
                ListaGioc.Add("680#Nalini A.#C#Cro");
                ListaGioc.Add("705#Rodriguez T.#C#Gen");
                ListaGioc.Add("614#Rigoni N.#C#Chi");
                ListaGioc.Add("833#Pandev G.#A#Gen");
                ListaGioc.Add("418#Laurini V.#D#Fio");
                ListaGioc.Add("905#Sau M.#A#Cag");
                ListaGioc.Add("260#Dellorco C.#D#Sas");
                ListaGioc.Add("389#Vicari F.#D#Spa");
                ListaGioc.Add("802#Berardi D.#A#Sas");
                ListaGioc.Add("311#Lirola P.#D#Sas");
                ListaGioc.Add("612#Pulgar E.#C#Bol");
                ListaGioc.Add("160#Brignoli A.#P#Ben");
                ListaGioc.Add("565#Ingelsson S.#C#Udi");
                ListaGioc.Add("165#Santurro A.#P#Bol");
                ListaGioc.Add("869#Giannetti N.#A#Cag");
                ListaGioc.Add("914#Tumminello M.#A#Cro");
                ListaGioc.Add("129#Mirante A.#P#Bol");
                ListaGioc.Add("828#Mertens D.#A#Nap");
                ListaGioc.Add("890#Pavoletti L.#A#Cag");
                ListaGioc.Add("931#Lopez M.#A#Udi");
                ListaGioc.Add("579#Lazzari M.#C#Spa");
                ListaGioc.Add("656#Ciciretti A.#C#Ben");
                ListaGioc.Add("907#Schick P.#A#Rom");
                ListaGioc.Add("253#Dambrosio D.#D#Int");
                ListaGioc.Add("214#Bani M.#D#Chi");
                ListaGioc.Add("699#Veretout J.#C#Fio");
                ListaGioc.Add("858#Coda M.#A#Ben");
                ListaGioc.Add("576#Laner S.#C#Ver");
                ListaGioc.Add("228#Brignani F.#D#Bol");
                ListaGioc.Add("903#Sadiq U.#A#Tor");
                ListaGioc.Add("220#Benatia M.#D#Juv");
                ListaGioc.Add("354#Pezzella G.#D#Udi");
                ListaGioc.Add("817#Insigne L.#A#Nap");
                ListaGioc.Add("340#Musacchio M.#D#Mil");
                ListaGioc.Add("200#Abate I.#D#Mil");
                ListaGioc.Add("661#De Paul R.#C#Udi");
                ListaGioc.Add("718#Neto P.#C#Laz");
                ListaGioc.Add("885#Milik A.#A#Nap");
                ListaGioc.Add("402#Ajeti A.#D#Cro");
                ListaGioc.Add("150#Storari M.#P#Mil");
                ListaGioc.Add("840#Ricci F.#A#Gen");
                ListaGioc.Add("335#Moreno H.#D#Rom");
                ListaGioc.Add("375#Silvestre M.#D#Sam");
                ListaGioc.Add("412#Pezzella G.#D#Fio");
                ListaGioc.Add("545#Donsah G.#C#Bol");
                ListaGioc.Add("633#Valdifiori M.#C#Tor");
                ListaGioc.Add("894#Perica S.#A#Udi");
                ListaGioc.Add("408#Biraghi C.#D#Fio");
                ListaGioc.Add("920#Caicedo F.#A#Laz");
                ListaGioc.Add("364#Romulo#D#Ver");
                ListaGioc.Add("700#Grassi A.#C#Spa");
                ListaGioc.Add("716#Vitale M.#C#Spa");
                ListaGioc.Add("849#Balde I.#A#Sam");
                ListaGioc.Add("527#Cataldi D.#C#Ben");
                ListaGioc.Add("162#Piscitelli R.#P#Ben");
                ListaGioc.Add("263#Djimsiti B.#D#Ben");
                ListaGioc.Add("240#Castan L.#D#Rom");
                ListaGioc.Add("116#Dragowski B.#P#Fio");
                ListaGioc.Add("851#Bonazzoli F.#A#Spa");
                ListaGioc.Add("713#Bellemo A.#C#Spa");
                ListaGioc.Add("836#Pjaca M.#A#Juv");
                ListaGioc.Add("600#Murgia A.#C#Laz");
                ListaGioc.Add("365#Rosi A.#D#Gen");
                ListaGioc.Add("131#Padelli D.#P#Int");
                ListaGioc.Add("598#Montolivo R.#C#Mil");
                ListaGioc.Add("351#Pavlovic D.#D#Cro");
                ListaGioc.Add("714#Brlek P.#C#Gen");
                ListaGioc.Add("852#Borriello M.#A#Spa");
                ListaGioc.Add("712#Zanellato N.#C#Mil");
                ListaGioc.Add("156#Viviano E.#P#Sam");
                ListaGioc.Add("509#Balic A.#C#Udi");
                ListaGioc.Add("535#Cristoforo S.#C#Fio");
                ListaGioc.Add("344#Nura A.#D#Rom");
                ListaGioc.Add("583#Locatelli M.#C#Mil");
                ListaGioc.Add("691#Valero B.#C#Int");
                ListaGioc.Add("372#Sampirisi M.#D#Cro");
                ListaGioc.Add("812#Farias D.#A#Cag");
                ListaGioc.Add("606#Pellegrini L.#C#Rom");
                ListaGioc.Add("557#Gnoukouri A.#C#Int");
                ListaGioc.Add("594#Melara F.#C#Ben");
                ListaGioc.Add("595#Melegoni F.#C#Ata");
                ListaGioc.Add("860#Cornelius A.#A#Ata");
                ListaGioc.Add("514#Barreto E.#C#Sam");
                ListaGioc.Add("230#Cabrera L.#D#Cro");
                ListaGioc.Add("419#Della Giovanna F.#D#Spa");
                ListaGioc.Add("875#Inglese R.#A#Chi");
                ListaGioc.Add("383#Tomovic N.#D#Chi");
                ListaGioc.Add("216#Barzagli A.#D#Juv");
                ListaGioc.Add("578#Lazovic D.#C#Gen");
                ListaGioc.Add("543#Diakhate A.#C#Fio");
                ListaGioc.Add("846#Avenatti F.#A#Bol");
                ListaGioc.Add("334#Molinaro C.#D#Tor");
                ListaGioc.Add("555#Gagliardini R.#C#Int");
                ListaGioc.Add("257#De Silvestri L.#D#Tor");
                ListaGioc.Add("105#Buffon G.#P#Juv");
                ListaGioc.Add("256#De Sciglio M.#D#Juv");
                ListaGioc.Add("528#Chibsah R.#C#Ben");
                ListaGioc.Add("301#Jaroszynski P.#D#Chi");
                ListaGioc.Add("217#Basta D.#D#Laz");
                ListaGioc.Add("396#Zukanovic E.#D#Gen");
                ListaGioc.Add("331#Milenkovic N.#D#Fio");
                ListaGioc.Add("398#Kolarov A.#D#Rom");
                ListaGioc.Add("258#De Vrij S.#D#Laz");
                ListaGioc.Add("862#Defrel G.#A#Rom");
                ListaGioc.Add("702#Omeonga S.#C#Gen");
                ListaGioc.Add("825#Lombardi C.#A#Ben");
                ListaGioc.Add("552#Fossati M.#C#Ver");
                ListaGioc.Add("671#Iago F.#C#Tor");
                ListaGioc.Add("824#Leris M.#A#Chi");
                ListaGioc.Add("385#Torosidis V.#D#Bol");
                ListaGioc.Add("925#Ubaldi L.#A#Spa");
                ListaGioc.Add("838#Ragusa A.#A#Sas");
                ListaGioc.Add("421#Burdisso N.#D#Tor");
                ListaGioc.Add("632#Torreira L.#C#Sam");
                ListaGioc.Add("378#Souprayen S.#D#Ver");
                ListaGioc.Add("144#Sepe L.#P#Nap");
                ListaGioc.Add("893#Pellissier S.#A#Chi");
                ListaGioc.Add("887#Niang M.#A#Tor");
                ListaGioc.Add("352#Peluso F.#D#Sas");
                ListaGioc.Add("621#Schiattarella P.#C#Spa");
                ListaGioc.Add("853#Budimir A.#A#Cro");
                ListaGioc.Add("124#Lamanna E.#P#Gen");
                ListaGioc.Add("519#Bentancur R.#C#Juv");
                ListaGioc.Add("120#Guerrieri G.#P#Laz");
                ListaGioc.Add("673#Joao Pedro#C#Cag");
                ListaGioc.Add("373#Santon D.#D#Int");
                ListaGioc.Add("227#Bonucci L.#D#Mil");
                ListaGioc.Add("249#Costa F.#D#Spa");
                ListaGioc.Add("367#Rugani D.#D#Juv");
                ListaGioc.Add("202#Adjapong C.#D#Sas");
                ListaGioc.Add("895#Petagna A.#A#Ata");
                ListaGioc.Add("117#Festa M.#P#Cro");
                ListaGioc.Add("361#Rodriguez R.#D#Mil");
                ListaGioc.Add("368#Rui M.#D#Nap");
                ListaGioc.Add("226#Bonifazi K.#D#Tor");
                ListaGioc.Add("380#Strinic I.#D#Sam");
                ListaGioc.Add("916#Vido L.#A#Ata");
                ListaGioc.Add("381#Toloi R.#D#Ata");
                ListaGioc.Add("264#Dodo#D#Sam");
                ListaGioc.Add("689#Under C.#C#Rom");
                ListaGioc.Add("106#Confente A.#P#Chi");
                ListaGioc.Add("245#Chiellini G.#D#Juv");
                ListaGioc.Add("854#Caprari G.#A#Sam");
                ListaGioc.Add("506#Artioli F.#C#Spa");
                ListaGioc.Add("336#Moretti E.#D#Tor");
                ListaGioc.Add("569#Joao Mario#C#Int");
                ListaGioc.Add("570#Jorginho#C#Nap");
                ListaGioc.Add("521#Biglia L.#C#Mil");
                ListaGioc.Add("377#Skriniar M.#D#Int");
                ListaGioc.Add("926#Perea B.#A#Laz");
                ListaGioc.Add("878#Kownacki D.#A#Sam");
                ListaGioc.Add("627#Strootman K.#C#Rom");
                ListaGioc.Add("140#Reina P.#P#Nap");
                ListaGioc.Add("113#Da Costa A.#P#Bol");
                ListaGioc.Add("861#Cutrone P.#A#Mil");
                ListaGioc.Add("109#Cordaz A.#P#Cro");
                ListaGioc.Add("302#Jesus J.#D#Rom");
                ListaGioc.Add("580#Leiva L.#C#Laz");
                ListaGioc.Add("649#Bessa D.#C#Ver");
                ListaGioc.Add("262#Di Chiara G.#D#Ben");
                ListaGioc.Add("873#Iemmello P.#A#Ben");
                ListaGioc.Add("316#Lyanco#D#Tor");
                ListaGioc.Add("143#Seculin A.#P#Chi");
                ListaGioc.Add("279#Gabbia M.#D#Mil");
                ListaGioc.Add("563#Hetemaj P.#C#Chi");
                ListaGioc.Add("835#Pierini N.#A#Sas");
                ListaGioc.Add("400#Goldaniga E.#D#Sas");
                ListaGioc.Add("212#Astori D.#D#Fio");
                ListaGioc.Add("201#Acerbi F.#D#Sas");
                ListaGioc.Add("575#Kragl O.#C#Cro");
                ListaGioc.Add("558#Gonalons M.#C#Rom");
                ListaGioc.Add("654#Candreva A.#C#Int");
                ListaGioc.Add("608#Pjanic M.#C#Juv");
                ListaGioc.Add("585#Lulic S.#C#Laz");
                ListaGioc.Add("404#Nkoulou N.#D#Tor");
                ListaGioc.Add("831#Ounas A.#A#Nap");
                ListaGioc.Add("166#Marchetti F.#P#Laz");
                ListaGioc.Add("709#Gil Dias B.#C#Fio");
                ListaGioc.Add("610#Pontisso S.#C#Udi");
                ListaGioc.Add("290#Gosens R.#D#Ata");
                ListaGioc.Add("809#Dybala P.#A#Juv");
                ListaGioc.Add("603#Obi J.#C#Tor");
                ListaGioc.Add("690#Valencia J.#C#Bol");
                ListaGioc.Add("829#Okwonkwo O.#A#Bol");
                ListaGioc.Add("871#Higuain G.#A#Juv");
                ListaGioc.Add("928#Armenteros S.#A#Ben");
                ListaGioc.Add("235#Cannavaro P.#D#Sas");
                ListaGioc.Add("284#Gazzola M.#D#Sas");
                ListaGioc.Add("315#Lukaku J.#D#Laz");
                ListaGioc.Add("707#De Roon M.#C#Ata");
                ListaGioc.Add("126#Marchegiani G.#P#Spa");
                ListaGioc.Add("919#Bajic R.#A#Udi");
                ListaGioc.Add("872#Icardi M.#A#Int");
                ListaGioc.Add("515#Baselli D.#C#Tor");
                ListaGioc.Add("715#Memushaj L.#C#Ben");
                ListaGioc.Add("422#Keita C.#D#Bol");
                ListaGioc.Add("692#Valoti M.#C#Ver");
                ListaGioc.Add("670#Hagi I.#C#Fio");
                ListaGioc.Add("882#Matri A.#A#Sas");
                ListaGioc.Add("918#Centurion R.#A#Gen");
                ListaGioc.Add("276#Ferrari A.#D#Ver");
                ListaGioc.Add("500#Abukar M.#C#Laz");
                ListaGioc.Add("682#Oikonomidis C.#C#Laz");
                ListaGioc.Add("913#Trotta M.#A#Cro");
                ListaGioc.Add("609#Poli A.#C#Bol");
                ListaGioc.Add("877#Kean M.#A#Ver");
                ListaGioc.Add("909#Simeone G.#A#Fio");
                ListaGioc.Add("320#Mancini G.#D#Ata");
                ListaGioc.Add("698#Buchel M.#C#Ver");
                ListaGioc.Add("900#Quagliarella F.#A#Sam");
                ListaGioc.Add("611#Praet D.#C#Sam");
                ListaGioc.Add("910#Simy#A#Cro");
                ListaGioc.Add("880#Lasagna K.#A#Udi");
                ListaGioc.Add("863#Destro M.#A#Bol");
                ListaGioc.Add("816#Gomez A.#A#Ata");
                ListaGioc.Add("587#Mandragora R.#C#Cro");
                ListaGioc.Add("866#Falcinelli D.#A#Sas");
                ListaGioc.Add("647#Berenguer A.#C#Tor");
                ListaGioc.Add("685#Perotti D.#C#Rom");
                ListaGioc.Add("657#Cossu A.#C#Cag");
                ListaGioc.Add("125#Lobont B.#P#Rom");
                ListaGioc.Add("137#Rafael A.#P#Cag");
                ListaGioc.Add("596#Milinkovic S.#C#Laz");
                ListaGioc.Add("108#Coppola F.#P#Ver");
                ListaGioc.Add("665#Falletti C.#C#Bol");
                ListaGioc.Add("142#Scuffet S.#P#Udi");
                ListaGioc.Add("615#Rincon T.#C#Tor");
                ListaGioc.Add("810#Eder C.#A#Int");
                ListaGioc.Add("549#Farago P.#C#Cag");
                ListaGioc.Add("298#Hysaj E.#D#Nap");
                ListaGioc.Add("261#Depaoli F.#D#Chi");
                ListaGioc.Add("101#Belec V.#P#Ben");
                ListaGioc.Add("686#Rigoni L.#C#Gen");
                ListaGioc.Add("534#Cristante B.#C#Ata");
                ListaGioc.Add("898#Pucciarelli M.#A#Chi");
                ListaGioc.Add("511#Barak A.#C#Udi");
                ListaGioc.Add("359#Regini V.#D#Sam");
                ListaGioc.Add("635#Veloso M.#C#Gen");
                ListaGioc.Add("927#Brignola E.#A#Ben");
                ListaGioc.Add("867#Floccari S.#A#Spa");
                ListaGioc.Add("923#Borello G.#A#Cro");
                ListaGioc.Add("393#Widmer S.#D#Udi");
                ListaGioc.Add("138#Rafael C.#P#Nap");
                ListaGioc.Add("688#Stoian A.#C#Cro");
                ListaGioc.Add("164#Borsellini D.#P#Udi");
                ListaGioc.Add("618#Rohden M.#C#Cro");
                ListaGioc.Add("566#Ionita A.#C#Cag");
                ListaGioc.Add("847#Babacar K.#A#Fio");
                ListaGioc.Add("221#Bereszynski B.#D#Sam");
                ListaGioc.Add("388#Venuti L.#D#Ben");
                ListaGioc.Add("317#Maggio C.#D#Nap");
                ListaGioc.Add("503#Allan M.#C#Nap");
                ListaGioc.Add("255#De Maio S.#D#Bol");
                ListaGioc.Add("251#Cuomo G.#D#Cro");
                ListaGioc.Add("629#Suljic C.#C#Cro");
                ListaGioc.Add("416#Larsen J.#D#Udi");
                ListaGioc.Add("864#Djordjevic F.#A#Laz");
                ListaGioc.Add("843#Verde D.#A#Ver");
                ListaGioc.Add("619#Sanchez C.#C#Fio");
                ListaGioc.Add("881#Mandzukic M.#A#Juv");
                ListaGioc.Add("645#Anderson F.#C#Laz");
                ListaGioc.Add("210#Antonelli L.#D#Mil");
                ListaGioc.Add("417#Andersen J.#D#Sam");
                ListaGioc.Add("917#Zapata D.#A#Sam");
                ListaGioc.Add("248#Costa A.#D#Ben");
                ListaGioc.Add("119#Gomis A.#P#Spa");
                ListaGioc.Add("572#Khedira S.#C#Juv");
                ListaGioc.Add("592#Mazzitelli L.#C#Sas");
                ListaGioc.Add("616#Rizzo L.#C#Spa");
                ListaGioc.Add("655#Chiesa F.#C#Fio");
                ListaGioc.Add("205#Alex Sandro#D#Juv");
                ListaGioc.Add("933#Karamoh Y.#A#Int");
                ListaGioc.Add("556#Gaudino G.#C#Chi");
                ListaGioc.Add("706#Eysseric V.#C#Fio");
                ListaGioc.Add("410#Bubnjic I.#D#Udi");
                ListaGioc.Add("207#Angella G.#D#Udi");
                ListaGioc.Add("822#Kotnik A.#A#Cro");
                ListaGioc.Add("695#Zekhnini R.#C#Fio");
                ListaGioc.Add("353#Peres B.#D#Rom");
                ListaGioc.Add("222#Bianchetti M.#D#Ver");
                ListaGioc.Add("638#Viviani F.#C#Spa");
                ListaGioc.Add("512#Barberis A.#C#Cro");
                ListaGioc.Add("268#Emerson P.#D#Rom");
                ListaGioc.Add("544#Diawara A.#C#Nap");
                ListaGioc.Add("307#Letizia G.#D#Ben");
                ListaGioc.Add("653#Calhanoglu H.#C#Mil");
                ListaGioc.Add("121#Handanovic S.#P#Int");
                ListaGioc.Add("218#Bastoni A.#D#Ata");
                ListaGioc.Add("209#Antei L.#D#Ben");
                ListaGioc.Add("348#Paletta G.#D#Mil");
                ListaGioc.Add("399#Konate P.#D#Spa");
                ListaGioc.Add("326#Masina A.#D#Bol");
                ListaGioc.Add("624#Sensi S.#C#Sas");
                ListaGioc.Add("636#Verre V.#C#Sam");
                ListaGioc.Add("369#Sala J.#D#Sam");
                ListaGioc.Add("546#Duncan A.#C#Sas");
                ListaGioc.Add("355#Pisacane F.#D#Cag");
                ListaGioc.Add("637#Viola N.#C#Ben");
                ListaGioc.Add("908#Silva A.#A#Mil");
                ListaGioc.Add("233#Caldara M.#D#Ata");
                ListaGioc.Add("350#Patric#D#Laz");
                ListaGioc.Add("141#Rossi F.#P#Ata");
                ListaGioc.Add("403#Caceres M.#D#Ver");
                ListaGioc.Add("241#Ceccherini F.#D#Cro");
                ListaGioc.Add("274#Felipe#D#Spa");
                ListaGioc.Add("850#Belotti A.#A#Tor");
                ListaGioc.Add("114#Donnarumma G.#P#Mil");
                ListaGioc.Add("501#Acquah A.#C#Tor");
                ListaGioc.Add("104#Bizzarri A.#P#Udi");
                ListaGioc.Add("676#Ljajic A.#C#Tor");
                ListaGioc.Add("904#Salcedo E.#A#Gen");
                ListaGioc.Add("805#Callejon J.#A#Nap");
                ListaGioc.Add("133#Perin M.#P#Gen");
                ListaGioc.Add("401#Nuytinck B.#D#Udi");
                ListaGioc.Add("325#Masiello A.#D#Ata");
                ListaGioc.Add("571#Kessie F.#C#Mil");
                ListaGioc.Add("342#Nagatomo Y.#D#Int");
                ListaGioc.Add("420#Howedes B.#D#Juv");
                ListaGioc.Add("293#Hateboer H.#D#Ata");
                ListaGioc.Add("300#Izzo A.#D#Gen");
                ListaGioc.Add("842#Tonev A.#A#Cro");
                ListaGioc.Add("631#Tetteh J.#C#Cag");
                ListaGioc.Add("134#Pinsoglio C.#P#Juv");
                ListaGioc.Add("522#Biondini D.#C#Sas");
                ListaGioc.Add("288#Gomez G.#D#Mil");
                ListaGioc.Add("339#Murru N.#D#Sam");
                ListaGioc.Add("155#Viscovo A.#P#Cro");
                ListaGioc.Add("289#Gonzalez G.#D#Bol");
                ListaGioc.Add("613#Radovanovic I.#C#Chi");
                ListaGioc.Add("628#Sturaro S.#C#Juv");
                ListaGioc.Add("602#Nainggolan R.#C#Rom");
                ListaGioc.Add("130#Nicolas A.#P#Ver");
                ListaGioc.Add("158#Zima L.#P#Gen");
                ListaGioc.Add("899#Puscas G.#A#Ben");
            }

            // Either the file's lines or the fallback entries, never a mix of both.
            return ListaGioc;
        }
        /// <summary>
        /// Lowercases the whole string, then uppercases only the first character. For example,
        /// "NAME" becomes "Name". An empty string is returned unchanged, because Remove(1) would
        /// throw on it.
        /// </summary>
        private string SoloLetteraMaiuscola(string nome)
        {
            if (nome.Length > 0)
            {
                nome = nome.ToLower();
                // Remove(1) keeps the first character, which is uppercased and then joined with
                // the rest of the lowercased text from index 1 onwards.
                nome = nome.Remove(1).ToUpper() + nome.Substring(1);
            }
            return nome;
        }
        /// <summary>
        /// Normalises a name from the online table into title case, word by word. For example, "VAN
        /// DER  X." becomes "Van Der X.": each word is lowercased, its first letter is uppercased,
        /// and repeated spaces collapse to one.
        /// </summary>
        private string AggiustaNome(string nome)
        {
            string TornaNome = "";
            if (nome.Length > 0)
            {
                // Two specific multi-character sequences are replaced with plain letters before
                // the name is split into words.
                nome = nome.Replace("ã‰", "e").Replace("ã‘", "n");
                // RemoveEmptyEntries drops leading, trailing and repeated spaces, so the rebuilt
                // name has exactly one space between words.
                string[] parole = nome.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // If anything throws while words are being processed, the words already appended
                // are kept and the partly built name is returned.
                try
                {
                    for (int i = 0; i < parole.Length; i++)
                    {
                        parole[i] = parole[i].ToLower();
                        string Iniziale = parole[i];
                        // Words longer than one character are cut to their first letter to form
                        // the initial. A one-letter word is its own initial, and Substring(1) then
                        // yields an empty string.
                        if (Iniziale.Length > 1)
                        {
                            Iniziale = Iniziale.Remove(1);
                        }
                        Iniziale = Iniziale.ToUpper();
                        // The uppercased initial plus the lowercased remainder; for example,
                        // "ROSSO" becomes "rosso" and then "Rosso".
                        parole[i] = Iniziale + parole[i].Substring(1);
                        TornaNome += parole[i];
                        // A separator is added after every word except the last, so the result has
                        // no trailing space.
                        if (i < parole.Length - 1)
                        {
                            TornaNome += " ";
                        }
                    }
                }
                catch
                {
                }
            }
            // An empty input returns an empty string.
            return TornaNome;
        }
        /// <summary>
        /// Refreshes the catalogue from an online quotation table for round numG. On success it
        /// rewrites the stored file and replaces ListaTutti, then returns true. When no row can be
        /// parsed, both the file and the list stay untouched and the method returns false.
        /// </summary>
        public async Task<bool> AggiornaOnLine(int numG)
        {
            bool ret = false;
            // VG.DebugAggiornaOnLine collects progress markers: start, URL, download done, row
            // count, parsed player count and final result. It shows how far the update got.
            VG.DebugAggiornaOnLine = "Start ";
            // The requested round is numG-1 clamped at 0 for low values, and numG-2 once numG-1
            // exceeds 2. Traced through the code: numG 0 or 1 gives 0, numG 2 gives 1, numG 3
            // gives 2, numG 4 gives 2, and numG 10 gives 8.
            string URL_DOWNLOAD = "http://www.pianetafantacalcio.it/Giocatori-Quotazioni-Excel.asp?giornata=" + (numG - 1 < 0 ? 0 : (numG - 1 > 2 ? numG - 2 : numG - 1));
            VG.DebugAggiornaOnLine += URL_DOWNLOAD + " ";
            string scaricato = await RDWebSocket.RDWeb.DownloadString(URL_DOWNLOAD);
            VG.DebugAggiornaOnLine += "DW ";
            // Each "<tr>" starts a new piece. Empty pieces are dropped, so every remaining string
            // holds one table row together with everything up to the next row marker.
            List<string> righe = new List<string>(scaricato.Split(new string[] { "<tr>" }, StringSplitOptions.RemoveEmptyEntries));
            // The first three pieces are discarded as content before the data rows. With three
            // pieces or fewer nothing is removed, and those pieces are parsed as rows, which
            // usually fail and are skipped.
            if (righe.Count > 3)
                righe.RemoveRange(0, 3);
            VG.DebugAggiornaOnLine += "Righe " + righe.Count;
            // Parsed players are collected here first, so that ListaTutti and the file change only
            // when at least one row parsed.
            List<Player> TempPlayers = new List<Player>();
            foreach (string riga in righe)
            {
                // Any parse error in a row, such as a non-numeric ID or an unknown role, throws
                // into the empty catch, so that row is skipped and parsing continues with the next
                // one.
                try
                {
                    // Splitting on "<td" gives one piece per cell. Any non-empty text before the
                    // first cell also becomes a piece and shifts the column indices below.
                    string[] parole = riga.Split(new string[] { "<td" }, StringSplitOptions.RemoveEmptyEntries);
                    Player ply = new Player();
                    for (int i = 0; i < parole.Length; i++)
                    {
                        string parola = parole[i];
                        // Keeps the text between the end of the opening tag and the next "<". For
                        // example, " class='c'>672</td>" becomes "672</td>" and then "672". A
                        // piece with no ">" or "<" is left as it is.
                        int pos = parola.IndexOf(">");
                        if (pos >= 0)
                            parola = parola.Substring(pos + 1);
                        pos = parola.IndexOf("<");
                        if (pos >= 0)
                            parola = parola.Remove(pos);
                        // Column index decides which field is set: 0 ID, 1 name, 2 role, 3
                        // original role, 4 team, 5 to 7 quotation values. Pieces beyond index 7
                        // are ignored.
                        switch (i)
                        {
                            case 0:
                                // A cell that is not a plain integer throws here, and the whole
                                // row is skipped.
                                ply.ID = int.Parse(parola);
                                break;
                            case 1:
                                // Names are recased through AggiustaNome, so TornaRuoloByNome must
                                // use this capitalisation when it matches names.
                                ply.Nome = AggiustaNome(parola);
                                break;
                            case 2:
                                // The role text must exactly match a RuoloEnum name, or the row is
                                // skipped.
                                ply.Ruolo = (RuoloEnum)Enum.Parse(typeof(RuoloEnum), parola);
                                break;
                            case 3:
                                // The original role only sets the trequartista flag. When it reads
                                // T, the player is stored with the column-2 role and marked
                                // IsTrequartista.
                                RuoloEnum RuolOrigin = (RuoloEnum)Enum.Parse(typeof(RuoloEnum), parola);
                                ply.IsTrequartista = RuolOrigin == RuoloEnum.T;
                                break;
                            case 4:
                                ply.Squadra = GetEnumSquadra(parola);
                                break;
                            case 5:
                                // Quotations are stored as the raw cell text without numeric
                                // parsing. They are not written to the file, so Init cannot
                                // restore them.
                                ply.QuotazioneIniziale = parola;
                                break;
                            case 6:
                                ply.QuotazioneFinale = parola;
                                break;
                            case 7: ply.QuotazioneDiff = parola; break;
                        }
                    }
                    // A player is added only after every cell of the row has parsed without an
                    // exception.
                    TempPlayers.Add(ply);
                }
                catch
                {
                }
            }
            VG.DebugAggiornaOnLine += " PL " + TempPlayers.Count;
            // The file and the list are touched only when at least one row parsed, so an empty or
            // unparseable page keeps the previous data.
            if (TempPlayers.Count > 0)
            {
                List<string> aScrivere = new List<string>();
                foreach (Player p in TempPlayers)
                {
                    string newLine = "";
                    newLine += p.ID + "#";
                    newLine += p.Nome + "#";
                    // Trequartista players are written as "T (C)" style role text. Init reads that
                    // back as T or as the bracketed base role, depending on VG.ConTrequartista.
                    if (p.IsTrequartista)
                        newLine += RuoloEnum.T + " (" + p.Ruolo + ")" + "#";
                    else
                        newLine += p.Ruolo + "#";
                    // EnumSquadre.ToString() gives the three-letter code, such as "Nap", which
                    // GetEnumSquadra maps back after uppercasing.
                    newLine += p.Squadra;
                    aScrivere.Add(newLine);
                }
                // The stored file is replaced entirely, so the next Init reads only the freshly
                // downloaded players.
                await RDFile.WriteAllLines(VG.FantaFolder, VG.IniPlayers, aScrivere.ToArray());
                // The catalogue is swapped for the parsed players. Unlike Init, no roster merge or
                // team sync runs here, so roster players missing from the table are no longer
                // catalogued until Init runs again.
                ListaTutti.Clear();
                ListaTutti.AddRange(TempPlayers);
                ret = true;
            }
            VG.DebugAggiornaOnLine += " Stop " + ret;
            return ret;
        }
        /// <summary>
        /// Starts the online refresh for the current calendar round and waits until it finishes.
        /// </summary>
        public async Task<bool> GetListaGiocatori()
        {
            bool Ret = false;
            // Task.Run with an async lambda is awaited until the inner update completes, because
            // the returned task is unwrapped, and the download and parsing run off the calling
            // thread.
            await Task.Run(() => AggiornaListaGiocatori());//aspetto
            return Ret;
        }
        /// <summary>
        /// Goes through VG.GiocatoriMan rather than this instance, so the catalogue it refreshes is
        /// whichever one VG holds.
        /// </summary>
        private async Task AggiornaListaGiocatori()
        {
            // The round number comes from the calendar's current round, and AggiornaOnLine then
            // turns it into the round it actually requests.
            await VG.GiocatoriMan.AggiornaOnLine(VG.CalendarioMan.GetGiornataInRun().Numero);
        }
    }
}
