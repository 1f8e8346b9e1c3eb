/*
 * Lets the user pick one of three option buttons and stores the pick in LastSelect as 0 to 2, or
 * -1 for the close button or no pick. The value is written just before Close, so it is final once
 * the form has closed.
 */
using System;
using System.Windows.Forms;

namespace CyleDor.MJUIContent
{
    public partial class SelectWindow : DorbeRio.Forms.CyvaNiaForm
    {
        static SelectWindow instance;

        private int _lastselect;
        private DorbeRio.Controls.DorbeRioButton button1;
        private DorbeRio.Controls.DorbeRioButton button3;
        private DorbeRio.Controls.DorbeRioButton button2;
        private DorbeRio.Controls.DorbeRioLabel label1;
        private DorbeRio.Controls.DorbeRioButton buttonClose;

        public int LastSelect
        {
            get { return _lastselect; }
            set { _lastselect = value; }
        }
        public SelectWindow()
            : base()
        {
            // Starting at -1 means a window closed without clicking an option button reports no
            // selection.
            this.LastSelect = -1;
            InitializeComponent();
            initialize();
            this.Icon = settings.ico;
        }

        private void SelectWindow_Load(object sender, EventArgs e)
        {
        }

        private void button_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // The sender must be an DorbeRioButton. Any other sender turns the cast into null
            // and the Name read throws.
            switch ((sender as DorbeRio.Controls.DorbeRioButton).Name)
            {
                // Button names map to indexes, so a left click on mbb2 sets LastSelect to 1 and
                // then closes the window.
                case ("mbb1"):
                    this.LastSelect = 0;
                    break;
                case ("mbb2"):
                    this.LastSelect = 1;
                    break;
                case ("mbb3"):
                    this.LastSelect = 2;
                    break;
                case ("mbbClose"):
                    this.LastSelect = -1;
                    break;
                // A control with any other name leaves LastSelect unchanged and keeps the window
                // open.
                default:
                    return;
            }
            this.Close();
        }

    }

}
