using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DataGridExtensions
{
	/// <summary>
	/// The cell a column is about to paint. A handler may replace BackgroundBrush, and the
	/// cell is painted with the brush that comes back.
	/// </summary>
	public struct PaintingEventArgs
	{
		public int RowNumber;
		public Brush BackgroundBrush;
	}

	/// <summary>
	/// The row whose edit a column has just committed.
	/// </summary>
	public class CommittedEventArgs : EventArgs
	{
		public int RowNumber;
	}

	/// <summary>
	/// A text box column that raises Painting for each cell it paints and Committed after an
	/// edit of a row is committed.
	/// </summary>
	public class DataGridTextBoxColumnStyle : DataGridTextBoxColumn
	{
		public delegate void PaintingEventHandler(ref PaintingEventArgs e);
		public delegate void CommittedEventHandler(CommittedEventArgs e);

		public event PaintingEventHandler Painting;
		public event CommittedEventHandler Committed;

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			PaintingEventArgs e = new PaintingEventArgs();
			e.RowNumber = rowNum;
			e.BackgroundBrush = backBrush;
			if(Painting != null)
				Painting(ref e);
			base.Paint(g, bounds, source, rowNum, e.BackgroundBrush, foreBrush, alignToRight);
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if(!base.Commit(dataSource, rowNum))
				return false;
			if(Committed != null)
			{
				CommittedEventArgs e = new CommittedEventArgs();
				e.RowNumber = rowNum;
				Committed(e);
				// A handler may have changed other rows, so the grid shows them again.
				DataGridTableStyle.DataGrid.Invalidate();
			}
			return true;
		}
	}

	/// <summary>
	/// A column that shows the DisplayMember text of the DataSource row whose ValueMember
	/// equals the cell's value, and edits it with a drop-down of those texts.
	/// </summary>
	public class DataGridComboBoxColumnStyle : DataGridTextBoxColumnStyle
	{
		private ComboBox comboBox = new ComboBox();

		public DataGridComboBoxColumnStyle()
		{
			// Its own binding context fills the list as soon as DataSource is set.
			comboBox.BindingContext = new BindingContext();
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.Visible = false;
			comboBox.SelectionChangeCommitted += new EventHandler(comboBox_SelectionChangeCommitted);
		}

		public object DataSource
		{
			get {return comboBox.DataSource;}
			set {comboBox.DataSource = value;}
		}

		public string DisplayMember
		{
			get {return comboBox.DisplayMember;}
			set {comboBox.DisplayMember = value;}
		}

		public string ValueMember
		{
			get {return comboBox.ValueMember;}
			set {comboBox.ValueMember = value;}
		}

		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			object value = base.GetColumnValueAtRow(source, rowNum);
			foreach(DataRow row in ((DataTable)DataSource).Rows)
			{
				if(row[ValueMember].Equals(value))
					return row[DisplayMember];
			}
			return value;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			if(comboBox.Parent == null)
				DataGridTableStyle.DataGrid.Controls.Add(comboBox);
			comboBox.Bounds = bounds;
			comboBox.SelectedValue = base.GetColumnValueAtRow(source, rowNum);
			comboBox.Visible = cellIsVisible && !readOnly;
			if(comboBox.Visible)
				comboBox.Focus();
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if(comboBox.Visible && comboBox.SelectedValue != null)
				SetColumnValueAtRow(dataSource, rowNum, comboBox.SelectedValue);
			comboBox.Visible = false;
			return true;
		}

		protected override void Abort(int rowNum)
		{
			comboBox.Visible = false;
		}

		protected override void ConcedeFocus()
		{
			comboBox.Visible = false;
		}

		private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ColumnStartedEditing(comboBox);
		}
	}
}
