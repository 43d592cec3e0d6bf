/*
 * Turns a hard-coded fixture list into round objects and answers date-based questions about it,
 * alongside a standings row, a four-count holder and a league generator. Calendario builds its
 * rounds once, in its constructor: InitGiornate supplies raw header and match lines, LoadGiornate
 * flattens each round into one comma-separated record, and each Giornata parses that record into a
 * number, a date and Incontro pairs. Every lookup depends on the rounds staying in ascending date
 * order. CampionatoManager is separate and splits the rounds left in a season into a list of
 * CampionatoGirone groups.
 */
using System;
using System.Collections.Generic;

namespace FantaFormazione
{
    /// <summary>
    /// One team's row in a standings table: position, points, wins, draws, losses and goals scored
    /// and conceded, all kept as public fields with no checks on their values.
    /// </summary>
    public class ClassificaSquadra
    {
        public EnumSquadre Squadra;
        public int Posizione;
        public int Punti;
        public int Vinte;
        public int Pari;
        public int Perse;
        public int GolFatti;
        public int GolSubiti;

        /// <summary>
        /// Shows the enum name with the points in brackets, e.g. a team with 42 points becomes
        /// "Name (42)". The other fields are left out.
        /// </summary>
        public override string ToString()
        {
            return Squadra.ToString() + " (" + Punti.ToString() + ")";
        }
    }

    /// <summary>
    /// Plain container for four integer counts. It has no behaviour and no validation.
    /// </summary>
    public class Tattica
    {
        public int NumD;
        public int NumC;
        public int NumT;
        public int NumA;
    }

    /// <summary>
    /// Season calendar that is loaded once, when the object is created. Its lookups compare the
    /// current local date with each round's date, so their results change from day to day with no
    /// input from the caller.
    /// </summary>
    class Calendario
    {
        /// <summary>
        /// Giornate is null until LoadGiornate runs, so it has to be filled here before any of the
        /// Get methods is called.
        /// </summary>
        public Calendario()
        {
            LoadGiornate();
        }
        
