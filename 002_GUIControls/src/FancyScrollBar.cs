/*
 * Draws a vertical scroll bar from picture boxes placed in FancyBox's content area: an up arrow, a
 * track, a down arrow and a draggable thumb. Value is kept within Min..Max, and setting it moves
 * the thumb and raises Scroll. Arrow clicks step by 1, holding an arrow repeats steps from a
 * timer, the wheel steps by 10, and dragging the thumb turns its position back into a value
 * through PercentValue. InitializeComponent must run before the wheel hookup and init, which moves
 * the children into the content area and sizes and places the thumb.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GUI_Controls
{
    public class FancyScrollBar : FancyBox
    {
        public delegate void ScrollhandlerDelegate(object sender, int value);
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBoxUp;
        private System.Windows.Forms.PictureBox pictureBoxBackground;
        private System.Windows.Forms.PictureBox pictureBoxDown;
        private System.Windows.Forms.PictureBox pictureBoxScroller;
        private System.Windows.Forms.Timer timerHoldDownMove;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FancyScrollBar));
            this.pictureBoxUp = new System.Windows.Forms.PictureBox();
            this.pictureBoxBackground = new System.Windows.Forms.PictureBox();
            this.pictureBoxDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxScroller = new System.Windows.Forms.PictureBox();
            this.timerHoldDownMove = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScroller)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxUp
            // 
            this.pictureBoxUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxUp.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxUp.Image")));
            this.pictureBoxUp.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxUp.Name = "pictureBoxUp";
            this.pictureBoxUp.Size = new System.Drawing.Size(20, 23);
            this.pictureBoxUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxUp.TabIndex = 0;
            this.pictureBoxUp.TabStop = false;
            this.pictureBoxUp.DoubleClick += new System.EventHandler(this.pictureBoxUp_Click);
            this.pictureBoxUp.Click += new System.EventHandler(this.pictureBoxUp_Click);
            this.pictureBoxUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxUp_MouseDown);
            this.pictureBoxUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDown_MouseUp);
            // 
            // pictureBoxBackground
            // 
            this.pictureBoxBackground.BackColor = System.Drawing.Color.White;
            this.pictureBoxBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxBackground.Location = new System.Drawing.Point(0, 23);
            this.pictureBoxBackground.Name = "pictureBoxBackground";
            this.pictureBoxBackground.Size = new System.Drawing.Size(20, 190);
            this.pictureBoxBackground.TabIndex = 1;
            this.pictureBoxBackground.TabStop = false;
            // 
            // pictureBoxDown
            // 
            this.pictureBoxDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBoxDown.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDown.Image")));
            this.pictureBoxDown.Location = new System.Drawing.Point(0, 213);
            this.pictureBoxDown.Name = "pictureBoxDown";
            this.pictureBoxDown.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDown.TabIndex = 2;
            this.pictureBoxDown.TabStop = false;
            this.pictureBoxDown.DoubleClick += new System.EventHandler(this.pictureBoxDown_Click);
            this.pictureBoxDown.Click += new System.EventHandler(this.pictureBoxDown_Click);
            this.pictureBoxDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDown_MouseDown);
            this.pictureBoxDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDown_MouseUp);
            // 
            // pictureBoxScroller
            // 
            this.pictureBoxScroller.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxScroller.Image")));
            this.pictureBoxScroller.Location = new System.Drawing.Point(0, 23);
            this.pictureBoxScroller.Name = "pictureBoxScroller";
            this.pictureBoxScroller.Size = new System.Drawing.Size(28, 65);
            this.pictureBoxScroller.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxScroller.TabIndex = 3;
            this.pictureBoxScroller.TabStop = false;
            this.pictureBoxScroller.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxScroller_MouseDown);
            this.pictureBoxScroller.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxScroller_MouseMove);
            this.pictureBoxScroller.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxScroller_MouseUp);
            // 
            // timerHoldDownMove
            // 
            this.timerHoldDownMove.Tick += new System.EventHandler(this.timerHoldDownMove_Tick);
            // 
            // FancyScrollBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pictureBoxScroller);
            this.Controls.Add(this.pictureBoxBackground);
            this.Controls.Add(this.pictureBoxUp);
            this.Controls.Add(this.pictureBoxDown);
            this.Name = "FancyScrollBar";
            this.Size = new System.Drawing.Size(20, 233);
            this.Resize += new System.EventHandler(this.FancyScrollBar_Resize);
            this.Controls.SetChildIndex(this.pictureBoxDown, 0);
            this.Controls.SetChildIndex(this.pictureBoxUp, 0);
            this.Controls.SetChildIndex(this.pictureBoxBackground, 0);
            this.Controls.SetChildIndex(this.pictureBoxScroller, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScroller)).EndInit();
            this.ResumeLayout(false);

        }

        public FancyScrollBar()
        {
            InitializeComponent();
            // The wheel handler goes on the control and on each control in Controls at this point,
            // so a wheel event on any of them is handled.
            this.MouseWheel += MouseWheelMoved;
            foreach (Control c in Controls)
            {
                c.MouseWheel += new MouseEventHandler(MouseWheelMoved);
            }
            init();
        }

        private int i_intMin;

        [EditorBrowsable]
        [Description("The value of the scrollbar when the button is all the way at the top")]
        public int Min
        {
            get { return i_intMin; }
            set
            {
                // Only the field is written here, so Scroll is not raised, and the thumb moves
                // only if resizeScrollButton goes on to call moveBar.
                i_intMin = value;
                // A value below the new minimum is brought back into the range.
                i_intValue = Math.Min(Math.Max(i_intValue, Min), Max);
                resizeScrollButton();
            }
        }

        private int i_intMax = 10;

        [EditorBrowsable]
        [Description("The value of the scrollbar when the button is all the way at the bottom")]
        public int Max
        {
            get { return i_intMax; }
            set
            {
                i_intMax = value;
                // A value above the new maximum is brought back into the range.
                i_intValue = Math.Min(Math.Max(i_intValue, Min), Max);
                resizeScrollButton();
            }
        }

        private int i_intValue;

        public int Value
        {
            get { return i_intValue; }
            set
            {
                // Out-of-range values are clamped, e.g. 12 with Max 10 becomes 10. Scroll is
                // raised on every set, even when the clamped value is unchanged.
                i_intValue = Math.Min(Math.Max(value, Min), Max);
                moveBar();
                if (Scroll != null) Scroll(this, i_intValue);
            }
        }

        public double PercentValue
        {
            get
            {
                // Example: with Min 0, Max 10 and Value 5, this gives 0.5. An empty range gives 0.
                return Max == Min ? 0 : (Value - Min) / (double)(Max - Min);
            }
            set
            {
                // The result is truncated, e.g. Min 0, Max 10 and 0.57 give 5.7, then 5; the Value
                // setter then clamps and raises Scroll.
                Value = (int)((Max - Min) * value + Min);
            }
        }

        private bool i_blnAutoResizeScrollButton = true;

        public event ScrollhandlerDelegate Scroll;
        private int i_intInitY;
        /// <summary>
        /// True while the thumb is held; moveBar skips repositioning then, so the drag handler
        /// alone places the thumb.
        /// </summary>
        private bool i_blnIsScrolling;

        private void MouseWheelMoved(object sender, MouseEventArgs e)
        {
            // Only the sign of Delta is used, so each wheel event moves the value by 10, whatever
            // its size. Wheel down (negative Delta) raises the value, as the down arrow does.
            Value += -10 * (e.Delta / Math.Abs(e.Delta));
        }

        private void init()
        {
            this.Controls.Remove(pictureBoxScroller);
            this.Controls.Remove(pictureBoxDown);
            this.Controls.Remove(pictureBoxUp);
            this.Controls.Remove(pictureBoxBackground);

            this.Controls_Content.Add(pictureBoxScroller);
            this.Controls_Content.Add(pictureBoxDown);
            this.Controls_Content.Add(pictureBoxUp);
            this.Controls_Content.Add(pictureBoxBackground);

            resizeScrollButton();
            moveBar();
        }

        private void pictureBoxScroller_MouseDown(object sender, MouseEventArgs e)
        {
            i_blnIsScrolling = true;
            i_intInitY = e.Y;
        }

        private void pictureBoxScroller_MouseUp(object sender, MouseEventArgs e)
        {
            i_blnIsScrolling = false;
        }

        private void resizeScrollButton()
        {
            // An empty or inverted range leaves the thumb as it is, which also keeps the division
            // below from dividing by zero.
            if (this.Max - this.Min <= 0) return;
            if (i_blnAutoResizeScrollButton)
            {
                // One band per step, at least 10 px: a 213 px distance from the up arrow's top to
                // the down arrow's top with range 10 gives 21 px.
                int i = ((pictureBoxDown.Top - pictureBoxUp.Top) / (Max - Min));
                pictureBoxScroller.Height = Math.Max(i, 10);
                moveBar();
            }
        }

        /// <summary>
        /// -1 while the up arrow is held, 1 for the down arrow, 0 once released; each timer tick
        /// adds it to Value.
        /// </summary>
        private int i_intHoldDirection;

        private void moveBar()
        {
            if (!this.i_blnIsScrolling)
            {
                // The thumb's top runs from just below the up arrow to where its bottom meets the
                // down arrow: with t 23, b 192 and PercentValue 0.5, the top is 107.
                double t = pictureBoxUp.Bottom;
                double b = pictureBoxDown.Top - pictureBoxScroller.Height;
                int y = (int)(this.PercentValue * (b - t) + t);
                pictureBoxScroller.Top = y;
            }
        }

        private void pictureBoxScroller_MouseMove(object sender, MouseEventArgs e)
        {
            if (i_blnIsScrolling)
            {
                double t = pictureBoxUp.Bottom;
                double b = pictureBoxDown.Top - pictureBoxScroller.Height;
                // e.Y is relative to the thumb, so its distance from the grab point shifts the
                // thumb by that much, clamped between t and b.
                pictureBoxScroller.Top = (int)Math.Max(Math.Min(b, pictureBoxScroller.Top + (e.Y - this.i_intInitY)), t);
                // The thumb's place becomes a fraction of the track and then a whole value through
                // PercentValue, which raises Scroll; since a drag is in progress, moveBar does not
                // snap the thumb to that value.
                this.PercentValue = (pictureBoxScroller.Top - t) / (b - t);
            }
        }

        private void pictureBoxUp_Click(object sender, EventArgs e)
        {
            this.Value--;
        }

        private void pictureBoxDown_Click(object sender, EventArgs e)
        {
            this.Value++;
        }

        private void FancyScrollBar_Resize(object sender, EventArgs e)
        {
            resizeScrollButton();
        }

        /// <summary>
        /// Holding an arrow waits the initial delay before the first repeat, then repeats at the
        /// shorter interval.
        /// </summary>
        private TimeSpan i_tspanHoldDownInterval = TimeSpan.FromMilliseconds(50);
        private TimeSpan i_tspanHoldDownInitialDelay = TimeSpan.FromMilliseconds(500);

        private void timerHoldDownMove_Tick(object sender, EventArgs e)
        {
            this.Value += this.i_intHoldDirection;
            // After the first tick, later ticks use the 50 ms interval until the timer is stopped.
            timerHoldDownMove.Interval = (int)i_tspanHoldDownInterval.TotalMilliseconds;
        }

        private void pictureBoxUp_MouseDown(object sender, MouseEventArgs e)
        {
            i_intHoldDirection = -1;
            timerHoldDownMove.Interval = (int)i_tspanHoldDownInitialDelay.TotalMilliseconds;
            timerHoldDownMove.Enabled = true;
        }

        private void pictureBoxDown_MouseDown(object sender, MouseEventArgs e)
        {
            i_intHoldDirection = 1;
            timerHoldDownMove.Interval = (int)i_tspanHoldDownInitialDelay.TotalMilliseconds;
            timerHoldDownMove.Enabled = true;
        }

        /// <summary>
        /// Also wired to the up arrow's MouseUp, so releasing either arrow stops the repeating.
        /// </summary>
        private void pictureBoxDown_MouseUp(object sender, MouseEventArgs e)
        {
            i_intHoldDirection = 0;
            timerHoldDownMove.Enabled = false;
        }
    }
}
