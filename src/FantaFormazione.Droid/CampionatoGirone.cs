/*
 * Builds a round-robin fixture list from a list of team names and stores it as numbered matchdays.
 * Crea copies and shuffles the names, adding a rest placeholder when the count is odd, then passes
 * the array to AlgoritmoDiBerger. That method fills Giornate with CampionatoGiornata objects that
 * hold CampionatoPartita pairings. The first leg pairs each team once with every other team, and
 * when Tipo is AndataRitorno a second leg repeats those pairings with the venues swapped.
 */
using System;
using System.Collections.Generic;

namespace FantaFormazione
{
    public class CampionatoGirone
    {
        public int Numero;
        /// <summary>
        /// Only AndataRitorno adds the return leg; any other value produces just nDays matchdays.
        /// </summary>
        public GironeEnum Tipo = GironeEnum.AndataRitorno;
        public List<CampionatoGiornata> Giornate = new List<CampionatoGiornata>();

        /// <summary>
        /// Clears any existing calendar first, and copies the caller's list so that list is left
        /// unchanged. An odd count such as 5 becomes 6 with "_Riposo_", which then takes part in
        /// the pairings like an ordinary team. Empty input leaves Giornate empty.
        /// </summary>
        public void Crea(List<string> squadre)
        {
            // nuovo calendario
            Giornate.Clear();
            squadre = new List<string>(squadre);

            // se il numero di squadre è dispari, ne aggiunge una come riposo
            if ((squadre.Count % 2) > 0) squadre.Add("_Riposo_");

            // randomizza le squadre
            List<string> squadrec = new List<string>();
            // The seed is the millisecond part of the clock, so calls made in the same millisecond
            // produce the same order.
            Random r = new Random(DateTime.Now.Millisecond);
            int o = 0;
            while (squadre.Count > 1)
            {
                // Next excludes its upper bound, so o runs from 1 to Count and o - 1 is always a
                // valid index. Each pick is removed, so every name is moved exactly once.
                o = r.Next(1, squadre.Count + 1);
                squadrec.Add(squadre[o - 1]);
                squadre.RemoveAt(o - 1);
            }
            if (squadre.Count > 0) squadrec.Add(squadre[0]);

            // struttura un calendario secondo l'algoritmo di Berger
            AlgoritmoDiBerger(squadrec.ToArray(), Tipo);
        }
        /// <summary>
        /// Appends to Giornate without clearing it and numbers days from 1. It expects an array of
        /// even length.
        /// </summary>
        public void AlgoritmoDiBerger(string[] squadre, GironeEnum tipo)
        {
            // algoritmo di sorteggio di Berger
            int nTeams = squadre.Length;
            int nDays = nTeams - 1;

            // homeTeams gets the first half and awayTeams the second half reversed, so A,B,C,D
            // gives home [A,B] and away [D,C].
            string[] homeTeams = new string[nTeams / 2];
            string[] awayTeams = new string[nTeams / 2];

            for (int i = 0; i < (nTeams / 2); i++)
            {
                homeTeams[i] = squadre[i];
                awayTeams[i] = squadre[nTeams - 1 - i];
            }
            // creazione calendario andata: prima partita
            for (int rev = 0; rev < nDays; rev++)
            {
                CampionatoGiornata g = new CampionatoGiornata();
                g.Numero = rev + 1;

                // Switching the hosting side on alternate days balances home and away games; in
                // the example, day 1 gives D-A and C-B.
                if (rev % 2 == 0)
                {
                    for (int p0 = 0; p0 < nTeams / 2; p0++)
                    {
                        CampionatoPartita partita = new CampionatoPartita();
                        partita.SquadraCasa = awayTeams[p0];
                        partita.SquadraTrasferta = homeTeams[p0];
                        g.Partite.Add(partita);
                    }
                }
                else
                {
                    for (int p0 = 0; p0 < nTeams / 2; p0++)
                    {
                        CampionatoPartita partita = new CampionatoPartita();
                        partita.SquadraCasa = homeTeams[p0];
                        partita.SquadraTrasferta = awayTeams[p0];
                        g.Partite.Add(partita);
                    }
                }
                // homeTeams[0] stays fixed while the other teams turn one place around a circle.
                // In the example, home [A,C] and away [B,D] give day 2 A-B and C-D, then day 3 C-A
                // and B-D. With two teams there is nothing to rotate.
                if (homeTeams.Length > 1)
                {
                    string tempHome = homeTeams[0];
                    string tempAway = awayTeams[awayTeams.Length - 1];
                    awayTeams = shiftRight(awayTeams, homeTeams[1]);
                    homeTeams = shiftLeft(homeTeams, tempAway);
                    homeTeams[0] = tempHome;
                }
                Giornate.Add(g);
            }
            // creazione calendario ritorno: seconda partita
            if (tipo == GironeEnum.AndataRitorno)
            {
                // After nDays rotations the moving teams are back in their starting places, so
                // each return day repeats the matching first-leg day with host and guest swapped
                // (day 4 is A-D, B-C), numbered from nDays + 1.
                for (int rev = 0; rev < nDays; rev++)
                {
                    CampionatoGiornata g = new CampionatoGiornata();
                    g.Numero = rev + nDays + 1;

                    if ((rev % 2 == 0))
                    {
                        for (int p0 = 0; p0 < nTeams / 2; p0++)
                        {
                            CampionatoPartita partita = new CampionatoPartita();
                            partita.SquadraCasa = homeTeams[p0];
                            partita.SquadraTrasferta = awayTeams[p0];
                            g.Partite.Add(partita);
                        }
                    }
                    else
                    {
                        for (int p0 = 0; p0 < nTeams / 2; p0++)
                        {
                            CampionatoPartita partita = new CampionatoPartita();
                            partita.SquadraCasa = awayTeams[p0];
                            partita.SquadraTrasferta = homeTeams[p0];
                            g.Partite.Add(partita);
                        }
                    }
                    if (homeTeams.Length > 1)
                    {
                        string tempHome = homeTeams[0];
                        string tempAway = awayTeams[awayTeams.Length - 1];
                        awayTeams = shiftRight(awayTeams, homeTeams[1]);
                        homeTeams = shiftLeft(homeTeams, tempAway);
                        homeTeams[0] = tempHome;
                    }
                    Giornate.Add(g);
                }
            }
        }