        /// <summary>
        /// Rounds in source order. The lookups assume each round's date is later than the one
        /// before it, and that every round except possibly the last is followed by a later one.
        /// </summary>
        List<Giornata> Giornate;
        public DateTime DataOraPrimoAnticipo;
        public bool DataOraPrimoAnticipoOK = false;
        /// <summary>
        /// Raw fixture text: a header line "Giornata N – dd.MM.yyyy" followed by ten "Home\tAway"
        /// lines, with stray trailing tabs and spaces that LoadGiornate has to tolerate. The header
        /// must contain the word "giornata" in any letter case, and its parts must be separated by
        /// single spaces.
        /// </summary>
        private List<string> InitGiornate()
        {
            List<string> l = new List<string>();
            l.Add("Giornata 1 – 20.08.2017      ");
            l.Add("Atalanta\tRoma\t\t        ");
            l.Add("Bologna\tTorino\t\t        ");
            l.Add("Crotone\tMilan\t\t        ");
            l.Add("Inter\tFiorentina\t\t    ");
            l.Add("Juventus\tCagliari\t\t    ");
            l.Add("Lazio\tSpal\t\t        ");
            l.Add("Sampdoria\tBenevento\t\t");
            l.Add("Sassuolo\tGenoa\t\t        ");
            l.Add("Udinese\tChievo\t\t        ");
            l.Add("Verona\tNapoli\t\t        ");
            l.Add("Giornata 2 – 27.08.2017      ");
            l.Add("Benevento\tBologna\t  \t    ");
            l.Add("Chievo\tLazio\t\t        ");
            l.Add("Crotone\tVerona\t\t        ");
            l.Add("Fiorentina\tSampdoria\t\t");
            l.Add("Genoa\tJuventus\t\t    ");
            l.Add("Milan\tCagliari\t\t    ");
            l.Add("Napoli\tAtalanta\t\t    ");
            l.Add("Roma\tInter\t\t            ");
            l.Add("Spal\tUdinese\t\t            ");
            l.Add("Torino\tSassuolo\t\t    ");
            l.Add("Giornata 3 – 10.09.2017      ");
            l.Add("Atalanta\tSassuolo\t\t    ");
            l.Add("Benevento\tTorino\t\t    ");
            l.Add("Bologna\tNapoli\t\t        ");
            l.Add("Cagliari\tCrotone\t\t        ");
            l.Add("Inter\tSpal\t\t        ");
            l.Add("Juventus\tChievo\t\t        ");
            l.Add("Lazio\tMilan\t\t        ");
            l.Add("Sampdoria\tRoma\t\t    ");
            l.Add("Udinese\tGenoa\t\t        ");
            l.Add("Verona\tFiorentina\t\t    ");
            l.Add("Giornata 4 – 17.09.2017      ");
            l.Add("Chievo\tAtalanta\t\t    ");
            l.Add("Crotone\tInter\t\t        ");
            l.Add("Fiorentina\tBologna\t\t    ");
            l.Add("Genoa\tLazio\t\t        ");
            l.Add("Milan\tUdinese\t\t        ");
            l.Add("Napoli\tBenevento\t\t    ");
            l.Add("Roma\tVerona\t\t            ");
            l.Add("Sassuolo\tJuventus\t\t    ");
            l.Add("Spal\tCagliari\t\t        ");
            l.Add("Torino\tSampdoria\t\t    ");
            l.Add("Giornata 5 – 20.09.2017      ");
            l.Add("Atalanta\tCrotone\t\t        ");
            l.Add("Benevento\tRoma\t\t    ");
            l.Add("Bologna\tInter\t\t        ");
            l.Add("Cagliari\tSassuolo\t\t    ");
            l.Add("Genoa\tChievo\t\t        ");
            l.Add("Juventus\tFiorentina\t\t    ");
            l.Add("Lazio\tNapoli\t\t        ");
            l.Add("Milan\tSpal\t\t        ");
            l.Add("Udinese\tTorino\t\t        ");
            l.Add("Verona\tSampdoria\t\t    ");
            l.Add("Giornata 6 – 24.09.2017      ");
            l.Add("Cagliari\tChievo\t\t        ");
            l.Add("Crotone\tBenevento\t\t    ");
            l.Add("Fiorentina\tAtalanta\t\t");
            l.Add("Inter\tGenoa\t\t        ");
            l.Add("Juventus\tTorino\t\t        ");
            l.Add("Roma\tUdinese\t\t            ");
            l.Add("Sampdoria\tMilan\t\t    ");
            l.Add("Sassuolo\tBologna\t\t        ");
            l.Add("Spal\tNapoli\t\t            ");
            l.Add("Verona\tLazio\t\t        ");
            l.Add("Giornata 7 – 01.10.2017      ");
            l.Add("Atalanta\tJuventus\t\t    ");
            l.Add("Benevento\tInter\t\t    ");
            l.Add("Chievo\tFiorentina\t\t    ");
            l.Add("Genoa\tBologna\t\t        ");
            l.Add("Lazio\tSassuolo\t\t    ");
            l.Add("Milan\tRoma\t\t        ");
            l.Add("Napoli\tCagliari\t\t    ");
            l.Add("Spal\tCrotone\t\t            ");
            l.Add("Torino\tVerona\t\t        ");
            l.Add("Udinese\tSampdoria\t\t    ");
            l.Add("Giornata 8 – 15.10.2017      ");
            l.Add("Bologna\tSpal\t\t        ");
            l.Add("Cagliari\tGenoa\t\t        ");
            l.Add("Crotone\tTorino\t\t        ");
            l.Add("Fiorentina\tUdinese\t\t    ");
            l.Add("Inter\tMilan\t\t        ");
            l.Add("Juventus\tLazio\t\t        ");
            l.Add("Roma\tNapoli\t\t            ");
            l.Add("Sampdoria\tAtalanta\t\t");
            l.Add("Sassuolo\tChievo\t\t        ");
            l.Add("Verona\tBenevento\t\t    ");
            l.Add("Giornata 9 – 22.10.2017      ");
            l.Add("Atalanta\tBologna\t\t        ");
            l.Add("Benevento\tFiorentina\t\t");
            l.Add("Chievo\tVerona\t\t        ");
            l.Add("Lazio\tCagliari\t\t    ");
            l.Add("Milan\tGenoa\t\t        ");
            l.Add("Napoli\tInter\t\t        ");
            l.Add("Sampdoria\tCrotone\t\t    ");
            l.Add("Spal\tSassuolo\t\t        ");
            l.Add("Torino\tRoma\t\t        ");
            l.Add("Udinese\tJuventus\t\t    ");
            l.Add("Giornata 10 – 25.10.2017     ");
            l.Add("Atalanta\tVerona\t\t        ");
            l.Add("Bologna\tLazio\t\t        ");
            l.Add("Cagliari\tBenevento\t\t    ");
            l.Add("Chievo\tMilan\t\t        ");
            l.Add("Fiorentina\tTorino\t\t    ");
            l.Add("Genoa\tNapoli\t\t        ");
            l.Add("Inter\tSampdoria\t\t    ");
            l.Add("Juventus\tSpal\t\t        ");
            l.Add("Roma\tCrotone\t\t            ");
            l.Add("Sassuolo\tUdinese\t\t        ");
            l.Add("Giornata 11 – 29.10.2017     ");
            l.Add("Benevento\tLazio\t  \t    ");
            l.Add("Crotone\tFiorentina\t\t    ");
            l.Add("Milan\tJuventus\t\t    ");
            l.Add("Napoli\tSassuolo\t\t    ");
            l.Add("Roma\tBologna\t\t            ");
            l.Add("Sampdoria\tChievo\t\t    ");
            l.Add("Spal\tGenoa\t\t            ");
            l.Add("Torino\tCagliari\t\t    ");
            l.Add("Udinese\tAtalanta\t\t    ");
            l.Add("Verona\tInter\t\t        ");
            l.Add("Giornata 12 – 05.11.2017     ");
            l.Add("Atalanta\tSpal\t\t        ");
            l.Add("Bologna\tCrotone\t\t        ");
            l.Add("Cagliari\tVerona\t\t        ");
            l.Add("Chievo\tNapoli\t\t        ");
            l.Add("Fiorentina\tRoma\t\t    ");
            l.Add("Genoa\tSampdoria\t\t    ");
            l.Add("Inter\tTorino\t\t        ");
            l.Add("Juventus\tBenevento\t\t    ");
            l.Add("Lazio\tUdinese\t\t        ");
            l.Add("Sassuolo\tMilan\t\t        ");
            l.Add("Giornata 13 – 19.11.2017     ");
            l.Add("Benevento\tSassuolo\t\t");
            l.Add("Crotone\tGenoa\t\t        ");
            l.Add("Inter\tAtalanta\t\t    ");
            l.Add("Napoli\tMilan\t\t        ");
            l.Add("Roma\tLazio\t\t            ");
            l.Add("Sampdoria\tJuventus\t\t");
            l.Add("Spal\tFiorentina\t\t        ");
            l.Add("Torino\tChievo\t\t        ");
            l.Add("Udinese\tCagliari\t\t    ");
            l.Add("Verona\tBologna\t\t        ");
            l.Add("Giornata 14 – 26.11.2017     ");
            l.Add("Atalanta\tBenevento\t\t    ");
            l.Add("Bologna\tSampdoria\t\t    ");
            l.Add("Cagliari\tInter\t\t        ");
            l.Add("Chievo\tSpal\t\t        ");
            l.Add("Genoa\tRoma\t\t        ");
            l.Add("Juventus\tCrotone\t\t        ");
            l.Add("Lazio\tFiorentina\t\t    ");
            l.Add("Milan\tTorino\t\t        ");
            l.Add("Sassuolo\tVerona\t\t        ");
            l.Add("Udinese\tNapoli\t\t        ");
            l.Add("Giornata 15 – 03.12.2017     ");
            l.Add("Benevento\tMilan\t\t    ");
            l.Add("Bologna\tCagliari\t\t    ");
            l.Add("Crotone\tUdinese\t\t        ");
            l.Add("Fiorentina\tSassuolo\t\t");
            l.Add("Inter\tChievo\t\t        ");
            l.Add("Napoli\tJuventus\t\t    ");
            l.Add("Roma\tSpal\t\t            ");
            l.Add("Sampdoria\tLazio\t\t    ");
            l.Add("Torino\tAtalanta\t\t    ");
            l.Add("Verona\tGenoa\t\t        ");
            l.Add("Giornata 16 – 10.12.2017     ");
            l.Add("Cagliari\tSampdoria\t\t    ");
            l.Add("Chievo\tRoma\t\t        ");
            l.Add("Genoa\tAtalanta\t\t    ");
            l.Add("Juventus\tInter\t\t        ");
            l.Add("Lazio\tTorino\t\t        ");
            l.Add("Milan\tBologna\t\t        ");
            l.Add("Napoli\tFiorentina\t\t    ");
            l.Add("Sassuolo\tCrotone\t\t        ");
            l.Add("Spal\tVerona\t\t            ");
            l.Add("Udinese\tBenevento\t\t    ");
            l.Add("Giornata 17 – 17.12.2017     ");
            l.Add("Atalanta\tLazio\t\t        ");
            l.Add("Benevento\tSpal\t\t    ");
            l.Add("Bologna\tJuventus\t\t    ");
            l.Add("Crotone\tChievo\t\t        ");
            l.Add("Fiorentina\tGenoa\t\t    ");
            l.Add("Inter\tUdinese\t\t        ");
            l.Add("Roma\tCagliari\t\t        ");
            l.Add("Sampdoria\tSassuolo\t\t");
            l.Add("Torino\tNapoli\t\t        ");
            l.Add("Verona\tMilan\t\t        ");
            l.Add("Giornata 18 – 23.12.2017     ");
            l.Add("Cagliari\tFiorentina\t\t    ");
            l.Add("Chievo\tBologna\t\t        ");
            l.Add("Genoa\tBenevento\t\t    ");
            l.Add("Juventus\tRoma\t\t        ");
            l.Add("Lazio\tCrotone\t\t        ");
            l.Add("Milan\tAtalanta\t\t    ");
            l.Add("Napoli\tSampdoria\t\t    ");
            l.Add("Sassuolo\tInter\t\t        ");
            l.Add("Spal\tTorino\t\t            ");
            l.Add("Udinese\tVerona\t\t        ");
            l.Add("Giornata 19 – 30.12.2017     ");
            l.Add("Atalanta\tCagliari\t\t    ");
            l.Add("Benevento\tChievo\t\t    ");
            l.Add("Bologna\tUdinese\t\t        ");
            l.Add("Crotone\tNapoli\t\t        ");
            l.Add("Fiorentina\tMilan\t\t    ");
            l.Add("Inter\tLazio\t\t        ");
            l.Add("Roma\tSassuolo\t\t        ");
            l.Add("Sampdoria\tSpal\t\t    ");
            l.Add("Torino\tGenoa\t\t        ");
            l.Add("Verona\tJuventus\t\t    ");
            l.Add("Giornata 20 – 06.01.2018     ");
            l.Add("Benevento\tSampdoria\t\t");
            l.Add("Cagliari\tJuventus\t\t    ");
            l.Add("Chievo\tUdinese\t\t        ");
            l.Add("Fiorentina\tInter\t\t    ");
            l.Add("Genoa\tSassuolo\t\t    ");
            l.Add("Milan\tCrotone\t\t        ");
            l.Add("Napoli\tVerona\t\t        ");
            l.Add("Roma\tAtalanta\t\t        ");
            l.Add("Spal\tLazio\t\t            ");
            l.Add("Torino\tBologna\t\t        ");
            l.Add("Giornata 21 – 21.01.2018     ");
            l.Add("Atalanta\tNapoli\t\t        ");
            l.Add("Bologna\tBenevento\t\t    ");
            l.Add("Cagliari\tMilan\t\t        ");
            l.Add("Inter\tRoma\t\t        ");
            l.Add("Juventus\tGenoa\t\t        ");
            l.Add("Lazio\tChievo\t\t        ");
            l.Add("Sampdoria\tFiorentina\t\t");
            l.Add("Sassuolo\tTorino\t\t        ");
            l.Add("Udinese\tSpal\t\t        ");
            l.Add("Verona\tCrotone\t\t        ");
            l.Add("Giornata 22 – 28.01.2018     ");
            l.Add("Chievo\tJuventus\t\t    ");
            l.Add("Crotone\tCagliari\t\t    ");
            l.Add("Fiorentina\tVerona\t\t    ");
            l.Add("Genoa\tUdinese\t\t        ");
            l.Add("Milan\tLazio\t\t        ");
            l.Add("Napoli\tBologna\t\t        ");
            l.Add("Roma\tSampdoria\t\t        ");
            l.Add("Sassuolo\tAtalanta\t\t    ");
            l.Add("Spal\tInter\t\t            ");
            l.Add("Torino\tBenevento\t\t    ");
            l.Add("Giornata 23 – 04.02.2018     ");
            l.Add("Atalanta\tChievo\t\t        ");
            l.Add("Benevento\tNapoli\t\t    ");
            l.Add("Bologna\tFiorentina\t\t    ");
            l.Add("Cagliari\tSpal\t\t        ");
            l.Add("Inter\tCrotone\t\t        ");
            l.Add("Juventus\tSassuolo\t\t    ");
            l.Add("Lazio\tGenoa\t\t        ");
            l.Add("Sampdoria\tTorino\t\t    ");
            l.Add("Udinese\tMilan\t\t        ");
            l.Add("Verona\tRoma\t\t        ");
            l.Add("Giornata 24 – 11.02.2018     ");
            l.Add("Chievo\tGenoa\t\t        ");
            l.Add("Crotone\tAtalanta\t\t    ");
            l.Add("Fiorentina\tJuventus\t\t");
            l.Add("Inter\tBologna\t\t        ");
            l.Add("Napoli\tLazio\t\t        ");
            l.Add("Roma\tBenevento\t\t        ");
            l.Add("Sampdoria\tVerona\t\t    ");
            l.Add("Sassuolo\tCagliari\t\t    ");
            l.Add("Spal\tMilan\t\t            ");
            l.Add("Torino\tUdinese\t\t        ");
            l.Add("Giornata 25 – 18.02.2018     ");
            l.Add("Atalanta\tFiorentina\t\t    ");
            l.Add("Benevento\tCrotone\t\t    ");
            l.Add("Bologna\tSassuolo\t\t    ");
            l.Add("Chievo\tCagliari\t\t    ");
            l.Add("Genoa\tInter\t\t        ");
            l.Add("Lazio\tVerona\t\t        ");
            l.Add("Milan\tSampdoria\t\t    ");
            l.Add("Napoli\tSpal\t\t        ");
            l.Add("Torino\tJuventus\t\t    ");
            l.Add("Udinese\tRoma\t\t        ");
            l.Add("Giornata 26 – 25.02.2018     ");
            l.Add("Bologna\tGenoa\t\t        ");
            l.Add("Cagliari\tNapoli\t\t        ");
            l.Add("Crotone\tSpal\t\t        ");
            l.Add("Fiorentina\tChievo\t\t    ");
            l.Add("Inter\tBenevento\t\t    ");
            l.Add("Juventus\tAtalanta\t\t    ");
            l.Add("Roma\tMilan\t\t            ");
            l.Add("Sampdoria\tUdinese\t\t    ");
            l.Add("Sassuolo\tLazio\t\t        ");
            l.Add("Verona\tTorino\t\t        ");
            l.Add("Giornata 27 – 04.03.2018     ");
            l.Add("Atalanta\tSampdoria\t\t    ");
            l.Add("Benevento\tVerona\t\t    ");
            l.Add("Chievo\tSassuolo\t\t    ");
            l.Add("Genoa\tCagliari\t        ");
            l.Add("Lazio\tJuventus\t\t    ");
            l.Add("Milan\tInter\t\t        ");
            l.Add("Napoli\tRoma\t\t        ");
            l.Add("Spal\tBologna\t\t            ");
            l.Add("Torino\tCrotone\t\t        ");
            l.Add("Udinese\tFiorentina\t\t    ");
            l.Add("Giornata 28 – 11.03.2018     ");
            l.Add("Bologna\tAtalanta\t\t    ");
            l.Add("Cagliari\tLazio\t\t        ");
            l.Add("Crotone\tSampdoria\t\t    ");
            l.Add("Fiorentina\tBenevento\t\t");
            l.Add("Genoa\tMilan\t\t        ");
            l.Add("Inter\tNapoli\t\t        ");
            l.Add("Juventus\tUdinese\t\t        ");
            l.Add("Roma\tTorino\t\t            ");
            l.Add("Sassuolo\tSpal\t\t        ");
            l.Add("Verona\tChievo\t\t        ");
            l.Add("Giornata 29 – 18.03.2018     ");
            l.Add("Benevento\tCagliari\t\t");
            l.Add("Crotone\tRoma\t\t        ");
            l.Add("Lazio\tBologna\t\t        ");
            l.Add("Milan\tChievo\t\t        ");
            l.Add("Napoli\tGenoa\t\t        ");
            l.Add("Sampdoria\tInter\t\t    ");
            l.Add("Spal\tJuventus\t\t        ");
            l.Add("Torino\tFiorentina\t\t    ");
            l.Add("Udinese\tSassuolo\t\t    ");
            l.Add("Verona\tAtalanta\t\t    ");
            l.Add("Giornata 30 – 31.03.2018     ");
            l.Add("Atalanta\tUdinese\t\t        ");
            l.Add("Bologna\tRoma\t\t        ");
            l.Add("Cagliari\tTorino\t\t        ");
            l.Add("Chievo\tSampdoria\t\t    ");
            l.Add("Fiorentina\tCrotone\t\t    ");
            l.Add("Genoa\tSpal\t\t        ");
            l.Add("Inter\tVerona\t\t        ");
            l.Add("Juventus\tMilan\t\t        ");
            l.Add("Lazio\tBenevento\t\t    ");
            l.Add("Sassuolo\tNapoli\t\t        ");
            l.Add("Giornata 31 – 08.04.2018     ");
            l.Add("Benevento\tJuventus\t\t");
            l.Add("Crotone\tBologna\t\t        ");
            l.Add("Milan\tSassuolo\t\t    ");
            l.Add("Napoli\tChievo\t\t        ");
            l.Add("Roma\tFiorentina\t\t        ");
            l.Add("Sampdoria\tGenoa\t\t    ");
            l.Add("Spal\tAtalanta\t\t        ");
            l.Add("Torino\tInter\t\t        ");
            l.Add("Udinese\tLazio\t\t        ");
            l.Add("Verona\tCagliari\t\t    ");
            l.Add("Giornata 32 – 15.04.2018     ");
            l.Add("Atalanta\tInter\t  \t        ");
            l.Add("Bologna\tVerona\t\t        ");
            l.Add("Cagliari\tUdinese\t\t        ");
            l.Add("Chievo\tTorino\t\t        ");
            l.Add("Fiorentina\tSpal\t\t    ");
            l.Add("Genoa\tCrotone\t\t        ");
            l.Add("Juventus\tSampdoria\t\t    ");
            l.Add("Lazio\tRoma\t\t        ");
            l.Add("Milan\tNapoli\t\t        ");
            l.Add("Sassuolo\tBenevento\t\t    ");
            l.Add("Giornata 33 – 18.04.2018     ");
            l.Add("Benevento\tAtalanta\t\t");
            l.Add("Crotone\tJuventus\t\t    ");
            l.Add("Fiorentina\tLazio\t\t    ");
            l.Add("Inter\tCagliari\t\t    ");
            l.Add("Napoli\tUdinese\t\t        ");
            l.Add("Roma\tGenoa\t\t            ");
            l.Add("Sampdoria\tBologna\t\t    ");
            l.Add("Spal\tChievo\t\t            ");
            l.Add("Torino\tMilan\t\t        ");
            l.Add("Verona\tSassuolo\t\t    ");
            l.Add("Giornata 34 – 22.04.2018     ");
            l.Add("Atalanta\tTorino\t\t        ");
            l.Add("Cagliari\tBologna\t\t        ");
            l.Add("Chievo\tInter\t\t        ");
            l.Add("Genoa\tVerona\t\t        ");
            l.Add("Juventus\tNapoli\t\t        ");
            l.Add("Lazio\tSampdoria\t\t    ");
            l.Add("Milan\tBenevento\t\t    ");
            l.Add("Sassuolo\tFiorentina\t\t    ");
            l.Add("Spal\tRoma\t\t            ");
            l.Add("Udinese\tCrotone\t\t        ");
            l.Add("Giornata 35 – 29.04.2018     ");
            l.Add("Atalanta\tGenoa\t\t        ");
            l.Add("Benevento\tUdinese\t\t    ");
            l.Add("Bologna\tMilan\t\t        ");
            l.Add("Crotone\tSassuolo\t\t    ");
            l.Add("Fiorentina\tNapoli\t\t    ");
            l.Add("Inter\tJuventus\t\t    ");
            l.Add("Roma\tChievo\t\t            ");
            l.Add("Sampdoria\tCagliari\t\t");
            l.Add("Torino\tLazio\t\t        ");
            l.Add("Verona\tSpal\t\t        ");
            l.Add("Giornata 36 – 06.05.2018     ");
            l.Add("Cagliari\tRoma\t\t        ");
            l.Add("Chievo\tCrotone\t\t        ");
            l.Add("Genoa\tFiorentina\t\t    ");
            l.Add("Juventus\tBologna\t\t        ");
            l.Add("Lazio\tAtalanta\t\t    ");
            l.Add("Milan\tVerona\t\t        ");
            l.Add("Napoli\tTorino\t\t        ");
            l.Add("Sassuolo\tSampdoria\t\t    ");
            l.Add("Spal\tBenevento\t\t        ");
            l.Add("Udinese\tInter\t\t        ");
            l.Add("Giornata 37 – 13.05.2018     ");
            l.Add("Atalanta\tMilan\t\t        ");
            l.Add("Benevento\tGenoa\t\t    ");
            l.Add("Bologna\tChievo\t\t        ");
            l.Add("Crotone\tLazio\t\t        ");
            l.Add("Fiorentina\tCagliari\t\t");
            l.Add("Inter\tSassuolo\t\t    ");
            l.Add("Roma\tJuventus\t\t        ");
            l.Add("Sampdoria\tNapoli\t\t    ");
            l.Add("Torino\tSpal\t\t        ");
            l.Add("Verona\tUdinese\t\t        ");
            l.Add("Giornata 38 – 20.05.2018     ");
            l.Add("Cagliari\tAtalanta\t\t    ");
            l.Add("Chievo\tBenevento\t\t    ");
            l.Add("Genoa\tTorino\t\t        ");
            l.Add("Juventus\tVerona\t\t        ");
            l.Add("Lazio\tInter\t\t        ");
            l.Add("Milan\tFiorentina\t\t    ");
            l.Add("Napoli\tCrotone\t\t        ");
            l.Add("Sassuolo\tRoma\t\t        ");
            l.Add("Spal\tSampdoria\t\t        ");
            l.Add("Udinese\tBologna             ");

            return l;
        }

