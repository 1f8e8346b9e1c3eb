/*
 * Shows a modal message dialog that holds one message and two buttons, both of which close it. The
 * static show method builds the dialog, sets its parent and text, and blocks until the dialog
 * closes. The Load handler then places the dialog over the parent and copies the text into the
 * label.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyleDor.DorbeRio.Forms;
using CyleDor.DorbeRio.Controls;

namespace CyleDor.MJCommons.MJLogView {
	public class MJLMessageBox : CyvaNiaForm {
		#region Visibles
		private DorbeRioLabel mblMessage;
		private DorbeRioButton mbbOk;
		private DorbeRioButton mbbClose;
		#endregion
		private Form parent = null;
		public static void show(String message) {
			Form mainForm = LauncherStartup.LauncherProgram.appContext.MainForm;
			if (mainForm != null) {
				// When called from a worker thread, the dialog is created and shown through Invoke
				// so that it runs on the main form's UI thread, and the caller waits until it
				// closes.
				if (mainForm.InvokeRequired) {
					mainForm.Invoke(new Action<Form, string>(delegate (Form f, String m) {
						using (var mj = new MJLMessageBox()) {
							mj.parent = f;
							mj.messageText = m;
							mj.ShowDialog();
						}
					}), mainForm, message);
				} else {
					using (var mj = new MJLMessageBox()) {
						mj.parent = mainForm;
						mj.messageText = message;
						mj.ShowDialog();
					}
				}
			} else {
				// Without a main form there is no parent, so Load skips positioning and the dialog
				// opens at the screen center.
				using (var mj = new MJLMessageBox()) {
					mj.StartPosition = FormStartPosition.CenterScreen;
					mj.messageText = message;
					mj.ShowDialog();
				}
			}
		}
		public MJLMessageBox() {
			InitializeComponent();
			initialize();
			this.Icon = settings.ico;
			this.Text = settings.servName;
		}
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MJLMessageBox));
			this.mblMessage = new CyleDor.DorbeRio.Controls.DorbeRioLabel();
			this.mbbOk = new CyleDor.DorbeRio.Controls.DorbeRioButton();
			this.mbbClose = new CyleDor.DorbeRio.Controls.DorbeRioButton();
			this.SuspendLayout();
			// 
			// mblMessage
			// 
			this.mblMessage.BackColor = System.Drawing.Color.Transparent;
			this.mblMessage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mblMessage.BackgroundImage")));
			this.mblMessage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.mblMessage.BaseImage = null;
			this.mblMessage.HoverImage = null;
			this.mblMessage.LabelColor = System.Drawing.Color.White;
			this.mblMessage.LabelFont = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.mblMessage.LabelMessage = "h";
			this.mblMessage.Location = new System.Drawing.Point(12, 12);
			this.mblMessage.Name = "mblMessage";
			this.mblMessage.OnMouseEnterNotify = null;
			this.mblMessage.OnMouseLeaveNotify = null;
			this.mblMessage.Size = new System.Drawing.Size(253, 52);
			this.mblMessage.TabIndex = 2;
			// 
			// mbbOk
			// 
			this.mbbOk.BackColor = System.Drawing.Color.Transparent;
			this.mbbOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mbbOk.BackgroundImage")));
			this.mbbOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.mbbOk.BaseImage = ((System.Drawing.Image)(resources.GetObject("mbbOk.BaseImage")));
			this.mbbOk.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mbbOk.HoverImage = ((System.Drawing.Image)(resources.GetObject("mbbOk.HoverImage")));
			this.mbbOk.Location = new System.Drawing.Point(205, 62);
			this.mbbOk.Name = "mbbOk";
			this.mbbOk.OnMouseEnterNotify = null;
			this.mbbOk.OnMouseLeaveNotify = null;
			this.mbbOk.Size = new System.Drawing.Size(74, 21);
			this.mbbOk.TabIndex = 3;
			this.mbbOk.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mbbOk_MouseClick);
			// 
			// mbbClose
			// 
			this.mbbClose.BackColor = System.Drawing.Color.Transparent;
			this.mbbClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mbbClose.BackgroundImage")));
			this.mbbClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.mbbClose.BaseImage = ((System.Drawing.Image)(resources.GetObject("mbbClose.BaseImage")));
			this.mbbClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mbbClose.HoverImage = null;
			this.mbbClose.Location = new System.Drawing.Point(275, 11);
			this.mbbClose.Name = "mbbClose";
			this.mbbClose.OnMouseEnterNotify = null;
			this.mbbClose.OnMouseLeaveNotify = null;
			this.mbbClose.Size = new System.Drawing.Size(8, 8);
			this.mbbClose.TabIndex = 0;
			this.mbbClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mbbOk_MouseClick);
			// 
			// MJLMessageBox
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(288, 90);
			this.Controls.Add(this.mbbOk);
			this.Controls.Add(this.mblMessage);
			this.Controls.Add(this.mbbClose);
			this.Name = "MJLMessageBox";
			this.Load += new System.EventHandler(this.MJLMessageBox_Load);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Handles both the OK button and the small close button; only a left click closes the
		/// dialog.
		/// </summary>
		private void mbbOk_MouseClick(Object sender, MouseEventArgs e) {
			if (e.Button != MouseButtons.Left) {
				return;
			}
			Close();
			return;
		}
		private void MJLMessageBox_Load(Object sender, EventArgs e) {
			this.TopMost = true;
			if (parent != null) {
				Point pt = MJCalculator.calcFormCenterPoint(parent, this);
				this.Left = pt.X;
				this.Top = pt.Y;
			}
			this.mblMessage.LabelMessage = messageText;
			updateWindow();
		}
		private String messageText;
	}
}
