/*
 * Downloads pages from the RAI Televideo web service: text pages to count subpages and to read the
 * league table, and PNG images of pages. The image methods share static progress fields. They
 * reset these at the start, update them per download and end by setting ProgressFinito true, so
 * another part of the app can poll them while a download runs. Results go into the static fields
 * ImmaginePagina, Immagini206 and Immagini220, each with a flag set when its method finishes. The
 * overload taking a subpage count instead returns its own list and touches no shared state.
 */
using RDWebSocket;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PCLStorage;
using Android.Graphics;

namespace FantaFormazione
{
    class TelevideoRAI
    {
        static string UrlTestoBase = "http://www.televideo.rai.it/televideo/pub/solotesto.jsp?regione=&pagina=";
        static string UrlTestoNumSottopag = "http://www.televideo.rai.it/televideo/pub/catturaSottopagine.jsp?pagina=";
        static string UrlImageBase = "http://www.servizitelevideo.rai.it/televideo/pub/tt4web/Nazionale/16_9_page-"; //NAZIONALE

        public static TvTipoPagina TipoPagina = TvTipoPagina.None;
        public static byte[] ImmaginePagina; //Per impostazione stampa
        public static Boolean RicPagina = false; //Richiesta pagina davanti (Attenzione uso immagine 16_9)
        public static List<byte[]> Immagini206 = new List<byte[]>(); //Per impostazione stampa
        public static Boolean Ric206 = false; //206 pagina classifica : in questa app usiamo il 220
        public static List<byte[]> Immagini220 = new List<byte[]>(); //Per impostazione stampa
        public static Boolean Ric220 = false; //220 pagina classifica videogare (ha sottopagine)
        //Variabili ausiliarie per download ciclico
        public static int ProgressMax = 1;
        public static int ProgressRun = 0;
        public static string ProgressMess = "";
        public static Boolean ProgressFinito = false;

        /// <summary>
        /// Funziona solo per la scelta "Nazionale"
        /// anzichè andare a caso a cercare le pagine, proviamo con il testo pagina per stabilire il numero delle immagini...
        /// </summary>
        public static async Task<int> GetNumSottoPagine(int pagina)
        {
            string strhtm = await RDWeb.DownloadString(UrlTestoNumSottopag + pagina);
            int i = 1, cpos = 0;
            do
            {
                // Looks for the marker of subpage i of this page, counting up from 1; each hit
                // cuts the text at the match so the next search starts there.
                cpos = strhtm.IndexOf("pagina <b>" + pagina + "/" + i.ToString() + "</b><br>");
                if (cpos >= 0)
                {
                    i++;
                    strhtm = strhtm.Substring(cpos); //taglio da qui
                }
            } while (cpos >= 0);
            // Returns the number of consecutive markers found: with markers for 1 and 2 but not 3,
            // the loop ends with i at 3 and returns 2; no marker at all gives 0.
            return i - 1;
        }

        public static async Task GetImage(int pagina)
        {
            RicPagina = false;
            ProgressFinito = false;
            ProgressRun = 0;
            ProgressMax = 1;
            //
            ProgressMess = "Caricamento Informazioni...";
            // Progress goes from 0 of 1 to 1 of 2 here and reaches 2 of 2 only if the download
            // succeeds.
            ProgressMax++;
            ProgressRun++;
            string img = UrlImageBase + pagina.ToString();
            img += ".png";
            try
            {
                ProgressMess = "Download immagine";
                ImmaginePagina = await RDWeb.DownloadData(img);
                ProgressRun++;
            }
            catch (Exception ee)
            {
                if (ee.Message.ToUpper().Contains("OUTOFMEMORY"))
                {
                    ProgressMess = "OutOfMemory";
                }
                else
                {
                    ProgressMess = "PageNotFound";
                }
            }
            // Set even after a failed download; only ProgressMess, "OutOfMemory" or
            // "PageNotFound", tells a failure apart.
            RicPagina = true;
            ProgressFinito = true;
        }

        public static async Task GetImages(int pagina)
        {
            ProgressFinito = false;
            ProgressRun = 0;
            ProgressMax = 1;
            ProgressMess = "Caricamento Informazioni...";
            int numSottoPag = await GetNumSottoPagine(pagina);
            // One step for the subpage count plus one per subpage: with 3 subpages ProgressMax is
            // 4, and ProgressRun reaches 4 only if every download works.
            ProgressMax = ProgressMax + numSottoPag;
            ProgressRun++;
            Immagini206 = new List<byte[]>();
            for (int i = 1; i <= numSottoPag; i++)
            {
                string img = UrlImageBase + pagina.ToString();
                // The first subpage has no suffix; later ones add ".2", ".3" and so on before
                // ".png".
                if (i > 1)
                {
                    img += "." + i.ToString();
                }
                img += ".png";
                try
                {
                    ProgressMess = "Download immagine " + i + " di " + numSottoPag;
                    byte[] bff = await RDWeb.DownloadData(img);
                    Immagini206.Add(bff);
                    ProgressRun++;
                }
                catch (Exception ee)
                {
                    // A failed subpage is skipped without advancing ProgressRun, so Immagini206
                    // can hold fewer images than there are subpages.
                    if (ee.Message.ToUpper().Contains("OUTOFMEMORY"))
                    {
                        ProgressMess = "OutOfMemory";
                        continue;
                    }
                    else
                    {
                        ProgressMess = "PageNotFound";
                    }
                }
            }
            Ric206 = true;
            ProgressFinito = true;
        }

