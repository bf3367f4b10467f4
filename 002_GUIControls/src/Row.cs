/*
 * Holds one grid row's colors, tooltip text and cell list. Unset colors fall back to the owning
 * grid's settings. The grid reference is set at construction and read by the color getters.
 */
namespace GUI_Controls
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	public class Row
	{
		private FancyGrid_Internal i_Grid = null;
		private int i_intIndex;
		private Color i_BackColor;
		private Color i_ForeColor;
		private EventWrappedList<Cell> i_listCells;
		/// <summary>
		/// String that gets put in Cell.ToolTipText, for each cell in this row.
		/// </summary>
		private string i_strTooltipText = string.Empty;

		internal Row(FancyGrid_Internal grid)
		{
			Init(grid);
		}

		#region Properties

		internal FancyGrid_Internal Grid
		{
			get
			{
				return this.i_Grid;
			}
			set
			{
				this.i_Grid = value;
			}
		}

		public int Index
		{
			get
			{
				return i_intIndex;
			}
			internal set
			{
				this.i_intIndex = value;
			}
		}

		public Color BackColor
		{
			get
			{
				// A color set on the row wins; a default Color is empty and falls through to the
				// grid palette.
				if (!i_BackColor.IsEmpty)
					return i_BackColor;

				// Row colors cycle by index. With two RowBackColors, row 5 gives 5 % 2 = 1, the
				// second color. An empty list throws DivideByZeroException here.
				int colorIndex = Index % this.Grid.RowBackColors.Count;
				return this.Grid.RowBackColors[colorIndex];
			}
			set
			{
				i_BackColor = value;
			}
		}

		public Color ForeColor
		{
			get
			{
				// An unset ForeColor reads the grid's ForeColor on every call, so later changes to
				// the grid show through.
				if (i_ForeColor.IsEmpty)
					return this.Grid.ForeColor;
				else
					return i_ForeColor;
			}
			set
			{
				i_ForeColor = value;
			}
		}

		public EventWrappedList<Cell> Cells
		{
			get
			{
				return this.i_listCells;
			}
		}

		public string ToolTipText
		{
			get
			{
				return this.i_strTooltipText;
			}
			set
			{
				this.i_strTooltipText = value;
			}
		}

		#endregion

		#region Private Methods

		private void Init(FancyGrid_Internal grid)
		{
			i_Grid = grid;
			i_listCells = new EventWrappedList<Cell>();
		}

		#endregion

		#region Public Methods

		public Cell CreateNewCell()
		{
			// This method only builds a cell bound to this row; nothing here adds it to Cells.
			return new Cell(this);
		}

		#endregion
	}
}
