/*
 * Shows one bold label that fills the control and reflects the "SelectedDate" entry of the
 * inherited Properties store. PropertyModified rewrites the label as a long date, or blanks it
 * when nothing is stored.
 */
using System;
using System.Windows.Forms;

namespace HPIA_Viewer.Controls
{
	/// <summary>
	/// Summary description for SelectedDate.
	/// </summary>
	public class SelectedDate : BaseUserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelSelectedDate;

		protected override void Dispose( bool blnDisposing )
		{
			if(blnDisposing && components != null)
				components.Dispose();
			base.Dispose( blnDisposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.labelSelectedDate = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelSelectedDate
			// 
			this.labelSelectedDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSelectedDate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSelectedDate.Location = new System.Drawing.Point(0, 0);
			this.labelSelectedDate.Name = "labelSelectedDate";
			this.labelSelectedDate.Size = new System.Drawing.Size(208, 36);
			this.labelSelectedDate.TabIndex = 0;
			this.labelSelectedDate.Text = "Selected Date";
			this.labelSelectedDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SelectedDate
			// 
			this.Controls.Add(this.labelSelectedDate);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "SelectedDate";
			this.Size = new System.Drawing.Size(208, 36);
			this.ResumeLayout(false);

		}
		#endregion

		public SelectedDate()
		{
			this.InitializeComponent();
		}

		protected override void PropertyModified(object sender, string strKey, string previous, string current)
		{
			// A null key also refreshes the label. The key match is exact against lowercase
			// "selecteddate", so "SelectedDate" would not match.
			if (strKey == null || strKey == "SelectedDate".ToLower())
			{
				object dateObj = this.Properties.GetObjValue("SelectedDate");

				// The stored object is unboxed as DateTime, so a value of any other type throws
				// InvalidCastException.
				if (dateObj != null)
					this.labelSelectedDate.Text = BaseUserControl.Format.ToLongDateString((DateTime)dateObj);
				else
					this.labelSelectedDate.Text = string.Empty;
			}
		}
	}
}
