/*
 * Drives TotalLauncherWindow's private work steps directly through reflection, against a temporary
 * game folder and a local FileServer. Boxes.answered captures the message boxes shown along the
 * way. Tests put list or server information, built from pages that Page.encode writes, into the
 * shared Communicator singleton. They then call steps such as updateLauncherWork, downloadPatch,
 * decodePatch and onPatchCompleted as the window's BackgroundWorkers would. Static state that the
 * window reads, LauncherProgram.executablePath and the application context's main form, is set per
 * test and reset in finally so later tests start clean. MesssagingBox.init fills the message table
 * that the assertions compare against.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CyleDor;
using CyleDor.Connector;
using CyleDor.DorbeRio;
using CyleDor.MJCommons;
using CyleDor.MJIO;
using CyleDor.MJUIContent;
using LauncherStartup;
using Xunit;
using static fendetor.Tests.Page;

namespace fendetor.Tests
{
    /// <summary>
    /// The launcher window's own work steps, run as its background workers run them.
    /// </summary>
    public class LauncherTests
    {
        /// <summary>
        /// A worker set up as the launcher's doProgress sets up its own.
        /// </summary>
        internal static BackgroundWorker stepWorker()
        {
            // Without WorkerReportsProgress, a step's ReportProgress call would throw
            // InvalidOperationException.
            return new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        }

        /// <summary>
        /// Runs a worker step as its BackgroundWorker would and hands back its result.
        /// </summary>
        internal static object runStep(TotalLauncherWindow window, string step, BackgroundWorker worker = null)
        {
            // The step writes its outcome into DoWorkEventArgs.Result, which is read back after
            // the synchronous call returns.
            var args = new DoWorkEventArgs(null);
            invoke(window, step, worker ?? stepWorker(), args);
            return args.Result;
        }

        internal static object invoke(TotalLauncherWindow window, string method, params object[] args)
        {
            // Only non-public instance methods are searched. A public or misspelled name makes
            // GetMethod return null, and the Invoke call then throws NullReferenceException.
            return typeof(TotalLauncherWindow).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, args);
        }

        [Fact]
        public void UpdateListBringsOnlyChangedFilesUpToDate()
        {
            byte[] dll = { 1, 2, 3 };
            using (var game = new GameFolder())
            using (var server = new FileServer(new Dictionary<string, byte[]> { { "/dll", dll }, { "/resource", new byte[] { 9 } } }))
            using (var window = new TotalLauncherWindow())
            {
                // Points the launcher's executable path into the game folder; the finally block
                // resets it to null.
                LauncherProgram.executablePath = Path.Combine(game.Path, "fendetor.exe");
                string resource = Path.Combine(game.Path, CyleDor.MJFileInfo.MJL1Launcher.NAME);
                File.Copy(typeof(LauncherTests).Assembly.Location, resource);
                string url = server.Url + "list";
                // Records 0 to 3 hold the DLL's URL and version and the resource's URL and
                // version. Record 6 holds the hashed, encrypted list URL, the same URL that is
                // passed to create.
                Communicator.getInstance().ListInformation = MJListInfo.create(Page.encode(new[] {
                    R(0, server.Url + "dll"), R(1, "2.0.0.0"),
                    R(2, server.Url + "resource"), R(3, "1.0.0.0"),
                    R(6, MJCryptor.toHashString(MJCryptor.uEncryptL(url))) }, new byte[] { 7, 7, 7, 7 }), url);
                MesssagingBox.init();
                try
                {
                    object result = null;
                    // A successful update shows no message box and still leaves
                    // onProgressCompleted as the result.
                    Assert.Empty(Boxes.answered(() => result = runStep(window, "updateLauncherWork")));
                    Assert.IsType<onProgressCompleted>(result);

                    Assert.Equal(dll, File.ReadAllBytes(Communicator.getInstance().ListInformation.DLL.getTotalPath()));
                    Assert.Equal(File.ReadAllBytes(typeof(LauncherTests).Assembly.Location), File.ReadAllBytes(resource));

                    // A failed download ends the step only once its progress has stopped.
                    Communicator.getInstance().ListInformation.DLL.Url = server.Url + "missing";
                    var worker = stepWorker();
                    bool returned = false;
                    int late = 0;
                    // Counts progress reports that arrive after runStep has returned. Any such
                    // report would mean the step ended while its download was still reporting.
                    worker.ProgressChanged += (s, e) => { if (returned) late++; };
                    Assert.Equal(new[] { MesssagingBox.message[MesssagingBox.MM_UPDATOR_FAILUPDATE] },
                            Boxes.answered(() => { result = runStep(window, "updateLauncherWork", worker); returned = true; }));
                    Assert.IsType<onProgressCompleted>(result);
                    // Gives any late report a second to arrive before the count is checked.
                    Thread.Sleep(1000);
                    Assert.Equal(0, late);
                }
                finally
                {
                    LauncherProgram.executablePath = null;
                }
            }
        }

        /// <summary>
        /// Server information read from a page with the given records, the client's and the
        /// patch's first, and its CRC.
        /// </summary>
        private static MJServerInfo server(string patchUrl, params KeyValuePair<byte, string>[] records)
        {
            // Record 17 is the hashed, encrypted form of this URL, which is also the URL passed to
            // create.
            const string url = "http://127.0.0.1/server";
            // patchUrl fills record 5. Callers' records follow these four, and the URL record
            // always comes last.
            var all = new List<KeyValuePair<byte, string>> { R(3, "c"), R(4, "1"), R(5, patchUrl), R(6, "1") };
            all.AddRange(records);
            all.Add(R(17, MJCryptor.toHashString(MJCryptor.uEncryptS(url))));
            return MJServerInfo.create(Page.encode(all, new byte[] { 3, 1, 4, 1 }), url);
        }

        /// <summary>
        /// Downloads and unpacks the patch as patchWork does, and hands back the boxes shown.
        /// </summary>
        private static List<string> patch(TotalLauncherWindow window, string url)
        {
            Communicator.getInstance().ServerInformation = server(url);
            // A fresh, unsignalled progressEvent is set on the window before each run, so no
            // signal left from an earlier call carries over.
            typeof(TotalLauncherWindow).GetField("progressEvent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, new AutoResetEvent(false));
            var worker = stepWorker();
            return Boxes.answered(() =>
            {
                // decodePatch runs only when downloadPatch returned true, so a failed download
                // yields just its own message.
                if ((bool)invoke(window, "downloadPatch", worker))
                    invoke(window, "decodePatch", worker);
            });
        }

        [Fact]
        public void PatchIsDownloadedAndUnpackedIntoTheGameFolder()
        {
            MesssagingBox.init();
            using (var game = new GameFolder())
            using (var server = new FileServer(new Dictionary<string, byte[]> { { "/patch", Page.zip("sprite/1.spr") }, { "/broken", new byte[] { 1, 2, 3, 4 } } }))
            using (var window = new TotalLauncherWindow())
            {
                Assert.Empty(patch(window, server.Url + "patch"));
                Assert.Equal("content of sprite/1.spr", File.ReadAllText(Path.Combine(game.Path, "sprite", "1.spr")));

                // A path the server lacks fails at download. The four-byte body downloads but is
                // no archive, so it fails at decode.
                Assert.Equal(new[] { MesssagingBox.message[MesssagingBox.MM_PATCH_LOADFAIL] }, patch(window, server.Url + "missing"));
                Assert.Equal(new[] { MesssagingBox.message[MesssagingBox.MM_PATCH_DECODINGFAIL] }, patch(window, server.Url + "broken"));
            }
        }

        [Fact]
        public void ClientIsStartedInTheGameFolderWithTheChosenServer()
        {
            MesssagingBox.init();
            using (var game = new GameFolder())
            {
                MJServerInfo info = server("p");
                // The client is a shell script that writes its arguments into started.txt in its
                // working directory. That one file therefore shows both the arguments and the
                // folder the client ran in.
                File.WriteAllText(info.Linbin.getTotalPath(), "#!/bin/sh\necho \"$@\" > started.txt\n");
                // The file as it lies on disk: chmod doesn't share Mono's mapping of backslashes.
                Process.Start("chmod", "+x \"" + Directory.GetFiles(game.Path).Single() + "\"").WaitForExit();
                Communicator.getInstance().ServerInformation = info;

                Assert.Empty(Boxes.answered(() => new MJL1Connector() { Address = new MJIPv4() { Address = "127.0.0.1", Port = "2000" } }.run()));
                string started = Path.Combine(game.Path, "started.txt");
                // The client runs on its own, so this pumps until the file exists and has content.
                WindowTests.pump(() => File.Exists(started) && File.ReadAllText(started).Length > 0);
                Assert.Equal("127.0.0.1 2000", File.ReadAllText(started).Trim());

                // With no port set, the address check fails.
                Assert.Equal(new[] { MesssagingBox.message[MesssagingBox.MM_CONNECT_INVALIDDATA] },
                        Boxes.answered(() => new MJL1Connector() { Address = new MJIPv4() { Address = "127.0.0.1" } }.run()));
                // With no server information, the first check fails before the address is looked
                // at.
                Communicator.getInstance().ServerInformation = null;
                Assert.Equal(new[] { MesssagingBox.message[MesssagingBox.MM_CONNECT_NOT_INITIALIZE] },
                        Boxes.answered(() => new MJL1Connector() { Address = new MJIPv4() { Address = "127.0.0.1", Port = "2000" } }.run()));

                // A client that can't be brought up to date leads to no server choice.
                using (var files = new FileServer(new Dictionary<string, byte[]>()))
                using (var main = new System.Windows.Forms.Form())
                using (var window = new TotalLauncherWindow())
                {
                    main.Show();
                    // The launcher's dialogs use the application context's main form as their
                    // parent, so a shown form is installed here and removed in finally.
                    LauncherProgram.appContext.MainForm = main;
                    try
                    {
                        // A missing URL paired with a newer version makes the client update both
                        // required and bound to fail.
                        info.Linbin.Url = files.Url + "missing";
                        info.Linbin.Ver = "2.0.0.0";
                        Communicator.getInstance().ServerInformation = info;
                        // Closes a SelectWindow if one is shown; the final null check expects that
                        // none appeared.
                        var pickerAt = WindowTests.clickWhenShown<SelectWindow>("mbbClose");
                        FieldInfo worker = typeof(TotalLauncherWindow).GetField("currentWorker", BindingFlags.Instance | BindingFlags.NonPublic);
                        // The expected order is the box announcing that the client must be
                        // updated, then the client failure.
                        Assert.Equal(new[] { MesssagingBox.message[MesssagingBox.MM_CONTROL_NEEDLINBIN], MesssagingBox.message[MesssagingBox.MM_LINBIN_FAIL] },
                                Boxes.answered(() =>
                                {
                                    // onPatchCompleted starts work on currentWorker. Pumping until
                                    // that worker is idle lets its message boxes appear inside
                                    // answered.
                                    invoke(window, "onPatchCompleted", null, null);
                                    WindowTests.pump(() => !((BackgroundWorker)worker.GetValue(window)).IsBusy);
                                }));
                        Assert.Null(pickerAt());
                    }
                    finally
                    {
                        LauncherProgram.appContext.MainForm = null;
                    }
                }
            }
        }

        [Fact]
        public void SoundButtonStartsAndStopsTheMusic()
        {
            using (var game = new GameFolder())
            using (var window = new TotalLauncherWindow())
            {
                LauncherProgram.executablePath = Path.Combine(game.Path, "fendetor.exe");
                try
                {
                    // Record 14 gives the music URL. A one-byte file at its local path lets
                    // playMusic find the file.
                    MJServerInfo info = server("p", R(14, "http://127.0.0.1/music"));
                    File.WriteAllBytes(info.Music.getTotalPath(), new byte[] { 1 });
                    Communicator.getInstance().ServerInformation = info;
                    FieldInfo player = typeof(TotalLauncherWindow).GetField("mediaPlayer", BindingFlags.Instance | BindingFlags.NonPublic);

                    // The first call starts playback of the music file.
                    invoke(window, "playMusic");
                    var playing = (MediaPlayer.MediaPlayerClass)player.GetValue(window);
                    Assert.Equal(MediaPlayer.MPPlayStateConstants.mpPlaying, playing.PlayState);
                    Assert.Equal(info.Music.getTotalPath(), playing.FileName);

                    // A second call toggles playback off: the player stops and the field is
                    // cleared.
                    invoke(window, "playMusic");
                    Assert.NotEqual(MediaPlayer.MPPlayStateConstants.mpPlaying, playing.PlayState);
                    Assert.Null(player.GetValue(window));
                }
                finally
                {
                    LauncherProgram.executablePath = null;
                }
            }
        }
    }
}
