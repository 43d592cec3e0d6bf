/*
 * Turns raw HTML text from several page layouts into player data: statistics, three independent
 * probable-lineup sources and per-match ratings. Each parser splits the text on fixed markers,
 * walks fixed piece offsets, reduces a piece to its text with TestoHtmlClearList or
 * TestoHtmlClear, and then matches scraped names to players in VG.GiocatoriMan.ListaTutti through
 * GetPlayer's case-insensitive prefix and team lookup. The three lineup parsers each reset and
 * then write their own state field (StatoFG, StatoGdS, StatoPF), so their results coexist on the
 * same players, and later assignments within one call overwrite earlier ones. Most updates are
 * also mirrored to the VG.Team.Players entry with the same ID. The offsets follow the page layout
 * exactly, so any layout change shifts every later read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FantaFormazione
{
    /// <summary>
    /// All members are static and the only shared field is help, so the parsers can be called in
    /// any order. Each lineup parser resets its own state field for every player before assigning,
    /// so calling it again replaces earlier results rather than merging with them.
    /// </summary>
    class Decodifica
    {
        /// <summary>
        /// Holds the most recent caught error text, prefixed by "1 " (one match in FG_ProbFormaz
        /// failed), "2 " (the whole FG_ProbFormaz page failed) or "Perc " (AssegnaPerc). Only
        /// FG_ProbFormaz clears it, so a message stays until that method runs again.
        /// </summary>
        public static string help = "";

        /// <summary>
        /// Builds one new Player per statistics row and copies the same figures onto the
        /// VG.Team.Players entry with a matching ID. The returned players are new objects, not the
        /// ones in ListaTutti. The text must contain "playerStats"; otherwise IndexOf gives -1 and
        /// Substring throws.
        /// </summary>
        public static List<Player> FN_Stat(string testohtml)
        {
            List<Player> ret = new List<Player>();

            List<string> lista = new List<string>( testohtml.Substring(testohtml.IndexOf("playerStats")).Split(new string[] { "checkbox" }, StringSplitOptions.RemoveEmptyEntries));
            // The piece before the first "checkbox" holds no row. With no "checkbox" at all, Split
            // yields just that one piece, so the list becomes empty and an empty result is
            // returned.
            lista.RemoveAt(0);
            foreach(string player in lista)
            {
                // Cells are split on "<td", so campi[0] is the text before the first cell; it is
                // never cleaned or read, and real cells start at index 1.
                List<string> campi = new List<string>(player.Split(new string[] { "<td" }, StringSplitOptions.RemoveEmptyEntries));
                // Stays 0 when the id text does not parse, so such a row still produces a Player
                // with ID 0, which then only mirrors onto team players whose ID is 0.
                int lega_id = 0;
                for(int i=1; i<campi.Count; i++)
                {
                    // The id is read from the raw HTML of cell 2 within the same iteration, before
                    // that cell is replaced by its text further down; reversing these steps would
                    // lose the markup the id comes from.
                    if(i==2)
                    {
                        // 15 is the length of the marker, so the substring starts right after it.
                        // Example: for remaining text "x-123\">abc", the text is cut at the
                        // quote-bracket to "x-123", and its last three characters, "123", become
                        // the id.
                        string id = campi[i].Substring(campi[i].IndexOf("serie-a-2017-18") + 15);
                        id = id.Remove(id.IndexOf("\">"));
                        id = id.Substring(id.Length - 3);
                        // Only int.Parse is inside this try. A cell with no "\">" after the
                        // marker, or an id piece shorter than three characters, throws out of
                        // FN_Stat.
                        try
                        {
                            lega_id = int.Parse(id);
                        }
                        catch { }
                    }
                    // Each cell is replaced by its first text piece. A cell with no text between
                    // tags keeps its raw HTML.
                    List<string> clear = TestoHtmlClearList(campi[i]);
                    if(clear.Count > 0)
                    {
                        campi[i] = clear[0];
                    }
                }
                // All fields are assigned before ret.Add, so a row with fewer than 17 cells, or a
                // role text that Enum.Parse rejects, throws inside this try and is skipped without
                // a partial Player being added.
                try
                {
                    Player pl = new Player();
                    pl.ID = lega_id;
                    pl.Squadra = VG.GiocatoriMan.GetEnumSquadra(campi[1]);
                    pl.Nome = campi[2];
                    // Cell 4 gives two values: Ruolo takes the text inside parentheses when there
                    // is one, while IsTrequartista is true whenever the cell contains "T"
                    // anywhere.
                    pl.Ruolo = StringToRuoloNoTreq(campi[4]);
                    pl.IsTrequartista = StringToRuolo(campi[4]) == RuoloEnum.T;
                    pl.QuotazioneFinale = campi[5];
                    pl.PartiteGiocate = campi[6];
                    pl.GolFatti = campi[7];
                    pl.Assist = campi[8];
                    pl.Ammonizioni = campi[9];
                    pl.Espulsioni = campi[10];
                    pl.RigoriTrasformati = campi[11];
                    pl.RigoriSbagliati = campi[12];
                    pl.RigoriParati = campi[13];
                    pl.MediaVotoGazza = campi[15];
                    pl.FantaMediaVotoGazza = campi[16];

                    ret.Add(pl);

                    // Stats are copied onto the first team player with the same ID. If VG.Team is
                    // null, this loop throws after the Player was already added to ret, and the
                    // empty catch keeps that Player in the result.
                    foreach (Player pgs in VG.Team.Players)
                    {
                        if (pgs.ID == pl.ID)
                        {
                            pgs.QuotazioneFinale = campi[5];
                            pgs.PartiteGiocate = campi[6];
                            pgs.GolFatti = campi[7];
                            pgs.Assist = campi[8];
                            pgs.Ammonizioni = campi[9];
                            pgs.Espulsioni = campi[10];
                            pgs.RigoriTrasformati = campi[11];
                            pgs.RigoriSbagliati = campi[12];
                            pgs.RigoriParati = campi[13];
                            pgs.MediaVotoGazza = campi[15];
                            pgs.FantaMediaVotoGazza = campi[16];
                            break;
                        }
                    }
                }
                catch { }
            }

            return ret;
        }

        /// <summary>
        /// Parses a page of ten matches into InfoIncontro records and, through AssegnaPerc, marks
        /// each listed starter and bench player with a StatoFG and a percentage. Exceptions inside
        /// the main try are caught: a failing match is skipped and recorded in help, and the
        /// matches parsed so far are returned.
        /// </summary>
        public static List<InfoIncontro> FG_ProbFormaz(string testohtml)
        {
            help = "";
            // The reset runs before any parsing, so even when nothing on the page parses, every
            // player's StatoFG ends as Altro; players absent from the page stay Altro.
            VG.GiocatoriMan.ListaTutti.ForEach(x => x.StatoFG = StatoEnum.Altro);
            List<InfoIncontro> ret = new List<InfoIncontro>();

            // The text is cut into lines at Environment.NewLine, with empty lines dropped; the
            // match data is then sought in these lines.
            string[] righe = testohtml.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // Stays 0 when no line contains the artContainer attribute, in which case the first
            // line is parsed instead.
            int righedatistart = 0;
            try
            {
                for (int index = 0; index < righe.Length; index++)
                {
                    if (righe[index].Contains("id=\"artContainer\""))
                    {
                        righedatistart = index;
                        break;
                    }
                }
                string t = righe[righedatistart];
                // Ten matches need ten "Stadio" markers, which means at least 11 non-empty pieces.
                // If the start line has fewer, the next line is appended once. If the start line
                // is the last line, that index throws and the outer catch records "2 ". If the
                // text is still short, the missing tag[i] throws inside the per-match try.
                if(t.Split(new string[] { "Stadio" }, StringSplitOptions.RemoveEmptyEntries).Length < 11)
                {
                    t += righe[righedatistart + 1];
                }
                // tag[0] is the text before the first marker; tag[1] to tag[10] each start after a
                // marker and hold one match.
                string[] tag = t.Split(new string[] { "Stadio" }, StringSplitOptions.RemoveEmptyEntries);

                string gioc = "", perc = "";
                List<string> lis;

                // pos walks campi at fixed offsets: the date at 2, team names at 13 and 15, info
                // at 21 and 23, formations at 27 and 29, and home starters from 35.
                int pos = 0;
                // i always runs 1 to 10, so exactly ten matches are attempted whatever the page
                // holds.
                for (int i = 1; i <= 10; i++)
                {
                    try
                    {
                        // Each "<div" piece is one field. A field's text is the last element from
                        // TestoHtmlClearList, and a field with no text gives an empty list whose
                        // index -1 throws, dropping the match.
                        string[] campi = tag[i].Split(new string[] { "<div" }, StringSplitOptions.RemoveEmptyEntries);

                        InfoIncontro ii = new InfoIncontro();
                        ii.Indice = i;

                        pos = 2;    // Data ora
                        ii.Casa = new InfoSquadra();
                        ii.Fuori = new InfoSquadra();
                        lis = TestoHtmlClearList(campi[pos]);
                        // Both sides share the same date text, with every "&nbsp; " (entity plus
                        // space) removed.
                        ii.Casa.DataOra = ii.Fuori.DataOra = lis[lis.Count - 1].Replace("&nbsp; ", "");

                        pos += 11;  // Nome squadra
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Casa.Nome = lis[lis.Count - 1];
                        pos += 2;  // Nome squadra
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Fuori.Nome = lis[lis.Count - 1];

                        pos += 6;  // Panchina Titolare
                        lis = TestoHtmlClearList(campi[pos]);
                        // Only the numeric entities for the apostrophe and four accented vowels
                        // are decoded; any other entity stays as written.
                        ii.Casa.Info = lis[lis.Count - 1].Replace("&#39;", "'").Replace("&#242;", "ò").Replace("&#224;", "à").Replace("&#232;", "è").Replace("&#236;", "ì");
                        pos += 2;  // Panchina Titolare
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Fuori.Info = lis[lis.Count - 1].Replace("&#39;", "'").Replace("&#242;", "ò").Replace("&#224;", "à").Replace("&#232;", "è").Replace("&#236;", "ì");

                        pos += 4;  // Modulo
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Casa.Modulo = lis[lis.Count - 1];
                        pos += 2;  // Modulo
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Fuori.Modulo = lis[lis.Count - 1];

                        // From 35, each starter spans 7 pieces: the name at pos, the percentage at
                        // pos + 2, then +5 to the next name. Eleven home starters therefore end
                        // with pos at 35 + 77 = 112.
                        pos += 6;
                        for (int gg = 0; gg < 11; gg++)
                        {
                            lis = TestoHtmlClearList(campi[pos]);
                            gioc = lis[lis.Count - 1];
                            pos += 2;
                            lis = TestoHtmlClearList(campi[pos]);
                            perc = lis[lis.Count - 1];
                            // Tries the full name, then the first space-separated word, then the
                            // second. For "A B" the lookups are "A B", "A", "B". A third word is
                            // never tried, and a starter found by none of these keeps the Altro
                            // set by the reset.
                            if(!AssegnaPerc(gioc, ii.Casa.Nome, perc, StatoEnum.Titolare))
                            {
                                if(gioc.Contains(" "))
                                {
                                    string[] g = gioc.Split(new char[] { ' ' });
                                    if (!AssegnaPerc(g[0], ii.Casa.Nome, perc, StatoEnum.Titolare))
                                    {
                                        if(g.Length > 1)
                                        {
                                            AssegnaPerc(g[1], ii.Casa.Nome, perc, StatoEnum.Titolare);
                                        }
                                    }
                                }
                            }

                            pos += 5;
                        }

                        // Skips one piece, so away starters begin at 113 and, with the same
                        // 7-piece stride, end with pos at 190.
                        pos++;
                        for (int gg = 0; gg < 11; gg++)
                        {
                            lis = TestoHtmlClearList(campi[pos]);
                            gioc = lis[lis.Count - 1];
                            pos += 2;
                            lis = TestoHtmlClearList(campi[pos]);
                            perc = lis[lis.Count - 1];
                            if (!AssegnaPerc(gioc, ii.Fuori.Nome, perc, StatoEnum.Titolare))
                            {
                                if (gioc.Contains(" "))
                                {
                                    string[] g = gioc.Split(new char[] { ' ' });
                                    if (!AssegnaPerc(g[0], ii.Fuori.Nome, perc, StatoEnum.Titolare))
                                    {
                                        if (g.Length > 1)
                                        {
                                            AssegnaPerc(g[1], ii.Fuori.Nome, perc, StatoEnum.Titolare);
                                        }
                                    }
                                }
                            }

                            pos += 5;
                        }

                        // The home bench starts at 196 and continues while the piece contains
                        // "I.S.". Unlike starters, the percentage comes first and the name is in
                        // the next piece, and each entry spans 5 pieces (pos++ plus 4). The loop
                        // stops with pos on the first piece without "I.S.".
                        pos += 6;
                        while (campi[pos].Contains("I.S."))
                        {
                            lis = TestoHtmlClearList(campi[pos]);
                            // The percentage is the piece's last text with "I.S." removed and
                            // trimmed.
                            perc = lis[lis.Count - 1].Replace("I.S.", "").Trim();
                            pos++;
                            lis = TestoHtmlClearList(campi[pos]);
                            gioc = lis[lis.Count - 1];
                            if (!AssegnaPerc(gioc, ii.Casa.Nome, perc, StatoEnum.Panchina))
                            {
                                if (gioc.Contains(" "))
                                {
                                    string[] g = gioc.Split(new char[] { ' ' });
                                    if (!AssegnaPerc(g[0], ii.Casa.Nome, perc, StatoEnum.Panchina))
                                    {
                                        if (g.Length > 1)
                                        {
                                            AssegnaPerc(g[1], ii.Casa.Nome, perc, StatoEnum.Panchina);
                                        }
                                    }
                                }
                            }

                            pos += 4;
                        }
                        // Skips the piece that ended the home bench; the away bench is read the
                        // same way.
                        pos++;
                        while (campi[pos].Contains("I.S."))
                        {
                            lis = TestoHtmlClearList(campi[pos]);
                            perc = lis[lis.Count - 1].Replace("I.S.", "").Trim();
                            pos++;
                            lis = TestoHtmlClearList(campi[pos]);
                            gioc = lis[lis.Count - 1];
                            if (!AssegnaPerc(gioc, ii.Fuori.Nome, perc, StatoEnum.Panchina))
                            {
                                if (gioc.Contains(" "))
                                {
                                    string[] g = gioc.Split(new char[] { ' ' });
                                    if (!AssegnaPerc(g[0], ii.Fuori.Nome, perc, StatoEnum.Panchina))
                                    {
                                        if (g.Length > 1)
                                        {
                                            AssegnaPerc(g[1], ii.Fuori.Nome, perc, StatoEnum.Panchina);
                                        }
                                    }
                                }
                            }
                            pos += 4;
                        }

                        // From here on, pieces are read one at a time: the home absentee fields,
                        // then two skipped percentage pieces, then the same fields for the away
                        // side.
                        pos++;  // Squalificati
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Casa.Squalificati = lis[lis.Count - 1];

                        pos++;  // Indisponibili
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Casa.Indisponibili = "";
                        // Home unavailable players are read from text index 17 in steps of 10,
                        // each joined with the next piece. With 30 pieces this gives "lis[17]
                        // lis[18]" and "lis[27] lis[28]" on separate lines; with 17 or fewer
                        // pieces the field stays empty.
                        for (int gg = 17; gg < lis.Count; gg += 10)
                        {
                            if (ii.Casa.Indisponibili != "")
                            {
                                ii.Casa.Indisponibili += System.Environment.NewLine;
                            }
                            ii.Casa.Indisponibili += lis[gg];
                            if (gg + 1 < lis.Count)
                            {
                                ii.Casa.Indisponibili += " " + lis[gg + 1];
                            }
                        }
                        pos++;  // In Dubbio
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Casa.InDubbio = "";
                        // Index 0 is skipped, and the rest is read in pairs joined by a space, one
                        // pair per line, with an odd last piece standing alone. With 5 pieces:
                        // "lis[1] lis[2]", then "lis[3] lis[4]".
                        for (int gg = 1; gg < lis.Count; gg += 2)
                        {
                            if (ii.Casa.InDubbio != "")
                            {
                                ii.Casa.InDubbio += System.Environment.NewLine;
                            }
                            ii.Casa.InDubbio += lis[gg];
                            if (gg + 1 < lis.Count)
                            {
                                ii.Casa.InDubbio += " " + lis[gg + 1];
                            }
                        }
                        pos++;  // Ballottaggi
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Casa.Ballottaggi = "";
                        // Read in groups of four from index 1, one group per line; a short last
                        // group joins only the pieces that exist. With 7 pieces: "lis[1] lis[2]
                        // lis[3] lis[4]", then "lis[5] lis[6]".
                        for (int gg = 1; gg < lis.Count; gg += 4)
                        {
                            if (ii.Casa.Ballottaggi != "")
                            {
                                ii.Casa.Ballottaggi += System.Environment.NewLine;
                            }
                            ii.Casa.Ballottaggi += lis[gg];
                            if (gg + 1 < lis.Count)
                            {
                                ii.Casa.Ballottaggi += " " + lis[gg + 1];
                            }
                            if (gg + 2 < lis.Count)
                            {
                                ii.Casa.Ballottaggi += " " + lis[gg + 2];
                            }
                            if (gg + 3 < lis.Count)
                            {
                                ii.Casa.Ballottaggi += " " + lis[gg + 3];
                            }
                        }
                        pos++;  // Diffidati
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Casa.Diffidati = lis[lis.Count - 1];

                        // The two percentage pieces between the home and away lists are passed
                        // over without being read.
                        pos++;  // % casa
                        pos++;  // % fuori

                        pos++;  // Squalificati
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Fuori.Squalificati = lis[lis.Count - 1];

                        pos++;  // Indisponibili
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Fuori.Indisponibili = "";
                        // Away unavailable players use the pair layout from index 1, unlike the
                        // home side's stride of 10 from index 17.
                        for (int gg = 1; gg < lis.Count; gg += 2)
                        {
                            if (ii.Fuori.Indisponibili != "")
                            {
                                ii.Fuori.Indisponibili += System.Environment.NewLine;
                            }
                            ii.Fuori.Indisponibili += lis[gg];
                            if (gg + 1 < lis.Count)
                            {
                                ii.Fuori.Indisponibili += " " + lis[gg + 1];
                            }
                        }
                        pos++;  // In Dubbio
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Fuori.InDubbio = "";
                        for (int gg = 1; gg < lis.Count; gg += 2)
                        {
                            if (ii.Fuori.InDubbio != "")
                            {
                                ii.Fuori.InDubbio += System.Environment.NewLine;
                            }
                            ii.Fuori.InDubbio += lis[gg];
                            if (gg + 1 < lis.Count)
                            {
                                ii.Fuori.InDubbio += " " + lis[gg + 1];
                            }
                        }
                        pos++;  // Ballottaggi
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Fuori.Ballottaggi = "";
                        for (int gg = 1; gg < lis.Count; gg += 4)
                        {
                            if (ii.Fuori.Ballottaggi != "")
                            {
                                ii.Fuori.Ballottaggi += System.Environment.NewLine;
                            }
                            ii.Fuori.Ballottaggi += lis[gg];
                            if (gg + 1 < lis.Count)
                            {
                                ii.Fuori.Ballottaggi += " " + lis[gg + 1];
                            }
                            if (gg + 2 < lis.Count)
                            {
                                ii.Fuori.Ballottaggi += " " + lis[gg + 2];
                            }
                            if (gg + 3 < lis.Count)
                            {
                                ii.Fuori.Ballottaggi += " " + lis[gg + 3];
                            }
                        }
                        pos++;  // Diffidati
                        lis = TestoHtmlClearList(campi[pos]);
                        ii.Fuori.Diffidati = lis[lis.Count - 1];

                        // pos is set back to 2 at the start of the next match, so this last
                        // increment affects no later read.
                        pos++;

                        // A match is added only when every read above succeeded. Player states
                        // assigned before a failure in this match are kept, even though the match
                        // itself is dropped.
                        ret.Add(ii);
                    }
                    catch (Exception ex)
                    {
                        // Each failure overwrites help, so only the latest one survives.
                        help = "1 " + ex.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                help = "2 " + ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// Marks StatoGdS on players from a page of match blocks and returns nothing; every player
        /// is first reset to Altro. The piece reads are not inside any try, so a block with too few
        /// "&lt;div" pieces throws out of the method, leaving the states from earlier blocks
        /// already applied.
        /// </summary>
        public static void FN_ProbFormaz(string testohtml)
        {
            VG.GiocatoriMan.ListaTutti.ForEach(x => x.StatoGdS = StatoEnum.Altro);

            // Piece 0 is the text before the first match block and is skipped by starting the loop
            // at 1.
            string[] testo = testohtml.Split(new string[] { "<div class=\"match\">" }, StringSplitOptions.RemoveEmptyEntries);
            for (int partita = 1; partita < testo.Length; partita++)
            {
                string[] campi = testo[partita].Split(new string[] { "<div" }, StringSplitOptions.RemoveEmptyEntries);
                // The team names are the first text of pieces 1 and 2. They only serve to break
                // ties between players with the same name prefix in GetPlayer.
                string CasaSquadra = TestoHtmlClearList(campi[1])[0];
                string FuoriSquadra = TestoHtmlClearList(campi[2])[0];

                List<string> dati;

                // Piece 7 lists both starting elevens, with names at text indexes 3, 5, 7 and so
                // on. With 47 pieces, indexes 3 to 23 are the home eleven and 25 to 45 the away
                // eleven.
                dati = TestoHtmlClearList(campi[7]);
                int c = 0;
                for (int pos = 3; pos < dati.Count; pos += 2)
                {
                    // c counts names read, not players found, so an unmatched home name still
                    // moves the split after exactly 11 names.
                    if(c < 11)
                    {
                        Player pl = GetPlayer(dati[pos], CasaSquadra);
                        if (pl != null)
                        {
                            pl.StatoGdS = StatoEnum.Titolare;
                            foreach (Player pgs in VG.Team.Players)
                            {
                                if (pgs.ID == pl.ID)
                                {
                                    pgs.StatoGdS = StatoEnum.Titolare;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        Player pl = GetPlayer(dati[pos], FuoriSquadra);
                        if(pl != null)
                        {
                            pl.StatoGdS = StatoEnum.Titolare;
                            foreach (Player pgs in VG.Team.Players)
                            {
                                if(pgs.ID == pl.ID)
                                {
                                    pgs.StatoGdS = StatoEnum.Titolare;
                                    break;
                                }
                            }
                        }
                    }
                    c++;
                }

                // The lists start empty. When dati is too short, the lists read before the failing
                // index keep their values, and the rest simply give nothing to loop over.
                string[] CasaPanchina = new string[] { };
                string[] CasaSqualificati = new string[] { };
                string[] CasaAmmonitoDiffidati = new string[] { };
                string[] CasaSquadra2 = new string[] { };
                string[] FuoriPanchina = new string[] { };
                string[] FuoriSqualificati = new string[] { };
                string[] FuoriAmmonitoDiffidati = new string[] { };
                string[] FuoriSquadra2 = new string[] { };

                // Piece 10 holds the home extra lists as comma-separated text at text indexes 1,
                // 5, 7 and 11.
                dati = TestoHtmlClearList(campi[10]);

                try
                {
                    CasaPanchina = dati[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    CasaSqualificati = dati[5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    CasaAmmonitoDiffidati = dati[7].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    CasaSquadra2 = dati[11].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
                catch { }
                // The lists are applied in turn, so a player named in several of them, or already
                // marked Titolare, ends with the state of the last list that names the player:
                // Panchina, then Squalificato, then Infortunato, then Altro.
                foreach (string s in CasaPanchina)
                {
                    // An entry containing the U+2002 en space is looked up by the trimmed text
                    // after the first one. Otherwise the whole entry is used as is, including any
                    // space left after the comma.
                    string[] ss = s.Split(new char[] { '\u2002' });
                    Player pl = GetPlayer(ss.Length > 1 ? ss[1].Trim() : s, CasaSquadra);
                    if (pl != null)
                    {
                        pl.StatoGdS = StatoEnum.Panchina;
                        foreach (Player pgs in VG.Team.Players)
                        {
                            if (pgs.ID == pl.ID)
                            {
                                pgs.StatoGdS = StatoEnum.Panchina;
                                break;
                            }
                        }
                    }
                }
                foreach (string s in CasaSqualificati)
                {
                    // Entries exactly equal to "nessuno" are skipped.
                    if (s != "nessuno")
                    {
                        string[] ss = s.Split(new char[] { '\u2002' });
                        Player pl = GetPlayer(ss.Length > 1 ? ss[1].Trim() : s, CasaSquadra);
                        if (pl != null)
                        {
                            pl.StatoGdS = StatoEnum.Squalificato;
                            foreach (Player pgs in VG.Team.Players)
                            {
                                if (pgs.ID == pl.ID)
                                {
                                    pgs.StatoGdS = StatoEnum.Squalificato;
                                    break;
                                }
                            }
                        }
                    }
                }
                // These entries are cut before the first "(" and trimmed, so "abc (x)" is looked
                // up as "abc"; a "(" at index 0 is left in place. Matched players are marked
                // Infortunato.
                foreach (string s in CasaAmmonitoDiffidati)
                {
                    if (s != "nessuno")
                    {
                        string sss = s;
                        int pos = s.IndexOf("(");
                        if (pos > 0)
                        {
                            sss = sss.Remove(pos);
                        }
                        sss = sss.Trim();
                        Player pl = GetPlayer(sss, CasaSquadra);
                        if (pl != null)
                        {
                            pl.StatoGdS = StatoEnum.Infortunato;
                            foreach (Player pgs in VG.Team.Players)
                            {
                                if (pgs.ID == pl.ID)
                                {
                                    pgs.StatoGdS = StatoEnum.Infortunato;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Players in this fourth list are set back to Altro, which overrides any state
                // assigned to them earlier in this block.
                foreach (string s in CasaSquadra2)
                {
                    string[] ss = s.Split(new char[] { '\u2002' });
                    Player pl = GetPlayer(ss.Length > 1 ? ss[1].Trim() : s, CasaSquadra);
                    if (pl != null)
                    {
                        pl.StatoGdS = StatoEnum.Altro;
                        foreach (Player pgs in VG.Team.Players)
                        {
                            if (pgs.ID == pl.ID)
                            {
                                pgs.StatoGdS = StatoEnum.Altro;
                                break;
                            }
                        }
                    }
                }

                // Piece 11 holds the away lists at the same text indexes and is processed the same
                // way, with FuoriSquadra as the tie-breaker.
                dati = TestoHtmlClearList(campi[11]);
                try
                {
                    FuoriPanchina = dati[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    FuoriSqualificati = dati[5].Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
                    FuoriAmmonitoDiffidati = dati[7].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    FuoriSquadra2 = dati[11].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
                catch { }
                foreach (string s in FuoriPanchina)
                {
                    string[] ss = s.Split(new char[] { '\u2002' });
                    Player pl = GetPlayer(ss.Length > 1 ? ss[1].Trim() : s, FuoriSquadra);

                    if (pl != null)
                    {
                        pl.StatoGdS = StatoEnum.Panchina;
                        foreach (Player pgs in VG.Team.Players)
                        {
                            if (pgs.ID == pl.ID)
                            {
                                pgs.StatoGdS = StatoEnum.Panchina;
                                break;
                            }
                        }
                    }
                }
                foreach (string s in FuoriSqualificati)
                {
                    if (s != "nessuno")
                    {
                        string[] ss = s.Split(new char[] { '\u2002' });
                        Player pl = GetPlayer(ss.Length > 1 ? ss[1].Trim() : s, FuoriSquadra);

                        if (pl != null)
                        {
                            pl.StatoGdS = StatoEnum.Squalificato;
                            foreach (Player pgs in VG.Team.Players)
                            {
                                if (pgs.ID == pl.ID)
                                {
                                    pgs.StatoGdS = StatoEnum.Squalificato;
                                    break;
                                }
                            }
                        }
                    }
                }
                foreach (string s in FuoriAmmonitoDiffidati)
                {
                    if (s != "nessuno")
                    {
                        string sss = s;
                        int pos = s.IndexOf("(");
                        if (pos > 0)
                        {
                            sss = sss.Remove(pos);
                        }
                        sss = sss.Trim();
                        Player pl = GetPlayer(sss, FuoriSquadra);

                        if (pl != null)
                        {
                            pl.StatoGdS = StatoEnum.Infortunato;
                            foreach (Player pgs in VG.Team.Players)
                            {
                                if (pgs.ID == pl.ID)
                                {
                                    pgs.StatoGdS = StatoEnum.Infortunato;
                                    break;
                                }
                            }
                        }
                    }
                }
                foreach (string s in FuoriSquadra2)
                {
                    string[] ss = s.Split(new char[] { '\u2002' });
                    Player pl = GetPlayer(ss.Length > 1 ? ss[1].Trim() : s, FuoriSquadra);

                    if (pl != null)
                    {
                        pl.StatoGdS = StatoEnum.Altro;
                        foreach (Player pgs in VG.Team.Players)
                        {
                            if (pgs.ID == pl.ID)
                            {
                                pgs.StatoGdS = StatoEnum.Altro;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks StatoPF from a page split on "panel-title", one match per section from index 2 on;
        /// sections 0 and 1 are skipped. Every player is first reset to Altro. No exception is
        /// caught, so a short section ends the method with the earlier sections already applied.
        /// </summary>
        public static void PF_ProbFormaz(string testohtml)
        {
            VG.GiocatoriMan.ListaTutti.ForEach(x => x.StatoPF = StatoEnum.Altro);

            string[] testo = testohtml.Split(new string[] { "panel-title" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> dati;
            for (int partita = 2; partita < testo.Length; partita++)
            {
                string[] campi = testo[partita].Split(new string[] { "<td" }, StringSplitOptions.RemoveEmptyEntries);
                // The first "<td" piece carries the header; its text indexes 3 and 6 are the home
                // and away team names.
                dati = TestoHtmlClearList(campi[0]);
                string CasaSquadra = dati[3];
                string FuoriSquadra = dati[6];
                int pos, pos2;
                int c = 0;
                // Eleven starter pairs: the home name at pos, the away name at pos + 3, and the
                // next pair 6 further on. Home names sit at 2, 8, ..., 62, and pos ends at 68.
                for(pos = 2; c < 11; c++)
                {
                    dati = TestoHtmlClearList(campi[pos]);
                    Player pl = GetPlayer(dati[0], CasaSquadra);
                    if (pl != null)
                    {
                        pl.StatoPF = StatoEnum.Titolare;
                        foreach (Player pgs in VG.Team.Players)
                        {
                            if (pgs.ID == pl.ID)
                            {
                                pgs.StatoPF = StatoEnum.Titolare;
                                break;
                            }
                        }
                    }
                    pos += 3;
                    dati = TestoHtmlClearList(campi[pos]);
                    pl = GetPlayer(dati[0], FuoriSquadra);
                    if (pl != null)
                    {
                        pl.StatoPF = StatoEnum.Titolare;
                        foreach (Player pgs in VG.Team.Players)
                        {
                            if (pgs.ID == pl.ID)
                            {
                                pgs.StatoPF = StatoEnum.Titolare;
                                break;
                            }
                        }
                    }
                    pos += 3;
                }
                // Bench rows pair the same way: home at pos, away at pos + 3, then the next two
                // pieces are checked for "ALTRI GIOCATORI" in any case, and the for increment
                // moves on to the next row. From 68: home 68, away 71, checks on 72 and 73, next
                // row at 74.
                for (; pos < campi.Length; pos++)
                {
                    dati = TestoHtmlClearList(campi[pos]);
                    // A cell with no text gives an empty list and is skipped.
                    if (dati.Count > 0)
                    {
                        Player pl = GetPlayer(dati[0], CasaSquadra);
                        if(pl != null)
                        {
                            pl.StatoPF = StatoEnum.Panchina;
                            foreach (Player pgs in VG.Team.Players)
                            {
                                if (pgs.ID == pl.ID)
                                {
                                    pgs.StatoPF = StatoEnum.Panchina;
                                    break;
                                }
                            }
                        }
                    }
                    pos += 3;
                    dati = TestoHtmlClearList(campi[pos]);
                    if (dati.Count > 0)
                    {
                        Player pl = GetPlayer(dati[0], FuoriSquadra);
                        if (pl != null)
                        {
                            pl.StatoPF = StatoEnum.Panchina;
                            foreach (Player pgs in VG.Team.Players)
                            {
                                if (pgs.ID == pl.ID)
                                {
                                    pgs.StatoPF = StatoEnum.Panchina;
                                    break;
                                }
                            }
                        }
                    }
                    pos++;
                    // Breaking leaves pos on the piece that holds the marker, and the absentee
                    // scan below reads that same piece.
                    if (campi[pos].ToUpper().Contains("ALTRI GIOCATORI"))
                    {
                        break;
                    }
                    pos++;
                    if (campi[pos].ToUpper().Contains("ALTRI GIOCATORI"))
                    {
                        break;
                    }
                }

                // The marker piece holds the absentee lists as a run of headings and names,
                // scanned from text index 2. Items before any heading count as SQUALIFICATI,
                // because sp starts there.
                dati = TestoHtmlClearList(campi[pos]);
                StatoEnumPF sp = StatoEnumPF.SQUALIFICATI;
                pos2 = 2;
                string squadra = CasaSquadra;
                bool huf = false;
                // Headings only switch the mode, and each name is handled by the current mode.
                // INDISPONIBILI consumes the name plus the next two items (pos3 += 2, then the
                // loop's ++). Names under IN DUBBIO match no case and are passed over.
                for (int pos3 = pos2; pos3 < dati.Count; pos3++)
                {
                    if (dati[pos3].Contains("SQUALIFICATI"))
                    {
                        sp = StatoEnumPF.SQUALIFICATI;
                    }
                    else if (dati[pos3].Contains("INDISPONIBILI"))
                    {
                        sp = StatoEnumPF.INDISPONIBILI;
                    }
                    else if (dati[pos3].Contains("IN DUBBIO"))
                    {
                        sp = StatoEnumPF.INDUBBIO;
                    }
                    else if (dati[pos3].Contains("DIFFIDATI"))
                    {
                        sp = StatoEnumPF.DIFFIDATI;
                    }
                    else
                    {
                        switch (sp)
                        {
                            case StatoEnumPF.SQUALIFICATI:
                                {
                                    Player pl = GetPlayer(dati[pos3], squadra);
                                    if (pl != null)
                                    {
                                        pl.StatoPF = StatoEnum.Squalificato;
                                        foreach (Player pgs in VG.Team.Players)
                                        {
                                            if (pgs.ID == pl.ID)
                                            {
                                                pgs.StatoPF = StatoEnum.Squalificato;
                                                break;
                                            }
                                        }
                                    }
                                }
                                break;
                            case StatoEnumPF.INDISPONIBILI:
                                {
                                    Player pl = GetPlayer(dati[pos3], squadra);
                                    if (pl != null)
                                    {
                                        pl.StatoPF = StatoEnum.Infortunato;
                                        foreach (Player pgs in VG.Team.Players)
                                        {
                                            if (pgs.ID == pl.ID)
                                            {
                                                pgs.StatoPF = StatoEnum.Infortunato;
                                                break;
                                            }
                                        }
                                    }
                                    pos3 += 2;
                                }
                                break;
                            // Under DIFFIDATI, items are not looked up. Example: home items,
                            // DIFFIDATI, d1 (switches to away), away headings and items,
                            // DIFFIDATI, d2 (sets huf and stops). Two items in a row under the
                            // home DIFFIDATI would already stop the scan at the second one.
                            case StatoEnumPF.DIFFIDATI:
                                if (squadra == CasaSquadra)
                                {
                                    squadra = FuoriSquadra;
                                }
                                else
                                {
                                    huf = true;
                                }
                                break;
                        }
                    }
                    // Without huf, the loop runs to the end of dati.
                    if (huf)
                    {
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Reads a ratings table into VotoGiocatore records, one per "&lt;tr" chunk after the first
        /// five, and attaches each record to the player GetPlayer finds by name and team. Every row
        /// is returned whether or not a player matched. Nothing is caught, so fewer than five
        /// chunks, or a row with fewer than 36 cells, throws.
        /// </summary>
        public static List<VotoGiocatore> PF_Voti(string testohtml)
        {
            List<VotoGiocatore> lvtg = new List<VotoGiocatore>();
            List<string> righe = new List<string>(testohtml.Split(new string[] { "<tr" }, StringSplitOptions.RemoveEmptyEntries));
            righe.RemoveRange(0, 5);

            foreach (string g in righe)
            {
                string[] campi = g.Split(new string[] { "<td" }, StringSplitOptions.RemoveEmptyEntries);

                VotoGiocatore votogiocatore = new VotoGiocatore();
                // Cell n is the n-th "<td" piece. Cell 0 is the row's own tag text before the
                // first cell and is not read.
                votogiocatore.ID = TestoHtmlClear(campi[1]);
                votogiocatore.Nome = TestoHtmlClear(campi[2]);
                votogiocatore.Ruolo1 = TestoHtmlClear(campi[3]);
                votogiocatore.Ruolo2 = TestoHtmlClear(campi[4]);
                votogiocatore.Squadra = TestoHtmlClear(campi[5]);
                votogiocatore.MinGioc = TestoHtmlClear(campi[6]);

                // Ratings pass through ControllaFormatoVoto so that at most one decimal digit is
                // kept, e.g. "6,50" becomes "6,5"; the other columns stay as cleaned text.
                votogiocatore.VotoGazza = ControllaFormatoVoto(TestoHtmlClear(campi[7]));
                votogiocatore.GazzaGolFatto = TestoHtmlClear(campi[8]);
                votogiocatore.GazzaGolSubito = TestoHtmlClear(campi[9]);
                votogiocatore.GazzaAutoGol = TestoHtmlClear(campi[10]);
                votogiocatore.GazzaAssist = TestoHtmlClear(campi[11]);

                votogiocatore.VotoCorri = ControllaFormatoVoto(TestoHtmlClear(campi[12]));
                votogiocatore.CorriGolFatto = TestoHtmlClear(campi[13]);
                votogiocatore.CorriGolSubito = TestoHtmlClear(campi[14]);
                votogiocatore.CorriAutoGol = TestoHtmlClear(campi[15]);
                votogiocatore.CorriAssist = TestoHtmlClear(campi[16]);

                votogiocatore.VotoTutto = ControllaFormatoVoto(TestoHtmlClear(campi[17]));
                votogiocatore.TuttoGolFatto = TestoHtmlClear(campi[18]);
                votogiocatore.TuttoGolSubito = TestoHtmlClear(campi[19]);
                votogiocatore.TuttoAutoGol = TestoHtmlClear(campi[20]);
                votogiocatore.TuttoAssist = TestoHtmlClear(campi[21]);

                votogiocatore.M2 = TestoHtmlClear(campi[22]);
                votogiocatore.M3 = TestoHtmlClear(campi[23]);

                votogiocatore.Amm = TestoHtmlClear(campi[24]);
                votogiocatore.Esp = TestoHtmlClear(campi[25]);

                votogiocatore.RigoreSbagliato = TestoHtmlClear(campi[28]);
                votogiocatore.RigoreParato = TestoHtmlClear(campi[29]);

                votogiocatore.FantaVotoGazza = ControllaFormatoVoto(TestoHtmlClear(campi[33]));
                votogiocatore.FantaVotoCorri = ControllaFormatoVoto(TestoHtmlClear(campi[34]));
                votogiocatore.FantaVotoTutto = ControllaFormatoVoto(TestoHtmlClear(campi[35]));

                // Only the Player returned by GetPlayer gets Voto; this method makes no separate
                // copy to VG.Team.Players.
                Player pl = GetPlayer(votogiocatore.Nome, votogiocatore.Squadra);
                if (pl != null)
                {
                    pl.Voto = votogiocatore;
                }
                lvtg.Add(votogiocatore);
            }

            return lvtg;
        }

        #region Metodi Base

        /// <summary>
        /// Returns the trimmed text pieces between tags, in order. Everything up to the first
        /// '&gt;' is dropped first, which removes the rest of the tag the caller split on. Text
        /// after the last tag is never collected, because a piece is only taken when a '&lt;'
        /// follows it. Example: "td class=a&gt;abc &lt;b&gt;10&lt;/b&gt;&lt;/td&gt;" gives ["abc",
        /// "10"], while "td&gt;xyz" gives an empty list.
        /// </summary>
        private static List<string> TestoHtmlClearList(string testo, bool removeEmptySpace = true)
        {
            List<string> lis = new List<string>();
            int k = testo.IndexOf(">");
            if (k >= 0)
            {
                testo = testo.Substring(k + 1);
            }
            int i = testo.IndexOf("<");
            while (i >= 0)
            {
                string F = testo.Remove(i).Trim();
                // With removeEmptySpace false, the empty pieces between adjacent tags are kept;
                // every call in this class uses the default true.
                if (F != "" || !removeEmptySpace)
                {
                    lis.Add(F);
                }
                testo = testo.Substring(i);
                k = testo.IndexOf(">");
                if (k >= 0)
                {
                    testo = testo.Substring(k + 1).Trim();
                }
                else
                {
                    // A '<' with no later '>' is dropped on its own so that the loop still
                    // advances.
                    testo = testo.Substring(1);
                }

                i = testo.IndexOf("<");
            }
            return lis;
        }

        /// <summary>
        /// Same scan as TestoHtmlClearList, but the pieces are joined without separators and only
        /// the result is trimmed. So "td&gt;6&lt;b&gt;,5&lt;/b&gt;&lt;/td&gt;" becomes "6,5", while
        /// text after the last tag is dropped, giving "" for "td&gt;6".
        /// </summary>
        private static string TestoHtmlClear(string testo)
        {
            string ret = "";
            int k = testo.IndexOf(">");
            if (k >= 0)
            {
                testo = testo.Substring(k + 1);
            }
            int i = testo.IndexOf("<");
            while (i >= 0)
            {
                ret += testo.Remove(i);
                testo = testo.Substring(i);
                k = testo.IndexOf(">");
                if (k >= 0)
                {
                    testo = testo.Substring(k + 1).Trim();
                }
                else
                {
                    testo = testo.Substring(1);
                }

                i = testo.IndexOf("<");
            }

            return ret.Trim();
        }

        /// <summary>
        /// Looks up the player, then sets Percentuale and StatoFG on it and on the first
        /// VG.Team.Players entry with the same ID. Returns true only when a player was found and
        /// VG.Team is not null. With a null Team, the player is still updated but false is
        /// returned, so callers go on to try single name words.
        /// </summary>
        private static bool AssegnaPerc(string nome, string squadra, string perc, StatoEnum stato)
        {
            Player pl = GetPlayer(nome, squadra);

            if (pl == null)
            {
                return false;
            }

            try
            {
                pl.Percentuale = perc;
                pl.StatoFG = stato;

                if (VG.Team != null)
                {
                    foreach (Player pgs in VG.Team.Players)
                    {
                        // Null entries in the team list are skipped.
                        if (pgs != null)
                        {
                            if (pgs.ID == pl.ID)
                            {
                                pgs.Percentuale = perc;
                                pgs.StatoFG = stato;
                                break;
                            }
                        }
                    }
                    // true is returned even when no team entry has the player's ID.
                    return true;
                }
            }
            catch (Exception ex)
            {
                help = "Perc " + ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Finds a player in ListaTutti whose Nome starts with nome, ignoring case; apostrophes are
        /// removed from nome but not from the stored names. A single match is returned directly.
        /// With several, the first whose SquadraLong equals squadra (ignoring case) wins, else the
        /// first prefix match in list order. No match gives null.
        /// </summary>
        private static Player GetPlayer(string nome, string squadra)
        {
            List<Player> list;

            list = (from p in VG.GiocatoriMan.ListaTutti where p.Nome.ToUpper().StartsWith(nome.ToUpper().Replace("'", "")) select p).ToList();

            if (list.Count == 1)
            {
                return list[0];
            }

            if (list.Count > 1)
            {
                // An empty nome is a prefix of every name, so the result then depends only on the
                // team filter and the list order.
                List<Player> list2 = (from p in VG.GiocatoriMan.ListaTutti where p.SquadraLong.ToUpper() == squadra.ToUpper() && p.Nome.ToUpper().StartsWith(nome.ToUpper().Replace("'", "")) select p).ToList();
                if (list2.Count > 0)
                {
                    return list2[0];
                }
                return list[0];
            }

            return null;
        }

        #endregion

        #region Varie Conversioni

        /// <summary>
        /// Keeps at most one character after the first comma, cutting rather than rounding: "6,75"
        /// becomes "6,7", while "6" and "6,5" are unchanged.
        /// </summary>
        private static string ControllaFormatoVoto(string voto)
        {
            string[] s = voto.Split(new char[] { ',' });
            if (s.Length > 1 && s[1].Length > 1)
            {
                s[1] = s[1].Remove(1);
            }
            return string.Join(",", s);
        }

        /// <summary>
        /// Any text containing "T" maps to RuoloEnum.T. Otherwise the whole string must be accepted
        /// by Enum.Parse, or it throws.
        /// </summary>
        private static RuoloEnum StringToRuolo(string s)
        {
            if (s.Contains("T"))
            {
                return RuoloEnum.T;
            }
            return (RuoloEnum)Enum.Parse(typeof(RuoloEnum), s);
        }
        /// <summary>
        /// For text with "(", parses what follows the first "(" after removing its last character,
        /// whatever that character is, so "X(Y)" gives "Y". Text without "(" is parsed whole.
        /// </summary>
        private static RuoloEnum StringToRuoloNoTreq(string s)
        {
            if (s.Contains("("))
            {
                s = s.Substring(s.IndexOf("(") + 1);
                s = s.Remove(s.Length - 1);
            }
            return (RuoloEnum)Enum.Parse(typeof(RuoloEnum), s);
        }

        #endregion
    }
}
