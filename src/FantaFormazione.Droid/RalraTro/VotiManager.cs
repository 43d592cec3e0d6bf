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
            url += UrlVotoFiltroGiocatore + giocatore;
            url += UrlVotoFiltroSquadra + squadra;
            url += UrlVotoFiltroRuolo + ruolo;
            url += UrlVotoFiltroGiornata + giornata;

 
             html = await RDWebSocket.RDWeb.DownloadString(url);
            
            VotoGiocatore vg = new VotoGiocatore();
            string splitstring = "</td><td align=center height=20";
            List<string> pippo = new List<string>();
            pippo.AddRange(html.Split(new string[] { splitstring }, StringSplitOptions.RemoveEmptyEntries));
            pippo.RemoveRange(0, Math.Min(2, pippo.Count));
            for (int i = 0; i < pippo.Count; i++)
            {
                int j = pippo[i].IndexOf('>');
                if (j >= 0)
                    pippo[i] = pippo[i].Substring(j + 1);
                j = pippo[i].IndexOf('<');
                if (j >= 0)
                    pippo[i] = pippo[i].Remove(j);
                pippo[i] = pippo[i].Trim();
            }

            if (pippo.Count > 0)
                vg.VotoGazza = pippo[0];
            if (pippo.Count > 1)
                vg.GazzaGolFatto = pippo[1];
            if (pippo.Count > 2)
                vg.GazzaGolSubito = pippo[2];
            if (pippo.Count > 3)
                vg.GazzaAutoGol = pippo[3];
            if (pippo.Count > 4)
                vg.GazzaAssist = pippo[4];
            if (pippo.Count > 5)
                vg.VotoCorri = pippo[5];
            if (pippo.Count > 6)
                vg.CorriGolFatto = pippo[6];
            if (pippo.Count > 7)
                vg.CorriGolSubito = pippo[7];
            if (pippo.Count > 8)
                vg.CorriAutoGol = pippo[8];
            if (pippo.Count > 9)
                vg.CorriAssist = pippo[9];
            if (pippo.Count > 10)
                vg.VotoTutto = pippo[10];
            if (pippo.Count > 11)
                vg.TuttoGolFatto = pippo[11];
            if (pippo.Count > 12)
                vg.TuttoGolSubito = pippo[12];
            if (pippo.Count > 13)
                vg.TuttoAutoGol = pippo[13];
            if (pippo.Count > 14)
                vg.TuttoAssist = pippo[14];
            if (pippo.Count > 17)
                vg.Amm = pippo[17];
            if (pippo.Count > 18)
                vg.Esp = pippo[18];
            if (pippo.Count > 21)
                vg.RigoreSbagliato = pippo[21];
            if (pippo.Count > 22)
                vg.RigoreParato = pippo[22];
            if (pippo.Count > 26)
                vg.FantaVotoGazza = pippo[26];
            if (pippo.Count > 27)
                vg.FantaVotoCorri = pippo[27];
            if (pippo.Count > 28)
                vg.FantaVotoTutto = pippo[28];


            return vg;
        }
    }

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
