/*
 * Builds a strip of clickable tabs, one for each user-selectable view in the view manager, using
 * an icon when it loads and a text label otherwise. Each tab stores its view in Tag. Clicking a
 * tab writes that view's name to the manager's "currentview" property. A change notification for
 * that key then recolours whichever tab's view name matches the current value.
 */
namespace HPIA_Viewer.Controls {
    using System;
    using System.Windows.Forms;
    using HPIA_Viewer;
    using HPIA_Viewer.Properties;
    using View = HPIA_Viewer.View;
    using System.Drawing;

    public class ListViews : BaseUserControl {
        // Required designer variable.
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created inside the components container, so it is disposed along with that container.
        /// </summary>
        private ToolTip ToolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ListViews
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ListViews";
            this.Size = new System.Drawing.Size(231, 40);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViews"/> class.
        /// </summary>
        public ListViews() {
            InitializeComponent();
        }

        /// <summary>
        /// Invoked when the viewmanager has been changed
        /// </summary>
        protected override void ViewManagerChanged() {
            foreach (View v in ViewManager.Views) {
                if (v.UserSelectable == true) {
                    Control c = null;
                    bool ImageUsed = false;
                    // If the icon cannot be loaded, the exception is swallowed and ImageUsed stays
                    // false, so the label branch below is used instead.
                    if (v.IconName != null) {
                        try {
                            // try to create imaged based tab.
                            PictureBox p = new System.Windows.Forms.PictureBox();
                            p.Click += new EventHandler(ViewSelect_Click);
                            p.Image = Utility.GetImage(v.IconName);
                            p.SizeMode = PictureBoxSizeMode.CenterImage;
                            // The image tab is a fixed 45x45 box, and CenterImage shows the
                            // picture unscaled in its middle.
                            p.Width = 45;
                            p.Height = 45;
                            c = p;
                            ImageUsed = true;
                        } catch (Exception) {
                            // on exception, fall back to using stringbased
                        }
                    }
                    if (ImageUsed == false) {
                        // create string based tab
                        Label l = new System.Windows.Forms.Label();
                        l.Text = v.Name;
                        l.Click += new EventHandler(ViewSelect_Click);
                        l.AutoSize = true;
                        c = l;
                    }
                    // Both ViewSelect_Click and HighlightCurrent read Tag back as a View.
                    c.Tag = v;
                    // Docking to the trailing edge keeps the tabs against the right side in
                    // left-to-right layouts and against the left side when mirrored.
                    if (RightToLeft == RightToLeft.Yes) {
                        c.Dock = DockStyle.Left;
                    } else {
                        c.Dock = DockStyle.Right;
                    }
                    // For image tabs, the tooltip is the only place the view's name is shown.
                    ToolTip.SetToolTip(c, v.Name);
                    Controls.Add(c);
                }
            }
            // Sets the initial highlight once the tabs exist.
            HighlightCurrent();
        }

        private void ViewSelect_Click(object sender, EventArgs e) {
            View v = (View)((Control)sender).Tag;
            ViewManager.Properties["currentview"] = v.Name;
            ViewManager.Properties["currentview"] = v.Name;
        }

        /// <summary>
        /// Only the current-view key triggers a refresh; all other property changes are ignored.
        /// </summary>
        protected override void PropertyModified(object sender, string strKey, string previous, string current) {
            if (strKey == "currentview".ToLower()) {
                HighlightCurrent();
            }
        }

        private void HighlightCurrent() {
            foreach (Control c in Controls) {
                // Controls without a Tag never match, and Color.Empty returns them to their
                // default background.
                if (c.Tag != null && ((View)c.Tag).Name == Properties["currentview"]) {
                    c.BackColor = HPColors.LightBlue;
                } else {
                    c.BackColor = Color.Empty;
                }
            }
        }
    }
}
