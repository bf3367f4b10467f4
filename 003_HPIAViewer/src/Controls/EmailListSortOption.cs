/*
 * Lets the user choose how the email list is sorted. The drop-down holds one localized entry per
 * SortType name, and the chosen value is stored as a SortType object in Properties under the email
 * sort key. Changes made in the bag flow back into the drop-down, and a flag keeps that update
 * from being written back again. The Up and Down keys move the selection one step, clamped to the
 * ends of the list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace HPIA_Viewer.Controls
{
	/// <summary>
	/// Summary description for EmailListSortOption.
	/// </summary>
	public class EmailListSortOption : BaseUserControl, ISanitizedKeyboardInterface
	{
		private IContainer components;
		private System.Windows.Forms.ComboBox comboBoxSortOptions;
		private System.Windows.Forms.Label labelSortBy;
		/// <summary>
		/// Cleared while PropertyModified sets the drop-down, so the SelectedIndexChanged it causes
		/// does not store the value again and raise another property change.
		/// </summary>
		private bool blnRaiseEventOnChange = true;

		public EmailListSortOption()
		{
			InitializeComponent();
			labelSortBy.Font = new System.Drawing.Font(labelSortBy.Font, System.Drawing.FontStyle.Bold);
			foreach (string strSortType in Enum.GetNames(typeof(SortType)))
			{
				comboBoxSortOptions.Items.Add(ResourceLoader.GetFormattedString("SORTTYPE_" + strSortType));
			}
			// The change this raises is ignored while Properties is null.
			comboBoxSortOptions.SelectedIndex = (int)SortType.Date;
			labelSortBy.Text = ResourceLoader.GetFormattedString("SORTBY");
		}

		private void comboBoxSortOptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (Properties == null || blnRaiseEventOnChange == false)
				return;
			
			// This turns index i into the enum value i, e.g. index 2 becomes (SortType)2, so it
			// matches the item order only while the values run 0, 1, 2 in declaration order.
			SortType sortTypeOption = (SortType)comboBoxSortOptions.SelectedIndex;
			Properties.SetObjValue(LayoutConstants.c_strEmailSortmethod, sortTypeOption);
		}

		protected override void PropertyModified(object sender, string strKey, string previous, string current)
		{
			// The bag stores keys in lower case, so the constant is lowered before the compare.
			if (strKey == LayoutConstants.c_strEmailSortmethod.ToLower())
			{
				blnRaiseEventOnChange = false;
				SortType sortTypeOption = (SortType)Properties.GetObjValue(LayoutConstants.c_strEmailSortmethod);
				SortType[] arrSortTypes = (SortType[])Enum.GetValues(typeof(SortType));
				// Enum.GetValues uses the same order as the GetNames loop that filled the items,
				// so position i is item i; a value not found leaves the selection as it was.
				for (int i = 0; i < arrSortTypes.Length; i++)
				{
					if (arrSortTypes[i] == sortTypeOption)
					{
						comboBoxSortOptions.SelectedIndex = i;
						break;
					}
				}
				blnRaiseEventOnChange = true;
			}
		}

		#region ISanitizedKeyboardInterface Members

		public bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift)
		{
			if (WhatKey == SanitizedInput.Down)
			{
				if (comboBoxSortOptions.SelectedIndex < comboBoxSortOptions.Items.Count - 1)
					comboBoxSortOptions.SelectedIndex = comboBoxSortOptions.SelectedIndex + 1;
			}
			else if (WhatKey == SanitizedInput.Up)
			{
				if (comboBoxSortOptions.SelectedIndex > 0)
					comboBoxSortOptions.SelectedIndex = comboBoxSortOptions.SelectedIndex - 1;
			}
			// Returns false for every key. Up on the first item or Down on the last changes
			// nothing.
			return false;
		}


		#endregion

		private void InitializeComponent()
		{
			this.comboBoxSortOptions = new System.Windows.Forms.ComboBox();
			this.labelSortBy = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// comboBoxSortOptions
			// 
			this.comboBoxSortOptions.Dock = System.Windows.Forms.DockStyle.Left;
			this.comboBoxSortOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSortOptions.FormattingEnabled = true;
			this.comboBoxSortOptions.Location = new System.Drawing.Point(42, 0);
			this.comboBoxSortOptions.Name = "comboBoxSortOptions";
			this.comboBoxSortOptions.Size = new System.Drawing.Size(121, 21);
			this.comboBoxSortOptions.TabIndex = 2;
			this.comboBoxSortOptions.SelectedIndexChanged += new System.EventHandler(this.comboBoxSortOptions_SelectedIndexChanged);
			// 
			// labelSortBy
			// 
			this.labelSortBy.AutoSize = true;
			this.labelSortBy.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelSortBy.Location = new System.Drawing.Point(0, 0);
			this.labelSortBy.Name = "labelSortBy";
			this.labelSortBy.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.labelSortBy.Size = new System.Drawing.Size(42, 18);
			this.labelSortBy.TabIndex = 3;
			this.labelSortBy.Text = "Sort By";
			// 
			// EmailListSortOption
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.comboBoxSortOptions);
			this.Controls.Add(this.labelSortBy);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "EmailListSortOption";
			this.Size = new System.Drawing.Size(191, 22);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