        /// <summary>
        /// Makes one pass over the raw lines and builds one string per round in temp:
        /// "N,dd.MM.yyyy,Hom,Awa,..." (number, date, then three-letter codes in home/away pairs).
        /// When the next header appears, the finished string is pushed to lgiorn. Each string is
        /// then handed to the Giornata constructor.
        /// </summary>
        private void LoadGiornate()
        {
            List<string> partite = InitGiornate();

            Giornate = new List<Giornata>();
            string temp = "";
            List<string> lgiorn = new List<string>();
            foreach (string s in partite)
            {
                // Only exactly empty strings are skipped here. A line made only of spaces would
                // fall into the match branch below.
                if (s != "")  //escludo le righe vuote
                {
                    //GIORNATA 1 – 20.08.2017
                    if (s.ToUpper().IndexOf("GIORNATA") >= 0) //Giornata 1 - 20.08.20
                    {
                        // A new header closes the previous round. The check stops an empty record
                        // from being added before the first header.
                        if (temp != "")
                        {
                            lgiorn.Add(temp);
                        }
                        temp = "";
                        // "Giornata 7 – dd.MM.yyyy" split on single spaces gives ar[1] = "7",
                        // ar[2] = the dash and ar[3] = the date. The padding at the end only adds
                        // empty entries after these. A double space earlier in the header would
                        // shift the indexes.
                        string[] ar = s.Split(' ');
                        temp += ar[1] + ",";
                        // Brackets and commas are removed from the date because a comma left
                        // inside it would split the record in the wrong place when Giornata parses
                        // it.
                        temp += ar[3].Replace("(", "").Replace(",", "") + ",";
                    }
                    else
                    {
                        // Trim removes the padding at the ends, including the trailing tab runs,
                        // so ar[0] is the home side and ar[1] the away side. This also covers the
                        // last line, which has spaces but no tab after the away team.
                        string[] ar = s.Trim().Split('\t');
                        // Only the first three characters of each name are kept, e.g. a
                        // nine-letter name becomes its first three letters. These codes must match
                        // EnumSquadre member names exactly, because Giornata parses them with
                        // Enum.Parse.
                        temp += ar[0].Remove(3) + "," + ar[1].Remove(3) + ",";
                    }
                }
            }
            // The last round has no header after it to trigger the push above, so it is added once
            // the loop ends.
            if (temp != "")
            {
                lgiorn.Add(temp);
            }
            foreach (string s in lgiorn)
            {
                Giornate.Add(new Giornata(s));
            }
        }

