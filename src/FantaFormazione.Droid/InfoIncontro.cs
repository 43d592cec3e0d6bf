/*
 * Pairs home and away team info for one match, with Indice left at -1 until set.
 */
using System.Collections.Generic;

namespace FantaFormazione
{
    class InfoIncontro
    {
        public InfoSquadra Casa;
        public InfoSquadra Fuori;
        public int Indice;
        public InfoIncontro()
        {
            Casa = new InfoSquadra();
            Fuori = new InfoSquadra();
            Indice = -1;
        }

        public override string ToString()
        {
            try
            {
                // Cuts each name to three letters, so "Alpha" and "Beta" give "Alp - Bet"; a name
                // too short for Remove(3) ends in the catch and gives "-".
                return Casa.Nome.Remove(3) + " - " + Fuori.Nome.Remove(3);
            }
            catch
            {
                return "-";
            }
        }
    }
}
