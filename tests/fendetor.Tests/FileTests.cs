using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CyleDor.MJCommons;
using CyleDor.MJFileInfo;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace fendetor.Tests
{
    public class FileTests
    {
        private static void zip(string path, params string[] names)
        {
            using (var stream = new ZipOutputStream(File.Create(path)))
            {
                foreach (string name in names)
                {
                    stream.PutNextEntry(new ZipEntry(name));
                    byte[] data = Encoding.UTF8.GetBytes("content of " + name);
                    stream.Write(data, 0, data.Length);
                }
            }
        }

        [Fact]
        public void PatchIsUnpackedIntoTheGameFolderAndNothingEscapesIt()
        {
            using (var game = new GameFolder())
            {
                var patch = new MJResourcePatch();
                zip(patch.getTotalPath(), "data/a.pak", "../escaped.txt", "sprite/b.spr");

                Assert.True(new MJZipDecoder() { fInfo = patch }.decodeSync());

                Assert.Equal("content of data/a.pak", File.ReadAllText(Path.Combine(game.Path, "data", "a.pak")));
                Assert.True(File.Exists(Path.Combine(game.Path, "sprite", "b.spr")));
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(game.Path), "escaped.txt")));
            }
        }

        [Fact]
        public void MissingPatchReportsItsError()
        {
            using (new GameFolder())
            {
                Exception error = null;
                Assert.False(new MJZipDecoder() { fInfo = new MJResourcePatch(), Error = e => error = e }.decodeSync());
                Assert.NotNull(error);
            }
        }

        [Fact]
        public void VersionIsComparedWithTheFileOnDisk()
        {
            using (new GameFolder())
            {
                var launcher = new MJL1Launcher() { Ver = "1.0.0.0" };
                Assert.Equal(MJFileInfo.VERSION_STATUS.INVALID_FILE, launcher.isVersion());

                File.Copy(typeof(FileTests).Assembly.Location, launcher.getTotalPath());
                Assert.Equal(MJFileInfo.VERSION_STATUS.EQUALS, launcher.isVersion());

                launcher.Ver = "1.0.0.1";
                Assert.Equal(MJFileInfo.VERSION_STATUS.NON_EQUALS, launcher.isVersion());
                launcher.Ver = "";
                Assert.Equal(MJFileInfo.VERSION_STATUS.NON_EQUALS, launcher.isVersion());
            }
        }

        /// <summary>
        /// Serves body at /file on 127.0.0.1, and 404 anywhere else, until disposed.
        /// </summary>
        private sealed class FileServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();

            public string Url { get; }

            public FileServer(byte[] body)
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
                            if (context.Request.Url.AbsolutePath == "/file")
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

        [Fact]
        public void DownloadReplacesTheFileAndKeepsItOnFailure()
        {
            byte[] body = Encoding.UTF8.GetBytes("new patch");
            using (new GameFolder())
            using (var server = new FileServer(body))
            {
                var patch = new MJResourcePatch() { Url = server.Url + "file", Ver = "1" };
                File.WriteAllText(patch.getTotalPath(), "old patch");

                Assert.True(new MJDownloader() { fInfo = patch, IsHidden = true }.downloadFileSync());
                Assert.Equal(body, File.ReadAllBytes(patch.getTotalPath()));

                patch.Url = server.Url + "missing";
                Assert.False(new MJDownloader() { fInfo = patch }.downloadFileSync());
                Assert.Equal(body, File.ReadAllBytes(patch.getTotalPath()));
            }
        }

        [Fact]
        public void AsyncDownloadReportsItsResult()
        {
            byte[] body = Encoding.UTF8.GetBytes("music");
            using (new GameFolder())
            using (var server = new FileServer(body))
            {
                var patch = new MJResourcePatch() { Url = server.Url + "file" };
                var done = new ManualResetEvent(false);
                MJFileInfo reported = null;
                bool success = false;

                Assert.True(new MJDownloader()
                {
                    fInfo = patch,
                    Completed = (f, s) => { reported = f; success = s; done.Set(); }
                }.downloadFileAsync());

                Assert.True(done.WaitOne(10000));
                Assert.Same(patch, reported);
                Assert.True(success);
                Assert.Equal(body, File.ReadAllBytes(patch.getTotalPath()));
            }
        }
    }
}