        /// <summary>
        /// Returns the next round due: the first round whose date is today or later. Example: when
        /// today is after round 4's date and on or before round 5's, round 5 is returned. It is
        /// also returned on round 5's own date. Before the season this is round 1, and after the
        /// final date it stays on the last round.
        /// </summary>
        public Giornata GetGiornataInRun()
        {
            //Restituisce la giornata attuale
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            int day = DateTime.Now.Day;
            // Rebuilding the date from its parts drops the time of day, so the comparisons below
            // work on whole days. Round dates also have no time.
            DateTime today = new DateTime(year, month, day);
            for (int i = 0; i < Giornate.Count; i++ )
            {
                // Only the first round can match a date before the season starts. Later rounds are
                // reached through the between-dates test.
                if (i == 0) //prima giornata
                {
                    if (today <= Giornate[i].Giorno)
                    {
                        return Giornate[i];
                    }
                }
                // The end-of-list check comes before the i+1 comparison, so Giornate[i + 1] is
                // never read past the end. It also makes any date after the last round map to the
                // last round.
                if (i == (Giornate.Count - 1) )
                {
                    return Giornate[i];
                }
                // A half-open interval (after round i, up to and including round i+1). It only
                // works if the dates are in ascending order.
                if(today > Giornate[i].Giorno && today <= Giornate[i+1].Giorno)
                {
                    return Giornate[i + 1];
                }
            }
            // Reached only when Giornate is empty. Every other path returns inside the loop.
            return null;
        }

