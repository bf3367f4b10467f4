/*
 * Shows the name of the current view, which it reads from Properties under the current-view key
 * and passes through the resource loader to get display text. It also offers an orientation choice
 * that it writes back into the same properties and logs. The orientation list is filled in the
 * constructor, but the designer code hides the combo box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace HPIA_Viewer.Controls
{
	/// <summary>
	/// Summary description for CurrentView.
	/// </summary>
	public class CurrentView : BaseUserControl
	{
		private IContainer components;
		private System.Windows.Forms.Label labelCurrentViewName;
		private System.Windows.Forms.ComboBox comboBoxOrientation;

		public CurrentView()
		{
			InitializeComponent();
			comboBoxOrientation.Items.Add("Landscape");
			comboBoxOrientation.Items.Add("Portrait");
			// Selecting an item raises SelectedIndexChanged, but the handler skips the write while
			// Properties is null.
			comboBoxOrientation.SelectedItem = "Landscape";
		}


		protected override void PropertyModified(object sender, string strKey, string previous, string current)
		{
			// Refreshes the label on every property change, whichever key changed.
			GetCurrentView();
		}

		private void GetCurrentView()
		{
			labelCurrentViewName.Text = ResourceLoader.GetInstance().GetStringValue(Properties[LayoutConstants.c_strCurrentView]);
		}

		private void comboBoxOrientation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (Properties != null)
			{
				// The bag lowers the key to 'orientation', and the indexer set notifies its
				// listeners of the new value.
				Properties[LayoutConstants.c_strOrientation] = (string )comboBoxOrientation.SelectedItem;
				HPIAEventLog.Instance.Info(ResourceLoader.GetFormattedString("EVTLOG_ORIENTATIONCHANGED", Properties[LayoutConstants.c_strOrientation]));
			}
		}
		#region Code for InitializeComponent, Dispose and other maintained goodies...
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelCurrentViewName = new System.Windows.Forms.Label();
			this.comboBoxOrientation = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// labelCurrentViewName
			// 
			this.labelCurrentViewName.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelCurrentViewName.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelCurrentViewName.ForeColor = HPColors.MidnightBlue;
			this.labelCurrentViewName.Location = new System.Drawing.Point(0, 0);
			this.labelCurrentViewName.Name = "labelCurrentViewName";
			this.labelCurrentViewName.Size = new System.Drawing.Size(167, 29);
			this.labelCurrentViewName.TabIndex = 0;
			this.labelCurrentViewName.Text = "%CurrentView%";
			this.labelCurrentViewName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxOrientation
			// 
			this.comboBoxOrientation.Dock = System.Windows.Forms.DockStyle.Left;
			this.comboBoxOrientation.FormattingEnabled = true;
			this.comboBoxOrientation.Location = new System.Drawing.Point(167, 0);
			this.comboBoxOrientation.Name = "comboBoxOrientation";
			this.comboBoxOrientation.Size = new System.Drawing.Size(121, 21);
			this.comboBoxOrientation.TabIndex = 1;
			this.comboBoxOrientation.Visible = false;
			this.comboBoxOrientation.SelectedIndexChanged += new System.EventHandler(this.comboBoxOrientation_SelectedIndexChanged);
			// 
			// CurrentView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.comboBoxOrientation);
			this.Controls.Add(this.labelCurrentViewName);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "CurrentView";
			this.Size = new System.Drawing.Size(353, 29);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
