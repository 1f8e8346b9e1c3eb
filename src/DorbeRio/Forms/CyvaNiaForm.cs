/*
 * Shows a borderless window as a per-pixel-alpha layered window: the background bitmap is copied,
 * the current images of child DorbeRioControl instances are painted onto the copy, and the result
 * is pushed to the screen with UpdateLayeredWindow. updateWindow is the redraw entry point; it
 * moves the work to the UI thread when needed and does nothing between beginUpdate and endUpdate,
 * so a batch of changes gives one redraw. initialize links hover enter and leave of controls that
 * have a hover image to updateWindow, so it has to run after the controls are added.
 */
using CyleDor.DorbeRio.Controls;
using CyleDor.MJCommons;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CyleDor.DorbeRio.Forms
{
    public class CyvaNiaForm : Form {

        private const int WS_EX_LAYERED = 0x80000;
        private const int WM_NCHITTEST = 0x84;
        private const int HTCAPTION = 2;
        private const byte AC_SRC_OVER = 0;
        private const byte AC_SRC_ALPHA = 1;
        private const int ULW_ALPHA = 2;

        /// <summary>
        /// Opacity starts at 255, fully opaque, and the window can be dragged unless
        /// IsMovableWindow is later cleared.
        /// </summary>
        public CyvaNiaForm() {
            _beginUpdate = false;
            CurrentOpacity = 255;
            IsMovableWindow = true;
            InitializeComponent();
        }

        /// <summary>
        /// Only direct children of the form are visited, and those without a HoverImage keep
        /// whatever notification handlers they already had.
        /// </summary>
        protected void initialize() {
            foreach (Control control in this.Controls) {
                DorbeRioControl c = control as DorbeRioControl;
                if (c == null)
                    continue;

                if (c.HoverImage == null)
                    continue;

                c.OnMouseEnterNotify = new onDorbeRioMouseEvent(toMouseEnter);
                c.OnMouseLeaveNotify = new onDorbeRioMouseEvent(toMouseLeave);
            }
        }

        protected void toMouseEnter(DorbeRioControl c) {
            updateWindow();
        }

        protected void toMouseLeave(DorbeRioControl c) {
            updateWindow();
        }

        /// <summary>
        /// WS_EX_LAYERED is required for UpdateLayeredWindow to work; it is left off in the
        /// designer so the form draws there the normal way.
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                if (this.DesignMode)
                    return base.CreateParams;

                CreateParams param = base.CreateParams;
                param.ExStyle |= WS_EX_LAYERED;
                return param;
            }
        }

        /// <summary>
        /// Answering HTCAPTION to every hit-test makes the whole window act as a title bar, so
        /// dragging anywhere moves it. Non-client double-clicks are dropped so the default caption
        /// double-click handling never runs.
        /// </summary>
        protected override void WndProc(ref Message message) {
            if (IsMovableWindow && !DesignMode) {
                if (message.Msg == MJWin32.WM_NCLBUTTONDBLCLK)
                    return;

                if (message.Msg == WM_NCHITTEST) {
                    message.Result = (IntPtr)HTCAPTION;
                    return;
                }
            }

            base.WndProc(ref message);
        }

        public void SelectBitmap(Image img) {
            SelectBitmap(img, CurrentOpacity);
        }

        public void SelectBitmap(Image img, int opacity) {
            // A null image or a non-Bitmap image falls through here and nothing is redrawn.
            Bitmap bitmap = img as Bitmap;
            if (bitmap == null)
                return;
            SelectBitmap(bitmap, opacity);
        }

        public void SelectBitmap(Bitmap bitmap) {
            SelectBitmap(bitmap, CurrentOpacity);
        }

        /// <summary>
        /// Returns a new bitmap that the caller must dispose. Controls are drawn from the last
        /// index to the first, so index 0, which is the front of the WinForms z-order, is painted
        /// last and ends up on top. Each image is cropped to the control's size, not scaled.
        /// </summary>
        private Bitmap RenderToBitmap(Bitmap b) {
            Bitmap bitmap = b.Clone() as Bitmap;

            using (Graphics graphics = Graphics.FromImage(bitmap)) {
                for (int i = this.Controls.Count - 1; i >= 0; i--) {
                    DorbeRioControl c = this.Controls[i] as DorbeRioControl;
                    if (c == null)
                        continue;

                    Image image = c.getCurrentImage();
                    if (image == null)
                        continue;

                    graphics.DrawImage(image, new Rectangle(c.Left, c.Top, c.Width, c.Height), 0, 0, c.Width, c.Height, GraphicsUnit.Pixel);
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Nothing is drawn in the designer. Any pixel format other than 32bpp ARGB throws, because
        /// UpdateLayeredWindow is told to use the source alpha.
        /// </summary>
        public void SelectBitmap(Bitmap bitmap, int opacity) {
            if (this.DesignMode)
                return;

            if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                throw new System.ApplicationException("The bitmap must be 32bpp with alpha-channel.");

            Bitmap bit = RenderToBitmap(bitmap);

            IntPtr screenDc = MJWin32.GetDC(IntPtr.Zero);
            IntPtr memDc = MJWin32.CreateCompatibleDC(screenDc);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr oldBitmap = IntPtr.Zero;
            try {
                hBitmap = bit.GetHbitmap(Color.FromArgb(0));
                // The old bitmap is kept so it can be selected back before hBitmap is deleted.
                oldBitmap = MJWin32.SelectObject(memDc, hBitmap);

                // The window takes the size of the source bitmap and keeps its current screen
                // position.
                MJWin32.Size size = new MJWin32.Size(bitmap.Width, bitmap.Height);
                MJWin32.Point pointSource = new MJWin32.Point(0, 0);
                MJWin32.Point topPos = new MJWin32.Point(this.Left, this.Top);
                MJWin32.BLENDFUNCTION blend = new MJWin32.BLENDFUNCTION();
                blend.BlendOp = AC_SRC_OVER;
                blend.BlendFlags = 0;
                // The cast keeps only the low byte, so values outside 0–255 wrap, for example 256
                // becomes 0.
                blend.SourceConstantAlpha = (byte)opacity;
                blend.AlphaFormat = AC_SRC_ALPHA;

                MJWin32.UpdateLayeredWindow(this.Handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, ULW_ALPHA);
            } finally {
                // Cleanup runs even when a call above throws. hBitmap is deselected before it is
                // deleted, and the composed copy is disposed last.
                MJWin32.ReleaseDC(IntPtr.Zero, screenDc);
                if (hBitmap != IntPtr.Zero) {
                    MJWin32.SelectObject(memDc, oldBitmap);
                    MJWin32.DeleteObject(hBitmap);
                }
                MJWin32.DeleteDC(memDc);
                bit.Dispose();
            }
        }

        private void CyvaNiaForm_Load(object sender, EventArgs e) {
            if (this.DesignMode)
                return;

            // The title comes from settings.servName, even though the window has no visible
            // caption.
            this.Text = settings.servName;

            updateWindow();

            TopMost = false;

            // Once the form is sized to the background image, it is centred on the primary screen:
            // for a 1920-pixel-wide screen and an 800-pixel-wide form, Left = 960 − 400 = 560.
            if (this.BackgroundImage != null) {
                Width = this.BackgroundImage.Width;
                Height = this.BackgroundImage.Height;
            }

            Left = Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2;
            Top = Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2;
        }

        /// <summary>
        /// Updates the window.
        /// </summary>
        public void updateWindow() {
            // Redraws are skipped entirely while a beginUpdate batch is open.
            if (_beginUpdate)
                return;

            if (this.InvokeRequired) {
                // Invoke blocks until the UI thread has finished the redraw.
                this.Invoke(new Action<Image>(SelectBitmap), this.BackgroundImage);
                return;
            }

            SelectBitmap(this.BackgroundImage);
        }

        /// <summary>
        /// Begins the update.
        /// </summary>
        public void beginUpdate() {
            _beginUpdate = true;
        }

        /// <summary>
        /// Ends the update.
        /// </summary>
        public void endUpdate() {
            // The flag must be cleared first, otherwise the updateWindow call would return at
            // once.
            _beginUpdate = false;
            updateWindow();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is movable window.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is movable window; otherwise, <c>false</c>.
        /// </value>
        public bool IsMovableWindow { get; set; }

        /// <summary>
        /// Gets or sets the current opacity.
        /// </summary>
        /// <value>
        /// The current opacity.
        /// </value>
        public int CurrentOpacity {
            // There is no range check. The value is used only by the SelectBitmap overloads that
            // take no opacity, and it shows on screen at the next redraw.
            get {
                return _currentOpacity;
            } set {
                _currentOpacity = value;
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // CyvaNiaForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(978, 723);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CyvaNiaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CyvaNiaForm";
            this.Load += new System.EventHandler(this.CyvaNiaForm_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The flag indicating whether this instance is update began
        /// </summary>
        protected bool _beginUpdate;

        private int _currentOpacity;

        private System.ComponentModel.IContainer components;
    }
}
