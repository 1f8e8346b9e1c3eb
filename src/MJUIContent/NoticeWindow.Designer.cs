namespace CyleDor.MJUIContent
{
    partial class NoticeWindow
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoticeWindow));
            this.labelServerName = new CyleDor.DorbeRio.Controls.DorbeRioLabel();
            this.labelNotice = new CyleDor.DorbeRio.Controls.DorbeRioLabel();
            this.buttonClose = new CyleDor.DorbeRio.Controls.DorbeRioButton();
            this.SuspendLayout();
            // 
            // labelServerName
            // 
            this.labelServerName.BackColor = System.Drawing.Color.Transparent;
            this.labelServerName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.labelServerName.BaseImage = null;
            this.labelServerName.HoverImage = null;
            this.labelServerName.LabelColor = System.Drawing.Color.White;
            this.labelServerName.LabelFont = new System.Drawing.Font("굴림", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelServerName.LabelMessage = "";
            this.labelServerName.Location = new System.Drawing.Point(20, 12);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.OnMouseEnterNotify = null;
            this.labelServerName.OnMouseLeaveNotify = null;
            this.labelServerName.Size = new System.Drawing.Size(340, 28);
            this.labelServerName.TabIndex = 0;
            // 
            // labelNotice
            // 
            this.labelNotice.BackColor = System.Drawing.Color.Transparent;
            this.labelNotice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.labelNotice.BaseImage = null;
            this.labelNotice.HoverImage = null;
            this.labelNotice.LabelColor = System.Drawing.Color.White;
            this.labelNotice.LabelFont = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelNotice.LabelMessage = "";
            this.labelNotice.Location = new System.Drawing.Point(20, 50);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.OnMouseEnterNotify = null;
            this.labelNotice.OnMouseLeaveNotify = null;
            this.labelNotice.Size = new System.Drawing.Size(360, 230);
            this.labelNotice.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.BackgroundImage")));
            this.buttonClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonClose.BaseImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.BaseImage")));
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.HoverImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.HoverImage")));
            this.buttonClose.Location = new System.Drawing.Point(372, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.OnMouseEnterNotify = null;
            this.buttonClose.OnMouseLeaveNotify = null;
            this.buttonClose.Size = new System.Drawing.Size(16, 16);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonClose_Click);
            // 
            // NoticeWindow
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelNotice);
            this.Controls.Add(this.labelServerName);
            this.Name = "NoticeWindow";
            this.MouseEnter += new System.EventHandler(this.NoticeWindow_MouseEnter);
            this.ResumeLayout(false);
        }
    }
}
