using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// A tiny SMTP server on 127.0.0.1 and a free port for the e-mail tests: it answers EHLO, MAIL, RCPT, DATA
    /// and QUIT, and keeps each message's envelope recipients and raw text, with a plain MIME reader for the checks.
    /// </summary>
    sealed class SmtpSink : IDisposable
    {
        public sealed class Message
        {
            public readonly List<string> Recipients = new List<string>();
            public string Raw = "";

            /// <summary>An unfolded top-level header, "" when absent.</summary>
            public string Header(string name)
            {
                return SmtpSink.Header(Raw, name);
            }

            /// <summary>The leaf parts: (headers, decoded bytes).</summary>
            public List<KeyValuePair<string, byte[]>> Parts()
            {
                List<KeyValuePair<string, byte[]>> parts = new List<KeyValuePair<string, byte[]>>();
                Collect(Raw, parts);
                return parts;
            }

            public string Text(string contentType)
            {
                foreach (var p in Parts())
                {
                    if (SmtpSink.Header(p.Key, "Content-Type").StartsWith(contentType, StringComparison.OrdinalIgnoreCase))
                        return Encoding.UTF8.GetString(p.Value);
                }
                return null;
            }
        }

        private readonly TcpListener listener;
        private readonly Thread thread;
        public readonly List<Message> Messages = new List<Message>();
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public SmtpSink()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        /// <summary>A port on 127.0.0.1 where nothing listens.</summary>
        public static int ClosedPort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        Session(client);
                    }
                }
            }
            catch
            {
            }
        }

        private void Session(TcpClient client)
        {
            NetworkStream ns = client.GetStream();
            StreamReader r = new StreamReader(ns, Encoding.ASCII);
            StreamWriter w = new StreamWriter(ns, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            w.WriteLine("220 localhost test SMTP");
            Message m = new Message();
            string line;
            while ((line = r.ReadLine()) != null)
            {
                string cmd = line.ToUpperInvariant();
                if (cmd.StartsWith("EHLO") || cmd.StartsWith("HELO"))
                {
                    w.WriteLine("250 localhost");
                }
                else if (cmd.StartsWith("RCPT TO:"))
                {
                    m.Recipients.Add(line.Substring(8).Trim().Trim('<', '>'));
                    w.WriteLine("250 OK");
                }
                else if (cmd.StartsWith("DATA"))
                {
                    w.WriteLine("354 go on");
                    StringBuilder sb = new StringBuilder();
                    while ((line = r.ReadLine()) != null && line != ".")
                    {
                        sb.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                    }
                    m.Raw = sb.ToString();
                    lock (Messages)
                    {
                        Messages.Add(m);
                    }
                    m = new Message();
                    w.WriteLine("250 queued");
                }
                else if (cmd.StartsWith("QUIT"))
                {
                    w.WriteLine("221 bye");
                    break;
                }
                else
                {
                    w.WriteLine("250 OK");
                }
            }
        }

        private static string Header(string entity, string name)
        {
            int end = entity.IndexOf("\r\n\r\n");
            string head = (end >= 0 ? entity.Substring(0, end) : entity).Replace("\r\n ", " ").Replace("\r\n\t", " ");
            foreach (string h in head.Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                if (h.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase))
                    return h.Substring(name.Length + 1).Trim();
            }
            return "";
        }

        private static void Collect(string entity, List<KeyValuePair<string, byte[]>> parts)
        {
            int end = entity.IndexOf("\r\n\r\n");
            string head = end >= 0 ? entity.Substring(0, end) : entity;
            string body = end >= 0 ? entity.Substring(end + 4) : "";
            string type = Header(entity, "Content-Type");
            Match b = Regex.Match(type, "boundary=\"?([^\";]+)\"?", RegexOptions.IgnoreCase);
            if (type.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) && b.Success)
            {
                string[] pieces = body.Split(new[] { "--" + b.Groups[1].Value }, StringSplitOptions.None);
                for (int i = 1; i < pieces.Length; i++)
                {
                    if (pieces[i].StartsWith("--"))
                        break;
                    Collect(pieces[i].TrimStart('\r', '\n'), parts);
                }
                return;
            }
            string enc = Header(entity, "Content-Transfer-Encoding").ToLowerInvariant();
            byte[] data;
            if (enc == "base64")
                data = Convert.FromBase64String(Regex.Replace(body, "\\s", ""));
            else if (enc == "quoted-printable")
            {
                string s = Regex.Replace(body, "=\r\n", "");
                MemoryStream ms = new MemoryStream();
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i] == '=' && i + 2 < s.Length)
                    {
                        ms.WriteByte(Convert.ToByte(s.Substring(i + 1, 2), 16));
                        i += 2;
                    }
                    else
                        ms.WriteByte((byte)s[i]);
                }
                data = ms.ToArray();
            }
            else
                data = Encoding.UTF8.GetBytes(body);
            parts.Add(new KeyValuePair<string, byte[]>(head + "\r\n\r\n", data));
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
