namespace HPIA_Viewer.Controls
{
    partial class ThreeMonthView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThreeMonthView));
            this.buttonPreviousMonth = new System.Windows.Forms.Button();
            this.buttonNextMonth = new System.Windows.Forms.Button();
            this.panelCalendars = new System.Windows.Forms.Panel();
            this.calender3 = new GUI_Controls.Calender();
            this.calender2 = new GUI_Controls.Calender();
            this.calender1 = new GUI_Controls.Calender();
            this.panelCalendars.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPreviousMonth
            // 
            this.buttonPreviousMonth.BackColor = HPColors.MidnightBlue;
            this.buttonPreviousMonth.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPreviousMonth.FlatAppearance.BorderSize = 0;
            this.buttonPreviousMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPreviousMonth.Image = ((System.Drawing.Image)(resources.GetObject("buttonPreviousMonth.Image")));
            this.buttonPreviousMonth.Location = new System.Drawing.Point(0, 0);
            this.buttonPreviousMonth.Name = "buttonPreviousMonth";
            this.buttonPreviousMonth.Size = new System.Drawing.Size(150, 22);
            this.buttonPreviousMonth.TabIndex = 0;
            this.buttonPreviousMonth.UseVisualStyleBackColor = false;
            this.buttonPreviousMonth.MouseLeave += new System.EventHandler(this.buttonPreviousMonth_MouseLeave);
            this.buttonPreviousMonth.Click += new System.EventHandler(this.buttonPreviousMonth_Click);
            this.buttonPreviousMonth.MouseEnter += new System.EventHandler(this.buttonPreviousMonth_MouseEnter);
            // 
            // buttonNextMonth
            // 
            this.buttonNextMonth.BackColor = HPColors.MidnightBlue;
            this.buttonNextMonth.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonNextMonth.FlatAppearance.BorderSize = 0;
            this.buttonNextMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNextMonth.Image = ((System.Drawing.Image)(resources.GetObject("buttonNextMonth.Image")));
            this.buttonNextMonth.Location = new System.Drawing.Point(0, 532);
            this.buttonNextMonth.Name = "buttonNextMonth";
            this.buttonNextMonth.Size = new System.Drawing.Size(150, 22);
            this.buttonNextMonth.TabIndex = 4;
            this.buttonNextMonth.UseVisualStyleBackColor = false;
            this.buttonNextMonth.MouseLeave += new System.EventHandler(this.buttonNextMonth_MouseLeave);
            this.buttonNextMonth.Click += new System.EventHandler(this.buttonNextMonth_Click);
            this.buttonNextMonth.MouseEnter += new System.EventHandler(this.buttonNextMonth_MouseEnter);
            // 
            // panelCalendars
            // 
            this.panelCalendars.Controls.Add(this.calender3);
            this.panelCalendars.Controls.Add(this.calender2);
            this.panelCalendars.Controls.Add(this.calender1);
            this.panelCalendars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCalendars.Location = new System.Drawing.Point(0, 22);
            this.panelCalendars.Name = "panelCalendars";
            this.panelCalendars.Padding = new System.Windows.Forms.Padding(5);
            this.panelCalendars.Size = new System.Drawing.Size(150, 510);
            this.panelCalendars.TabIndex = 5;
            // 
            // calender3
            // 
            this.calender3.BackColor = HPColors.AlmostWhite;
            this.calender3.BoldedDates = null;
            this.calender3.DisplayedMonth = new System.DateTime(2006, 8, 1, 0, 0, 0, 0);
            this.calender3.Dock = System.Windows.Forms.DockStyle.Top;
            this.calender3.Location = new System.Drawing.Point(5, 368);
            this.calender3.Name = "calender3";
            this.calender3.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.calender3.SelectedDate = new System.DateTime(((long)(0)));
            this.calender3.Size = new System.Drawing.Size(140, 182);
            this.calender3.TabIndex = 4;
            this.calender3.SelectedDateChanged += new GUI_Controls.Calender.DateChangedDelegate(this.calender_SelectedDateChanged);
            // 
            // calender2
            // 
            this.calender2.BackColor = HPColors.AlmostWhite;
            this.calender2.BoldedDates = null;
            this.calender2.DisplayedMonth = new System.DateTime(2006, 8, 1, 0, 0, 0, 0);
            this.calender2.Dock = System.Windows.Forms.DockStyle.Top;
            this.calender2.Location = new System.Drawing.Point(5, 186);
            this.calender2.Name = "calender2";
            this.calender2.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.calender2.SelectedDate = new System.DateTime(((long)(0)));
            this.calender2.Size = new System.Drawing.Size(140, 182);
            this.calender2.TabIndex = 5;
            this.calender2.SelectedDateChanged += new GUI_Controls.Calender.DateChangedDelegate(this.calender_SelectedDateChanged);
            // 
            // calender1
            // 
            this.calender1.BackColor = HPColors.AlmostWhite;
            this.calender1.BoldedDates = null;
            this.calender1.DisplayedMonth = new System.DateTime(2006, 8, 1, 0, 0, 0, 0);
            this.calender1.Dock = System.Windows.Forms.DockStyle.Top;
            this.calender1.Location = new System.Drawing.Point(5, 5);
            this.calender1.Name = "calender1";
            this.calender1.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.calender1.SelectedDate = new System.DateTime(((long)(0)));
            this.calender1.Size = new System.Drawing.Size(140, 182);
            this.calender1.TabIndex = 2;
            this.calender1.SelectedDateChanged += new GUI_Controls.Calender.DateChangedDelegate(this.calender_SelectedDateChanged);
            // 
            // ThreeMonthView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelCalendars);
            this.Controls.Add(this.buttonNextMonth);
            this.Controls.Add(this.buttonPreviousMonth);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ThreeMonthView";
            this.Size = new System.Drawing.Size(150, 554);
            this.Resize += new System.EventHandler(this.ThreeMonthView_Resize);
            this.panelCalendars.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonPreviousMonth;
        private System.Windows.Forms.Button buttonNextMonth;
        private System.Windows.Forms.Panel panelCalendars;
        private GUI_Controls.Calender calender3;
        private GUI_Controls.Calender calender2;
        private GUI_Controls.Calender calender1;
    }
}
