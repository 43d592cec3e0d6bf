/*
 * Frames strings on a socket-plugin TCP client as a 4-byte length followed by UTF-8 bytes, and
 * fetches web resources with HttpWebRequest. SendString and ReceiveString are mirror images, so
 * both ends have to use this same framing.
 */
using Sockets.Plugin;
using Sockets.Plugin.Abstractions;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace RDWebSocket
{
    public static class RDSocketString
    {
        public static string ReceiveString(this ITcpSocketClient c)
        {
            {
                // The prefix is read with BitConverter, so its byte order is the machine's own and
                // has to match the sender's, which SendString gives when both sides share that
                // order.
                int headerSize = 4;
                byte[] sizebuffer = new byte[headerSize];
                int header = 0;
                while (header < headerSize)
                {
                    int read = c.ReadStream.Read(sizebuffer, header, headerSize - header);
                    // If the stream ends inside the header, the partly filled buffer is still
                    // decoded, with unread bytes left at zero.
                    if (read <= 0)
                        break;
                    header += read;
                }
                int size = BitConverter.ToInt32(sizebuffer, 0);
                if (size < 0)
                    throw new InvalidDataException("Invalid string length.");

                using (var received = new MemoryStream())
                {
                    // The buffer is capped at 81920 bytes, so a large length does not allocate
                    // everything at once; a length of 0 gives an empty buffer and an empty string.
                    var chunk = new byte[Math.Min(size, 81920)];
                    int remaining = size;
                    while (remaining > 0)
                    {
                        int read = c.ReadStream.Read(chunk, 0, Math.Min(chunk.Length, remaining));
                        // An early end of stream stops the read, and only the bytes received so
                        // far are decoded.
                        if (read <= 0)
                            break;
                        received.Write(chunk, 0, read);
                        remaining -= read;
                    }

                    // GetBuffer may be longer than the data, so only Length bytes are decoded.
                    return Encoding.UTF8.GetString(received.GetBuffer(), 0, (int)received.Length);
                }
            }
        }

        public static Task SendString(this ITcpSocketClient c, string s)
        {
            // The prefix counts UTF-8 bytes, not characters: "è" counts as 2.
            var bytes = Encoding.UTF8.GetBytes(s);
            var data = BitConverter.GetBytes(bytes.Length).Concat(bytes).ToArray();
            return c.WriteStream.WriteAsync(data, 0, data.Length);
        }
    }

    class RDWeb
    {
        public static async Task<string> DownloadString(string uri)
        {
            string ret="";
            var request = (HttpWebRequest)WebRequest.Create(uri);
            // A null Proxy bypasses any system proxy for this request.
            request.Proxy = null;
            request.Method = "GET";
            request.ContentType = "text/html";
            request.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";

            WebResponse response = await request.GetResponseAsync();
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)response)
            {
                Stream responseStream = httpWebResponse.GetResponseStream();
                // The body is always decoded as UTF-8, whatever charset the response declares.
                using (StreamReader responseReader = new StreamReader(responseStream, System.Text.Encoding.GetEncoding("utf-8")))
                    ret = responseReader.ReadToEnd();
            }


            return ret;
        }

        public static async Task<byte[]> DownloadData(string uri)
        {
            byte[] ret = null;
                var request = (HttpWebRequest)WebRequest.Create(uri);

            WebResponse response = await request.GetResponseAsync();
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)response)
                using (BinaryReader ab = new BinaryReader(httpWebResponse.GetResponseStream()))
                 ret = ab.ReadBytes(10485760); 


            return ret;
        }
    }
}
