/*
 * Holds text details for one team in a match, with every field starting empty, and reformats its
 * underscore-separated date-time string for display.
 */
using System;

namespace FantaFormazione
{
    class InfoSquadra
    {
        public string Nome;
        public string Modulo;
        public string DataOra;
        public string Info;
        public string Squalificati;
        public string Indisponibili;
        public string InDubbio;
        public string Ballottaggi;
        public string Diffidati;

        public InfoSquadra()
        {
            Nome = "";
            Modulo = "";
            DataOra = "";
            Info = "";
            Squalificati = "";
            Indisponibili= "";
            InDubbio = "";
            Ballottaggi = "";
            Diffidati = "";
        }

        public string DataOraLong
        {
            get
            {
                string ret = DataOra;
                if (DataOra != "")
                {
                    string[] ss = DataOra.Split(new char[] { '_' });
                    // Needs at least five '_'-separated parts and uses only the first five:
                    // "a_b_c_d_e" gives "a/b/c d:e"; an empty or shorter value is returned as
                    // stored.
                    if (ss.Length > 4)
                    {
                        ret = ss[0] + "/" + ss[1] + "/" + ss[2] + " " + ss[3] + ":" + ss[4];
                    }
                }
                return ret;
            }
        }
    }
}
