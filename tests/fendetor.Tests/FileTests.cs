/*
 * Tests file handling inside a temporary game folder. It covers unpacking a resource patch with
 * MJZipDecoder, comparing a launcher file's version with the file on disk, and downloading with
 * MJDownloader both synchronously and asynchronously. Each test creates its files through the
 * objects' getTotalPath inside a GameFolder, so paths resolve under that folder while it is alive.
 * Archives come from Page.zip, whose entries the assertions expect to read "content of" plus the
 * entry name. FileServer serves byte arrays by path from a local URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using CyleDor.MJCommons;
using CyleDor.MJFileInfo;
using Xunit;

namespace fendetor.Tests
{
    public class FileTests
    {
        [Fact]
        public void PatchIsUnpackedIntoTheGameFolderAndNothingEscapesIt()
        {
            using (var game = new GameFolder())
            {
                var patch = new MJResourcePatch();
                // The ../escaped.txt entry points above the game folder; the decoder must skip it
                // and still write the other two entries.
                File.WriteAllBytes(patch.getTotalPath(), Page.zip("data/a.pak", "../escaped.txt", "sprite/b.spr"));

                Assert.True(new MJZipDecoder() { fInfo = patch }.decodeSync());

                Assert.Equal("content of data/a.pak", File.ReadAllText(Path.Combine(game.Path, "data", "a.pak")));
                Assert.True(File.Exists(Path.Combine(game.Path, "sprite", "b.spr")));
                // This looks in the folder that holds the game folder, where the ../ entry would
                // have landed.
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(game.Path), "escaped.txt")));
            }
        }

        [Fact]
        public void PatchThatCantBeReadOrWrittenReportsItsError()
        {
            using (var game = new GameFolder())
            {
                Exception error = null;
                // No patch file was written for this instance, so reading fails and the exception
                // arrives through Error.
                Assert.False(new MJZipDecoder() { fInfo = new MJResourcePatch(), Error = e => error = e }.decodeSync());
                Assert.NotNull(error);

                // A file stands where the patch needs a folder; the other entries are still written.
                var patch = new MJResourcePatch();
                // An empty file named UI blocks creating the UI directory that UI/c.tga needs.
                File.WriteAllText(Path.Combine(game.Path, "UI"), "");
                File.WriteAllBytes(patch.getTotalPath(), Page.zip("UI/c.tga", "data/a.pak"));
                error = null;
                Assert.False(new MJZipDecoder() { fInfo = patch, Error = e => error = e }.decodeSync());
                Assert.IsAssignableFrom<IOException>(error);
                Assert.True(File.Exists(Path.Combine(game.Path, "data", "a.pak")));
            }
        }

        [Fact]
        public void VersionIsComparedWithTheFileOnDisk()
        {
            using (new GameFolder())
            {
                var launcher = new MJL1Launcher() { Ver = "1.0.0.0" };
                // Before the file exists, isVersion reports INVALID_FILE rather than a mismatch.
                Assert.Equal(MJFileInfo.VERSION_STATUS.INVALID_FILE, launcher.isVersion());

                // The test assembly is copied in as the launcher file, and the EQUALS check relies
                // on its file version reading 1.0.0.0.
                File.Copy(typeof(FileTests).Assembly.Location, launcher.getTotalPath());
                Assert.Equal(MJFileInfo.VERSION_STATUS.EQUALS, launcher.isVersion());

                launcher.Ver = "1.0.0.1";
                Assert.Equal(MJFileInfo.VERSION_STATUS.NON_EQUALS, launcher.isVersion());
                // An empty expected version counts as a mismatch, not as an invalid file.
                launcher.Ver = "";
                Assert.Equal(MJFileInfo.VERSION_STATUS.NON_EQUALS, launcher.isVersion());
            }
        }

        [Fact]
        public void DownloadReplacesTheFileAndKeepsItOnFailure()
        {
            byte[] body = Encoding.UTF8.GetBytes("new patch");
            using (new GameFolder())
            using (var server = new FileServer(new Dictionary<string, byte[]> { { "/file", body } }))
            {
                var patch = new MJResourcePatch() { Url = server.Url + "file", Ver = "1" };
                File.WriteAllText(patch.getTotalPath(), "old patch");

                Assert.True(new MJDownloader() { fInfo = patch, IsHidden = true }.downloadFileSync());
                Assert.Equal(body, File.ReadAllBytes(patch.getTotalPath()));

                patch.Url = server.Url + "missing";
                // The server has no /missing path, so the download fails; the next line checks
                // that the earlier content is left whole rather than truncated.
                Assert.False(new MJDownloader() { fInfo = patch }.downloadFileSync());
                Assert.Equal(body, File.ReadAllBytes(patch.getTotalPath()));
            }
        }

        [Fact]
        public void AsyncDownloadReportsItsResult()
        {
            byte[] body = Encoding.UTF8.GetBytes("music");
            using (new GameFolder())
            using (var server = new FileServer(new Dictionary<string, byte[]> { { "/file", body } }))
            {
                var patch = new MJResourcePatch() { Url = server.Url + "file" };
                var done = new ManualResetEvent(false);
                MJFileInfo reported = null;
                bool success = false;

                // downloadFileAsync returns true once the download has started. The outcome
                // arrives later through Completed, possibly on another thread, so an event signals
                // it.
                Assert.True(new MJDownloader()
                {
                    fInfo = patch,
                    Completed = (f, s) => { reported = f; success = s; done.Set(); }
                }.downloadFileAsync());

                // Waits at most ten seconds, so a callback that never comes fails the test instead
                // of hanging it.
                Assert.True(done.WaitOne(10000));
                Assert.Same(patch, reported);
                Assert.True(success);
                Assert.Equal(body, File.ReadAllBytes(patch.getTotalPath()));
            }
        }
    }
}
