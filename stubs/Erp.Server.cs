// Stand-in for the application server (Erp.BO, Erp.Adapters, Erp.Tablesets): the typed data sets with
// the tables and columns the report reads or binds, an in-process server that holds its tables in
// one DataSet seeded from ServerData.xml and keeps what users save (defaults, tasks) in the file
// named by ERP_SERVER_DATA, and the report's adapter doing each call's work against it.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ice.Lib.Framework;

namespace Erp.BO
{
	static class Schema
	{
		internal const string Phases = "ProjectID,PhaseID,Description,StartDate:DateTime,DueDate:DateTime,PercentComplete:Decimal,DateComplete:DateTime";
		internal const string Books = "BookID,Description";
		internal const string Params = "ProjectID,Description,WBSPhaseList,BookList,ReportStyleNum:Int32,AgentSchedNum:Int64,AgentTaskNum:Int32,RecurringTask:Boolean,ArchiveCode:Int32,TaskNote,AutoAction";
		internal const string Styles = "StyleNum:Int32,StyleDescription";

		/// <summary>Adds a table of "Name[:Type]" columns; all but dates default to "" or zero.</summary>
		internal static DataTable AddTable(DataSet dataSet, string name, string columns)
		{
			DataTable table = dataSet.Tables.Add(name);
			foreach (string[] spec in columns.Split(',').Select(c => c.Split(':')))
			{
				Type type = spec.Length > 1 ? Type.GetType("System." + spec[1]) : typeof(string);
				DataColumn column = table.Columns.Add(spec[0], type);
				if (type != typeof(DateTime))
					column.DefaultValue = type == typeof(string) ? "" : Activator.CreateInstance(type);
			}
			return table;
		}
	}

	public class GLBookListDataSet : DataSet
	{
		public DataTable GLBookList { get; private set; }
		public GLBookListDataSet() { GLBookList = Schema.AddTable(this, "GLBookList", Schema.Books); }
	}

	public class ProjPhaseListDataSet : DataSet
	{
		public DataTable ProjPhaseList { get; private set; }
		public ProjPhaseListDataSet() { ProjPhaseList = Schema.AddTable(this, "ProjPhaseList", Schema.Phases); }
	}

	public class ProjPhaseSearchDataSet : DataSet
	{
		public DataTable ProjPhase { get; private set; }
		public ProjPhaseSearchDataSet() { ProjPhase = Schema.AddTable(this, "ProjPhase", Schema.Phases); }
	}

	public class RevRecWBSPhaseEditListDataSet : DataSet
	{
		public DataTable RevRecWBSPhaseEditListParam { get; private set; }
		public DataTable ReportStyle { get; private set; }

		public RevRecWBSPhaseEditListDataSet()
		{
			RevRecWBSPhaseEditListParam = Schema.AddTable(this, "RevRecWBSPhaseEditListParam", Schema.Params);
			ReportStyle = Schema.AddTable(this, "ReportStyle", Schema.Styles);
		}
	}

	/// <summary>The in-process server: its tables, the list searches and the saved parameter sets.</summary>
	public static class AppServer
	{
		static DataSet data;

		public static DataSet Data
		{
			get { return data ?? (data = load()); }
		}

		static string savedFile
		{
			get
			{
				return Environment.GetEnvironmentVariable("ERP_SERVER_DATA")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ErpServerStub", "ServerData.xml");
			}
		}

