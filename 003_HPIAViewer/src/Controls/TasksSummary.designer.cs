using System.Drawing;
using GUI_Controls;

namespace HPIA_Viewer.Controls
{
    partial class TasksSummary
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool blnDisposing)
        {
            if (blnDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(blnDisposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fancyGridListOfTasks = new GUI_Controls.FancyGrid();
            this.SuspendLayout();
            // 
            // fancyGridListOfTasks
            // 
            this.fancyGridListOfTasks.BorderColor = HPColors.Grey;
            this.fancyGridListOfTasks.BorderWidth = new System.Windows.Forms.Padding(1);
            this.fancyGridListOfTasks.CellSpacing = new System.Windows.Forms.Padding(0);
            this.fancyGridListOfTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fancyGridListOfTasks.DrawEmptyRows = true;
            this.fancyGridListOfTasks.InnerPadding = new System.Windows.Forms.Padding(0);
            this.fancyGridListOfTasks.Location = new System.Drawing.Point(5, 5);
            this.fancyGridListOfTasks.Name = "fancyGridListOfTasks";
            this.fancyGridListOfTasks.RowHeight = 24;
            this.fancyGridListOfTasks.ShowHeaderRow = false;
            this.fancyGridListOfTasks.ShowScrollBar = true;
            this.fancyGridListOfTasks.Size = new System.Drawing.Size(140, 140);
            this.fancyGridListOfTasks.SuspendCellLayout = false;
            this.fancyGridListOfTasks.TabIndex = 0;
            this.fancyGridListOfTasks.RowClicked += new GUI_Controls.FancyGrid.RowEventDelegate(this.fancyGridListOfTasks_RowClicked);
            // 
            // TasksSummary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.fancyGridListOfTasks);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "TasksSummary";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ResumeLayout(false);

        }

        #endregion

        private GUI_Controls.FancyGrid fancyGridListOfTasks;
        private HPIA_Viewer.XmlInfo.xmlDataTask i_SelectedTask;
        private Row lastrow = null;
        private Font i_bold;
    }

}
