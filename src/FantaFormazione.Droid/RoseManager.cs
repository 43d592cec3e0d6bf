/*
 * Keeps an in-memory list of teams and the global current team (VG.Team) in step with the team
 * files in VG.FantaFolder. LoadFormazioni rebuilds the list from disk, either from a single legacy
 * Team.txt or from every .team file, and adds a default team when none loads. The add, delete and
 * rename methods first change the files through FormazioneManager and RDFile, then update the list
 * and VG.Team, which usually holds one of the list's own objects. The delete and rename methods
 * read VG.Team, which LoadFormazioni sets. Results are strings where "ok" means success and
 * anything else is a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FantaFormazione
{
    public class RoseManager
    {
        /// <summary>
        /// List order is load or insertion order, and index 0 is where VG.Team falls back after a
        /// first load or a delete.
        /// </summary>
        public List<FormazioneManager> Formazioni;

        public RoseManager()
        {
            Formazioni = new List<FormazioneManager>();
        }

        public async Task<string> LoadFormazioni()
        {
            string check = "";
            try
            {
                // Clearing makes a reload replace the list rather than append to it. IDs restart
                // from 0 in load order, so a team's ID can change between loads.
                Formazioni.Clear();
                int cont = 0;
                // When the legacy file exists, only it is read in this call and any .team files
                // wait for a later load.
                if(await RDFile.Exists(VG.FantaFolder, "Team.txt"))//vecchio file di formazione
                {
                    FormazioneManager F = new FormazioneManager(cont, VG.NomeAllenatore);
                    string res = await F.LoadTeam(VG.FantaFolder, "Team.txt");
                    if(res == "ok")
                    {
                        F.Nome = VG.NomeAllenatore;
                        Formazioni.Add(F);
                        cont += 1;

                        // The legacy file is deleted only after a successful save in the new
                        // format, so a failed save leaves it to be migrated on the next load.
                        if (await F.SaveTeam() == "ok")
                            await RDFile.Delete(VG.FantaFolder, "Team.txt");
                    }
                }
                else
                {
                    string[] Files = await RDFile.GetFiles(VG.FantaFolder, ".team");

                    foreach (var item in Files)
                    {
                        // The name is the file name without ".team". cont advances only on a
                        // successful load, so IDs stay contiguous: with three files where the
                        // second fails, the IDs are 0 and 1.
                        FormazioneManager F = new FormazioneManager(cont, item.Replace(".team", ""));
                        string res = await F.LoadTeam(VG.FantaFolder, item);

                        if (res == "ok")
                        {
                            Formazioni.Add(F);
                            cont += 1;
                        }
                    }
                }

                // This guarantees Formazioni[0] exists for the VG.Team assignment below.
                if (Formazioni.Count == 0)//creo la prima formazione vuota di default
                {
                    Formazioni.Add(new FormazioneManager(0, "Squadra1"));
                    await Formazioni[0].SaveTeam();
                }

                if (VG.Team == null)//per la prima volta
                {
                    VG.Team = Formazioni[0];
                }
                else
                {
                    // Rebinds VG.Team to the freshly loaded object with the same ID. If no ID
                    // matches, VG.Team keeps the object it held before.
                    foreach (var item in Formazioni)
                    {
                        if(item.ID == VG.Team.ID)
                        {
                            VG.Team = item;
                        }
                    }
                }

                check = "ok";                
            }
            catch (Exception ex)
            {
                // Any exception ends the load and its message becomes the result, and the list may
                // be left partly filled.
                check = ex.Message;
            }
            return check;
        }
        

        public FormazioneManager GetFormazByName(string name)
        {
            foreach (var item in Formazioni)
            {
                if(item.Nome == name)
                {
                    return item;
                }
            }
            return null;
        }

        public FormazioneManager GetFormazByIndex(int index)
        {
            if(Formazioni.Count > index)
            {
                return Formazioni[index];
            }
            return null;
        }

        /// <summary>
        /// An unknown name also returns 0, the same value as a match at the first position.
        /// </summary>
        public int GetIndexFormazByName(string name)
        {
            int cont = 0;
            foreach (var item in Formazioni)
            {
                if (item.Nome == name)
                {
                    return cont;
                }
                cont += 1;
            }
            return 0;
        }

        public async Task AddFormazione()
        {
            // FindID and FindNomeSquadra check the current list, so the new team is saved to disk
            // before it joins the list.
            FormazioneManager newteam = new FormazioneManager(FindID(), FindNomeSquadra());

            await newteam.SaveTeam();
           
            Formazioni.Add(newteam);
        }

        public async Task<string> DeleteFormazione()
        {
            string check = "";
            // Refusing to delete the last team keeps the list non-empty, so Formazioni[0] below is
            // always valid.
            if(Formazioni.Count > 1)
            {
                try
                {
                    // If the file is missing, nothing is removed and VG.Team is unchanged.
                    if(await RDFile.Exists(VG.FantaFolder, VG.Team.NomeFile))
                    {
                        await RDFile.Delete(VG.FantaFolder, VG.Team.NomeFile);

                        check = "ok";

                        int id = VG.Team.ID;

                        VG.Team = null;

                        for (int i = 0; i < Formazioni.Count; i++)
                        {
                            if (Formazioni[i].ID == id)
                            {
                                Formazioni.RemoveAt(i);
                                break;
                            }
                        }
                        VG.Team = Formazioni[0];
                    }
                    else
                    {
                        check = "Squadra non trovata";
                    }

                    
                }
                catch (Exception ex)
                {
                    check = ex.Message;
                }
            }
            else
            {
                check = "Non è possibile eliminare tutte le squadre";
            }

            return check;
        }

        public async Task<string> ChangeNomeFormaz(string nome)
        {
            string res = "Squadra non trovata";
            string oldname = "";
            // The duplicate check ignores the team's own current name, so renaming a team to its
            // existing name still reaches MoveTeam.
            if (nome != VG.Team.Nome && GetFormazByName(nome) != null)
                return "Nome già presente";
            foreach (var item in Formazioni)
            {
                if(item.ID == VG.Team.ID)
                {
                    oldname += item.Nome;

                    item.Nome = nome;
                    VG.Team.Nome = nome;

                    // If MoveTeam returns anything but "ok", both the list entry and VG.Team get
                    // the old name back, so memory matches the failed rename.
                    res = await item.MoveTeam(oldname);
                    if (res != "ok")
                        item.Nome = VG.Team.Nome = oldname;
                    break;
                }
            }
            return res;
        }


        public void UpdateRuoloFormazioni()
        {
            foreach (var item in Formazioni)
            {
                item.UpdateRuoloTeam();            
            }
        }

        public void UpdatePosFormazioni()
        {
            foreach (var item in Formazioni)
            {
                item.UpdatePosTeam();
            }
        }

       
        public int NumeroSquadre
        {
            get
            {
                return Formazioni.Count;
            }
        }

        public List<string> ListaSquadre
        {
            get
            {
                List<string> lista = new List<string>();
                foreach (FormazioneManager item in Formazioni)
                {
                    lista.Add(item.Nome);
                }
                return lista;
            }
        }

        public List<int> ListaSquadreID
        {
            get
            {
                List<int> lista = new List<int>();
                foreach (FormazioneManager item in Formazioni)
                {
                    lista.Add(item.ID);
                }
                return lista;
            }
        }
      
        /// <summary>
        /// Tries Squadra1, Squadra2 and so on in turn; for example, if Squadra1 and Squadra3 exist,
        /// the result is Squadra2. The loop ends because the list of names is finite.
        /// </summary>
        private string FindNomeSquadra()//trova il primo numero disponibile Squadra (numero)
        {
            string nome = "Squadra";
            int cont = 1;
            List<string> NomiTeam = new List<string>();
            NomiTeam.AddRange(ListaSquadre);

            while (true)
            {
                nome = "Squadra" + cont;

                if (!NomiTeam.Contains(nome))
                {   
                    break;
                }

                cont += 1;
            }

            return nome;
        }

        /// <summary>
        /// Returns the smallest positive ID not in use; for example, IDs {0, 1, 3} give 2. Starting
        /// at 1 means it never returns 0, which only LoadFormazioni assigns.
        /// </summary>
        private int FindID()//trova ID disponibile
        {
            int id = 1;
            List<int> lista = new List<int>();
            lista.AddRange(ListaSquadreID);

            while (true)
            {

                if (!lista.Contains(id))
                {
                    break;
                }

                id++;
            }

            return id;
        }

      
    }
}
