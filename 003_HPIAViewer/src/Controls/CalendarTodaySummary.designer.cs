using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUI_Controls;
using HPIA_Viewer.XmlInfo;

namespace HPIA_Viewer.Controls
{
    /// <summary>
    /// A control that displays a summary of the day's current appointments.
    /// </summary>
    partial class CalendarTodaySummary
    {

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
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fancyGridListOfEntries = new FancyGrid();
            this.labelNoEvents = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // fancyGridListOfEntries
            // 
            this.fancyGridListOfEntries.BorderColor = HPColors.Grey;
            this.fancyGridListOfEntries.BorderWidth = new System.Windows.Forms.Padding(1);
            this.fancyGridListOfEntries.CellSpacing = new System.Windows.Forms.Padding(0);
            this.fancyGridListOfEntries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fancyGridListOfEntries.DrawEmptyRows = true;
            this.fancyGridListOfEntries.InnerPadding = new System.Windows.Forms.Padding(0);
            this.fancyGridListOfEntries.Location = new System.Drawing.Point(5, 5);
            this.fancyGridListOfEntries.Margin = new System.Windows.Forms.Padding(0);
            this.fancyGridListOfEntries.Name = "fancyGridListOfEntries";
            this.fancyGridListOfEntries.RowHeight = 24;
            this.fancyGridListOfEntries.ShowHeaderRow = false;
            this.fancyGridListOfEntries.ShowScrollBar = true;
            this.fancyGridListOfEntries.Size = new System.Drawing.Size(393, 140);
            this.fancyGridListOfEntries.SuspendCellLayout = false;
            this.fancyGridListOfEntries.TabIndex = 0;
            this.fancyGridListOfEntries.RowClicked += new GUI_Controls.FancyGrid.RowEventDelegate(this.fancyGridListOfEntries_RowClicked);
            // 
            // labelNoEvents
            // 
            this.labelNoEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNoEvents.Location = new System.Drawing.Point(5, 5);
            this.labelNoEvents.Name = "labelNoEvents";
            this.labelNoEvents.Size = new System.Drawing.Size(393, 140);
            this.labelNoEvents.TabIndex = 1;
            this.labelNoEvents.Text = "No upcoming events today";
            this.labelNoEvents.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNoEvents.Visible = false;
            // 
            // CalendarTodaySummary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelNoEvents);
            this.Controls.Add(this.fancyGridListOfEntries);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "CalendarTodaySummary";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(403, 150);
            this.ResumeLayout(false);

        }

        #endregion

        private List<xmlDataEntry> i_listTodaysEntries;
        private FancyGrid fancyGridListOfEntries;
        private Row i_LastRow;
        private object i_SelectedEntry;
        private System.Windows.Forms.Label labelNoEvents;
        private Font i_bold;
    }
}
