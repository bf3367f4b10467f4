namespace HPIA_Viewer.Controls
{
    /// <summary>
    /// Summary description for EmailList.
    /// </summary>
    partial class EmailList
    {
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
            this.comboBoxSortOptions = new System.Windows.Forms.ComboBox();
            this.panelSortOptions = new System.Windows.Forms.Panel();
            this.labelSortBy = new System.Windows.Forms.Label();
            this.fancyGridEmails = new GUI_Controls.FancyGrid();
            this.panelSortOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxSortOptions
            // 
            this.comboBoxSortOptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboBoxSortOptions.FormattingEnabled = true;
            this.comboBoxSortOptions.Location = new System.Drawing.Point(0, 0);
            this.comboBoxSortOptions.Name = "comboBoxSortOptions";
            this.comboBoxSortOptions.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSortOptions.TabIndex = 0;
            this.comboBoxSortOptions.SelectedIndexChanged += new System.EventHandler(this.comboBoxSortOptions_SelectedIndexChanged);
            // 
            // panelSortOptions
            // 
            this.panelSortOptions.Controls.Add(this.labelSortBy);
            this.panelSortOptions.Controls.Add(this.comboBoxSortOptions);
            this.panelSortOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSortOptions.Location = new System.Drawing.Point(2, 2);
            this.panelSortOptions.Name = "panelSortOptions";
            this.panelSortOptions.Size = new System.Drawing.Size(271, 24);
            this.panelSortOptions.TabIndex = 3;
            this.panelSortOptions.Visible = false;
            // 
            // labelSortBy
            // 
            this.labelSortBy.AutoSize = true;
            this.labelSortBy.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSortBy.Location = new System.Drawing.Point(121, 0);
            this.labelSortBy.Name = "labelSortBy";
            this.labelSortBy.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.labelSortBy.Size = new System.Drawing.Size(42, 18);
            this.labelSortBy.TabIndex = 1;
            this.labelSortBy.Text = "Sort By";
            // 
            // fancyGridEmails
            // 
            this.fancyGridEmails.BorderColor = HPColors.Grey;
            this.fancyGridEmails.BorderWidth = new System.Windows.Forms.Padding(1);
            this.fancyGridEmails.CellSpacing = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.fancyGridEmails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fancyGridEmails.DrawEmptyRows = true;
            this.fancyGridEmails.InnerPadding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.fancyGridEmails.Location = new System.Drawing.Point(2, 26);
            this.fancyGridEmails.Margin = new System.Windows.Forms.Padding(0);
            this.fancyGridEmails.Name = "fancyGridEmails";
            this.fancyGridEmails.RowHeight = 24;
            this.fancyGridEmails.ShowHeaderRow = true;
            this.fancyGridEmails.ShowScrollBar = true;
            this.fancyGridEmails.Size = new System.Drawing.Size(271, 213);
            this.fancyGridEmails.SuspendCellLayout = false;
            this.fancyGridEmails.TabIndex = 2;
            this.fancyGridEmails.CellClicked += new GUI_Controls.FancyGrid.CellEventDelegate(this.fancyGridEmails_CellClicked);
            this.fancyGridEmails.RowClicked += new GUI_Controls.FancyGrid.RowEventDelegate(this.fancyGridEmails_RowClicked);
            // 
            // EmailList
            // 
            this.Controls.Add(this.fancyGridEmails);
            this.Controls.Add(this.panelSortOptions);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "EmailList";
            this.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Size = new System.Drawing.Size(275, 241);
            this.panelSortOptions.ResumeLayout(false);
            this.panelSortOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBoxSortOptions;
        private GUI_Controls.FancyGrid fancyGridEmails;
        private System.Windows.Forms.Panel panelSortOptions;
        private System.Windows.Forms.Label labelSortBy;
    }
}
