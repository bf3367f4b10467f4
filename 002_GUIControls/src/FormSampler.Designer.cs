namespace GUI_Controls
{
    partial class FormSampler
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSampleCell1 = new System.Windows.Forms.GroupBox();
            this.groupBoxSampleCell2 = new System.Windows.Forms.GroupBox();
            this.textBoxSelectedDate = new System.Windows.Forms.TextBox();
            this.groupBoxSampleCell3 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.fancyLabelSample = new GUI_Controls.FancyLabel();
            this.fancyGridSample = new GUI_Controls.FancyGrid();
            this.calenderSampleOneMonth = new GUI_Controls.Calender();
            this.groupBoxSampleCell1.SuspendLayout();
            this.groupBoxSampleCell2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSampleCell1
            // 
            this.groupBoxSampleCell1.Controls.Add(this.calenderSampleOneMonth);
            this.groupBoxSampleCell1.Location = new System.Drawing.Point(12, 12);
            this.groupBoxSampleCell1.Name = "groupBoxSampleCell1";
            this.groupBoxSampleCell1.Size = new System.Drawing.Size(200, 188);
            this.groupBoxSampleCell1.TabIndex = 0;
            this.groupBoxSampleCell1.TabStop = false;
            this.groupBoxSampleCell1.Text = "groupBoxSampleCell1";
            // 
            // groupBoxSampleCell2
            // 
            this.groupBoxSampleCell2.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxSampleCell2.Controls.Add(this.textBoxSelectedDate);
            this.groupBoxSampleCell2.Location = new System.Drawing.Point(218, 12);
            this.groupBoxSampleCell2.Name = "groupBoxSampleCell2";
            this.groupBoxSampleCell2.Size = new System.Drawing.Size(200, 100);
            this.groupBoxSampleCell2.TabIndex = 1;
            this.groupBoxSampleCell2.TabStop = false;
            this.groupBoxSampleCell2.Text = "groupBoxSampleCell2";
            // 
            // textBoxSelectedDate
            // 
            this.textBoxSelectedDate.BackColor = System.Drawing.Color.LightGray;
            this.textBoxSelectedDate.Location = new System.Drawing.Point(7, 20);
            this.textBoxSelectedDate.Name = "textBoxSelectedDate";
            this.textBoxSelectedDate.Size = new System.Drawing.Size(100, 20);
            this.textBoxSelectedDate.TabIndex = 0;
            // 
            // groupBoxSampleCell3
            // 
            this.groupBoxSampleCell3.Location = new System.Drawing.Point(424, 12);
            this.groupBoxSampleCell3.Name = "groupBoxSampleCell3";
            this.groupBoxSampleCell3.Size = new System.Drawing.Size(200, 100);
            this.groupBoxSampleCell3.TabIndex = 3;
            this.groupBoxSampleCell3.TabStop = false;
            this.groupBoxSampleCell3.Text = "groupBoxSampleCell3";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(291, 137);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 100);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // fancyLabelSample
            // 
            this.fancyLabelSample.AutoScroll = true;
            this.fancyLabelSample.BackColor = System.Drawing.Color.Gray;
            this.fancyLabelSample.BorderColor = System.Drawing.Color.DimGray;
            this.fancyLabelSample.BorderWidth = new System.Windows.Forms.Padding(2, 0, 0, 2);
            this.fancyLabelSample.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fancyLabelSample.ForeColor = System.Drawing.Color.White;
            this.fancyLabelSample.InnerPadding = new System.Windows.Forms.Padding(10, 2, 0, 0);
            this.fancyLabelSample.LabelText = "Detail Information";
            this.fancyLabelSample.Location = new System.Drawing.Point(494, 185);
            this.fancyLabelSample.Name = "fancyLabelSample";
            this.fancyLabelSample.Size = new System.Drawing.Size(149, 21);
            this.fancyLabelSample.TabIndex = 5;
            // 
            // fancyGridSample
            // 
            this.fancyGridSample.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fancyGridSample.AutoScroll = true;
            this.fancyGridSample.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fancyGridSample.BorderColor = System.Drawing.Color.Silver;
            this.fancyGridSample.BorderWidth = new System.Windows.Forms.Padding(1);
            this.fancyGridSample.CellSpacing = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.fancyGridSample.DrawEmptyRows = false;
            this.fancyGridSample.InnerPadding = new System.Windows.Forms.Padding(0);
            this.fancyGridSample.Location = new System.Drawing.Point(12, 206);
            this.fancyGridSample.Name = "fancyGridSample";
            this.fancyGridSample.RowHeight = 20;
            this.fancyGridSample.ShowHeaderRow = false;
            this.fancyGridSample.ShowScrollBar = true;
            this.fancyGridSample.Size = new System.Drawing.Size(631, 164);
            this.fancyGridSample.SuspendCellLayout = false;
            this.fancyGridSample.TabIndex = 4;
            // 
            // calenderSampleOneMonth
            // 
            this.calenderSampleOneMonth.BoldedDates = null;
            this.calenderSampleOneMonth.DisplayedMonth = new System.DateTime(2006, 8, 1, 0, 0, 0, 0);
            this.calenderSampleOneMonth.Location = new System.Drawing.Point(27, 13);
            this.calenderSampleOneMonth.Name = "calenderSampleOneMonth";
            this.calenderSampleOneMonth.SelectedDate = new System.DateTime(2006, 11, 13, 0, 0, 0, 0);
            this.calenderSampleOneMonth.Size = new System.Drawing.Size(150, 181);
            this.calenderSampleOneMonth.TabIndex = 0;
            this.calenderSampleOneMonth.SelectedDateChanged += new GUI_Controls.Calender.DateChangedDelegate(this.calenderSampleOneMonth_SelectedDateChanged);
            // 
            // FormSampler
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(665, 382);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.fancyLabelSample);
            this.Controls.Add(this.fancyGridSample);
            this.Controls.Add(this.groupBoxSampleCell3);
            this.Controls.Add(this.groupBoxSampleCell2);
            this.Controls.Add(this.groupBoxSampleCell1);
            this.Name = "FormSampler";
            this.Text = "Sampler (this form is for testing gui controls)";
            this.Resize += new System.EventHandler(this.FormSampler_Resize);
            this.Load += new System.EventHandler(this.FormSampler_Load);
            this.groupBoxSampleCell1.ResumeLayout(false);
            this.groupBoxSampleCell2.ResumeLayout(false);
            this.groupBoxSampleCell2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSampleCell1;
        private System.Windows.Forms.GroupBox groupBoxSampleCell2;
        private System.Windows.Forms.GroupBox groupBoxSampleCell3;
        private FancyGrid fancyGridSample;
        private FancyLabel fancyLabelSample;
        private Calender calenderSampleOneMonth;
        private System.Windows.Forms.TextBox textBoxSelectedDate;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
