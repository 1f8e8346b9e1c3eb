/*
 * Holds launcher-wide state and handles form switching. A single lazily created Communicator
 * carries the list and server information objects between forms. The static helpers close forms on
 * the UI thread, and swapForm also moves the application's main form so the message loop keeps
 * running.
 */
using CyleDor.Connector;
using System;
using System.Windows.Forms;

namespace CyleDor {
    public class Communicator {
        private static Communicator instance;

        private Connector.MJListInfo listInfo;
        private Connector.MJServerInfo serverInfo;

        /// <summary>
        /// Closes and disposes src. When called off the UI thread, Invoke runs the same steps on
        /// the form's thread and blocks until they finish.
        /// </summary>
        public static void exitForm(Form src) {
            if (src.InvokeRequired) src.Invoke(new Action<Form>((f) => {
                f.Close();
                f.Dispose();
            }), src);
            else {
                src.Close();
                src.Dispose();
            }
        }

        /// <summary>
        /// Both branches set MainForm to dst before closing src, because the application context
        /// ends the message loop when its current main form closes; closing src first would exit
        /// the application.
        /// </summary>
        public static void swapForm(Form src, Form dst) {
            if (src.InvokeRequired)
                src.Invoke(new Action<Form, Form>((sf, df) => {
                    LauncherStartup.LauncherProgram.appContext.MainForm = df;
                    sf.Close();
                    sf.Dispose();
                    df.Show();
                }), src, dst);
            else {
                LauncherStartup.LauncherProgram.appContext.MainForm = dst;
                src.Close();
                src.Dispose();
                dst.Show();
            }
        }
        
        public static Communicator getInstance() {
            if (instance != null) return instance;
            return instance = new Communicator();
        }

        public Connector.MJListInfo ListInformation {
            get {
                return this.listInfo;
            }
            set {
                this.listInfo = value;
            }
        }
        
        public Connector.MJServerInfo ServerInformation {
            get {
                return this.serverInfo;
            }
            set {
                this.serverInfo = value;
            }
        }
    }
}
