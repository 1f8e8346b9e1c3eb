using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CyleDor;
using CyleDor.Connector;
using CyleDor.DorbeRio;
using CyleDor.DorbeRio.Controls;
using CyleDor.MJCommons.MJLogView;
using CyleDor.MJIO;
using CyleDor.MJUIContent;
using LauncherStartup;
using Xunit;

namespace fendetor.Tests
{
    /// <summary>
    /// The launcher window's own work steps, run as its background workers run them.
    /// </summary>
    public class LauncherTests
    {
        /// <summary>
        /// Runs a step and hands back its result. Each message box it opens is answered with OK,
        /// and each question with No; their texts are added to shown.
        /// </summary>
        internal static object runStep(TotalLauncherWindow window, string step, List<string> shown)
        {
            var args = new DoWorkEventArgs(null);
            var timer = new Timer() { Interval = 50 };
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
                typeof(TotalLauncherWindow).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(window, new object[] { new BackgroundWorker() { WorkerReportsProgress = true }, args });
            }
            finally
            {
                timer.Dispose();
            }
            return args.Result;
        }

        [Fact]
        public void UpdateListBringsOnlyChangedFilesUpToDate()
        {
            byte[] dll = { 1, 2, 3 };
            using (var game = new GameFolder())
            using (var server = new FileServer(new Dictionary<string, byte[]> { { "/dll", dll }, { "/resource", new byte[] { 9 } } }))
            using (var window = new TotalLauncherWindow())
            {
                LauncherProgram.executablePath = Path.Combine(game.Path, "fendetor.exe");
                string resource = Path.Combine(game.Path, "Lineage_setResource.exe");
                File.Copy(typeof(LauncherTests).Assembly.Location, resource);
                string url = server.Url + "list";
                Communicator.getInstance().ListInformation = MJListInfo.create(Page.encode(new[] {
                    new KeyValuePair<byte, string>(0, server.Url + "dll"), new KeyValuePair<byte, string>(1, "2.0.0.0"),
                    new KeyValuePair<byte, string>(2, server.Url + "resource"), new KeyValuePair<byte, string>(3, "1.0.0.0"),
                    new KeyValuePair<byte, string>(6, MJCryptor.toHashString(MJCryptor.uEncryptL(url))) }, new byte[] { 7, 7, 7, 7 }), url);
                MesssagingBox.init();
                try
                {
                    var shown = new List<string>();
                    Assert.IsType<onProgressCompleted>(runStep(window, "updateLauncherWork", shown));
                    Assert.Empty(shown);

                    Assert.Equal(dll, File.ReadAllBytes(Communicator.getInstance().ListInformation.DLL.getTotalPath()));
                    Assert.Equal(File.ReadAllBytes(typeof(LauncherTests).Assembly.Location), File.ReadAllBytes(resource));
                }
                finally
                {
                    LauncherProgram.executablePath = null;
                }
            }
        }
    }
}