        /// <summary>
        /// Drops the first element, appends newInsertedValue and returns a new array. It is only
        /// called here with arrays longer than 1.
        /// </summary>
        private string[] shiftLeft(string[] data, string newInsertedValue)
        {
            string[] result = new string[data.Length];
            for (int i1 = 0; i1 < (data.Length - 1); i1++)
                result[i1] = data[i1 + 1];

            result[data.Length - 1] = newInsertedValue;

            return result;
        }
        /// <summary>
        /// Drops the last element, puts newInsertedValue in front and returns a new array.
        /// </summary>
        private string[] shiftRight(string[] data, string newInsertedValue)
        {
            string[] result = new string[data.Length];

            for (int i1 = 1; i1 < data.Length; i1++)
                result[i1] = data[i1 - 1];

            result[0] = newInsertedValue;

            return result;
        }
    }


    public class CampionatoGiornata
    {
        public int Numero;
        public List<CampionatoSquadra> Squadre = new List<CampionatoSquadra>();
        public List<CampionatoPartita> Partite = new List<CampionatoPartita>();

        public override string ToString()
        {
            // Pads to two digits, so 5 shows as "05".
            return Numero.ToString("00");
        }


    }

    public class CampionatoPartita
    {
        public string SquadraCasa = "",
              SquadraTrasferta = "";
        public bool Riposa;

        public override string ToString()
        {
            // The calendar code above never sets Riposa, so its rest matches print as ordinary
            // pairs that include "_Riposo_".
            if (Riposa) return SquadraCasa + "(riposo)";
            else return SquadraCasa + " - " + SquadraTrasferta;
        }

    }

    public class CampionatoSquadra
    {
        public string Nome = "";
        public int PunteggioSett;
        public int GolFattiSett;
        public int GolSubitiSett;
        public int PosClassificaSett;
        public int PunteggioTot;
        public int GolFattiTot;
        public int GolSubitiTot;
        public int PosClassificaTot;

        public List<string> SquadreSorteggiate = new List<string>();

    }
}
