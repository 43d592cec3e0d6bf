/*
 * Downloads one player's vote table as HTML and reads it into a VotoGiocatore by cutting the page
 * at a fixed cell marker. GetVoti builds a query from player, team, role and matchday, fetches it
 * through RDWeb.DownloadString, and copies cells into the fields by position. Any field whose cell
 * is missing keeps its empty default.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RalraTro
{
    class VotiManager
    {
        static string UrlVotiUfficiosiBase = "http://www.pianetafantacalcio.it/Voti_UfficiosiTuttiExcel.asp?giornataScelta=";
        static string UrlVotiUfficialiBase = "http://www.pianetafantacalcio.it/Voti_UfficialiTuttiExcel.asp?giornataScelta=";

        static string UrlVotoUfficialeBase = "http://www.pianetafantacalcio.it/Voti_UfficialiTuttiExcel.asp?";
        static string UrlVotoUfficiosoBase = "http://www.pianetafantacalcio.it/Voti_UfficiosiTuttiExcel.asp?";

        static string UrlVotoFiltroGiocatore = "searchGiocatore=";
        static string UrlVotoFiltroSquadra = "&searchSquadre=";
        static string UrlVotoFiltroRuolo = "&searchRuolo=";
        static string UrlVotoFiltroGiornata = "&searchGiornata=";
        /// <summary>
        /// Every filter value goes into the URL exactly as given, with no escaping, so spaces or
        /// '&amp;' in a name change the query.
        /// </summary>
        public static async Task<VotoGiocatore> GetVoti(VotoTipo vt, string giocatore, string squadra, string ruolo, int giornata)
        {
            string html = "";
            string url = "";

            switch (vt)
            {
                case VotoTipo.Ufficioso:
                    url+= UrlVotoUfficiosoBase  ;
                    break;
                case VotoTipo.Ufficiale:
                    url+= UrlVotoUfficialeBase  ;
                    break;
            }
            // The filters are appended in this order, e.g. giocatore "X", squadra "Y", ruolo "P",
            // giornata 5 gives "searchGiocatore=X&searchSquadre=Y&searchRuolo=P&searchGiornata=5"
            // after the base.
            url += UrlVotoFiltroGiocatore + giocatore;
            url += UrlVotoFiltroSquadra + squadra;
            url += UrlVotoFiltroRuolo + ruolo;
            url += UrlVotoFiltroGiornata + giornata;

 
             html = await RDWebSocket.RDWeb.DownloadString(url);
            
            VotoGiocatore vg = new VotoGiocatore();
            // Every piece after the split starts just after this marker, so it begins with the
            // rest of a <td ...> tag.
            string splitstring = "</td><td align=center height=20";
            List<string> celle = new List<string>();
            celle.AddRange(html.Split(new string[] { splitstring }, StringSplitOptions.RemoveEmptyEntries));
            // The first two pieces come before the wanted cells and are dropped; Math.Min avoids
            // an exception when the page has fewer pieces.
            celle.RemoveRange(0, Math.Min(2, celle.Count));
            for (int i = 0; i < celle.Count; i++)
            {
                // Keeps the text between the first '>' and the next '<'. Example: "
                // width=30>6.5</td>" becomes "6.5". A piece with neither character is only
                // trimmed.
                int j = celle[i].IndexOf('>');
                if (j >= 0)
                    celle[i] = celle[i].Substring(j + 1);
                j = celle[i].IndexOf('<');
                if (j >= 0)
                    celle[i] = celle[i].Remove(j);
                celle[i] = celle[i].Trim();
            }

            // Cells are mapped by position; indexes 15, 16, 19, 20 and 23 to 25 are not copied
            // into any field.
            if (celle.Count > 0)
                vg.VotoGazza = celle[0];
            if (celle.Count > 1)
                vg.GazzaGolFatto = celle[1];
            if (celle.Count > 2)
                vg.GazzaGolSubito = celle[2];
            if (celle.Count > 3)
                vg.GazzaAutoGol = celle[3];
            if (celle.Count > 4)
                vg.GazzaAssist = celle[4];
            if (celle.Count > 5)
                vg.VotoCorri = celle[5];
            if (celle.Count > 6)
                vg.CorriGolFatto = celle[6];
            if (celle.Count > 7)
                vg.CorriGolSubito = celle[7];
            if (celle.Count > 8)
                vg.CorriAutoGol = celle[8];
            if (celle.Count > 9)
                vg.CorriAssist = celle[9];
            if (celle.Count > 10)
                vg.VotoTutto = celle[10];
            if (celle.Count > 11)
                vg.TuttoGolFatto = celle[11];
            if (celle.Count > 12)
                vg.TuttoGolSubito = celle[12];
            if (celle.Count > 13)
                vg.TuttoAutoGol = celle[13];
            if (celle.Count > 14)
                vg.TuttoAssist = celle[14];
            if (celle.Count > 17)
                vg.Amm = celle[17];
            if (celle.Count > 18)
                vg.Esp = celle[18];
            if (celle.Count > 21)
                vg.RigoreSbagliato = celle[21];
            if (celle.Count > 22)
                vg.RigoreParato = celle[22];
            if (celle.Count > 26)
                vg.FantaVotoGazza = celle[26];
            if (celle.Count > 27)
                vg.FantaVotoCorri = celle[27];
            if (celle.Count > 28)
                vg.FantaVotoTutto = celle[28];


            return vg;
        }
    }

    /// <summary>
    /// Plain holder of the parsed cells as text. Nome is never set by GetVoti, and every field
    /// defaults to "" rather than null.
    /// </summary>
    public class VotoGiocatore
    {
        public string Nome = "";
        public string GazzaGolFatto = "";
        public string GazzaGolSubito = "";
        public string GazzaAutoGol = "";
        public string GazzaAssist = "";
        public string CorriGolFatto = "";
        public string CorriGolSubito = "";
        public string CorriAutoGol = "";
        public string CorriAssist = "";
        public string TuttoGolFatto = "";
        public string TuttoGolSubito = "";
        public string TuttoAutoGol = "";
        public string TuttoAssist = "";
        public string RigoreParato = "";
        public string RigoreSbagliato = "";
        public string Amm = "";
        public string Esp = "";
        public string VotoGazza = "";
        public string VotoCorri = "";
        public string VotoTutto = "";
        public string FantaVotoGazza = "";
        public string FantaVotoCorri = "";
        public string FantaVotoTutto = "";
    }
}
