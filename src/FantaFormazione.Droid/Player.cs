/*
 * Holds one footballer's data: identity, team, value, role, lineup position, captaincy, three
 * status fields, the vote and statistics. The statistics are all kept as display strings, so
 * nothing here computes with them. ValPerc, SquadraLong and SquadraImage derive their values from
 * the stored fields on each read.
 */
namespace FantaFormazione
{
    public class Player
    {
        public int ID;
        public string Nome = "";
        public EnumSquadre Squadra;
        public int Valore;
        public RuoloEnum Ruolo;
        /// <summary>
        /// Posizione is the place the user set. CalcPosiz is the place the score calculation gives
        /// the player: the tests show a bench player brought in gets T there while his Posizione
        /// stays P2.
        /// </summary>
        public PosizioneEnum Posizione = PosizioneEnum.F;
        public PosizioneEnum CalcPosiz = PosizioneEnum.F;
        public CAPEnum Cap = CAPEnum.NONE;

        public StatoEnum StatoFG = StatoEnum.Altro;
        public StatoEnum StatoGdS = StatoEnum.Altro;
        public StatoEnum StatoPF = StatoEnum.Altro;
        public bool InDubbio;
        public string Percentuale = "";

        public bool IsMine;
        public bool IsTitolo;
        public bool IsTrequartista;
        public bool IsEntrato;
        public bool IsUscito;

        public VotoGiocatore Voto = new VotoGiocatore();

        //Statistiche
        public string PartiteGiocate = "", PartiteTitolare = "";
        public string QuotazioneIniziale = "", QuotazioneFinale = "", QuotazioneDiff = "";
        public string MediaVotoGazza = "", MediaVotoCorri = "", MediaVotoTutto = "";
        public string FantaMediaVotoGazza = "", FantaMediaVotoCorri = "", FantaMediaVotoTutto = "";
        public string GolSubiti = "", GolFatti = "", Autogol = "", Assist = "";
        public string Ammonizioni = "", Espulsioni = "";
        public string RigoriSbagliati = "", RigoriParati = "", RigoriTrasformati = "", RigoriSubiti = "";

        public Player()
        {
        }

        public Player(int id, RuoloEnum ruolo)
        {
            ID = id;
            Ruolo = ruolo;
        }

        public int ValPerc
        {
            get
            {
                int i = 0;
                // TryParse leaves i at 0 on failure. So "75 %" gives 75, but "60.5%" or an empty
                // string gives 0.
                int.TryParse(Percentuale.Replace("%", "").Trim(), out i);
                return i;
            }
        }

        public string SquadraLong
        {
            get { return VG.GetSquadraLong(Squadra); }
        }

        public int SquadraImage
        {
            // Looks up a Resource.Drawable field with the same name as the enum value, so every
            // EnumSquadre name needs a drawable named exactly like it.
            get { return (int)typeof(Resource.Drawable).GetField(Squadra.ToString()).GetValue(null); }
        }
    }
}
