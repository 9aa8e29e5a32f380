// Stand-in for the client framework (Ice.Lib.Framework, Ice.Lib.ExtendedProps, Ice.Lib.Report): the
// transaction with its named views, edits, notifications and row rules, the report transaction with
// its adapter hooks, and the message boxes. Written from what the report's code calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ice.Lib.ExtendedProps;

namespace Ice.Lib.Framework
{
	public abstract class EpiTransaction : IDisposable
	{
		public enum NotifyType { Initialize }

		public Dictionary<string, EpiDataView> EpiDataViews = new Dictionary<string, EpiDataView>();
		public List<object> AdapterList = new List<object>();
		public string Name { get; set; }
		/// <summary>True between TranBeginEdit and TranEndEdit, while code rather than the user changes data.</summary>
		public bool TransChangeData { get; private set; }

		protected EpiTransaction(object sender)
		{
			Name = sender.GetType().Name;
		}

		public abstract void TransactionLoad();
		protected void PreTransactionLoad(EpiTransaction trans) { }
		protected void SetupCallContext() { }

		protected void setTableKey(DataTable table, string column)
		{
			table.PrimaryKey = new[] { table.Columns[column] };
		}

		protected void loadEpiDataView(EpiDataView view, string viewName, DataTable table)
		{
			view.ViewName = viewName;
			view.dataView = new DataView(table);
			EpiDataViews[viewName] = view;
		}

		public void TranBeginEdit()
		{
			TransChangeData = true;
		}

		/// <summary>Ends the edit of a row that is in its table (a grid's new row is ended by its grid).</summary>
		public void TranEndEdit(DataRowView row)
		{
			if (!row.IsNew)
				row.EndEdit();
			TransChangeData = false;
		}

		public void NotifyAll(NotifyType type, EpiDataView view)
		{
			view.Notify(new EpiNotifyArgs(this, view.Row, type));
		}

		protected internal virtual void OnButtonClick(string EpiBinding) { }

		public void Dispose()
		{
			Dispose(true);
		}

		public virtual void Dispose(bool disposing)
		{
			AdapterList.Clear();
		}
	}

	public abstract class EpiReportTransaction : EpiTransaction
	{
		const string agentID = "SystemTaskAgent";
		public EpiDataView ReportParmsView = new EpiDataView();
		public DataTable StyleList { get; set; }
		/// <summary>The process task number given on the toolbar for Get Process Task.</summary>
		internal int ProcessTaskNum { get; private set; }

		protected EpiReportTransaction(object sender) : base(sender) { }

		public bool GetNewParameters()
		{
			return adapterGetNewParameters();
		}

		/// <summary>Stores the action in the row's AutoAction; "Submit" goes to the agent, anything else runs directly.</summary>
		public bool RunDirect(string action)
		{
			DataRowView row = ReportParmsView.dataView[ReportParmsView.Row];
			row["AutoAction"] = action;
			row.EndEdit();
			if (action != "Submit")
				return adapterRunDirect();
			adapterSubmitToAgent(agentID, Convert.ToInt64(row["AgentSchedNum"]), Convert.ToInt32(row["AgentTaskNum"]));
			return true;
		}

		internal void RunToolbarItem(string item, int taskNum)
		{
			switch (item)
			{
				case "Print Preview": RunDirect("Preview"); break;
				case "Print": RunDirect("Print"); break;
				case "Submit": OnButtonClick("ReportParam.Submit"); break;
				case "Save Defaults": adapterSaveDefaults(); break;
				case "Get Defaults": adapterGetDefaults(); break;
				case "Remove Defaults": adapterRemoveDefaults(string.Empty); break;
				case "Clear": adapterClearDataSets(); GetNewParameters(); break;
				case "Save Process Task": adapterSaveProcessTask(); break;
				case "Get Process Task": ProcessTaskNum = taskNum; adapterGetParamTaskDef(); break;
				case "Get Agent Task Params": adapterGetParamsFromAgent(agentID, 0, taskNum); break;
			}
			NotifyAll(NotifyType.Initialize, ReportParmsView);
		}

		internal void ListCombos(EpiUltraCombo style, EpiUltraCombo schedule, EpiUltraCombo archive)
		{
			style.SetList(pairs(StyleList, "StyleNum", "StyleDescription"));
			schedule.SetList(pairs(Erp.BO.AppServer.Data.Tables["AgentSchedule"], "AgentSchedNum", "Description"));
			archive.SetList(adapterGetRptArchiveList().Split('~').Select(p => p.Split('`')).Select(p => new KeyValuePair<object, string>(p[0], p[1])));
			NotifyAll(NotifyType.Initialize, ReportParmsView);
		}

