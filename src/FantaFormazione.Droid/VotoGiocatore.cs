/*
 * Holds one player's data and match statistics as strings, all empty by default, with Amm and Esp
 * also readable as numbers.
 */
namespace FantaFormazione
{
    public class VotoGiocatore
    {
        //Dal server
        public string ID = "";
        public string Nome = "";
        public string Ruolo1 = "";
        public string Ruolo2 = "";
        public string Squadra = "";

        public string MinGioc = "";
        public string GazzaGolFatto = "", GazzaGolSubito = "", GazzaAutoGol = "", GazzaAssist = "";
        public string CorriGolFatto = "", CorriGolSubito = "", CorriAutoGol = "", CorriAssist = "";
        public string TuttoGolFatto = "", TuttoGolSubito = "", TuttoAutoGol = "", TuttoAssist = "";
        public string RigoreParato = "", RigoreSbagliato = "", M2 = "", M3 = "", Amm = "", Esp = "";
        public string VotoGazza = "", VotoCorri = "", VotoTutto = "", FantaVotoGazza = "", FantaVotoCorri = "", FantaVotoTutto = "";

        public int NumAmm
        {
            get
            {
                int i = 0;
                // TryParse leaves 0 when the text is not a number, so "" gives 0 and "1" gives 1;
                // NumEsp works the same way on Esp.
                int.TryParse(Amm, out i);
                return i;
            }
        }
        public int NumEsp
        {
            get
            {
                int i = 0;
                int.TryParse(Esp, out i);
                return i;
            }
        }

        /// <summary>
        /// Posizione starts as PosizioneEnum.F for every new instance.
        /// </summary>
        public PosizioneEnum Posizione = PosizioneEnum.F;

        public VotoGiocatore()
        {
        }

    }
}