        /// <summary>
        /// Counts the rounds that already have marks. It is 0 before the first round's date and the
        /// round count after the last one. In between it is the number of the next round due minus
        /// one. Example: on round 5's date GetGiornataInRun returns round 5, so the result is 4;
        /// the day after, round 6 is due, so the result is 5.
        /// </summary>
        public int GetNumeroGiornataVoti()
        {
            int NumGiornataVoti = 0;
            if(Giornate.Count > 0)
            {
                // DateTime.Now keeps the time of day while Giorno is midnight, so this is already
                // true during the last round's own date. From then on, the total number of rounds
                // is returned, not a round's Numero.
                if(DateTime.Now > Giornate[Giornate.Count - 1].Giorno)
                {
                    return Giornate.Count;
                }
                // Same time-of-day comparison. On the first round's date it is true after
                // midnight, and GetGiornataInRun then returns round 1, which gives 0.
                if (DateTime.Now > Giornate[0].Giorno)
                {
                    return (GetGiornataInRun().Numero - 1);
                }
            }
            
            // Reached when there are no rounds or when the first round has not started. Both cases
            // give 0.
            return NumGiornataVoti;
        }

        /// <summary>
        /// Unlike GetNumeroGiornataVoti, this returns the number of the latest round whose date has
        /// arrived, using whole days: on round 5's date and up to the day before round 6 it returns
        /// 5. Before the season it returns the first round's number, and after the last date it
        /// returns the last round's number.
        /// </summary>
        public int GetNumeroGiornataVoti2()
        {
            int NumGiornataVoti = 0;
            //Restituisce la giornata attuale
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            int day = DateTime.Now.Day;
            DateTime today = new DateTime(year, month, day);
            for (int i = 0; i < Giornate.Count; i++)
            {
                if (i == 0) //prima giornata
                {
                    if (today <= Giornate[i].Giorno)
                    {
                        return Giornate[i].Numero;
                    }
                }
                if (i == (Giornate.Count - 1))
                {
                    return Giornate[i].Numero;
                }
                // Here the interval includes round i's date and excludes round i+1's, which is the
                // opposite of GetGiornataInRun, so a round counts as current from its own day on.
                if (today >= Giornate[i].Giorno && today < Giornate[i + 1].Giorno)
                {
                    return Giornate[i].Numero;
                }
            }
            // Returned only when Giornate is empty.
            return NumGiornataVoti;
        }

