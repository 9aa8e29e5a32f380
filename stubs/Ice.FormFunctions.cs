// Stand-in for the client's search functions (Ice.UI.FormFunctions): a list lookup asks the
// application server stand-in for the rows of the adapter's list that match the where clause; with
// showSearch the user picks among them in a modal search dialog.
using System;
using System.Data;
using System.Windows.Forms;
using Ice.Lib.Framework;

namespace Ice.UI.FormFunctions
{
	public static class SearchFunctions
	{
		/// <summary>
		/// The matching rows (or, with showSearch, the rows the user picked and confirmed with OK) in a
		/// table named as the list; success is at least one row.
		/// </summary>
		public static DataSet listLookup(EpiTransaction trans, string adapterName, ref bool success, bool showSearch, string whereClause, bool multiSelect)
		{
			DataTable rows = Erp.BO.AppServer.Lookup(adapterName, whereClause);
			if (showSearch)
				rows = SearchForm.Pick(rows, multiSelect);
			success = rows.Rows.Count > 0;
			DataSet result = new DataSet();
			result.Tables.Add(rows);
			return result;
		}
	}

	public class SearchForm : Form
	{
		/// <summary>Called once the dialog is shown; a test picks rows and presses OK through it.</summary>
		public static Action<SearchForm> Opened;
		public DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
		public Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
		public Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };

		SearchForm()
		{
			Text = "Search";
			ClientSize = new System.Drawing.Size(560, 300);
			Controls.Add(grid);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		internal static DataTable Pick(DataTable rows, bool multiSelect)
		{
			DataTable picked = rows.Clone();
			using (SearchForm form = new SearchForm())
			{
				form.grid.MultiSelect = multiSelect;
				form.grid.DataSource = rows;
				if (form.ShowDialog() == DialogResult.OK)
					foreach (DataGridViewRow row in form.grid.Rows)
						if (row.Selected)
							picked.ImportRow(((DataRowView)row.DataBoundItem).Row);
			}
			return picked;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			grid.ClearSelection();
			Opened?.Invoke(this);
		}
	}
}
