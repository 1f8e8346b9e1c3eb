/*
 * Overrides the base size-change handler with an empty one, so resizing runs none of the base
 * handler's code.
 */
using System;
using System.Windows.Forms;

namespace CyleDor.DorbeRio.Controls
{
	/// <summary>
	/// Summary description for DorbeRioTick.
	/// </summary>
	public class DorbeRioTick : DorbeRioControl
	{
		public DorbeRioTick()
		{

		}

		protected override void DorbeRioControl_SizeChanged(object sender, System.EventArgs e)
		{
		}
	}
}
