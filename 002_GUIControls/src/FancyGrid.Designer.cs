namespace GUI_Controls
{
    partial class FancyGrid
    {

        private System.Windows.Forms.Timer timerRedraw;

        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.timerRedraw = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerRedraw
            // 
            this.timerRedraw.Enabled = true;
            this.timerRedraw.Interval = 500;
            this.timerRedraw.Tick += new System.EventHandler(this.timerRedraw_Tick);
            // 
            // FancyGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FancyGrid";
            this.Resize += new System.EventHandler(this.FancyGrid_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
