/*
 * Holds a name plus two string lists, Chiavi and Valori, both empty at creation.
 */
using System.Collections.Generic;

namespace FantaFormazione
{
    class Sezione
    {
        public string Nome = "";
        public List<string> Chiavi = new List<string>();
        public List<string> Valori = new List<string>();
        public Sezione(string name)
        {
            Nome = name;
        }
    }
}