		static DataSet load()
		{
			DataSet dataSet = new DataSet("Server");
			Schema.AddTable(dataSet, "ProjPhaseList", Schema.Phases);
			Schema.AddTable(dataSet, "GLBookList", Schema.Books);
			Schema.AddTable(dataSet, "ReportStyle", Schema.Styles);
			Schema.AddTable(dataSet, "AgentSchedule", "AgentSchedNum:Int64,Description");
			Schema.AddTable(dataSet, "ArchivePeriod", "ArchiveCode:Int32,Description");
			Schema.AddTable(dataSet, "Received", Schema.Params);
			Schema.AddTable(dataSet, "Saved", Schema.Params + ",Kind,TaskNum:Int32,ParamSetID");
			using (Stream seed = typeof(AppServer).Assembly.GetManifestResourceStream("ServerData.xml"))
				dataSet.ReadXml(seed, XmlReadMode.IgnoreSchema);
			if (File.Exists(savedFile))
				dataSet.ReadXml(savedFile, XmlReadMode.IgnoreSchema);
			return dataSet;
		}

		internal static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(savedFile)));
			Data.Tables["Saved"].WriteXml(savedFile);
		}

		/// <summary>
		/// The rows of an adapter's list that match the where clause (DataTable.Select syntax, plus
		/// "lookup(Col, 'a,b') > 0": Col is one of the comma list), by ID, in a table of the list's name.
		/// </summary>
		internal static DataTable Lookup(string adapterName, string whereClause)
		{
			bool books = adapterName == "GLBookAdapter";
			DataTable list = Data.Tables[books ? "GLBookList" : "ProjPhaseList"];
			string where = Regex.Replace(whereClause, @"lookup\((\w+),\s*'((?:[^']|'')*)'\)\s*>\s*0", m =>
				m.Groups[1].Value + " IN (" + string.Join(",", m.Groups[2].Value.Replace("''", "'").Split(',').Select(v => "'" + v.Replace("'", "''") + "'")) + ")");
			DataTable found = list.Clone();
			foreach (DataRow row in list.Select(where, books ? "BookID" : "ProjectID, PhaseID"))
				found.ImportRow(row);
			return found;
		}

		internal static DataRow Find(string kind, int taskNum, string paramSetID)
		{
			return Data.Tables["Saved"].Rows.Cast<DataRow>().FirstOrDefault(r => (string)r["Kind"] == kind && (int)r["TaskNum"] == taskNum && (string)r["ParamSetID"] == paramSetID);
		}

		internal static int NextTaskNum(string kind)
		{
			return Data.Tables["Saved"].Rows.Cast<DataRow>().Where(r => (string)r["Kind"] == kind).Select(r => (int)r["TaskNum"]).DefaultIfEmpty(0).Max() + 1;
		}

		/// <summary>Stores a copy of the row as the saved set of that kind and number, replacing an earlier one.</summary>
		internal static void Store(DataRow row, string kind, int taskNum, string paramSetID)
		{
			DataTable saved = Data.Tables["Saved"];
			DataRow old = Find(kind, taskNum, paramSetID);
			if (old != null)
				saved.Rows.Remove(old);
			DataRow copy = saved.NewRow();
			Copy(row, copy);
			copy["Kind"] = kind;
			copy["TaskNum"] = taskNum;
			copy["ParamSetID"] = paramSetID;
			saved.Rows.Add(copy);
			Save();
		}

		internal static void Copy(DataRow from, DataRow to)
		{
			foreach (DataColumn column in to.Table.Columns)
				if (from.Table.Columns.Contains(column.ColumnName))
					to[column.ColumnName] = from[column.ColumnName];
		}
	}
}

namespace Erp.Tablesets
{
	public class UpdExtProjPhaseSearchTableset
	{
	}
}

namespace Erp.Adapters
{
	using Erp.BO;

	/// <summary>The report's adapter: each call does its work on the in-process server.</summary>
	public class RevRecWBSPhaseEditListAdapter
	{
		const string defaultsID = "";
		readonly EpiReportTransaction trans;
		public RevRecWBSPhaseEditListDataSet ReportData = new RevRecWBSPhaseEditListDataSet();

		public RevRecWBSPhaseEditListAdapter(EpiReportTransaction trans)
		{
			this.trans = trans;
		}

		DataRow param
		{
			get { return ReportData.RevRecWBSPhaseEditListParam.Rows[0]; }
		}