		static IEnumerable<KeyValuePair<object, string>> pairs(DataTable table, string value, string text)
		{
			return table.Rows.Cast<DataRow>().Select(r => new KeyValuePair<object, string>(r[value], r[text].ToString()));
		}

		protected abstract string adapterGetTokenList(string tokenDataType);
		protected abstract bool adapterRunDirect();
		protected abstract void adapterSubmitToAgent(string agentID, long agentSchedNum, int agentTaskNum);
		protected abstract void adapterGetParamsFromAgent(string agentID, long agentSchedNum, int agentTaskNum);
		protected abstract void adapterClearDataSets();
		protected abstract string adapterGetRptArchiveList();
		protected abstract bool adapterGetDefaults();
		protected abstract bool adapterSaveDefaults();
		protected abstract bool adapterRemoveDefaults(string paramSetID);
		protected abstract bool adapterGetNewParameters();
		protected abstract void adapterGetParamTaskDef();
		protected abstract void adapterSaveProcessTask();
	}

	/// <summary>A named view over one table with a current row, notifications and row rules.</summary>
	public class EpiDataView
	{
		public DataView dataView;
		internal string ViewName;
		public int Column { get; set; }
		public event EventHandler<EpiNotifyArgs> EpiViewNotification;
		readonly List<RowRule> rules = new List<RowRule>();
		int row;

		public int Row
		{
			get { return row < dataView.Count ? row : dataView.Count - 1; }
			set { row = value; }
		}

		public bool HasRow
		{
			get { return dataView != null && Row >= 0; }
		}

		public void Notify(EpiNotifyArgs args)
		{
			if (args.Row >= 0)
				Row = args.Row;
			EpiViewNotification?.Invoke(this, args);
		}

		public void AddRowRule(RowRule rule)
		{
			rules.Add(rule);
		}

		/// <summary>A column is read-only by its ReadOnly extended property, or while a rule for its binding holds.</summary>
		internal bool IsReadOnly(string column)
		{
			return true.Equals(dataView.Table.Columns[column].ExtendedProperties["ReadOnly"])
				|| (HasRow && rules.Any(r => r.Holds(dataView[Row]) && r.Actions.Any(a => a.Binding == ViewName + "." + column && a.Style == SettingStyle.ReadOnly)));
		}
	}

	public class EpiNotifyArgs : EventArgs
	{
		public EpiNotifyArgs(object sender, int row, int column)
		{
			Row = row;
		}

		public EpiNotifyArgs(object sender, int row, EpiTransaction.NotifyType notifyType)
		{
			Row = row;
		}

		public int Row { get; private set; }
	}

	/// <summary>Thrown to refuse a value the user entered.</summary>
	public class UIException : Exception
	{
		public UIException() : base("The value is not valid.") { }
	}

	public static class EpiMessageBox
	{
		/// <summary>When a test sets it, messages go to it instead of a modal box.</summary>
		public static Action<string> ShowHook;

		public static void Show(string message)
		{
			if (ShowHook != null)
				ShowHook(message);
			else
				MessageBox.Show(message);
		}
	}

	public static class ExceptionBox
	{
		public static void Show(Exception ex)
		{
			EpiMessageBox.Show(ex.Message);
		}
	}

	public static class EpiString
	{
		/// <summary>No translations here: the key comes back.</summary>
		public static string GetString(string key)
		{
			return key;
		}
	}
}

namespace Ice.Lib.ExtendedProps
{
	using Ice.Lib.Framework;

	public enum RuleCondition { Equals, NotEqual }
	public enum SettingStyle { ReadOnly }

	public class RuleAction
	{
		internal string Binding;
		internal SettingStyle Style;

		public static RuleAction AddControlSettings(EpiTransaction trans, string binding, SettingStyle style)
		{
			return new RuleAction { Binding = binding, Style = style };
		}
	}

	/// <summary>A condition on one column of the current row, with the control settings that apply while it holds.</summary>
	public class RowRule
	{
		readonly string column;
		readonly RuleCondition condition;
		readonly object value;
		internal readonly List<RuleAction> Actions = new List<RuleAction>();

		public RowRule(string column, RuleCondition condition, object value)
		{
			this.column = column;
			this.condition = condition;
			this.value = value;
		}

		public void AddAction(RuleAction action)
		{
			Actions.Add(action);
		}

		internal bool Holds(DataRowView row)
		{
			object current = row[column];
			bool equal = current != DBNull.Value && current.Equals(Convert.ChangeType(value, current.GetType()));
			return equal == (condition == RuleCondition.Equals);
		}
	}
}

namespace Ice.Lib.Report
{
	public static class EpiReportFunctions
	{
		/// <summary>The column's values of the table's rows, joined by '~'.</summary>
		public static string CreateList(DataTable table, string column)
		{
			return string.Join("~", table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => r[column].ToString()));
		}
	}
}