        /// <summary>
        /// Searches the next round due for the given team, at home or away, and returns "HOME -
        /// AWAY" in upper case. If the team has no match in that round, it returns an empty string.
        /// </summary>
        public string GetPartita(EnumSquadre sq)
        {
            foreach (Incontro inc in GetGiornataInRun().Partite)
            {
                if (inc.Fuori == sq || inc.InCasa == sq)
                {
                    // The enum names are the three-letter codes, so the result looks like "ABC -
                    // XYZ".
                    return (inc.InCasa.ToString() + " - " + inc.Fuori.ToString()).ToUpper();
                }
            }
            return "";
        }

        /// <summary>
        /// Lists every match of the next round due, in fixture order, as "Home - Away" strings
        /// built from Incontro.ToString.
        /// </summary>
        public List<string> GetPartite()
        {
            List<string> partite = new List<string>();
            foreach (Incontro inc in GetGiornataInRun().Partite)
            {
                partite.Add(inc.ToString());
            }
            return partite;
        }

        /// <summary>
        /// Returns the next-round opponent of sq and sets incasa to true only when sq plays at
        /// home.
        /// </summary>
        public EnumSquadre GetAvversaria(EnumSquadre sq, ref bool incasa)
        {
            // Reset first so the caller never keeps an old true value when sq plays away or has no
            // match.
            incasa = false;
            foreach (Incontro inc in GetGiornataInRun().Partite)
            {
                if (inc.InCasa == sq)
                {
                    incasa = true;
                    return inc.Fuori;
                }
                if (inc.Fuori == sq)
                {
                    return inc.InCasa;
                }
            }
            // With no match for sq, the result is EnumSquadre.Ata and incasa stays false.
            return EnumSquadre.Ata;
        }
    }

