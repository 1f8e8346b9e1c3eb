/*
 * Starts the launcher. It allows only one running instance and loads DLLs embedded as resources on
 * demand. It then decrypts the message table and opens the main window only when the expected
 * client executable is in the current working directory. The shared appContext lets
 * Communicator.swapForm replace the main form later without ending Application.Run.
 */
using System;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

namespace LauncherStartup {
    abstract class LauncherProgram {
        public static Mutex instanceMutex;
        public static String executablePath;
        [STAThread]
        static void Main() {
            executablePath = Application.ExecutablePath;
            if (initialize() == false) return;
            CyleDor.MesssagingBox.init();
            // Checks the process's current directory, which can differ from the folder holding the
            // launcher's own executable.
            if (!File.Exists(Environment.CurrentDirectory + "\\lineage.exe")) {
                MessageBox.Show("리니지 클라이언트가 설치된곳에서 실행해주세요. ");
            } else {
                appContext.MainForm = new CyleDor.MJUIContent.TotalLauncherWindow();
                Application.Run(appContext);
            }
        }
        private static bool initialize() {
            bool createdNew;
            // The mutex is created owned and kept in a static field, so it stays held for the life
            // of the process. createdNew is false when another process already has it.
            instanceMutex = new Mutex(true, "RalneTiaMTXBL", out createdNew);
            if (!(createdNew)) {
                MessageBox.Show("중복실행은 불가능합니다.");
                Application.Exit();
                return false;
            }
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler((object sender, ResolveEventArgs args) => {
                int commaIndex = args.Name.IndexOf(',');
                // Keeps the simple name before the first comma, so "ICSharpCode.SharpZipLib,
                // Version=..., Culture=neutral" becomes "ICSharpCode.SharpZipLib.dll". It then
                // takes the first manifest resource whose name ends with that.
                String dllName = (commaIndex < 0 ? args.Name : args.Name.Substring(0, commaIndex)) + ".dll";
                Assembly assembly = Assembly.GetExecutingAssembly();
                var matchingResources = assembly.GetManifestResourceNames().Where(s => s.EndsWith(dllName));
                if (matchingResources.Count() > 0) {
                    var resourceName = matchingResources.First();
                    using (var stream = assembly.GetManifestResourceStream(resourceName)) {
                        if (stream != null) {
                            var assemblyData = new byte[stream.Length];
                            stream.Read(assemblyData, 0, assemblyData.Length);
                            var loadedAssembly = Assembly.Load(assemblyData);
                            Console.WriteLine("Dll file load : " + resourceName);
                            return loadedAssembly;
                        }
                    }
                }
                // Returning null leaves the load to fail in the usual way.
                return null;
            });
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            return true;
        }
        public static ApplicationContext appContext = new System.Windows.Forms.ApplicationContext();
    }
}
