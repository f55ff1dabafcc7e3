/*
 * Serves audio files from one song folder over HTTP on a given port. The constructor normalizes
 * the folder path and builds a wildcard listener prefix. Start opens an HttpListener and runs
 * ThreadRun on a new thread, which loops on GetContext until Stop sets mStop and shuts the
 * listener down. Each request names a file in its filepath query parameter, which is resolved
 * against the song folder. A file inside the folder is streamed back; a name resolving outside it,
 * or a file that is missing, gets a 404 reply. getUrl builds the address clients can use from the
 * host's first IPv4 address.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Specialized;
using System.Threading;
using System.Net.Sockets;
using AutoRip;
using BelsaTra.Utils;

namespace IxroVex
{
    public class AnywhereHTTPServer 
    {
        private HttpListener mListener;
        /// <summary>
        /// Written by Stop on the caller's thread and read by ThreadRun only at the top of each
        /// loop pass, so a thread blocked in GetContext sees it only after that call returns or
        /// throws.
        /// </summary>
        private bool mStop;
        private string mAddress;
        private Thread mThread;
        private string mPort;
        private string mSongFolder;

        public AnywhereHTTPServer(string port, string songFolder)
        {
            mPort = port;
            // The trailing separator is trimmed and then one is appended, so "C:\Songs" and
            // "C:\Songs\" both become "C:\Songs\". This keeps the prefix check in ThreadRun from
            // accepting a sibling folder such as "C:\SongsExtra\".
            mSongFolder = Path.GetFullPath(songFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The "+" host wildcard makes the listener accept requests for this port under any
            // host name.
            mAddress = "http://+:" + port + "/";
            mListener = null;
            mStop = false;
        }


        public string getUrl()
        {
            // A port string shorter than two characters means the server is disabled, and the
            // method returns an empty URL; Start applies the same test.
            if (this.mPort.Length > 1)
            {
                IPHostEntry Host = new IPHostEntry();
                string IPAddr = "";

                Host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in Host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IPAddr = ip.ToString();
                        break;
                    }
                }
                return "http://" + IPAddr + ":" + mPort + "/";
            }
            else
                return "";
        }

        public bool Start()
        {
            // mStop is reset here so that Start after Stop runs the request loop again.
            mStop = false;
            if (mPort.Length > 1)
            {
                // A fresh listener is created on every Start, because Stop closes the previous
                // one.
                mListener = new HttpListener();
                mListener.Prefixes.Add(mAddress);
                mListener.Start();
                mThread = new Thread(new ThreadStart(ThreadRun));
                mThread.Start();
                return true;
            }
            else
                return false;
        }

        public void Stop()
        {
            // The flag is set before the listener shuts down, so that when GetContext fails and
            // the loop comes back to its test, it exits.
            mStop = true;

            if (mListener != null)
            {
                mListener.Stop();
                mListener.Close();
                mListener.Abort();
            }

        }

        private void ThreadRun()
        {
            while (!mStop)
            {
                HttpListenerContext Context = null;

                try
                {
                    Context = mListener.GetContext();
                }
                catch (HttpListenerException E)
                {
                    // The error is logged and the thread pauses 100 ms before testing mStop again,
                    // so a listener that keeps failing does not spin the CPU.
                    Logger.Instance().WriteLog(LogLevels.LL_ERROR, E.Message);
                    Thread.Sleep(100);
                    continue;
                }
                HttpListenerRequest Request = Context.Request;
                if (Request != null)
                {
					NameValueCollection Qs = Request.QueryString;

                    // Get returns null when the parameter is absent, which leads to the 404
                    // branch.
                    string SongFile = Qs.Get("filepath");
 
                    if (SongFile != null)
                    {
                        // only files inside the song folder are served
                        SongFile = Path.GetFullPath(Path.Combine(mSongFolder, SongFile));
                        // Example with the folder "C:\Songs\": "..\x.txt" resolves to "C:\x.txt"
                        // and is rejected. A rooted value such as "D:\a.mp3" makes Path.Combine
                        // return it unchanged, so it is rejected too.
                        if (!SongFile.StartsWith(mSongFolder, StringComparison.Ordinal))
                            SongFile = null;
                    }

                    Stream OutputStream = null;
                    if (SongFile != null)
                    {
                        try
                        {
                            HttpListenerResponse Response = Context.Response;
                            using (FileStream FileStream = File.OpenRead(SongFile))
                            {
                                // The length must be set before the first write so that the reply
                                // carries a Content-Length header.
                                Response.ContentLength64 = FileStream.Length;

                                OutputStream = Response.OutputStream;
 
                                // The file is copied in 32 KiB chunks until Read returns 0, so a
                                // large file never has to sit in memory whole.
                                byte[] Buffer = new byte[32 * 1024];
                                while (true)
                                {
                                    int Size = FileStream.Read(Buffer, 0, Buffer.Length);
                                    if (Size <= 0)
                                        break;
                                    OutputStream.Write(Buffer, 0, Size);
                                }
                                // Closing the output stream completes the response for the client.
                                OutputStream.Close();
                            }
                        }
                        catch (HttpListenerException E)
                        {
                            Logger.Instance().WriteLog(LogLevels.LL_ERROR, E.Message);
                        }
                        catch (IOException E)
                        {
                            Logger.Instance().WriteLog(LogLevels.LL_ERROR, E.Message);
                        }
                        catch (UnauthorizedAccessException E)
                        {
                            Logger.Instance().WriteLog(LogLevels.LL_ERROR, E.Message);
                        }
                    }
                    // OutputStream is assigned only after the file has opened. A failed open
                    // therefore falls through to 404, while a failure during the copy leaves it
                    // set and sends no 404.
                    if (OutputStream == null)
                    {
                        // no file to send: answer "not found" and end the request
                        Context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                        Context.Response.Close();
                    }
                }
            }
        }
    }
}
