namespace CyleDor.MJUIContent
{
    partial class SelectWindow
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectWindow));
            this.label1 = new CyleDor.DorbeRio.Controls.DorbeRioLabel();
            this.button1 = new CyleDor.DorbeRio.Controls.DorbeRioButton();
            this.button2 = new CyleDor.DorbeRio.Controls.DorbeRioButton();
            this.button3 = new CyleDor.DorbeRio.Controls.DorbeRioButton();
            this.buttonClose = new CyleDor.DorbeRio.Controls.DorbeRioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.label1.BaseImage = null;
            this.label1.HoverImage = null;
            this.label1.LabelColor = System.Drawing.Color.White;
            this.label1.LabelFont = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.LabelMessage = "서버 선택";
            this.label1.Location = new System.Drawing.Point(20, 14);
            this.label1.Name = "label1";
            this.label1.OnMouseEnterNotify = null;
            this.label1.OnMouseLeaveNotify = null;
            this.label1.Size = new System.Drawing.Size(240, 28);
            this.label1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mbb1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.BaseImage = ((System.Drawing.Image)(resources.GetObject("mbb1.BaseImage")));
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.HoverImage = ((System.Drawing.Image)(resources.GetObject("mbb1.HoverImage")));
            this.button1.Location = new System.Drawing.Point(60, 56);
            this.button1.Name = "mbb1";
            this.button1.OnMouseEnterNotify = null;
            this.button1.OnMouseLeaveNotify = null;
            this.button1.Size = new System.Drawing.Size(200, 40);
            this.button1.TabIndex = 1;
            this.button1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_MouseClick);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Transparent;
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mbb2.BackgroundImage")));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button2.BaseImage = ((System.Drawing.Image)(resources.GetObject("mbb2.BaseImage")));
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.HoverImage = ((System.Drawing.Image)(resources.GetObject("mbb2.HoverImage")));
            this.button2.Location = new System.Drawing.Point(60, 106);
            this.button2.Name = "mbb2";
            this.button2.OnMouseEnterNotify = null;
            this.button2.OnMouseLeaveNotify = null;
            this.button2.Size = new System.Drawing.Size(200, 40);
            this.button2.TabIndex = 2;
            this.button2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_MouseClick);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Transparent;
            this.button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mbb3.BackgroundImage")));
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button3.BaseImage = ((System.Drawing.Image)(resources.GetObject("mbb3.BaseImage")));
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.HoverImage = ((System.Drawing.Image)(resources.GetObject("mbb3.HoverImage")));
            this.button3.Location = new System.Drawing.Point(60, 156);
            this.button3.Name = "mbb3";
            this.button3.OnMouseEnterNotify = null;
            this.button3.OnMouseLeaveNotify = null;
            this.button3.Size = new System.Drawing.Size(200, 40);
            this.button3.TabIndex = 3;
            this.button3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_MouseClick);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mbbClose.BackgroundImage")));
            this.buttonClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonClose.BaseImage = ((System.Drawing.Image)(resources.GetObject("mbbClose.BaseImage")));
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.HoverImage = ((System.Drawing.Image)(resources.GetObject("mbbClose.HoverImage")));
            this.buttonClose.Location = new System.Drawing.Point(270, 12);
            this.buttonClose.Name = "mbbClose";
            this.buttonClose.OnMouseEnterNotify = null;
            this.buttonClose.OnMouseLeaveNotify = null;
            this.buttonClose.Size = new System.Drawing.Size(16, 16);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_MouseClick);
            // 
            // SelectWindow
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(320, 220);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Name = "SelectWindow";
            this.Load += new System.EventHandler(this.SelectWindow_Load);
            this.ResumeLayout(false);
        }
    }
}
