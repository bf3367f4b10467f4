/*
 * Shows the current time and date in two labels, read from DateTime.Now and formatted through
 * Format, and refreshes both each time a timer ticks, every 10 seconds as set in
 * InitializeComponent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HPIA_Viewer.Controls
{
	/// <summary>
	/// Digital clock control.
	/// </summary>
	public class Clock : BaseUserControl
	{
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.Label labelDate;
		private System.Windows.Forms.Timer timerTickTock;
		private System.ComponentModel.IContainer components;

		public Clock()
		{
			InitializeComponent();
			// Fills the labels at once; without this they stay blank until the first tick, up to
			// 10 seconds later.
			UpdateTime();
		}

		private void timerTickTock_Tick(object sender, EventArgs e)
		{
			UpdateTime();
		}

		private void UpdateTime()
		{
			labelTime.Text = Format.ToShortTimeStringWithOptionalAmPm(DateTime.Now);
			labelDate.Text = Format.ToLongDateString(DateTime.Now);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					// The container owns the tick timer, so disposing it also stops the ticks.
					components.Dispose();
				}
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
			this.labelTime = new System.Windows.Forms.Label();
			this.labelDate = new System.Windows.Forms.Label();
			this.timerTickTock = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelTime
			// 
			this.labelTime.AutoSize = true;
			this.labelTime.Font = new System.Drawing.Font("Futura Md", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTime.ForeColor = HPColors.White;
			this.labelTime.Location = new System.Drawing.Point(2, 0);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(0, 27);
			this.labelTime.TabIndex = 0;
			// 
			// labelDate
			// 
			this.labelDate.AutoSize = true;
			this.labelDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDate.ForeColor = HPColors.White;
			this.labelDate.Location = new System.Drawing.Point(3, 31);
			this.labelDate.Name = "labelDate";
			this.labelDate.Size = new System.Drawing.Size(0, 15);
			this.labelDate.TabIndex = 1;
			// 
			// timerTickTock
			// 
			this.timerTickTock.Enabled = true;
			this.timerTickTock.Interval = 10000;
			this.timerTickTock.Tick += new System.EventHandler(this.timerTickTock_Tick);
			// 
			// Clock
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.labelDate);
			this.Controls.Add(this.labelTime);
			this.Name = "Clock";
			this.Size = new System.Drawing.Size(179, 80);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
