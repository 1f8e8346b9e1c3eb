using System.Drawing;
using System.Windows.Forms;

namespace CyleDor.MJCommons
{
    public class MJCalculator
    {
        /// <summary>
        /// The top-left point that puts child in the middle of parent.
        /// </summary>
        public static Point calcFormCenterPoint(Form parent, Form child)
        {
            return new Point(parent.Left + (parent.Width - child.Width) / 2,
                    parent.Top + (parent.Height - child.Height) / 2);
        }
    }
}
