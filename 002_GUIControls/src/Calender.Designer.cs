namespace GUI_Controls
{
    partial class Calender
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labelYear = new System.Windows.Forms.Label();
            this.labelMonth = new System.Windows.Forms.Label();
            this.fancyGridCalender = new GUI_Controls.FancyGrid();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.labelYear);
            this.panelTitle.Controls.Add(this.labelMonth);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(150, 21);
            this.panelTitle.TabIndex = 3;
            // 
            // labelYear
            // 
            this.labelYear.AutoSize = true;
            this.labelYear.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelYear.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelYear.Location = new System.Drawing.Point(101, 0);
            this.labelYear.Name = "labelYear";
            this.labelYear.Size = new System.Drawing.Size(49, 20);
            this.labelYear.TabIndex = 2;
            this.labelYear.Text = "2006";
            // 
            // labelMonth
            // 
            this.labelMonth.AutoSize = true;
            this.labelMonth.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelMonth.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMonth.Location = new System.Drawing.Point(0, 0);
            this.labelMonth.Name = "labelMonth";
            this.labelMonth.Size = new System.Drawing.Size(40, 20);
            this.labelMonth.TabIndex = 1;
            this.labelMonth.Text = "July";
            // 
            // fancyGridCalender
            // 
            this.fancyGridCalender.AutoScroll = true;
            this.fancyGridCalender.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.fancyGridCalender.BorderColor = System.Drawing.Color.Black;
            this.fancyGridCalender.BorderWidth = new System.Windows.Forms.Padding(0);
            this.fancyGridCalender.CellSpacing = new System.Windows.Forms.Padding(0);
            this.fancyGridCalender.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fancyGridCalender.DrawEmptyRows = false;
            this.fancyGridCalender.InnerPadding = new System.Windows.Forms.Padding(0);
            this.fancyGridCalender.Location = new System.Drawing.Point(0, 21);
            this.fancyGridCalender.Name = "fancyGridCalender";
            this.fancyGridCalender.RowHeight = 24;
            this.fancyGridCalender.ShowHeaderRow = false;
            this.fancyGridCalender.ShowScrollBar = false;
            this.fancyGridCalender.Size = new System.Drawing.Size(150, 129);
            this.fancyGridCalender.SuspendCellLayout = false;
            this.fancyGridCalender.TabIndex = 2;
            this.fancyGridCalender.CellClicked += new GUI_Controls.FancyGrid.CellEventDelegate(this.fancyGridCalender_CellClicked);
            // 
            // Calender
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.fancyGridCalender);
            this.Controls.Add(this.panelTitle);
            this.Name = "Calender";
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private FancyGrid fancyGridCalender;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label labelYear;
        private System.Windows.Forms.Label labelMonth;
    }
}