    /// <summary>
    /// One round: its number, its date at midnight, and its matches in source order. It is built
    /// from the comma record that Calendario.LoadGiornate produces.
    /// </summary>
    class Giornata
    {
        public int Numero;
        public DateTime Giorno;
        public List<Incontro> Partite;
        public Giornata(string s)
        {
            // RemoveEmptyEntries drops the empty entry after the trailing comma. A full record
            // then has 22 parts: number, date and ten home/away pairs.
            string[] ar = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // A record with 21 parts or fewer is ignored as a whole. Numero stays 0, Giorno stays
            // DateTime.MinValue and Partite stays null.
            if (ar.Length > 21)
            {
                Numero = int.Parse(ar[0]);
                // The date is day.month.year, so temp[2], temp[1] and temp[0] give year, month and
                // day.
                string[] temp = ar[1].Split('.'); //20.08.2017
                Giorno = new DateTime(int.Parse(temp[2]), int.Parse(temp[1]), int.Parse(temp[0]));
                Partite = new List<Incontro>();
                // Steps through the pairs from index 2. The bound ar.Length - 1 makes sure ar[i +
                // 1] exists, so an odd leftover code at the end is skipped rather than read out of
                // range.
                for (int i = 2; i < (ar.Length - 1); i += 2)
                {
                    // Enum.Parse is case-sensitive here, and it throws for any code that is not an
                    // EnumSquadre member name.
                    Partite.Add(new Incontro(((EnumSquadre)Enum.Parse(typeof(EnumSquadre), ar[i])), ((EnumSquadre)Enum.Parse(typeof(EnumSquadre), ar[i + 1]))));
                }
            }
        }

