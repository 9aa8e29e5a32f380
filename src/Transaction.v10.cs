/*
 * Runs the revenue recognition phase edit list report form: it holds a chosen set of GL books and
 * project phases and stores them as text in the report parameter row. Two lookup tables, each
 * shown through its own view, hold the current selections. loadParams rebuilds both tables from
 * the BookList and WBSPhaseList text of the parameter row. preSubmit writes the tables back into
 * that text before running, submitting, saving defaults or saving a process task. ColumnChanging
 * handlers check each typed ID against the server, and a ColumnChanged handler keeps RecurringTask
 * off when there is no agent schedule. TransactionLoad must bind the views and connect the adapter
 * before parameters are fetched and loadParams reads the parameter row.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ice.Lib;
using Ice.Lib.Framework;
using Ice.Lib.ExtendedProps;
using Ice.Lib.Report;
using Erp.Adapters;
using Erp.UI;
using Erp.UI.Controls;
using Ice.Core;
using Ice.BO;
namespace Erp.UI.Rpt.RevenueRecognitionPhaseEditList
{
    public class Transaction : EpiReportTransaction
	{
		
		//EpiDataViews
		EpiDataView projPhaseListView = new EpiDataView();
		EpiDataView bookListView = new EpiDataView();
		
		public Erp.Adapters.RevRecWBSPhaseEditListAdapter adapter;
		
		/// <summary>
		/// Hold the books and phases chosen for the report; lookups and clearFilters change them,
		/// and preSubmit reads them when it rebuilds the parameter lists.
		/// </summary>
		Erp.BO.GLBookListDataSet dsBookList = new Erp.BO.GLBookListDataSet();
		Erp.BO.ProjPhaseListDataSet dsProjPhase = new Erp.BO.ProjPhaseListDataSet();
		
		/// <summary>
		/// Set from outside the class; setProjectDescription copies both into the parameter row
		/// only when projectID is not empty.
		/// </summary>
		public string projectID = string.Empty;
		public string description = string.Empty; 
		
		public Transaction(object Sender) : base(Sender)
		{
		}
		public override void TransactionLoad()
		{
			// The adapter is created first because the ReportParam view below binds to a table the
			// adapter owns.
			adapter = new Erp.Adapters.RevRecWBSPhaseEditListAdapter(this);
			PreTransactionLoad(this);
			
			//EpiDataView definitions
			setTableKey(dsProjPhase.ProjPhaseList, "PhaseID");
			loadEpiDataView(projPhaseListView, "wbsPhaseList", dsProjPhase.ProjPhaseList);
			// Setting the key matters because both lookups index PrimaryKey[0] to skip the key
			// column, which would fail on a table with no key.
			setTableKey(dsBookList.GLBookList, "BookID");
			loadEpiDataView(bookListView, "bookList", dsBookList.GLBookList);
			loadEpiDataView(ReportParmsView, "ReportParam", adapter.ReportData.RevRecWBSPhaseEditListParam);
			adapter.BOConnect();
			AdapterList.Add(adapter);
			
			SetupCallContext();
			
			//HandlerHookups
			dsProjPhase.ProjPhaseList.ColumnChanging += LookupTable_ColumnChanging;
			dsBookList.GLBookList.ColumnChanging += LookupTable_ColumnChanging;
			adapter.ReportData.RevRecWBSPhaseEditListParam.ColumnChanged += ReportParms_ColumnChanged;
			StyleList = adapter.ReportData.ReportStyle;
			
			// A parameter row must exist before loadParams, which reads BookList, WBSPhaseList and
			// ProjectID from the current row.
			GetNewParameters();
			adapter.GetApplicationDefaults();
			loadParams();
			setupRowRules();
			setupExtProperties();
			ReportParmsView.Notify(new EpiNotifyArgs(this, 0, EpiTransaction.NotifyType.Initialize));
		}
		
		#region Business Rules Setup
		/// <summary>
		/// The RecurringTask control is read-only while AgentSchedNum is 0, and AgentSchedNum is
		/// read-only while AgentTaskNum is non-zero.
		/// </summary>
		private void setupRowRules()
		{
			// readOnly rules
			RowRule agentSch = new RowRule("AgentSchedNum",  RuleCondition.Equals, 0);
			agentSch.AddAction(RuleAction.AddControlSettings(this, "ReportParam.RecurringTask", SettingStyle.ReadOnly));
			ReportParmsView.AddRowRule(agentSch);

			RowRule agentTaskNum = new RowRule("AgentTaskNum", RuleCondition.NotEqual, 0);
			agentTaskNum.AddAction(RuleAction.AddControlSettings(this, "ReportParam.AgentSchedNum", SettingStyle.ReadOnly));
			ReportParmsView.AddRowRule(agentTaskNum);
		}
		
		private void setupExtProperties()
		{
			// make the following columns read-only
			adapter.ReportData.RevRecWBSPhaseEditListParam.Columns["AgentSchedNum"].ExtendedProperties["ReadOnly"] = true;
			adapter.ReportData.RevRecWBSPhaseEditListParam.Columns["RecurringTask"].ExtendedProperties["ReadOnly"] = true;
		}
		#endregion

		#region UI Control Methods
		/// <summary>
		/// The phase search uses the ProjectID of the current parameter row, so it only offers
		/// phases of that project.
		/// </summary>
		protected override void OnButtonClick(string EpiBinding)
		{
			switch (EpiBinding)
			{
				case "ReportParam.WBSPhaseList" :
					LookupWBSPhaseList(true, "", "", ReportParmsView.dataView[ReportParmsView.Row]["ProjectID"].ToString());					
					break;
				case "ReportParam.BookList" :
					LookupBook(true, "", "");					
					break;
				case "ReportParam.Submit" :
					RunDirect("Submit");
					break;
			}
		}
		#endregion

		#region Adapter UI Navigated Methods

		protected override string adapterGetTokenList(string tokenDataType)
		{
			return adapter.GetTokenList(tokenDataType);
		}
		
		/// <summary>
		/// preSubmit runs first so the run uses the current selections and not the text last stored
		/// in the row.
		/// </summary>
		protected override bool adapterRunDirect()
		{
			preSubmit();
			return adapter.RunDirect();
		}
		
		
		protected override void adapterSubmitToAgent(string agentID, long angetSchedNum, int agentTaskNum)
		{
			preSubmit();
			adapter.SubmitToAgent(agentID, angetSchedNum, agentTaskNum);
		}
		
		/// <summary>
		/// The lists are rebuilt only when fetching filled a parameter row, because loadParams
		/// indexes the current row.
		/// </summary>
		protected override void adapterGetParamsFromAgent(string agentID, long angetSchedNum, int agentTaskNum)
		{
			adapter.GetParamsFromAgent(agentID, angetSchedNum, agentTaskNum);
			if (ReportParmsView.dataView.Count > 0)
			{
				loadParams();
			}
		}
		
        /// <summary>
        /// A failed handler removal is reported with the form name and does not stop base.Dispose
        /// from running.
        /// </summary>
        public override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					adapter.ReportData.RevRecWBSPhaseEditListParam.ColumnChanged -= ReportParms_ColumnChanged;
					dsBookList.GLBookList.ColumnChanging -= LookupTable_ColumnChanging;
					dsProjPhase.ProjPhaseList.ColumnChanging -= LookupTable_ColumnChanging;
				}
				catch
				{
					EpiMessageBox.Show(Ice.Lib.Framework.EpiString.GetString("EventDeregError") + this.Name);
				}
				try 
				{
					adapter.ReportData.RevRecWBSPhaseEditListParam.ColumnChanged -= ReportParms_ColumnChanged;
					dsProjPhase.ProjPhaseList.ColumnChanging -= LookupTable_ColumnChanging;
					dsBookList.GLBookList.ColumnChanging -= LookupTable_ColumnChanging;
				}
				catch
				{
					EpiMessageBox.Show(Ice.Lib.Framework.EpiString.GetString("EventDeregError") + this.Name);
				}
			}
			base.Dispose(disposing);
		}
		protected override void adapterClearDataSets()
		{
			try
			{
				adapter.clearData();
			}
			catch(Exception ex)
			{
				ExceptionBox.Show(ex);
			}
		}
		
		protected override string adapterGetRptArchiveList()
		{
            return adapter.GetRptArchiveList();			
		}
		
		/// <summary>
		/// After defaults load, the lists are rebuilt from the restored text and the parameter view
		/// is notified so bound controls refresh. The adapter result is returned as it is.
		/// </summary>
		protected override bool adapterGetDefaults()
		{
			bool returnValue = false;
            returnValue = adapter.GetDefaults();
			if (ReportParmsView.dataView.Count > 0)
			{
			   loadParams();
			   ReportParmsView.Notify(new EpiNotifyArgs(this, ReportParmsView.Row, ReportParmsView.Column));
			}
			return returnValue;
		}
		
		protected override bool adapterSaveDefaults()
		{
			preSubmit();
			return adapter.SaveDefaults();
		}
		
		protected override bool adapterRemoveDefaults(string paramSetID)
		{
			return adapter.RemoveDefaults(paramSetID);
		}
		#endregion

        #region validation
		/// <summary>
		/// Works in three modes. With showSearch it opens a search limited to ProjectID. With a
		/// phaseID it checks that one phase. With only a loadString it restores a stored list. For
		/// example, "P1~P2" becomes lookup(PhaseID, 'P1,P2') &gt; 0. Single quotes are doubled in
		/// every value.
		/// </summary>
		private bool LookupWBSPhaseList(bool showSearch, string phaseID, string loadString, string projectID)
		{
			DataSet lookupDs;
			bool vSuccess = false;
			bool lFromKeyUp = false;
			string searchWhere = "";
			try
			{	
				if (!showSearch && phaseID.Length == 0 && loadString.Length == 0)
					return true;

				if (!showSearch && phaseID.Length > 0)
					searchWhere = "ProjectID = '" + projectID.Replace("'", "''") + "' and PhaseID = '" + phaseID.Replace("'", "''") + " '";
				else if (!showSearch)
				{
					// A stored phase list ('~' between IDs) is loaded with one lookup() filter, as the books are.
					searchWhere = "ProjectID = '" + projectID.Replace("'", "''") + "' and lookup(PhaseID, '" + loadString.Replace("~", ",").Replace("'", "''") + "') > 0";
					lFromKeyUp = true;
				}
				
				if(showSearch == true)
					searchWhere = "ProjectID = '" + projectID.Replace("'", "''") + "'";
				
				// For a search, the dialog is restricted to phases of the current project, and so is
				// a load string.
				lookupDs = Ice.UI.FormFunctions.SearchFunctions.listLookup(this,"ProjPhaseSearchAdapter",ref vSuccess,showSearch,searchWhere,true);
				if (vSuccess == true)
				{
					// A search or a restored list replaces the whole table, and the last merged
					// row is used when the edit ends.
					if(showSearch == true || lFromKeyUp)
					{
						TranBeginEdit();
						dsProjPhase.Clear();
						dsProjPhase.Merge(lookupDs, true, MissingSchemaAction.Ignore);
						TranEndEdit(projPhaseListView.dataView[projPhaseListView.dataView.Count-1]);
						projPhaseListView.Notify(new EpiNotifyArgs(this, projPhaseListView.dataView.Count-1, EpiTransaction.NotifyType.Initialize));
						ReportParmsView.Notify(new EpiNotifyArgs(this, ReportParmsView.Row, ReportParmsView.Column));
					}
					else if(projPhaseListView.HasRow)
					{
						TranBeginEdit();
						foreach(DataColumn dc in lookupDs.Tables[0].Columns)
						{
							if(dsProjPhase.ProjPhaseList.Columns.Contains(dc.ColumnName) && dc.ColumnName != dsProjPhase.ProjPhaseList.PrimaryKey[0].ColumnName)
							{
								projPhaseListView.dataView[projPhaseListView.Row][dc.ColumnName] = lookupDs.Tables[0].Rows[0][dc.ColumnName];
							}
						}
						TranEndEdit(projPhaseListView.dataView[projPhaseListView.Row]);
					}
				}
			}
			catch (Exception ex)
			{
				// On an exception the error is shown and vSuccess keeps whatever value listLookup
				// set, so the caller may still get false.
				ExceptionBox.Show(ex);
			}
			            
			return vSuccess;
		}
		
		/// <summary>
		/// Follows the LookupWBSPhaseList modes, but with no project filter; a stored list such as
		/// "B1~B2" becomes lookup(BookID, 'B1,B2') &gt; 0.
		/// </summary>
		private bool LookupBook(bool showSearch, string tableID, string loadString)
		{
			DataSet lookupDs;
			bool vSuccess = false;
			bool lFromKeyUp = false;
			string searchWhere = "";
			try
			{	
				if (!showSearch && tableID.Length == 0 && loadString.Length == 0)
					return true;

				if (!showSearch)
				{
					if (tableID.Length > 0)
						searchWhere = "BookID = '" + tableID.Replace("'", "''") + " '";
					else
					{
						loadString = loadString.Replace("~", ",");
						searchWhere = "lookup(BookID, '" + loadString.Replace("'", "''") + "') > 0";
						lFromKeyUp = true;
					}
				}
				
				// vSuccess is passed by ref and reports whether the lookup gave a usable result; a
				// cancelled search leaves the tables as they were.
				lookupDs = Ice.UI.FormFunctions.SearchFunctions.listLookup(this,"GLBookAdapter",ref vSuccess,showSearch,searchWhere,true);
				if (vSuccess == true)
				{
					if(showSearch == true || lFromKeyUp)
					{
						TranBeginEdit();
						dsBookList.Clear();
						dsBookList.Merge(lookupDs, true, MissingSchemaAction.Ignore);
						TranEndEdit(bookListView.dataView[bookListView.dataView.Count-1]);
						bookListView.Notify(new EpiNotifyArgs(this, bookListView.dataView.Count-1, EpiTransaction.NotifyType.Initialize));
						ReportParmsView.Notify(new EpiNotifyArgs(this, ReportParmsView.Row, ReportParmsView.Column));
					}
					else if(bookListView.HasRow)
					{
						TranBeginEdit();
						foreach(DataColumn dc in lookupDs.Tables[0].Columns)
						{
							if(dsBookList.GLBookList.Columns.Contains(dc.ColumnName) && dc.ColumnName != dsBookList.GLBookList.PrimaryKey[0].ColumnName)
							{
								bookListView.dataView[bookListView.Row][dc.ColumnName] = lookupDs.Tables[0].Rows[0][dc.ColumnName];
							}
						}
						TranEndEdit(bookListView.dataView[bookListView.Row]);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionBox.Show(ex);
			}
			            
			return vSuccess;
		}
		#endregion
		
		#region adapter.GetNewParameters wrappers
		/// <summary>
		/// The selections are cleared first so they do not carry over into a fresh parameter row.
		/// </summary>
		protected override bool adapterGetNewParameters()
		{
			bool returnValue = true;
			clearFilters();
			returnValue = adapter.GetNewParameters();				
			return returnValue;
		}
		#endregion
		#region BAQ NotifyChange & Filter Methods
		/// <summary>
		/// Rejects a typed PhaseID or BookID by throwing UIException when the lookup fails, which
		/// cancels the change. No check is made while TransChangeData is set.
		/// </summary>
		private void LookupTable_ColumnChanging(object sender, DataColumnChangeEventArgs ea)
		{
			string tblName = ea.Column.Table.TableName;
			switch (tblName)
			{
				case "ProjPhaseList" :
					if (!TransChangeData && ea.Column.ColumnName == "PhaseID")
						if (!LookupWBSPhaseList(false, ea.ProposedValue.ToString(), "", this.ReportParmsView.dataView[ReportParmsView.Row]["ProjectID"].ToString()))
							throw new UIException();
					break;
				case "GLBookList" :
					if (!TransChangeData && ea.Column.ColumnName == "BookID")
						if (!LookupBook(false, ea.ProposedValue.ToString(), ""))
							throw new UIException();
					break;
			}
		}
		
		private void ReportParms_ColumnChanged(object sender, DataColumnChangeEventArgs ea)
		{
			// The row edit is ended first so the parameter row holds the new value before the view
			// is notified.
			ea.Row.EndEdit();
			string column = ea.Column.ColumnName;
			switch (column)
			{
				case "AgentSchedNum":
					// With no agent schedule (0) a recurring task cannot be set, which matches the
					// read-only rule on RecurringTask.
					if(System.Convert.ToInt64(ea.ProposedValue) == 0)
						ea.Row["RecurringTask"] = false;
					
					ReportParmsView.Notify(new EpiNotifyArgs(this,ReportParmsView.Row, ReportParmsView.Column));
					break;
			}
		}
		private void clearFilters()
		{
			dsBookList.Clear();
			dsProjPhase.Clear();
		}
		/// <summary>
		/// Both tables are cleared first. Books are loaded next, then phases, which need the
		/// ProjectID already present in the parameter row.
		/// </summary>
		public void loadParams()
		{
			clearFilters();
			LookupBook(false, "", ReportParmsView.dataView[ReportParmsView.Row]["BookList"].ToString());
			LookupWBSPhaseList(false, "", ReportParmsView.dataView[ReportParmsView.Row]["WBSPhaseList"].ToString(), this.ReportParmsView.dataView[ReportParmsView.Row]["ProjectID"].ToString());
		}
		#endregion
		#region Helper Methods
		
		/// <summary>
		/// Turns the chosen IDs into list strings with CreateList and writes them into the
		/// parameter row inside one TranBeginEdit/TranEndEdit pair. Every run, submit and save path
		/// calls it first, so the row matches the tables.
		/// </summary>
		private void preSubmit()
		{
			string tempList = "";
			string pipeList = "";
			
			pipeList = EpiReportFunctions.CreateList(dsProjPhase.ProjPhaseList, "PhaseID");			
			tempList = EpiReportFunctions.CreateList(dsBookList.GLBookList, "BookID");
			
			TranBeginEdit();
			ReportParmsView.dataView[ReportParmsView.Row]["WBSPhaseList"] = pipeList;
			ReportParmsView.dataView[ReportParmsView.Row]["BookList"] = tempList;
			TranEndEdit(ReportParmsView.dataView[ReportParmsView.Row]);
		}
		#endregion

		/// <summary>
		/// As with agent params, the lists are rebuilt only when a parameter row exists.
		/// </summary>
		protected override void adapterGetParamTaskDef()
		{
			adapter.GetParamTaskDef();
			if (ReportParmsView.dataView.Count > 0)
			{
				loadParams();
			}
		}

		protected override void adapterSaveProcessTask()
		{
			preSubmit();
			adapter.SaveProcessTask();
		}

		/// <summary>
		/// Copies the project fields into the current parameter row and ends the edit before
		/// notifying every view to initialize. This keeps the ProjectID used by phase lookups up to
		/// date.
		/// </summary>
		internal void setProjectDescription()
		{
			if(!string.IsNullOrEmpty(projectID))
			{
				ReportParmsView.dataView[ReportParmsView.Row]["ProjectID"] = projectID;
				ReportParmsView.dataView[ReportParmsView.Row]["Description"] = description;
				ReportParmsView.dataView[ReportParmsView.Row].Row.EndEdit();
				NotifyAll(EpiTransaction.NotifyType.Initialize, ReportParmsView);
			}
		}
	}
}