        public static async Task<List<byte[]>> GetImages(int pagina, int numsott)
        {
            List<byte[]> immagini = new List<byte[]>();
            for (int i = 1; i <= numsott; i++)
            {
                string img = UrlImageBase + pagina.ToString();
                if (i > 1)
                {
                    img += "." + i.ToString();
                }
                img += ".png";
                try
                {
                    byte[] bff = await RDWeb.DownloadData(img);
                    immagini.Add(bff);
                }
                catch
                {
                    // Stops at the first failed download and returns the images fetched before it.
                    break;
                }
            }
            return immagini;
        }

        public static async Task GetImages(List<int> pagine)
        {
            ProgressFinito = false;
            ProgressRun = 0;
            ProgressMax = 1;
            ProgressMess = "Caricamento Informazioni...";
            // One progress step per listed page; each page is fetched by its unsuffixed image
            // name, as for subpage 1 above.
            ProgressMax = ProgressMax + pagine.Count;
            ProgressRun++;
            Immagini220 = new List<byte[]>();
            for (int i = 0; i < pagine.Count; i++)
            {
                string img = UrlImageBase + pagine[i] + ".png";
                try
                {
                    ProgressMess = "Download immagine " + (i + 1) + " di " + pagine.Count;
                    byte[] bff = await RDWeb.DownloadData(img);
                    Immagini220.Add(bff);
                    ProgressRun++;
                }
                catch (Exception ee)
                {
                    // As in GetImages(int), a failed page is skipped, so Immagini220 may end up
                    // shorter than pagine.
                    if (ee.Message.ToUpper().Contains("OUTOFMEMORY"))
                    {
                        ProgressMess = "OutOfMemory";
                        continue;
                    }
                    else
                    {
                        ProgressMess = "PageNotFound";
                    }
                }
            }
            Ric220 = true;
            ProgressFinito = true;
        }

        public static async Task<List<ClassificaSquadra>> GetClassifica()
        {
            List<ClassificaSquadra> classifica = new List<ClassificaSquadra>();
            string html = await RDWeb.DownloadString(UrlTestoBase + (int)TvTipoPagina.Classifica);
            //
            string Separatore = "SOLOTESTO PAGINA E SOTTOPAGINA";
            // Keeps the text between the first and second occurrence of the separator.
            string risu = html.Substring(html.IndexOf(Separatore) + Separatore.Length);
            risu = risu.Remove(risu.IndexOf(Separatore));
            //
            string[] linee = risu.Split(new Char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // The table starts on the line after the header starting with "punti"; without one, it
            // starts at the first line from index 1 on that does not start with '<'.
            int offset = -1;
            for (int i = 0; i < linee.Length; i++)
            {
                if (linee[i].Trim().StartsWith("punti"))
                {
                    offset = i + 1;
                    break;
                }
            }
            if (offset < 0)
            {
                for (int i = 1; i < linee.Length; i++)
                {
                    if (!linee[i].Trim().StartsWith("<"))
                    {
                        offset = i;
                        break;
                    }
                }
            }
            if (offset >= 0)
            {
                string[] linee20 = new string[20];
                // Needs at least 20 lines from offset on, otherwise Array.Copy throws; exactly 20
                // rows are read.
                Array.Copy(linee, offset, linee20, 0, 20);
                //
                int k = 0;
                foreach (string idx in linee20)
                {
                    string[] elem = idx.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    k++;
                    var sq = new ClassificaSquadra();
                    // Posizione follows line order, 1 to 20, whether or not the line parses.
                    sq.Posizione = k;
                    // A row needs at least seven space-separated fields: "XXX 50 16 2 1 40 10"
                    // gives the team from GetEnumSquadra("XXX"), 50 points, 16 won, 2 drawn, 1
                    // lost, 40 scored and 10 conceded. Shorter rows keep default values except
                    // Posizione, and a non-numeric field makes int.Parse throw.
                    if (elem.Length > 6)
                    {
                        sq.Squadra = VG.GiocatoriMan.GetEnumSquadra(elem[0]);
                        sq.Punti = int.Parse(elem[1]);
                        sq.Vinte = int.Parse(elem[2]);
                        sq.Pari = int.Parse(elem[3]);
                        sq.Perse = int.Parse(elem[4]);
                        sq.GolFatti = int.Parse(elem[5]);
                        sq.GolSubiti = int.Parse(elem[6]);
                    }
                    classifica.Add(sq);
                }
            }
            return classifica;
        }
    }
}
