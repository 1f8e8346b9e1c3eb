// Stand-in for the game operator's web pages and file server. It serves, on 127.0.0.1 only:
//   /list    the update list page, /server  the server information page,
//   /files/KEY  the local file that the description names under KEY,
// and a page without postViewArea for any other path. Both pages are built on every request from
// the description file, encoded the way the launcher reads them: (tag byte, length-prefixed UTF-8)
// records, XORed with a random four-byte key laid out as MJCryptor.dDecrypt expects, with the CRC
// of the page's own address (under the description's "address") from the launcher's MJCryptor,
// inside <div id="postViewArea">. See README.md for the description's keys.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using CyleDor.MJIO;

namespace PageServer
{
    static class Program
    {
        static readonly Random random = new Random();

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono pageserver.exe DESCRIPTION");
                return 2;
            }
            string description = Path.GetFullPath(args[0]);
            Uri address = new Uri(read(description)["address"]);
            if (!IPAddress.IsLoopback(Dns.GetHostAddresses(address.Host)[0]))
                throw new ArgumentException("address must be on this machine: " + address);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address.GetLeftPart(UriPartial.Authority) + "/");
            listener.Prefixes.Add("http://localhost:" + address.Port + "/");
            listener.Start();
            Console.WriteLine("list page:   " + new Uri(address, "list"));
            Console.WriteLine("server page: " + new Uri(address, "server"));
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    serve(context, read(description), Path.GetDirectoryName(description));
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// The description: "key = value" lines; '#' starts a comment line.
        /// </summary>
        static Dictionary<string, string> read(string path)
        {
            var values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int eq = line.IndexOf('=');
                if (line.TrimStart().StartsWith("#") || eq < 0)
                    continue;
                values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return values;
        }

        static void serve(HttpListenerContext context, Dictionary<string, string> d, string folder)
        {
            string path = context.Request.Url.AbsolutePath;
            Uri address = new Uri(d["address"]);
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url);
            byte[] body;
            if (path == "/list")
                body = page(listRecords(d, address), 6, MJCryptor.uEncryptL(new Uri(address, "list").ToString()));
            else if (path == "/server")
                body = page(serverRecords(d, address), 17, MJCryptor.uEncryptS(new Uri(address, "server").ToString()));
            else if (path.StartsWith("/files/") && d.ContainsKey(path.Substring(7)))
                body = File.ReadAllBytes(Path.Combine(folder, d[path.Substring(7)].Split(',')[0].Trim()));
            else
            {
                context.Response.StatusCode = 404;
                body = Encoding.UTF8.GetBytes("<html><body><p>Not found</p></body></html>");
            }
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        static List<KeyValuePair<byte, string>> listRecords(Dictionary<string, string> d, Uri address)
        {
            var records = new List<KeyValuePair<byte, string>>();
            file(records, d, address, "dll", 0, 1);
            file(records, d, address, "launcher", 2, 3);
            file(records, d, address, "fastping", 4, 5);
            return records;
        }

        static List<KeyValuePair<byte, string>> serverRecords(Dictionary<string, string> d, Uri address)
        {
            var records = new List<KeyValuePair<byte, string>>();
            text(records, d, "name", 0);
            text(records, d, "homepage", 1);
            file(records, d, address, "client", 3, 4);
            file(records, d, address, "patch", 5, 6);
            for (byte i = 0; i < 3; i++)
                endpoint(records, d, "server" + (i + 1), (byte)(7 + i), (byte)(10 + i));
            text(records, d, "secondpassword", 13);
            file(records, d, address, "music", 14, 0);
            endpoint(records, d, "appcenter", 15, 16);
            text(records, d, "notice.font", 18);
            text(records, d, "notice.size", 19);
            text(records, d, "notice.style", 20);
            if (has(d, "notice.color"))
                records.Add(record(21, ColorTranslator.FromHtml(d["notice.color"]).ToArgb().ToString()));
            if (has(d, "notice"))
                records.Add(record(22, d["notice"].Replace("\\n", "\n")));
            return records;
        }

        static bool has(Dictionary<string, string> d, string key)
        {
            return d.ContainsKey(key) && d[key].Length > 0;
        }

        static KeyValuePair<byte, string> record(byte tag, string value)
        {
            return new KeyValuePair<byte, string>(tag, value);
        }

        static void text(List<KeyValuePair<byte, string>> records, Dictionary<string, string> d, string key, byte tag)
        {
            if (has(d, key))
                records.Add(record(tag, d[key]));
        }

        /// <summary>
        /// "FILE, VERSION": the file's address here, and its version when the page has a tag for it.
        /// </summary>
        static void file(List<KeyValuePair<byte, string>> records, Dictionary<string, string> d, Uri address, string key, byte urlTag, byte verTag)
        {
            if (!has(d, key))
                return;
            string[] parts = d[key].Split(',');
            records.Add(record(urlTag, new Uri(address, "files/" + key).ToString()));
            if (verTag != 0 && parts.Length > 1)
                records.Add(record(verTag, parts[1].Trim()));
        }

        /// <summary>
        /// "ADDRESS:PORT".
        /// </summary>
        static void endpoint(List<KeyValuePair<byte, string>> records, Dictionary<string, string> d, string key, byte addressTag, byte portTag)
        {
            if (!has(d, key))
                return;
            int colon = d[key].LastIndexOf(':');
            records.Add(record(addressTag, d[key].Substring(0, colon)));
            records.Add(record(portTag, d[key].Substring(colon + 1)));
        }

        /// <summary>
        /// The page for records, with the CRC record of its encrypted address last.
        /// </summary>
        static byte[] page(List<KeyValuePair<byte, string>> records, byte crcTag, byte[] encryptedAddress)
        {
            records.Add(record(crcTag, MJCryptor.toHashString(encryptedAddress)));
            var plain = new List<byte>();
            foreach (var r in records)
            {
                byte[] value = Encoding.UTF8.GetBytes(r.Value);
                plain.Add(r.Key);
                plain.AddRange(BitConverter.GetBytes(value.Length));
                plain.AddRange(value);
            }
            byte[] key = new byte[4];
            random.NextBytes(key);
            var coded = new List<byte> { key[0], key[1] };
            for (int i = 0; i < plain.Count; i++)
                coded.Add((byte)(plain[i] ^ key[i % 4]));
            coded.Add(key[2]);
            coded.Add(key[3]);
            return Encoding.UTF8.GetBytes("<html><body><div id=\"postViewArea\">" + MJCryptor.toHexString(coded.ToArray(), ",") + "</div></body></html>");
        }
    }
}