        /// <summary>
        /// Number plus date, e.g. round 3 becomes "3 (dd.MM.yyyy)" with the date filled in.
        /// </summary>
        public override string ToString()
        {
            return Numero + " (" + Giorno.ToString("dd.MM.yyyy") + ")";
        }
    }

    /// <summary>
    /// One match between a home team and an away team. The order of the constructor arguments
    /// decides which side counts as home.
    /// </summary>
    class Incontro
    {
        public EnumSquadre InCasa;
        public EnumSquadre Fuori;
        public Incontro(EnumSquadre c, EnumSquadre f)
        {
            InCasa = c;
            Fuori = f;
        }

        public override string ToString()
        {
            return InCasa + " - " + Fuori;
        }
    }
    /// <summary>
    /// Holds the type of league and the list of groups built for it. Each call to
    /// GeneraCampionatoScontriDiretti rebuilds that list from nothing.
    /// </summary>
    public class CampionatoManager
    {
        /// <summary>
        /// Defaults to a points-based league until a caller changes it.
        /// </summary>
        public CampionatoEnum Tipo = CampionatoEnum.Punteggio;

        /// <summary>
        /// Filled only by GeneraCampionatoScontriDiretti, which clears it first.
        /// </summary>
        List<CampionatoGirone> Gironi = new List<CampionatoGirone>();
        public CampionatoManager()
        {
            
        }

        /// <summary>
        /// Fits as many groups as possible into the rounds from startGiornata up to 38. Every group
        /// except the last is home-and-away and takes two group numbers; the last is single-leg. If
        /// not even one group fits, Gironi is left empty.
        /// </summary>
        public int GeneraCampionatoScontriDiretti(int startGiornata, List<string> squadre, bool FinoAllaFine)
        {
            // Returned as it was passed in; nothing below changes it.
            int Jolly = startGiornata;
            int MaxGiornate = 38;
            int numGironi = 0;
            int GiornateUsate = 0;
            Gironi.Clear();
            // The rounds per group are half the number of teams, rounded up: 8 teams give 4, 7
            // teams give 4.
            int minGiornate = squadre.Count / 2;
            if (squadre.Count % 2 > 0)
            {
                minGiornate++;
            }
            // Example: startGiornata 30 leaves 38 - 30 + 1 = 9 rounds. With 6 teams, one group
            // needs 3, so this passes.
            if ((MaxGiornate - startGiornata + 1) >= minGiornate)
            {
                // Integer division: 9 / 3 gives 3 groups. With 8 teams from round 1, 38 / 4 gives
                // 9 groups, and the leftover rounds are not used.
                numGironi = (MaxGiornate - startGiornata + 1) / minGiornate;
                GiornateUsate = numGironi * minGiornate;
                for (int i = 1; i <= numGironi; i++)
                {
                    CampionatoGirone cg = new CampionatoGirone();
                    cg.Numero = i;
                    // Only the group that starts at the last number is single-leg. Example: with
                    // numGironi 9 the groups start at 1, 3, 5, 7 (home-and-away) and 9
                    // (single-leg).
                    cg.Tipo = (i < numGironi) ? GironeEnum.AndataRitorno : GironeEnum.SoloAndata;
                    // The extra increment, together with the loop's own, skips the number the
                    // return leg would use. With numGironi 2, the only group is home-and-away,
                    // numbered 1, and no single-leg group is added.
                    if (cg.Tipo == GironeEnum.AndataRitorno) i++;
                    // Each group gets the same list of teams, and Crea is called on it before it
                    // is added to Gironi.
                    cg.Crea(squadre);
                    Gironi.Add(cg);
                }
            }
            // This is the same value as startGiornata. The groups are reached through Gironi, not
            // through the return value.
            return Jolly;
        }
    }
}
