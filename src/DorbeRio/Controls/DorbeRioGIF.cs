using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

namespace CyleDor.DorbeRio.Controls
{
	/// <summary>
	/// Summary description for DorbeRioGIF.
	/// </summary>
	public class DorbeRioGIF : DorbeRioControl
	{
		private Image img_org;
		private Image img4Buffer = null;

		private bool _isHoverGIF = false;

		public DorbeRioGIF()
		{
			IsHoverGIF = false;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DorbeRioGIF
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "DorbeRioGIF";
			this.Size = new System.Drawing.Size(468, 327);
			this.Load += new System.EventHandler(this.DorbeRioGIF_Load);
			this.ResumeLayout(false);

		}

		private void DorbeRioGIF_Load(object sender, System.EventArgs e)
		{
		}


		public override System.Drawing.Image HoverImage
		{
			get
			{
				return BaseImage;
			}
			set
			{
				BaseImage = value;
			}

		}

		public override System.Drawing.Image BaseImage
		{
			get
			{
				return _baseImage;
			}
			set
			{
				// A null value clears img_org, so later frames are not redrawn, while the last
				// image stays as background. The image replaced is no longer animated.
				if (img_org != null)
					ImageAnimator.StopAnimate(img_org, new EventHandler(OnFrameChanged));
				img_org = value;
				if (img_org != null)
				{
					_baseImage = this.img_org;

					this.BackgroundImage = _baseImage;
				}

			}

		}

		public bool IsHoverGIF
		{
			get
			{
				return _isHoverGIF;
			}
			set
			{
				_isHoverGIF = value;
			}
		}

		public void doSet()
		{
			if (img_org != null)
			{
				Trace.WriteLine("onLoad 1");
				loadImages();
				// Only has an effect once BaseImage holds an image.
				ImageAnimator.Animate(img_org, new EventHandler(OnFrameChanged));
			}
			else
			{
				Trace.WriteLine("onLoad 2");
			}
		}

        private void OnFrameChanged(object o, EventArgs e)
        {
            if (_beginUpdate)
            {
                Trace.WriteLine("_beginUpdate");
                return;
            }
            if (img_org != null)
            {
                try
                {
                    // ImageAnimator raises this on its own thread, holding its lock, so the redraw
                    // is posted to the UI thread without waiting for it. BeginInvoke throws if the
                    // control has no handle; that is only traced.
                    this.BeginInvoke(new Action(DrawFrame));
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }

            // Moves each animated image to its current frame for the next copy.
            ImageAnimator.UpdateFrames();
        }

        private void DrawFrame()
		{
			if(OnMouseEnterNotify != null)
			{
				// Redraw on every frame, or only while hovered when IsHoverGIF is set.
				if(!IsHoverGIF || _isHover)
				{
					loadImages();
					OnMouseEnterNotify(this);
				}
			}
		}

		public override System.Drawing.Image getCurrentImage()
		{
			return (img4Buffer != null) ? img4Buffer : _baseImage;
		}

		private void loadImages()
		{
			if (img_org != null)
			{
				Bitmap d = new System.Drawing.Bitmap(this.Width, this.Height);
				System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(d);
				g.DrawImage(img_org, 0, 0, this.Width, this.Height);
				g.Dispose();

				// The old buffer is disposed only after the new one is in place.
				Image tmp = img4Buffer;
				img4Buffer = d;
				if (tmp != null)
					tmp.Dispose();
			}
		}

		protected override void updateUI()
		{
			loadImages();
		}

		protected override void Dispose(bool disposing)
		{
			// The animator holds the handler, and with it the control, until it is stopped.
			BaseImage = null;
			base.Dispose(disposing);
		}
	}


}
