using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CyleDor.DorbeRio.Controls;
using CyleDor.MJCommons.MJLogView;
using CyleDor.MJIO;
using System.Windows.Forms;
using Xunit;

// The launcher keeps its game folder in the working directory, which every test shares.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fendetor.Tests
{
    /// <summary>
    /// A fresh game folder as the working directory, the way the launcher is started.
    /// </summary>
    public sealed class GameFolder : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;

        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fendetor-" + Guid.NewGuid().ToString("N"));

        public GameFolder()
        {
            Directory.CreateDirectory(Path);
            Environment.CurrentDirectory = Path;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(Path, true);
        }
    }

    /// <summary>
    /// Writes page text the way the launcher reads it: (tag byte, length-prefixed UTF-8) records,
    /// XORed with a four-byte key whose first two bytes lead the text and last two end it.
    /// </summary>
    public static class Page
    {
        public static KeyValuePair<byte, string> R(byte tag, string value)
        {
            return new KeyValuePair<byte, string>(tag, value);
        }

        /// <summary>
        /// A zip archive holding each name with the text "content of NAME".
        /// </summary>
        public static byte[] zip(params string[] names)
        {
            var memory = new MemoryStream();
            using (var stream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(memory))
            {
                foreach (string name in names)
                {
                    stream.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(name));
                    byte[] data = Encoding.UTF8.GetBytes("content of " + name);
                    stream.Write(data, 0, data.Length);
                }
            }
            return memory.ToArray();
        }

        public static string encode(IEnumerable<KeyValuePair<byte, string>> records, byte[] key)
        {
            var plain = new List<byte>();
            foreach (var record in records)
            {
                byte[] text = Encoding.UTF8.GetBytes(record.Value);
                plain.Add(record.Key);
                plain.AddRange(BitConverter.GetBytes(text.Length));
                plain.AddRange(text);
            }
            var coded = new List<byte> { key[0], key[1] };
            for (int i = 0; i < plain.Count; i++)
                coded.Add((byte)(plain[i] ^ key[i % 4]));
            coded.Add(key[2]);
            coded.Add(key[3]);
            return MJCryptor.toHexString(coded.ToArray(), ",");
        }
    }

    /// <summary>
    /// Serves the given files by path on 127.0.0.1, and 404 for any other path, until disposed.
    /// </summary>
    public sealed class FileServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public string Url { get; }

        public FileServer(Dictionary<string, byte[]> files)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = string.Format("http://127.0.0.1:{0}/", port);
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        byte[] body;
                        if (files.TryGetValue(context.Request.Url.AbsolutePath, out body))
                            context.Response.OutputStream.Write(body, 0, body.Length);
                        else
                            context.Response.StatusCode = 404;
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// Closes each message box and question that the launcher opens, and keeps their texts.
    /// </summary>
    public static class Boxes
    {
        public static List<string> answered(Action action)
        {
            var shown = new List<string>();
            var timer = new System.Windows.Forms.Timer() { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f is MJLMessageBox || f is MJLQuestionBox)).ToList())
                {
                    shown.Add(((DorbeRioLabel)box.Controls.Find("mblMessage", false)[0]).LabelMessage);
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }
    }
}
