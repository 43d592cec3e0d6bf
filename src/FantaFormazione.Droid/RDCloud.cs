/*
 * Talks to a TCP server by sending commands wrapped in "<STX>" and "<ETX>" markers and returning
 * the reply text. Each public request method builds one command string and passes it to
 * SendReceive. SendReceive reconnects if the shared client has dropped, sends UTF-8 bytes and
 * decodes the reply as ISO-8859-1 with the markers stripped. A failed request yields an empty
 * string rather than an exception.
 */
using Android.Content;
using MicroTcpClient;
using Sockets.Plugin;
using System;

namespace FantaFormazione
{
    public class RDCloud
    {
        public SimpleTcpClient client;
        /// <summary>
        /// The host comes from the RDCLOUD_HOST environment variable, with a fixed fallback when it
        /// is unset.
        /// </summary>
        private string ip = Environment.GetEnvironmentVariable("RDCLOUD_HOST") ?? "203.0.113.10";
        private int porta = 2330;
        private string stx = "<STX>";
        private string etx = "<ETX>";

        public RDCloud()
        {
            client = new SimpleTcpClient();
            // Connects at construction and discards the returned status, so a failed connect is
            // retried by SendReceive on the next request.
            Connetti();
        }

        public string Connetti()
        {
            string ret = ip + ":" + porta;
            // Returns "ok" on success, otherwise the exception message.
            try
            {
                client.Connect(ip, porta, 3000);
                ret = "ok";
            }
            catch (Exception ee)
            {
                ret = ee.Message;
            }
            return ret;
        }

        public string UpdateElencoGioc()
        {
            string str = stx + "ELENCOGIOCATORI" + etx;
            return SendReceive(str);
        }

        public string UpdateGen()
        {
            string str = stx + "ANTICIPO" + etx;
            return SendReceive(str);
        }

        public string UpdateTutto()
        {
            string str = stx + "INFOTUTTO" + etx;
            return SendReceive(str);
        }

        public string UpdateVoti(VotoTipo vt)
        {
            string str = stx;
            if(vt == VotoTipo.Ufficioso)
            {
                str += "VOTIUFFICIOSI";
            }
            else
            {
                str += "VOTIUFFICIALI";
            }
            str += etx;
            return SendReceive(str);
        }

        public string InfoIncontro(string squadra)
        {
            // The team name is upper-cased before sending.
            string str = stx +"INFOINCONTRO$" + squadra.ToUpper() + etx;
            return SendReceive(str);
        }

        public string DoBackupFile(FileBackup F)
        {
            // Fields are joined with '$': command, phone number, BACKUP, file name and the
            // '*'-joined lines from Encoded.
            string str = stx + "FFBACKUP$" + VG.PhoneNumber + "$" + "BACKUP" + "$" + F.Filename + "$" + F.Encoded + etx;
            return SendReceive(str);
        }

        public string RestoreBackupFile(string filename)
        {
            string str = stx + "FFBACKUP$" + VG.PhoneNumber + "$" + "RESTORE" + "$" + filename + etx;
            return SendReceive(str);
        }

        private string SendReceive(string richiesta)
        {
            byte[] richByte = System.Text.Encoding.UTF8.GetBytes(richiesta);
            string risu = "";
            try
            {
                if(!client.IsConnected)
                {
                    client.Connect(ip, porta, 3000);
                }
                byte[] bffbyte = client.SendReceiveBytes(richByte, 1000, 6000, 500);
                risu = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(bffbyte, 0, bffbyte.Length);
                risu = risu.Replace("<STX>", "").Replace("<ETX>", "");
            }
            catch
            {
            }
            return risu;
        }
    }
}
