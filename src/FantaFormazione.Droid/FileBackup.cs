/*
 * Holds a file name and its lines; Encoded joins the lines, each followed by '*', for RDCloud
 * backups.
 */
namespace FantaFormazione
{
    public class FileBackup
    {
        public string Filename = "";
        public string[] Linee;
        public string Encoded
        {
            get
            {
                string ret = "";
                foreach (string s in Linee)
                {
                    // For example {"a","b"} gives "a*b*".
                    ret += s + "*";
                }
                return ret;
            }
        }
        public FileBackup()
        {
        }
    }
}
