// Stand-in for the client framework's report form base (Ice.Lib.Framework): the toolbar, the binding
// of each Epi control by its EpiBinding once the transaction is loaded, the report combos, and the
// transaction's disposal when the form closes.
using System;
using System.Data;
using System.Windows.Forms;

namespace Ice.Lib.Framework
{
	public class EpiBaseForm : Form
	{
		EpiReportTransaction trans;
		readonly ToolStripTextBox taskNum = new ToolStripTextBox("TaskNum") { ToolTipText = "Task number", AutoSize = false, Width = 60 };

		public EpiBaseForm()
		{
			ToolStrip toolbar = new ToolStrip { LayoutStyle = ToolStripLayoutStyle.Flow };
			foreach (string item in new[] { "Print Preview", "Print", "Submit", "Save Defaults", "Get Defaults", "Remove Defaults", "Clear", "Save Process Task", "Get Process Task", "Get Agent Task Params" })
				toolbar.Items.Add(item, null, toolbarItem_Click);
			toolbar.Items.Add(taskNum);
			Controls.Add(toolbar);
		}

		/// <summary>Loads the transaction, then binds every Epi control on the form to its view.</summary>
		protected void LoadTransaction(EpiReportTransaction trans)
		{
			this.trans = trans;
			trans.TransactionLoad();
			bind(this);
		}

		/// <summary>Lists the report styles, the agent's schedules and the archive periods.</summary>
		protected void SetReportCombos(EpiUltraCombo style, EpiUltraCombo schedule, EpiUltraCombo archive)
		{
			trans.ListCombos(style, schedule, archive);
		}

		void toolbarItem_Click(object sender, EventArgs e)
		{
			int number;
			int.TryParse(taskNum.Text, out number);
			try
			{
				trans.RunToolbarItem(((ToolStripItem)sender).Text, number);
			}
			catch (Exception ex)
			{
				ExceptionBox.Show(ex);
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (trans != null)
				trans.Dispose();
			base.OnFormClosed(e);
		}

		void bind(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				bind(control);
				if (control is EpiButton button)
					button.Click += (s, e) => trans.OnButtonClick(button.EpiBinding);
				else if (control is EpiUltraGrid grid && grid.EpiBinding != null)
					grid.Bind(trans.EpiDataViews[grid.EpiBinding]);
				else if (control is EpiTextBox text && text.EpiBinding != null)
					text.TextChanged += new ColumnBinding(this, text.EpiBinding, () => text.Text, v => { if (text.Text != v.ToString()) text.Text = v.ToString(); }, ro => text.ReadOnly = ro).Changed;
				else if (control is EpiCheckBox check && check.EpiBinding != null)
					check.CheckedChanged += new ColumnBinding(this, check.EpiBinding, () => check.Checked, v => check.Checked = true.Equals(v), ro => check.Enabled = !ro).Changed;
				else if (control is EpiUltraCombo combo && combo.EpiBinding != null)
					combo.SelectedIndexChanged += new ColumnBinding(this, combo.EpiBinding, () => combo.Value, v => combo.Value = v, ro => combo.Enabled = !ro).Changed;
			}
		}

		/// <summary>
		/// One control bound to View.Column: it shows the current row's value whenever the view is
		/// notified or its rows change, writes what the user enters back, and is read-only as the
		/// view says.
		/// </summary>
		class ColumnBinding
		{
			readonly EpiDataView view;
			readonly string column;
			readonly Func<object> read;
			readonly Action<object> show;
			readonly Action<bool> setReadOnly;
			bool showing;

			public ColumnBinding(EpiBaseForm form, string binding, Func<object> read, Action<object> show, Action<bool> setReadOnly)
			{
				string[] parts = binding.Split('.');
				view = form.trans.EpiDataViews[parts[0]];
				column = parts[1];
				this.read = read;
				this.show = show;
				this.setReadOnly = setReadOnly;
				view.dataView.ListChanged += (s, e) => refresh();
				view.EpiViewNotification += (s, e) => refresh();
				refresh();
			}

			public void Changed(object sender, EventArgs e)
			{
				if (showing || !view.HasRow)
					return;
				DataRowView row = view.dataView[view.Row];
				row[column] = read() ?? DBNull.Value;
				row.EndEdit();
			}

			void refresh()
			{
				showing = true;
				show(view.HasRow ? view.dataView[view.Row][column] : DBNull.Value);
				setReadOnly(!view.HasRow || view.IsReadOnly(column));
				showing = false;
			}
		}
	}
}
