/*
 * Pairs a caption label docked on the left with a MultiLineLabel that fills the remaining width,
 * and exposes their text, font, width and alignment as properties of one control. When the
 * multiline label raises RequestedHeightChanged, the control resizes its own height to fit and
 * repaints its parent. The constructor must run InitializeComponent first, because every property
 * reads or writes the two child fields.
 */
#region class using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace GUI_Controls
{
    public class MultilineLabeledField : UserControl
    {
        #region Private Variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label;
        private MultiLineLabel MultiLineLabelFieldText;
        #endregion

        #region public properties
        //
        // convenience properties for easier setting within a Tool framework
        //
        public string Label
        {
            set { label.Text = value; }
            get { return label.Text; }
        }
        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return MultiLineLabelFieldText.Text; }
            set
            {
                MultiLineLabelFieldText.Text = value;
                // The value is also stored on the base control, but the getter reads it back only
                // from the child label.
                base.Text = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public Font LabelFont
        {
            get { return label.Font; }
            set { label.Font = value; }
        }
        public int LabelWidthOverride
        {
            // Returns the label's current width, which is not necessarily the last value that was
            // set.
            get { return label.Width; }
            set
            {
                // A value of zero or below turns autosizing back on. For example, 80 turns
                // autosizing off and fixes the width at 80.
                if (value < 1)
                {
                    label.AutoSize = true;
                }
                else
                {
                    label.AutoSize = false;
                    label.Width = value;
                }
            }
        }
        public override RightToLeft RightToLeft
        {
            get
            {
                return base.RightToLeft;
            }
            set
            {
                // Only Yes aligns the text to the right; No and Inherit both give top-left
                // alignment.
                if (value == RightToLeft.Yes)
                {
                    label.TextAlign = ContentAlignment.TopRight;
                    MultiLineLabelFieldText.TextAlign = ContentAlignment.TopRight;
                }
                else
                {
                    label.TextAlign = ContentAlignment.TopLeft;
                    MultiLineLabelFieldText.TextAlign = ContentAlignment.TopLeft;
                }
                base.RightToLeft = value;
            }
        }
        #endregion

        #region ctor
        public MultilineLabeledField()
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }
        #endregion

        #region private methods

        private void multiLineLabel_RequestedHeightChanged(object sender, EventArgs e)
        {
            // With a MinimumSize height of 0, a requested height of 8 gives 12 and a requested
            // height of 40 gives 40.
            this.Height = Math.Max(Math.Max(12, this.MinimumSize.Height), MultiLineLabelFieldText.RequestedHeight);
            if (this.Parent != null)
                this.Parent.Refresh();
        }
        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so it can be null here.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.MultiLineLabelFieldText = new MultiLineLabel();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Dock = System.Windows.Forms.DockStyle.Left;
            this.label.Location = new System.Drawing.Point(0, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(0, 13);
            this.label.TabIndex = 0;
            // 
            // MultiLineLabelFieldText
            // 
            this.MultiLineLabelFieldText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MultiLineLabelFieldText.Location = new System.Drawing.Point(0, 0);
            this.MultiLineLabelFieldText.Name = "MultiLineLabelFieldText";
            this.MultiLineLabelFieldText.Size = new System.Drawing.Size(138, 23);
            this.MultiLineLabelFieldText.TabIndex = 1;
            this.MultiLineLabelFieldText.RequestedHeightChanged += new System.EventHandler(this.multiLineLabel_RequestedHeightChanged);
            // 
            // MultilineLabeledField
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.MultiLineLabelFieldText);
            this.Controls.Add(this.label);
            this.Name = "MultilineLabeledField";
            this.Size = new System.Drawing.Size(138, 23);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }

}