		public bool BOConnect()
		{
			return AppServer.Data != null;
		}

		public bool GetNewParameters()
		{
			ReportData.Clear();
			ReportData.Merge(AppServer.Data.Tables["ReportStyle"]);
			DataRow row = ReportData.RevRecWBSPhaseEditListParam.NewRow();
			row["ReportStyleNum"] = ReportData.ReportStyle.Rows[0]["StyleNum"];
			ReportData.RevRecWBSPhaseEditListParam.Rows.Add(row);
			return true;
		}

		public bool GetApplicationDefaults()
		{
			return GetDefaults();
		}

		public bool GetDefaults()
		{
			return load("Defaults", 0, defaultsID);
		}

		public bool SaveDefaults()
		{
			AppServer.Store(param, "Defaults", 0, defaultsID);
			return true;
		}

		public bool RemoveDefaults(string paramSetID)
		{
			DataRow saved = AppServer.Find("Defaults", 0, paramSetID);
			if (saved == null)
				return false;
			AppServer.Data.Tables["Saved"].Rows.Remove(saved);
			AppServer.Save();
			return true;
		}

		/// <summary>The server receives the row: it keeps it and writes one line with its values.</summary>
		public bool RunDirect()
		{
			DataTable received = AppServer.Data.Tables["Received"];
			received.Rows.Add(param.ItemArray);
			Console.WriteLine("{0}: ProjectID={1} WBSPhaseList={2} BookList={3} ReportStyleNum={4} ArchiveCode={5} TaskNote={6}",
				param["AutoAction"], param["ProjectID"], param["WBSPhaseList"], param["BookList"], param["ReportStyleNum"], param["ArchiveCode"], param["TaskNote"]);
			return true;
		}

		/// <summary>Stores the row as an agent task, updating the task it names if there is one.</summary>
		public void SubmitToAgent(string agentID, long agentSchedNum, int agentTaskNum)
		{
			int number = AppServer.Find("Agent", agentTaskNum, defaultsID) != null ? agentTaskNum : AppServer.NextTaskNum("Agent");
			DataRow task = ReportData.RevRecWBSPhaseEditListParam.NewRow();
			task.ItemArray = param.ItemArray;
			task["AgentSchedNum"] = agentSchedNum;
			task["AgentTaskNum"] = number;
			AppServer.Store(task, "Agent", number, defaultsID);
			EpiMessageBox.Show("Agent task " + number + " submitted.");
		}

		public void GetParamsFromAgent(string agentID, long agentSchedNum, int agentTaskNum)
		{
			if (!load("Agent", agentTaskNum, defaultsID))
				throw new ArgumentException("There is no agent task " + agentTaskNum + ".");
		}

		public void SaveProcessTask()
		{
			int number = AppServer.NextTaskNum("Process");
			AppServer.Store(param, "Process", number, defaultsID);
			EpiMessageBox.Show("Process task " + number + " saved.");
		}

		public void GetParamTaskDef()
		{
			if (!load("Process", trans.ProcessTaskNum, defaultsID))
				throw new ArgumentException("There is no process task " + trans.ProcessTaskNum + ".");
		}

		public void clearData()
		{
			ReportData.Clear();
		}

		public string GetRptArchiveList()
		{
			return string.Join("~", AppServer.Data.Tables["ArchivePeriod"].Rows.Cast<DataRow>().Select(r => r["ArchiveCode"] + "`" + r["Description"]));
		}

		/// <summary>This report's parameters hold no date or other tokens.</summary>
		public string GetTokenList(string tokenDataType)
		{
			return string.Empty;
		}

		bool load(string kind, int taskNum, string paramSetID)
		{
			DataRow saved = AppServer.Find(kind, taskNum, paramSetID);
			if (saved != null)
				AppServer.Copy(saved, param);
			return saved != null;
		}
	}
}
