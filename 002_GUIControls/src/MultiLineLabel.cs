using System;
using System.Drawing;
using System.Windows.Forms;

namespace GUI_Controls
{
    /// <summary>
    /// A FixedLabel whose text wraps to its width and which reports the height that the wrapped
    /// text needs. A parent that listens to RequestedHeightChanged sizes it; where nothing listens,
    /// the label takes that height itself.
    /// </summary>
    public class MultiLineLabel : FixedLabel
    {
        private int i_intRequestedHeight;

        public event EventHandler RequestedHeightChanged;

        public MultiLineLabel()
        {
            // The wrapping depends on the width, so the whole label is redrawn on resize.
            this.ResizeRedraw = true;
        }

        public int RequestedHeight
        {
            get { return i_intRequestedHeight; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateRequestedHeight();
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateRequestedHeight();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateRequestedHeight();
        }

        /// <summary>Measured as FixedLabel measures when it paints: wrapped to the width, plus one.</summary>
        private int MeasureHeight(int width)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                return ((int)g.MeasureString(this.Text, this.Font, width).Height) + 1;
            }
        }

        private void UpdateRequestedHeight()
        {
            int height = MeasureHeight(this.Width);
            if (height == i_intRequestedHeight)
                return;

            i_intRequestedHeight = height;
            if (RequestedHeightChanged != null)
                RequestedHeightChanged(this, EventArgs.Empty);
            else
                this.Height = height;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Where nobody listens, the label keeps the height that its text needs at the width it
            // is given, also when a docking parent lays it out.
            if (RequestedHeightChanged == null)
                height = MeasureHeight(width);
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }
}
