/*
 * Downloads web pages through one shared WebClient, hands the HTML to the Decodifica parsers and
 * stores the results in the static VG state. The constructor appends the current season to the
 * statistics URL, so it has to run before UpdateLista. UpdateProbFormaz fetches three
 * probable-lineup pages in turn, reports progress through status and takes the first match's
 * kickoff from the first decoded fixture. UpdateVoti rebuilds the ratings URLs for the current
 * matchday and falls back from official to unofficial ratings.
 */
using System;
using System.Collections.Generic;
using System.Net;

using FantaFormazione;
using FantaFormazione.Droid;

namespace FantaFormazione.Droid
{
    class InfoWebClass
    {
        /// <summary>
        /// A single client serves every download, and each method uses it for one request after
        /// another.
        /// </summary>
        private WebClient client;
        private string urlFN_Stat = "http://www.gazzetta.it/calcio/fantanews/statistiche/serie-a-";
        private string urlFG_ProbFormaz = "https://www.fantagazzetta.com/probabili-formazioni-serie-a";
        private string urlFN_ProbFormaz = "http://www.gazzetta.it/Calcio/prob_form/";
        private string urlPF_ProbFormaz = "https://www.pianetafantacalcio.it/Serie-A-Probabili-Tutte.asp";
        private string urlPF_VotiALI = "https://www.pianetafantacalcio.it/Voti-Ufficiali-Excel.asp?giornataScelta=1&searchBonus=";
        private string urlPF_VotiOSI = "https://www.pianetafantacalcio.it/Voti-Ufficiosi-Excel.asp?giornataScelta=1&searchBonus=";
        /// <summary>
        /// Progress or error text set by UpdateProbFormaz; it starts empty and keeps its last value
        /// between calls.
        /// </summary>
        public string status = "";

        public InfoWebClass()
        {
            client = new System.Net.WebClient();
            string SStart;
            // Builds the season label. From July to December it is the current year Y plus "-" and
            // the two-digit Y+1. From January to June it is Y-1 plus "-" and the two-digit Y. Both
            // halves of one season therefore produce the same label.
            if (DateTime.Now.Month > 6) SStart = (DateTime.Now.Year).ToString() + "-" + (DateTime.Now.AddYears(1)).ToString("yy"); else SStart = (DateTime.Now.AddYears(-1)).Year.ToString() + "-" + (DateTime.Now).ToString("yy");
            urlFN_Stat = urlFN_Stat + SStart + "/";
        }

        /// <summary>
        /// Scarica le statistiche dal web e aggiorna la lista di tutti i giocatori
        /// </summary>
        public bool UpdateLista(ref string err)
        {
            // err is cleared first so that a success leaves no old message; ListaTutti is replaced
            // only after both the download and the decoding succeed.
            err = "";
            try
            {
                string html = client.DownloadString(urlFN_Stat);
                VG.GiocatoriMan.ListaTutti = Decodifica.FN_Stat(html);
                return true;
            }
            catch (Exception EE)
            {
                err = EE.Message;
            }
            return false;
        }

        public bool UpdateProbFormaz(bool soloFG, ref string err)
        {
            err = "";
            try
            {
                status = "Caricamento 20%...";
                string html = client.DownloadString(urlFG_ProbFormaz);
                VG.IncontriLista = Decodifica.FG_ProbFormaz(html);
                if (VG.IncontriLista.Count > 0)
                {
                    status = "Caricamento 40%...";
                    try
                    {
                        //risalgo all'orario del primo anticipo
                        string[] dt = VG.IncontriLista[0].Casa.DataOra.Split(' ');
                        // Tokens are read by position: index 1 is the day, index 2 the Italian
                        // month name and index 4 a time whose hour comes before the colon. The
                        // tokens [x, 12, Ottobre, x, 18:30] give 12 October, 18:00, in the current
                        // year, so the minutes are dropped.
                        if (dt.Length > 4)
                        {
                            int ora = ((int.Parse(dt[4].Trim().Split(':')[0])));
                            int mese = 1;
                            switch (dt[2].Trim().ToUpper())
                            {
                                case "GENNAIO": mese = 1; break;
                                case "FEBBRAIO": mese = 2; break;
                                case "MARZO": mese = 3; break;
                                case "APRILE": mese = 4; break;
                                case "MAGGIO": mese = 5; break;
                                case "GIUGNO": mese = 6; break;
                                case "LUGLIO": mese = 7; break;
                                case "AGOSTO": mese = 8; break;
                                case "SETTEMBRE": mese = 9; break;
                                case "OTTOBRE": mese = 10; break;
                                case "NOVEMBRE": mese = 11; break;
                                case "DICEMBRE": mese = 12; break;
                            }
                            VG.CalendarioMan.DataOraPrimoAnticipo = new DateTime(DateTime.Now.Year, mese, int.Parse(dt[1].Trim()), ora, 0, 0);
                            // A kickoff that is already in the past is moved to next year, which
                            // covers fixtures listed across the year change.
                            if (VG.CalendarioMan.DataOraPrimoAnticipo < DateTime.Now) { VG.CalendarioMan.DataOraPrimoAnticipo = VG.CalendarioMan.DataOraPrimoAnticipo.AddYears(1); }
                        }
                    }
                    catch (Exception EEE)
                    {
                        status = "Error: " + EEE.Message;
                    }
                }
                status = "Caricamento 60%...";
                html = client.DownloadString(urlFN_ProbFormaz);
                Decodifica.FN_ProbFormaz(html);
                status = "Caricamento 80%...";
                html = client.DownloadString(urlPF_ProbFormaz);
                Decodifica.PF_ProbFormaz(html);
                
                status = "Caricamento 100%";
                return true;
            }
            catch (Exception EE)
            {
                // A failure in any of the three downloads or decoders returns false, and status
                // then also carries Decodifica.help.
                err = EE.Message;
                status = "Error: " + EE.Message + " Help " + Decodifica.help;
            }
            return false;
        }
        
        public List<VotoGiocatore> UpdateVoti(VotoEnum votoenum)
        {
            List<VotoGiocatore> Ret = new List<VotoGiocatore>();
            urlPF_VotiOSI = "https://www.pianetafantacalcio.it/Voti-Ufficiosi-Excel.asp?giornataScelta=" + VG.CalendarioMan.GetNumeroGiornataVoti2() + "&searchBonus=" + (int)votoenum;
            urlPF_VotiALI = "https://www.pianetafantacalcio.it/Voti-Ufficiali-Excel.asp?giornataScelta=" + VG.CalendarioMan.GetNumeroGiornataVoti2() + "&searchBonus=" + (int)votoenum;
            try
            {
                // Official ratings are tried first; the unofficial page is fetched only when the
                // official one yields null or an empty list.
                Ret = Decodifica.PF_Voti(client.DownloadString(urlPF_VotiALI));
                if (Ret == null || Ret.Count == 0)
                {
                    Ret = Decodifica.PF_Voti(client.DownloadString(urlPF_VotiOSI));
                }
            }
            catch
            {
            }
            // Exceptions are swallowed. If the first download fails, the initial empty list is
            // returned; if only the fallback fails, the official result is returned as it was.
            return Ret;
        }
    }
}
