using System.Windows.Forms;

namespace CyleDor.DorbeRio.Controls
{
    public class DorbeRioButton : DorbeRioControl
    {
        public DorbeRioButton()
        {
            // Hover images and notifications come from DorbeRioControl.
            this.Cursor = Cursors.Hand;
        }
    }
}
