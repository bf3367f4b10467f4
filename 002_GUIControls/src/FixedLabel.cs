/*
 * Paints the control's text itself, placing a box sized to the measured text at one of nine
 * alignment positions inside the control. OnPaint measures the text, works out the box position
 * from TextAlign, then draws the text in the foreground color. Setting TextAlign repaints the
 * control at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GUI_Controls
{
    public partial class FixedLabel : UserControl
    {
        public FixedLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts at TopLeft, which OnPaint handles through its default case.
        /// </summary>
        ContentAlignment i_TextAlign = ContentAlignment.TopLeft;
        public ContentAlignment TextAlign
        {
            get { return i_TextAlign; }
            set { i_TextAlign = value; Refresh(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            StringFormat stF = null;
            // The three right-hand alignments draw with a right-to-left string format, and the
            // others use the default format.
            if ((i_TextAlign == ContentAlignment.BottomRight) || (i_TextAlign == ContentAlignment.MiddleRight) || (i_TextAlign == ContentAlignment.TopRight))
            {
                stF = new StringFormat(StringFormatFlags.DirectionRightToLeft);
            }
            else
            {
                stF = new StringFormat();
            }

            // The control width is the maximum layout width, so long text wraps. The measured
            // height is cut down to the control height when the text is taller.
            SizeF size = e.Graphics.MeasureString(this.Text, this.Font, this.Width, stF);
            if (size.Height > this.Height)
                size = new SizeF(size.Width, this.Height);

            // Adding one covers the fraction dropped by the int cast, so a width of 40.6 becomes
            // 41.
            int x_Width = ((int)size.Width) + 1;
            int x_Height = ((int)size.Height) + 1;

            int x_RightXpos = this.Width - x_Width;
            // Integer division rounds down. With Width 100 and x_Width 41, the centre X is 29 and
            // the right X is 59.
            int x_CenterXpos = (this.Width - x_Width) / 2;
            int x_LeftXpos = 0;
            int x_TopYpos = 0;
            int x_MiddleYpos = (this.Height - x_Height) / 2;
            int x_BottomYpos = this.Height - x_Height;


            RectangleF r;
            switch (i_TextAlign)
            {
                case ContentAlignment.TopCenter:
                    r = new RectangleF(x_CenterXpos, x_TopYpos, x_Width, x_Height);
                    break;
                case ContentAlignment.TopRight:
                    r = new RectangleF(x_RightXpos, x_TopYpos, x_Width, x_Height);
                    break;
                case ContentAlignment.MiddleLeft:
                    r = new RectangleF(x_LeftXpos, x_MiddleYpos, x_Width, x_Height);
                    break;
                case ContentAlignment.MiddleCenter:
                    r = new RectangleF(x_CenterXpos, x_MiddleYpos, x_Width, x_Height);
                    break;
                case ContentAlignment.BottomCenter:
                    r = new RectangleF(x_CenterXpos, x_BottomYpos, x_Width, x_Height);
                    break;
                case ContentAlignment.BottomLeft:
                    r = new RectangleF(x_LeftXpos, x_BottomYpos, x_Width, x_Height);
                    break;
                case ContentAlignment.BottomRight:
                    r = new RectangleF(x_RightXpos, x_BottomYpos, x_Width, x_Height);
                    break;
                case ContentAlignment.MiddleRight:
                    r = new RectangleF(x_RightXpos, x_MiddleYpos, x_Width, x_Height);
                    break;
                // Covers TopLeft and any value not listed above.
                default:
                    r = new RectangleF(x_LeftXpos, x_TopYpos, x_Width, x_Height);
                    break;
            }


            using (SolidBrush brush = new SolidBrush(this.ForeColor))
                e.Graphics.DrawString(this.Text, this.Font, brush, r, stF);
            // The string format is used by both MeasureString and DrawString, so it is disposed
            // only after drawing.
            stF.Dispose();
            base.OnPaint(e);
        }

        /// <summary>
        /// These attributes show Text in the property grid and in editor completion.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
            }
        }
    }
}
