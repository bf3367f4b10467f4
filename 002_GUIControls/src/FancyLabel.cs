/*
 * Shows a single piece of text inside a FancyBox. Text and LabelText both read and write the inner
 * Label's text, so the two names are interchangeable. The designer code builds the label first,
 * and the constructor then moves it from the control's own Controls into Controls_Content.
 */
using System;
using System.Collections.Generic;

namespace GUI_Controls
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class FancyLabel : FancyBox
    {
        private System.ComponentModel.IContainer components;
        private Label labelText;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("The text to display")]
        public override String Text
        {
            // Neither accessor touches the base Text, so only the label holds the value.
            get { return this.labelText.Text; }
            set { this.labelText.Text = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("The text to display")]
        public String LabelText
        {
            get { return Text; }
            set { Text = value; }
        }

        public FancyLabel()
        {
            InitializeComponent();

            this.Controls.Remove(labelText);
            this.Controls_Content.Add(labelText);
        }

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
            this.labelText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Location = new System.Drawing.Point(0, 0);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(0, 13);
            this.labelText.TabIndex = 9;
            // 
            // FancyLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.labelText);
            this.Name = "FancyLabel";
            this.Size = new System.Drawing.Size(128, 26);
            this.Controls.SetChildIndex(this.labelText, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
