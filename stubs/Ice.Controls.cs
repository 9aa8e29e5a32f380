// Stand-in for the client framework's controls (Ice.Lib.Framework). Each derives from the WinForms
// control of the same kind and carries the properties the panels' designer code sets; EpiBaseForm
// binds them by their EpiBinding once the transaction is loaded.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Appearance = Infragistics.Win.Appearance;
using Infragistics.Win.UltraWinGrid;

namespace Ice.Lib.Framework
{
	public class EpiBasePanel : UserControl
	{
	}

	public class EpiGroupBox : GroupBox, ISupportInitialize
	{
		public string EpiGuid { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class EpiLabel : Label
	{
		public string EpiGuid { get; set; }
		public Appearance Appearance { get; set; }
	}

	public class EpiTextBox : TextBox, ISupportInitialize
	{
		public string EpiGuid { get; set; }
		public string EpiLabel { get; set; }
		public string EpiBinding { get; set; }
		public string DBColumn { get; set; }
		public Appearance Appearance { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class EpiCheckBox : CheckBox, ISupportInitialize
	{
		public string EpiGuid { get; set; }
		public string EpiLabel { get; set; }
		public string EpiBinding { get; set; }
		public string DBColumn { get; set; }
		public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class EpiButton : Button
	{
		public string EpiGuid { get; set; }
		public string EpiBinding { get; set; }
		public string DBColumn { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }
	}

	/// <summary>A drop-down list of value/text items; the framework fills it and binds its value.</summary>
	public class EpiUltraCombo : ComboBox, ISupportInitialize
	{
		public string EpiGuid { get; set; }
		public string EpiLabel { get; set; }
		public string EpiBinding { get; set; }
		public string DBColumn { get; set; }
		public bool RetrieveOnActivate { get; set; }
		public UltraGridLayout DisplayLayout = new UltraGridLayout();
		public new Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
		public new UltraComboStyle DropDownStyle
		{
			get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? UltraComboStyle.DropDownList : UltraComboStyle.DropDown; }
			set { base.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}
		public void BeginInit() { }
		public void EndInit() { }

		internal void SetList(IEnumerable<KeyValuePair<object, string>> items)
		{
			Items.Clear();
			foreach (KeyValuePair<object, string> item in items)
				Items.Add(new Item { Value = item.Key, Text = item.Value });
		}

		internal object Value
		{
			get { Item item = SelectedItem as Item; return item == null ? null : item.Value; }
			set { SelectedItem = Items.Cast<Item>().FirstOrDefault(i => System.Convert.ToString(i.Value) == System.Convert.ToString(value)); }
		}

		class Item
		{
			public object Value;
			public string Text;
			public override string ToString() { return Text; }
		}
	}

	/// <summary>
	/// A grid over one view: it shows the view's rows (only the band's columns that are not Hidden
	/// when the designer gave a band) and keeps the view's current row in step with its own. Cells
	/// can be typed; the add-new box below the rows adds a row whose first cell the user types. A
	/// value the table refuses is reported, and a new row that got it is dropped.
	/// </summary>
	public class EpiUltraGrid : DataGridView
	{
		public string EpiGuid { get; set; }
		public string EpiBinding { get; set; }
		public string[] BaseCurrencyCols { get; set; }
		public string[] DisabledColumns { get; set; }
		public string[] DocCurrencyCols { get; set; }
		public string[] PreserveColSettings { get; set; }
		public UltraGridLayout DisplayLayout = new UltraGridLayout();

		internal void Bind(EpiDataView view)
		{
			AllowUserToAddRows = false;
			Button addNewBox = new Button { Name = "AddNewBox", Text = DisplayLayout.AddNewBox.Prompt, Size = new Size(160, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			addNewBox.Location = new Point(4, Height - addNewBox.Height - 4);
			addNewBox.Click += (s, e) =>
			{
				view.dataView.AddNew();
				CurrentCell = Rows[Rows.Count - 1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
				BeginEdit(true);
			};
			Controls.Add(addNewBox);
			DataBindingComplete += (s, e) => showBandColumns();
			CurrentCellChanged += (s, e) => { if (CurrentCell != null) view.Row = CurrentCell.RowIndex; };
			CellEndEdit += (s, e) =>
			{
				if (Rows[e.RowIndex].DataBoundItem is DataRowView row && row.IsNew)
				{
					// A new row left without a value is dropped. The view reports a committed new row
					// as added once more, so the rows are read again.
					if (row[Columns[e.ColumnIndex].DataPropertyName].ToString().Length == 0)
						row.CancelEdit();
					else
						row.EndEdit();
					((CurrencyManager)BindingContext[DataSource]).Refresh();
				}
			};
			DataError += (s, e) =>
			{
				e.ThrowException = false;
				CancelEdit();
				if (Rows[e.RowIndex].DataBoundItem is DataRowView row && row.IsNew)
					row.CancelEdit();
				EpiMessageBox.Show(e.Exception.Message);
			};
			DataSource = view.dataView;
			showBandColumns();
		}

		void showBandColumns()
		{
			List<UltraGridColumn> band = DisplayLayout.BandsSerializer.SelectMany(b => b.Columns).ToList();
			foreach (DataGridViewColumn column in Columns)
				column.Visible = band.Count == 0 || band.Any(c => c.Key == column.DataPropertyName && !c.Hidden);
		}
	}
}
