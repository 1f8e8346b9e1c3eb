/*
 * Draws the label text, centered both ways, over the optional base image into an offscreen bitmap
 * that getCurrentImage returns in place of the base image. Setting the text, font or color redraws
 * that bitmap and calls OnMouseEnterNotify, unless _beginUpdate is set; endUpdate then does one
 * redraw and one notification.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace CyleDor.DorbeRio.Controls
{
	/// <summary>
	/// Summary description for DorbeRioLabel.
	/// </summary>
	public class DorbeRioLabel : DorbeRioControl
	{
		StringFormat format = null;
		Image img4Buffer = null;

		private string _labelText;
		private Font _labelFont;
		private Color _labelColor;
		private Brush _brush = null;

		public DorbeRioLabel()
		{
			format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;

			if (_labelFont == null)
				_labelFont = this.Font.Clone() as Font;
			if (string.IsNullOrEmpty(_labelText)) _labelText = "";

			if (_brush == null)
			{
				// Goes through the setter so that the first brush gets created.
				LabelColor = this.ForeColor;
			}
		}

		public override Image getCurrentImage()
		{
			return (img4Buffer != null) ? img4Buffer : _baseImage;
		}

		private void loadImages()
		{

			Bitmap bitmap = new System.Drawing.Bitmap(this.Width, this.Height);

			Graphics g = Graphics.FromImage(bitmap);
			// for better results
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			if (_baseImage != null)
			{
				g.DrawImage(_baseImage, 0, 0, this.Width, this.Height);
			}
			g.DrawString(_labelText, _labelFont, _brush, new System.Drawing.Rectangle(0, 0, Width, Height), format);

			g.Dispose();

			Image tmp = img4Buffer;
			// The new bitmap is stored before the old one is disposed, so getCurrentImage never
			// hands out a disposed buffer.
			img4Buffer = bitmap;

			// At run time the buffer is reached only through getCurrentImage; only the designer
			// gets it as BackgroundImage.
			if (this.DesignMode == true)
			{
				this.BackgroundImage = img4Buffer;
			}

			if (tmp != null)
				tmp.Dispose();
		}

		protected override void updateUI()
		{
			loadImages();
		}

		public override void endUpdate()
		{
			// The flag is cleared first so that later setters redraw on their own.
			_beginUpdate = false;
			loadImages();
			if (OnMouseEnterNotify != null)
				OnMouseEnterNotify(this);
		}

		public string LabelMessage
		{
			get { return _labelText; }
			set
			{
				// Unchanged text skips the redraw, but while the current text is empty every
				// assignment redraws.
				if (!string.IsNullOrEmpty(_labelText) && _labelText.CompareTo(value) == 0) return;

				_labelText = value;
				if (_beginUpdate) return;
				loadImages();
				if (OnMouseEnterNotify != null)
					OnMouseEnterNotify(this);
			}
		}

		public System.Drawing.Font LabelFont
		{
			get { return _labelFont; }
			set
			{
				// The previous font is disposed, so the label owns any font given to it; the same
				// font given back stays.
				if (_labelFont != null && _labelFont != value)
					_labelFont.Dispose();
				_labelFont = value;
				if (_beginUpdate) return;
				loadImages();
				if (OnMouseEnterNotify != null)
					OnMouseEnterNotify(this);
			}
		}

		public System.Drawing.Color LabelColor
		{
			get { return _labelColor; }
			set
			{
				_labelColor = value;
				if (_brush != null)
					_brush.Dispose();
				_brush = new SolidBrush(value);
				if (_beginUpdate) return;
				loadImages();
				if (OnMouseEnterNotify != null)
					OnMouseEnterNotify(this);
			}
		}
	}
}
