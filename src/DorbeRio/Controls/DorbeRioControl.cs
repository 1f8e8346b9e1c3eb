/*
 * Shows a base image, sizes the control to it and raises two notification delegates when the mouse
 * enters or leaves. The enter and leave handlers notify only when a hover image is set or the
 * sender is a DorbeRioGIF. _isHover makes enter and leave notifications alternate. Between
 * beginUpdate and endUpdate the handlers stay silent; endUpdate and each size change call the
 * enter delegate directly. getCurrentImage picks the image from the hover state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CyleDor.DorbeRio.Controls
{
    public class DorbeRioControl : UserControl
    {
        /// <summary>
        /// The event which have parameter of "DorbeRioControl".
        /// <para>You can use this event with replacing functionality of EventHandler.</para>
        /// </summary>
        private onDorbeRioMouseEvent _onMouseEnterNotify;
        private onDorbeRioMouseEvent _onMouseLeaveNotify;

        public onDorbeRioMouseEvent OnMouseEnterNotify
        {
            get { return _onMouseEnterNotify; }
            set { _onMouseEnterNotify = value; }
        }

        public onDorbeRioMouseEvent OnMouseLeaveNotify
        {
            get { return _onMouseLeaveNotify; }
            set { _onMouseLeaveNotify = value; }
        }

        protected bool _isHover;
        protected bool _beginUpdate;
        protected Image _hoverImage;
        protected Image _baseImage;

        private IContainer components;

        public DorbeRioControl()
        {
            this.InitializeComponent();
            this._isHover = false;
            this._beginUpdate = false;
        }

        private void MouseEnterHandler(object sender, EventArgs e)
        {
            // The sender is this control, so notifications need a hover image unless the control
            // is a DorbeRioGIF.
            if (this._hoverImage != null || sender is DorbeRioGIF)
            {
                // While an update is open, the event is dropped and _isHover is left as it was.
                if (this._beginUpdate)
                {
                    return;
                }

                if (OnMouseEnterNotify != null)
                {
                    // A repeated MouseEnter without a leave in between raises no second
                    // notification. _isHover changes only when an enter delegate is attached.
                    if (_isHover)
                    {
                        return;
                    }

                    _isHover = true;
                    OnMouseEnterNotify(this);
                }
            }
        }

        private void MouseLeaveHandler(object sender, EventArgs e)
        {
            if (this._hoverImage != null || sender is DorbeRioGIF)
            {
                if (this._beginUpdate)
                {
                    return;
                }

                if (OnMouseLeaveNotify != null)
                {
                    // Leave notifies only after a recorded enter, so the two delegates alternate.
                    if (!_isHover)
                    {
                        return;
                    }

                    _isHover = false;
                    OnMouseLeaveNotify(this);
                }
            }
        }

        public virtual Image getCurrentImage()
        {
            // The hover image is used only while hovering and when it is set. With a null
            // _hoverImage, _baseImage is returned, and that may be null too.
            return _isHover && _hoverImage != null ? _hoverImage : _baseImage;
        }

        protected virtual void updateUI()
        {
        }

        public virtual void beginUpdate()
        {
            this._beginUpdate = true;
        }

        public virtual void endUpdate()
        {
            this._beginUpdate = false;

            // The enter delegate is called without changing _isHover, whether or not the pointer
            // is over the control.
            if (OnMouseEnterNotify != null)
            {
                OnMouseEnterNotify(this);
            }
        }

        protected virtual void DorbeRioControl_SizeChanged(object sender, EventArgs e)
        {
            // updateUI is a virtual hook that is empty here and runs before the enter delegate is
            // called.
            this.updateUI();
            if (OnMouseEnterNotify != null)
            {
                OnMouseEnterNotify(this);
            }
        }

        public virtual Image HoverImage
        {
            get { return _hoverImage; }
            set { _hoverImage = value; }
        }

        public virtual Image BaseImage
        {
            get { return _baseImage; }
            set
            {
                // A null value clears BackgroundImage but keeps the old _baseImage and size. A
                // 120x40 image resizes the control to 120 by 40, which raises SizeChanged when the
                // size differs.
                this.BackgroundImage = value;
                if (value != null)
                {
                    this._baseImage = value;
                    this.Width = this._baseImage.Width;
                    this.Height = this._baseImage.Height;
                }
            }
        }

        private void DorbeRioControl_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // components can stay null because InitializeComponent never creates it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DorbeRioControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Name = "DorbeRioControl";
            this.Size = new System.Drawing.Size(486, 329);
            this.Load += new System.EventHandler(this.DorbeRioControl_Load);
            this.SizeChanged += new System.EventHandler(this.DorbeRioControl_SizeChanged);
            this.MouseEnter += new System.EventHandler(this.MouseEnterHandler);
            this.MouseLeave += new System.EventHandler(this.MouseLeaveHandler);
            this.ResumeLayout(false);
        }
    }
}
