/*
 * Shows the server notice in a form whose title and icon come from settings. Its labels are filled
 * only when the mouse enters the window, reading ServerInformation from the Communicator singleton
 * at that moment, with each refresh wrapped between beginUpdate and endUpdate.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CyleDor.Connector;

namespace CyleDor.MJUIContent
{
    public partial class NoticeWindow : DorbeRio.Forms.CyvaNiaForm
    {
        static NoticeWindow instance;
        DorbeRio.Controls.DorbeRioLabel labelNotice;
        DorbeRio.Controls.DorbeRioLabel labelServerName;
        DorbeRio.Controls.DorbeRioButton buttonClose;

        public NoticeWindow()
            : base()
        {
            InitializeComponent();
            this.initialize();
            
            this.Text = settings.servName;
            this.Icon = settings.ico;
        }

        private void NoticeWindow_MouseEnter(object sender, EventArgs e)
        {
            this.beginUpdate();
            // Any exception while reading or applying the server information is swallowed, so the
            // labels keep their previous content and endUpdate below still runs.
            try
            {
                MJServerInfo info = Communicator.getInstance().ServerInformation;
                this.labelServerName.LabelMessage = String.Format("{0} 공지사항",info.ServerName);
                this.labelNotice.LabelFont = info.createFont();
                this.labelNotice.LabelColor = info.NoticeColor;
                this.labelNotice.LabelMessage = info.Notice;

            }
            catch (Exception)
            {

            }
            this.endUpdate();
        }

        private void buttonClose_Click(object sender, MouseEventArgs e)
        {
            // Only a left click closes the window.
            if (e.Button != MouseButtons.Left) return;
            Close();
        }

        private void NoticeWindow_MouseClick(object sender, EventArgs e)
        {
            
        }
    }

}
