/*
 * Wraps one socket held in S for line-based or raw-byte exchanges. The caller connects with
 * Connect (line mode, which also creates the reader and writer), ConnectRaw or ConnectUDP. It then
 * calls the matching send and receive methods, each of which first checks that S exists and passes
 * SocketConnected. The byte methods run polling loops timed against DateTime.Now. They retry sends
 * or receives that would block and raise plain Exceptions whose message is a
 * SimpleTcpClientException name. Static helpers give a one-shot ping and a one-shot TCP command
 * that need no instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MicroTcpClient
{
    public class SimpleTcpClient
    {
        private Socket S = null;
        private System.IO.Stream stream;
        private StreamReader sr;
        private StreamWriter sw;
        /// <summary>
        /// Reset to false at the start of every ReceiveBytes call, so it only takes effect when it
        /// is set while a receive loop is already running.
        /// </summary>
        private bool stopReceive = false;

        /// <summary>
        /// Write-only so that code outside the receive loop can end an unbounded receive (timeout
        /// &lt;= 0); the loop then returns what it has gathered instead of throwing.
        /// </summary>
        public bool StopReceive { set { stopReceive = value; } }

        /// <summary>
        /// One echo request waiting at most timeout ms; only an IPStatus.Success reply counts as
        /// reachable.
        /// </summary>
        public static bool Pinga(string HostnameOrIp, int timeout)
        {
            using (Ping ping = new Ping())
                return ping.Send(HostnameOrIp, timeout).Status == IPStatus.Success;
        }

        /// <summary>
        /// Opens a fresh connection, writes CMD and closes; returns false for an empty IP or when
        /// the connection cannot be opened (that exception is swallowed), true once the bytes have
        /// been written.
        /// </summary>
        public static bool SendTcpCommand(string CMD, string IP, int PORT)
        {
            bool bConn = false;
            if (IP != "")
            {

                // ASCIIEncoding turns every non-ASCII character into '?', so CMD is sent as 7-bit
                // text only.
                ASCIIEncoding asen = new ASCIIEncoding();
                NetworkStream ns;
                TcpClient tcpc;

                byte[] ba = new byte[0];

                try
                {
                    tcpc = new TcpClient(IP, PORT);
                    ns = tcpc.GetStream();
                }
                catch
                {

                    tcpc = null;
                    ns = null;
                }

                if (tcpc != null)
                {
                    ba = asen.GetBytes(CMD);

                    ns.Write(ba, 0, ba.Length);
                    ns.Flush();
                    // Waits 60 ms after flushing before closing the client.
                    Thread.Sleep(60);

                    tcpc.Close();

                    ns.Close();
                    ns.Dispose();
                    ns = null;
                    bConn = true;

                }

            }
            return bConn;

        }


        /// <summary>
        /// False when there is no socket, or when the probe in SocketConnected reports a closed
        /// peer or an error.
        /// </summary>
        public bool IsConnected { get { return S != null && SocketConnected(S); } }

        /// <summary>
        /// Connects within timeout ms and prepares the text reader and writer that SendLine,
        /// ReceiveLine and SendReceiveLine rely on; any previous socket is closed first.
        /// </summary>
        public void Connect(string iphost, Int32 port, int timeout)              //Da utilizzare con ReceiveLine e SendLine
        {
            if (S != null)
            {
                Disconnect();
            }
            S = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // WaitOne returns false when the timeout runs out before the connect completes;
            // IsConnected then confirms that the peer actually accepted.
            if ((S.BeginConnect(iphost,port, null, null)).AsyncWaitHandle.WaitOne(timeout, true) && this.IsConnected)
            {
                stream = new NetworkStream(S);
                sr = new StreamReader(stream);
                sw = new StreamWriter(stream);
                // AutoFlush makes every WriteLine leave at once, which SendReceiveLine needs
                // before it blocks on ReadLine.
                sw.AutoFlush = true;
            }
            else
            {
                S.Close();
                // The socket is closed but S is not set to null, so the byte and line methods fail
                // on it afterwards instead of reporting SocketNull.
                throw new Exception(SimpleTcpClientException.ConnectionFailed.ToString());
            }
        }

        /// <summary>
        /// Blocking connect with no reader or writer, so only the byte methods work after it;
        /// IPAddress.Parse accepts a literal address only, not a host name.
        /// </summary>
        public void ConnectRaw(string iphost, Int32 port, int timeout)                //Da utilizzare con ReceiveBytes e SendBytes
        {
            if (S != null)
            {
                Disconnect();
            }

            S = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);


            S.Connect(new IPEndPoint(IPAddress.Parse(iphost),port));
        }

        /// <summary>
        /// For a datagram socket, connecting sets only the default remote endpoint; no handshake is
        /// exchanged.
        /// </summary>
        public void ConnectUDP(string iphost, Int32 port, int timeout)
        {
            if (S != null)
            {
                Disconnect();
            }

            S = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            if (!S.BeginConnect(iphost, port, null, null).AsyncWaitHandle.WaitOne(timeout, true))
            {
                S.Close();
                throw new Exception(SimpleTcpClientException.ConnectionFailed.ToString());
            }
        }


        public void Disconnect()
        {
            if (S != null)
            {
                S.Close();
                // Nulling S makes every later call throw SocketNull until a new connect.
                S = null;
            }
        }

        /// <summary>
        /// Sends the whole buffer, looping because one Send may accept only part of it. Example:
        /// with 1000 bytes, a first Send returning 600 moves zS to 600, and the next call sends the
        /// remaining 400 from that offset.
        /// </summary>
        public void SendBytes(byte[] TxBuffer, int timeout)
        {
            if (S == null)
            {
                throw new Exception(SimpleTcpClientException.SocketNull.ToString());
            }

            if (SocketConnected(S))
            {
                DateTime Start = DateTime.Now;
                int zS = 0;
                int zE = TxBuffer.Length;

                do
                {

                    // The deadline is checked at the top of each pass, so a send that completes in
                    // its first pass never times out.
                    if (DateTime.Now > Start.AddMilliseconds(timeout))
                    {
                        throw new Exception(SimpleTcpClientException.TimeoutSend.ToString());
                    }


                    try
                    {
                        zS += S.Send(TxBuffer, zS, zE - zS, SocketFlags.None);
                    }
                    catch (SocketException se)
                    {
                        if (se.SocketErrorCode == SocketError.WouldBlock ||
                            se.SocketErrorCode == SocketError.IOPending ||
                            se.SocketErrorCode == SocketError.NoBufferSpaceAvailable)
                        {
                            // socket buffer is probably full, wait and try again
                            Thread.Sleep(30);
                        }
                        else
                            throw se;  // any serious error occurr
                    }

                } while (zS < zE);
            }
            else
            {
                throw new Exception(SimpleTcpClientException.Disconnected.ToString());
            }
        }

        /// <summary>
        /// Discards any bytes already waiting on the socket, then sends like SendBytes, so a
        /// following receive sees only data that arrives after this send. Returns true when
        /// draining hit the timeout and stopped early.
        /// </summary>
        public bool ClearAndSendBytes(byte[] TxBuffer, int timeout)
        {
            bool TimeOutClear = false;

            if (S == null)
            {
                throw new Exception(SimpleTcpClientException.SocketNull.ToString());
            }

            if (SocketConnected(S))
            {
                DateTime Start = DateTime.Now;
                int zS = 0;
                int zE = TxBuffer.Length;
                byte[] rBuff = null;

                while (S.Available > 0)
                {
                    try
                    {
                        rBuff = new byte[S.Available];
                        // Errors while draining are ignored, because the drained data is thrown
                        // away anyway.
                        S.Receive(rBuff);
                    }
                    catch
                    {}
                    if (DateTime.Now > Start.AddMilliseconds(timeout))
                    {
                        TimeOutClear = true;
                        break;
                    }
                }

                // The send phase gets a fresh timeout window of its own instead of what the drain
                // left over.
                Start = DateTime.Now;
                do
                {

                    if (DateTime.Now > Start.AddMilliseconds(timeout))
                    {
                        throw new Exception(SimpleTcpClientException.TimeoutSend.ToString());
                    }

                    try
                    {
                        zS += S.Send(TxBuffer, zS, zE - zS, SocketFlags.None);
                    }
                    catch (SocketException se)
                    {
                        if (se.SocketErrorCode == SocketError.WouldBlock ||
                            se.SocketErrorCode == SocketError.IOPending ||
                            se.SocketErrorCode == SocketError.NoBufferSpaceAvailable)
                        {
                            Thread.Sleep(30);
                        }
                        else
                            throw se;  // any serious error occurr
                    }
                } while (zS < zE);
            }
            else
            {
                throw new Exception(SimpleTcpClientException.Disconnected.ToString());
            }
            return TimeOutClear;
        }


        /// <summary>
        /// Waits for the first burst of data and returns everything readable at that moment.
        /// timeout &lt;= 0 waits with no limit until data arrives or StopReceive is set. With
        /// timeout 200 and no data, TimeoutReceive is thrown after about 200 ms. If the peer closes
        /// first, the loop ends and an empty array is returned.
        /// </summary>
        public byte[] ReceiveBytes(int timeout)
        {
            if (S == null)
            {
                throw new Exception(SimpleTcpClientException.SocketNull.ToString());
            }

            List<byte> received = new List<byte>();
            if (SocketConnected(S))
            {
                stopReceive = false;
                DateTime Start = DateTime.Now;
                bool receiving = true;
                int zS = 0;
                int zE = 0;
                while (receiving && SocketConnected(S))
                {
                    // With timeout <= 0 the time test is false, since the deadline is Start itself
                    // or earlier, so only the unlimited branch keeps the loop alive and
                    // StopReceive sends control to the else branch.
                    if ((timeout <= 0 && stopReceive == false) || DateTime.Now <= Start.AddMilliseconds(timeout))
                    {
                        while (S.Available > 0)
                        {
                            try
                            {
                                // Available is read once per chunk and the inner loop repeats
                                // Receive until exactly that many bytes are in chunk.
                                zE = S.Available;
                                zS = 0;
                                byte[] chunk = new byte[zE];

                                do
                                {
                                    zS += S.Receive(chunk, zS, zE - zS, SocketFlags.None);
                                }
                                while (zS < zE);

                                received.AddRange(chunk);

                                Thread.Sleep(2);

                                // One chunk is enough: the outer loop ends once the bytes
                                // available now have been drained.
                                receiving = false;
                                if (timeout > 0 || stopReceive == true)
                                {
                                    // If the window has already passed when a chunk is stored, the
                                    // call throws TimeoutReceive instead of returning, unless
                                    // StopReceive is set; in that case it leaves the inner loop
                                    // with the data gathered so far.
                                    if (DateTime.Now > Start.AddMilliseconds(timeout))
                                    {
                                        if (stopReceive == false)
                                            throw new Exception(SimpleTcpClientException.TimeoutReceive.ToString());
                                        else
                                            break;
                                    }
                                }
                            }
                            catch (SocketException se)
                            {
                                if (se.SocketErrorCode == SocketError.WouldBlock ||
                                      se.SocketErrorCode == SocketError.IOPending ||
                                      se.SocketErrorCode == SocketError.NoBufferSpaceAvailable)
                                {
                                    Thread.Sleep(30);
                                }
                                else
                                    throw se;  // any serious error occurr
                            }

                        }
                    }
                    else // Non mi ha risposto entro il timeout
                    {
                        if (stopReceive == false)
                            throw new Exception(SimpleTcpClientException.TimeoutReceive.ToString());
                        else
                            break;
                    }
                }
            }
            else
            {
                throw new Exception(SimpleTcpClientException.Disconnected.ToString());
            }

            
                return received.ToArray();

            
        }

        /// <summary>
        /// Like ReceiveBytes but collects several bursts and returns only after data has arrived
        /// and then nothing new has come for intervalPackFollow ms. Example: with
        /// intervalPackFollow 50 and bursts at 0 ms and 30 ms, it returns at about 80 ms or a
        /// little later.
        /// </summary>
        public byte[] ReceiveBytes(int timeout, int intervalPackFollow)
        {
            if (S == null)
            {
                throw new Exception(SimpleTcpClientException.SocketNull.ToString());
            }

            List<byte> received = new List<byte>();
            if (SocketConnected(S))
            {
                stopReceive = false;
                DateTime Start = DateTime.Now;
                DateTime LastPack = DateTime.Now;
                bool receiving = true;
                bool DoOnce = false;
                int zS = 0;
                int zE = 0;
                while (receiving && SocketConnected(S))
                {
                    // The 5 ms pause stops the outer loop from spinning at full speed while no
                    // data is pending.
                    Thread.Sleep(5);
                    if ((timeout <= 0 && stopReceive == false) || DateTime.Now <= Start.AddMilliseconds(timeout))
                    {
                        while (S.Available > 0)
                        {
                            try
                            {
                                // Each new chunk restarts the quiet-interval clock.
                                LastPack = DateTime.Now;
                                zE = S.Available;
                                zS = 0;

                                byte[] chunk = new byte[zE];
                                do
                                {
                                    zS += S.Receive(chunk, zS, zE - zS, SocketFlags.None);
                                }
                                while (zS < zE);

                                received.AddRange(chunk);
                                DoOnce = true;
                                Thread.Sleep(2);

                                if (timeout > 0 || stopReceive == true)
                                {
                                    if (DateTime.Now > Start.AddMilliseconds(timeout))
                                    {
                                        if (stopReceive == false)
                                            throw new Exception(SimpleTcpClientException.TimeoutReceive.ToString());
                                        else
                                            break;
                                    }
                                }
                            }
                            catch (SocketException se)
                            {
                                if (se.SocketErrorCode == SocketError.WouldBlock ||
                                    se.SocketErrorCode == SocketError.IOPending ||
                                    se.SocketErrorCode == SocketError.NoBufferSpaceAvailable)
                                {
                                    Thread.Sleep(30);
                                }
                                else
                                    throw se;  // any serious error occurr
                            }

                        }

                        // DoOnce keeps the call waiting until at least one chunk has arrived, so a
                        // silent start ends only through the timeout or StopReceive.
                        if (DoOnce == true && DateTime.Now > LastPack.AddMilliseconds(intervalPackFollow))
                        {
                            receiving = false;
                        }
                    }
                    else // Non mi ha risposto entro il timeout
                    {
                        if (stopReceive == false)
                            throw new Exception(SimpleTcpClientException.TimeoutReceive.ToString());
                        else
                            break;
                    }
                }
            }
            else
            {
                throw new Exception(SimpleTcpClientException.Disconnected.ToString());
            }


            return received.ToArray();
        }

        public byte[] SendReceiveBytes(byte[] TxBuffer)
        {
            // Uses fixed 200 ms limits for both the send and the receive.
            SendBytes(TxBuffer, 200);
            return ReceiveBytes(200);
        }

        public byte[] SendReceiveBytes(byte[] TxBuffer, int timeoutSend, int timeoutRec)
        {
            SendBytes(TxBuffer, timeoutSend);
            return ReceiveBytes(timeoutRec);
        }

        public byte[] SendReceiveBytes(byte[] TxBuffer, int timeoutSend, int timeoutRec, int intervalPackFollow)
        {
            SendBytes(TxBuffer, timeoutSend);
            return ReceiveBytes(timeoutRec, intervalPackFollow);
        }

        public byte[] ClearSendReceiveBytes(byte[] TxBuffer, int timeoutSend, int timeoutRec)
        {
            // The drain result of ClearAndSendBytes is discarded here.
            ClearAndSendBytes(TxBuffer, timeoutSend);
            return ReceiveBytes(timeoutRec);
        }

        /// <summary>
        /// Needs sw, which only Connect creates; WriteLine appends the newline that the peer's
        /// ReadLine waits for.
        /// </summary>
        public void SendLine(string TxLine)
        {
            if (S == null)
            {
                throw new Exception(SimpleTcpClientException.SocketNull.ToString());
            }

            if (SocketConnected(S))
            {
                sw.WriteLine(TxLine);
            }
            else
            {
                throw new Exception(SimpleTcpClientException.Disconnected.ToString());
            }
        }

        public string ReceiveLine()
        {

            String line = "";

            
             if (S == null)
             {
                 throw new Exception(SimpleTcpClientException.SocketNull.ToString());
             }

             if (SocketConnected(S))
             {

                // Blocks until a full line arrives, with no timeout of its own; ReadLine returns
                // null once the stream has ended.
                line = sr.ReadLine();

             }
             else
             {
                 throw new Exception(SimpleTcpClientException.Disconnected.ToString());
             }

            return line;

            
        }

        /// <summary>
        /// Sends one line and blocks until the reply line; the Connect setup makes the write leave
        /// before the read starts.
        /// </summary>
        public String SendReceiveLine(string TxLine)
        {
            String line = "";

            if (S == null)
            {
                throw new Exception(SimpleTcpClientException.SocketNull.ToString());
            }

            if (SocketConnected(S))
            {
                sw.WriteLine(TxLine);

                line = sr.ReadLine();

            }
            else
            {
                throw new Exception(SimpleTcpClientException.Disconnected.ToString());
            }

            return line;
        }

        /// <summary>
        /// Probes for 1000 microseconds. A readable socket with nothing to read means the peer
        /// closed it, so that case, a socket that is not Connected, or any exception all count as
        /// disconnected. Pending data makes Poll true but Available non-zero, which counts as
        /// connected.
        /// </summary>
        public static bool SocketConnected(Socket s)
        {
            try
            {
                bool part1 = s.Poll(1000, SelectMode.SelectRead);
                bool part2 = (s.Available == 0);
                bool part3 = !s.Connected;
                if ((part1 && part2) || part3)
                    return false;
                else
                    return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Same test as SocketConnected, plus a text reason. When both conditions hold, the
        /// "Disconnected" reason wins because it is assigned last. After an exception, reason stays
        /// empty while the result is false.
        /// </summary>
        public static bool SocketConnected(Socket s, ref string reason)
        {
            try
            {
                reason = "";
                bool part1 = s.Poll(1000, SelectMode.SelectRead);
                bool part2 = (s.Available == 0);
                bool part3 = !s.Connected;
                if ((part1 && part2) || part3)
                {
                    if (part1 && part2)
                        reason = "Poll && Available True ";
                    if (part3)
                        reason = "Disconnected True ";
                    return false;
                }
                else
                    return true;
            }
            catch
            { return false; }

        }        
    }
}
