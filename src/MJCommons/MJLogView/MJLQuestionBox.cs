/*
 * Shows a modal yes/no question, parented to the launcher's main form, and returns true only when
 * Yes is clicked. The static show stores the message and parent on a new instance and runs
 * ShowDialog on the parent's UI thread when called from another thread, then disposes the form.
 * Both stored values reach the screen only in the Load handler, which positions the dialog over
 * the parent and copies the message into the label. The two click handlers set DialogResult and
 * close the form, which ends ShowDialog.
 */
using System;
using CyleDor.DorbeRio.Controls;
using CyleDor.DorbeRio.Forms;
using System.Windows.Forms;

namespace CyleDor.MJCommons.MJLogView
{
    public class MJLQuestionBox : CyvaNiaForm
    {
        private DorbeRioButton mmbNo;
        private DorbeRioLabel mblMessage;
        private DorbeRioButton mbbYes;

        #region Static Methods
        public static bool show(string message)
        {
            // Uses the application context's main form as parent. When that is null, the dialog is
            // centered on the screen instead.
            return show(LauncherStartup.LauncherProgram.appContext.MainForm, message);
        }
        private static bool show(Form parent, string message)
        {
            // The form is disposed once the modal loop returns.
            using (MJLQuestionBox questionBox = new MJLQuestionBox())
            {
                questionBox.setParentForm(parent);
                if (parent == null)
                    questionBox.StartPosition = FormStartPosition.CenterScreen;
                questionBox.setMessage(message);
                if (parent != null && parent.InvokeRequired)
                    return (bool)parent.Invoke((Func<MJLQuestionBox, bool>)showModal, questionBox);
                return showModal(questionBox);
            }
        }

        private static bool showModal(MJLQuestionBox questionBox)
        {
            // Any result other than Yes, including closing the window by other means, gives false.
            return questionBox.ShowDialog() == System.Windows.Forms.DialogResult.Yes;
        }
        #endregion Static Methods

        #region Par
        private string message;

        private string getMessage()
        {
            return this.message;
        }
        private void setMessage(string value)
        {
            this.message = value;
        }

        private System.Windows.Forms.Form parentForm;
        private System.Windows.Forms.Form getParentForm()
        {
            return this.parentForm;
        }
        private void setParentForm(System.Windows.Forms.Form value)
        {
            this.parentForm = value;
        }
        #endregion Par
        #region Constructor
        public MJLQuestionBox()
        {
            InitializeComponent();
            initialize();
            this.Icon = settings.ico;
            this.Text = settings.servName;
        }
        #endregion Constructor
        #region 

        /// <summary>
        /// Builds the two image buttons and the message label from this class's embedded resources.
        /// Keys such as mbbYes.BaseImage must match the resource names, or GetObject returns null
        /// for that image.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager;
            componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MJLQuestionBox));
            this.mbbYes = new DorbeRioButton();
            this.mmbNo = new DorbeRioButton();
            this.mblMessage = new DorbeRioLabel();
            this.SuspendLayout();
            this.mbbYes.BaseImage = ((System.Drawing.Image)(componentResourceManager.GetObject("mbbYes.BaseImage")));
            this.mbbYes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mbbYes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mbbYes.BackColor = System.Drawing.Color.Transparent;
            this.mbbYes.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject("mbbYes.BackgroundImage")));
            this.mbbYes.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("mbbYes.HoverImage")));
            this.mbbYes.Location = new System.Drawing.Point(123, 62);
            this.mbbYes.Name = "mbbYes";
            this.mbbYes.Size = new System.Drawing.Size(74, 21);
            this.mbbYes.TabIndex = 4;
            this.mbbYes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mbbYes_MouseClick);
            this.mbbYes.OnMouseEnterNotify = null;
            this.mbbYes.OnMouseLeaveNotify = null;
            this.mmbNo.BackColor = System.Drawing.Color.Transparent;
            this.mmbNo.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject("mmbNo.BackgroundImage")));
            this.mmbNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mmbNo.BaseImage = ((System.Drawing.Image)(componentResourceManager.GetObject("mmbNo.BaseImage")));
            this.mmbNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mmbNo.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("mmbNo.HoverImage")));
            this.mmbNo.Location = new System.Drawing.Point(203, 62);
            this.mmbNo.Name = "mmbNo";
            this.mmbNo.Size = new System.Drawing.Size(74, 21);
            this.mmbNo.TabIndex = 5;
            this.mmbNo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mmbNo_MouseClick);
            this.mmbNo.OnMouseEnterNotify = null;
            this.mmbNo.OnMouseLeaveNotify = null;
            this.mblMessage.BackColor = System.Drawing.Color.Transparent;
            this.mblMessage.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject("mblMessage.BackgroundImage")));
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
            this.mblMessage.Size = new System.Drawing.Size(253, 53);
            this.mblMessage.TabIndex = 6;
            this.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(367, 151);
            this.Controls.Add(this.mmbNo);
            this.Controls.Add(this.mbbYes);
            this.Controls.Add(this.mblMessage);
            this.Name = "MJLQuestionBox";
            this.Load += new System.EventHandler(this.MJLQuestionBox_Load);
            this.ResumeLayout(false);
        }

        private void mbbYes_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button answers; other buttons leave the dialog open.
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }
        private void mmbNo_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;
            // Mirrors the Yes handler: it answers only to the left button, so ShowDialog returns
            // No.
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }
        private void MJLQuestionBox_Load(object sender, System.EventArgs e)
        {
            // Without a parent, CenterScreen set in show() positions the dialog instead.
            if (this.getParentForm() != null)
            {
                // The returned point becomes the dialog's top-left corner.
                System.Drawing.Point centerPoint = MJCalculator.calcFormCenterPoint(this.getParentForm(), this);
                this.Left = centerPoint.X;
                this.Top = centerPoint.Y;
            }
            // Applied here because the message is stored after construction and only reaches the
            // label when the form loads.
            this.mblMessage.LabelMessage = this.getMessage();
            this.updateWindow();
        }
        #endregion
    }
}
