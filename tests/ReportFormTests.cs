/*
 * Drives the revenue recognition phase edit list report form through its controls and checks the
 * parameter row, grids, text boxes and saved server data. Each test opens a form with open(),
 * answers search dialogs through the SearchForm.Opened hook, and collects message boxes in
 * messages through EpiMessageBox.ShowHook. Dispose resets both static hooks after each test. The
 * server data file named in ERP_SERVER_DATA is the same for every test in the run, and test
 * parallelization is turned off because the hooks, that variable and Console.Out are shared across
 * the whole process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Erp.BO;
using Erp.UI.Rpt.RevenueRecognitionPhaseEditList;
using Ice.Lib.Framework;
using Ice.UI.FormFunctions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ReportFormTests : IDisposable
{
	/// <summary>
	/// This is static, so the file name is picked once and every test instance points the variable
	/// at the same file.
	/// </summary>
	static readonly string serverData = Path.Combine(Path.GetTempPath(), "erp-server-" + Guid.NewGuid() + ".xml");
	readonly List<string> messages = new List<string>();
	RevenueRecognitionPhaseEditListForm form;

	public ReportFormTests()
	{
		// This is set in the constructor, so it is in place before any test opens a form.
		Environment.SetEnvironmentVariable("ERP_SERVER_DATA", serverData);
		// Every message the form raises lands in this per-test list, so tests can count the
		// messages with Assert.Empty or Assert.Single.
		EpiMessageBox.ShowHook = messages.Add;
	}

	public void Dispose()
	{
		if (form != null)
			form.Dispose();
		// The hooks are static, so clearing them keeps a later test from writing into this test's
		// list or dialog handler.
		EpiMessageBox.ShowHook = null;
		SearchForm.Opened = null;
	}

	void open(string projectID = null, string description = null)
	{
		form = new RevenueRecognitionPhaseEditListForm();
		// These fields are set before Show, and Job2 expects them to appear in the parameter row
		// and in txtProjectID after the form is shown.
		form.trans.projectID = projectID;
		form.trans.description = description;
		form.Show();
	}

	T control<T>(string name) where T : Control
	{
		// The search covers all nested controls, and Single throws unless exactly one control has
		// that name.
		return (T)form.Controls.Find(name, true).Single();
	}

	static string[] column(DataGridView grid, string name)
	{
		// This returns one string per row in grid order; a null cell value throws here.
		return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[name].Value.ToString()).ToArray();
	}

	/// <summary>Shows the tab, clicks the search button, and in the dialog picks the given rows (none: Cancel).</summary>
	string[] search(string tab, string button, string key, params int[] pick)
	{
		string[] offered = null;
		// The handler must be in place before the click opens the dialog. It records the offered
		// keys before selecting, and offered stays null if no dialog opens. For example, picking 0
		// and 2 from FITOUT, FOUND, FRAME selects FITOUT and FRAME and presses OK.
		SearchForm.Opened = dialog =>
		{
			offered = column(dialog.grid, key);
			foreach (int i in pick)
				dialog.grid.Rows[i].Selected = true;
			(pick.Length > 0 ? dialog.btnOK : dialog.btnCancel).PerformClick();
		};
		showTab(tab);
		control<EpiButton>(button).PerformClick();
		return offered;
	}

	void showTab(string text)
	{
		// Only the form's direct controls are searched, so the TabControl must sit on the form
		// itself.
		TabControl tabs = form.Controls.OfType<TabControl>().Single();
		tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == text);
	}

	/// <summary>Adds a row through the grid's add-new box and types the ID into it.</summary>
	static void type(EpiUltraGrid grid, string value)
	{
		((Button)grid.Controls["AddNewBox"]).PerformClick();
		// The ID is committed by EndEdit. In Job4 and Job6 an unknown ID leaves one message and no
		// added row.
		grid.EditingControl.Text = value;
		grid.EndEdit();
	}

	/// <summary>Picks FITOUT and FRAME of PRJ100, and the book MAIN.</summary>
	void choosePhasesAndBooks()
	{
		// The indexes refer to the order in which the dialog offers rows: phases FITOUT, FOUND,
		// FRAME give 0 → FITOUT and 2 → FRAME, and books IFRS, MAIN, TAX give 1 → MAIN.
		search("WBS Phases", "btnPhasesList", "PhaseID", 0, 2);
		search("Books", "btnBooksList", "BookID", 1);
	}

	void clickToolbar(string item, string taskNum = "")
	{
		ToolStrip toolbar = form.Controls.OfType<ToolStrip>().Single();
		// This text is reset on every call, to "" unless given, so a task number from an earlier
		// click does not carry over.
		toolbar.Items["TaskNum"].Text = taskNum;
		toolbar.Items.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
	}

	void assertLists(string phases, string books)
	{
		// The grid rows and the text box must hold the same list joined with "~", for example
		// "FITOUT~FRAME", or "" for no rows.
		Assert.Equal(phases, string.Join("~", column(control<EpiUltraGrid>("grdPhases"), "PhaseID")));
		Assert.Equal(books, string.Join("~", column(control<EpiUltraGrid>("grdBooks"), "BookID")));
		Assert.Equal(phases, control<EpiTextBox>("txtPhases").Text);
		Assert.Equal(books, control<EpiTextBox>("txtBooks").Text);
	}

	DataRow param
	{
		// Job1 checks that the parameter table has exactly one row, so Rows[0] is the whole
		// parameter set.
		get { return form.trans.adapter.ReportData.RevRecWBSPhaseEditListParam.Rows[0]; }
	}

	[Fact]
	public void Job1_OpenReport()
	{
		open();
		Assert.Equal(1, form.trans.adapter.ReportData.RevRecWBSPhaseEditListParam.Rows.Count);
		Assert.Equal(new[] { "Standard", "Summary" }, control<EpiUltraCombo>("cboStyle").Items.Cast<object>().Select(i => i.ToString()));
		Assert.Equal("Standard", control<EpiUltraCombo>("cboStyle").Text);
		Assert.False(control<EpiUltraCombo>("cboSchedule").Enabled);
		Assert.False(control<EpiCheckBox>("chkRecurring").Enabled);
		Assert.True(control<EpiUltraCombo>("cboArchive").Enabled);
		Assert.Empty(messages);
	}

	[Fact]
	public void Job2_OpenForProject()
	{
		open("PRJ100", "Office tower");
		Assert.Equal("PRJ100", param["ProjectID"]);
		Assert.Equal("Office tower", param["Description"]);
		Assert.Equal("PRJ100", control<EpiTextBox>("txtProjectID").Text);
	}

	[Fact]
	public void Job14_CloseDisposesTransaction()
	{
		open("PRJ100", "Office tower");
		DataRow row = param;
		form.Close();
		// The form is already closed here, so setting the schedule back to 0 leaves RecurringTask
		// true, unlike Job13, where the open form clears it.
		row["AgentSchedNum"] = 1L;
		row["RecurringTask"] = true;
		row["AgentSchedNum"] = 0L;
		Assert.True((bool)row["RecurringTask"]);
		Assert.Empty(messages);
	}

	[Fact]
	public void Job3_ChoosePhases()
	{
		open("PRJ100", "Office tower");
		Assert.Equal(new[] { "FITOUT", "FOUND", "FRAME" }, search("WBS Phases", "btnPhasesList", "PhaseID", 0, 2));
		Assert.Equal(new[] { "FITOUT", "FRAME" }, column(control<EpiUltraGrid>("grdPhases"), "PhaseID"));
		Assert.Equal("FITOUT~FRAME", control<EpiTextBox>("txtPhases").Text);
	}

	[Fact]
	public void Job4_TypePhase()
	{
		open("PRJ100", "Office tower");
		EpiUltraGrid grid = control<EpiUltraGrid>("grdPhases");
		showTab("WBS Phases");
		type(grid, "FRAME");
		Assert.Equal("Structural frame", grid.Rows[0].Cells["Description"].Value);
		Assert.Empty(messages);
		Assert.Equal("FRAME", control<EpiTextBox>("txtPhases").Text);
		type(grid, "DECK");
		Assert.Single(messages);
		Assert.Equal(new[] { "FRAME" }, column(grid, "PhaseID"));
		Assert.Equal("FRAME", control<EpiTextBox>("txtPhases").Text);
	}

	[Fact]
	public void PhaseSearchWithoutProjectFindsNothing()
	{
		open();
		// Assert.Empty throws on null, so the dialog must still open without a project, just with
		// no rows.
		Assert.Empty(search("WBS Phases", "btnPhasesList", "PhaseID"));
		Assert.Empty(column(control<EpiUltraGrid>("grdPhases"), "PhaseID"));
	}

	[Fact]
	public void Job5_ChooseBooks_CancelKeepsThem()
	{
		open();
		Assert.Equal(new[] { "IFRS", "MAIN", "TAX" }, search("Books", "btnBooksList", "BookID", 0, 1));
		Assert.Equal(new[] { "IFRS", "MAIN" }, column(control<EpiUltraGrid>("grdBooks"), "BookID"));
		Assert.Equal("IFRS~MAIN", control<EpiTextBox>("txtBooks").Text);
		// With no picks the dialog is cancelled, and the rows chosen earlier must stay.
		search("Books", "btnBooksList", "BookID");
		Assert.Equal(new[] { "IFRS", "MAIN" }, column(control<EpiUltraGrid>("grdBooks"), "BookID"));
	}

	[Fact]
	public void Job6_TypeBook()
	{
		open();
		EpiUltraGrid grid = control<EpiUltraGrid>("grdBooks");
		showTab("Books");
		type(grid, "TAX");
		Assert.Equal("Tax book", grid.Rows[0].Cells["Description"].Value);
		Assert.Empty(messages);
		Assert.Equal("TAX", control<EpiTextBox>("txtBooks").Text);
		type(grid, "NONE");
		Assert.Single(messages);
		Assert.Equal(new[] { "TAX" }, column(grid, "BookID"));
		Assert.Equal("TAX", control<EpiTextBox>("txtBooks").Text);
		// Removing the row through the binding's currency manager must also empty txtBooks.
		grid.BindingContext[grid.DataSource].RemoveAt(0);
		Assert.Equal("", control<EpiTextBox>("txtBooks").Text);
	}

	[Fact]
	public void Job7_PreviewSendsLists()
	{
		open("PRJ100", "Office tower");
		choosePhasesAndBooks();
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Console output is captured to read the preview line, and the finally block restores the
		// console even if the click throws.
		Console.SetOut(output);
		try
		{
			clickToolbar("Print Preview");
		}
		finally
		{
			Console.SetOut(console);
		}
		// ReportStyleNum=1 matches the default Standard style, and StartsWith leaves any later
		// fields unchecked.
		Assert.StartsWith("Preview: ProjectID=PRJ100 WBSPhaseList=FITOUT~FRAME BookList=MAIN ReportStyleNum=1 ", output.ToString());
	}

	[Fact]
	public void Job8And12_SubmittedAgentTaskComesBack()
	{
		open("PRJ100", "Office tower");
		choosePhasesAndBooks();
		// The test expects schedule 2 to come back shown as Weekly in cboSchedule.
		param["AgentSchedNum"] = 2L;
		param["RecurringTask"] = true;
		clickToolbar("Submit");
		// Single also asserts that submitting raised exactly one message, and the task number is
		// read from it.
		int number = int.Parse(Regex.Match(messages.Single(), @"^Agent task (\d+) submitted").Groups[1].Value);
		// The saved agent row is looked up by kind and number, and it must carry the schedule, the
		// recurring flag and both "~" lists.
		DataRow task = AppServer.Data.Tables["Saved"].Rows.Cast<DataRow>().Single(r => (string)r["Kind"] == "Agent" && (int)r["TaskNum"] == number);
		Assert.Equal(new object[] { 2L, true, "FITOUT~FRAME", "MAIN" }, new[] { task["AgentSchedNum"], task["RecurringTask"], task["WBSPhaseList"], task["BookList"] });

		clickToolbar("Clear");
		// The task number reaches the form only through the toolbar's TaskNum text.
		clickToolbar("Get Agent Task Params", number.ToString());
		Assert.Equal(number, param["AgentTaskNum"]);
		Assert.Equal("Weekly", control<EpiUltraCombo>("cboSchedule").Text);
		Assert.True(control<EpiCheckBox>("chkRecurring").Checked);
		assertLists("FITOUT~FRAME", "MAIN");
	}

	[Fact]
	public void Job9_SaveGetRemoveDefaults()
	{
		open("PRJ100", "Office tower");
		choosePhasesAndBooks();
		clickToolbar("Save Defaults");
		form.Close();
		// This form is opened without a project, so ProjectID can only come from the saved
		// defaults.
		open();
		Assert.Equal("PRJ100", param["ProjectID"]);
		assertLists("FITOUT~FRAME", "MAIN");

		clickToolbar("Clear");
		clickToolbar("Get Defaults");
		assertLists("FITOUT~FRAME", "MAIN");

		clickToolbar("Remove Defaults");
		clickToolbar("Clear");
		clickToolbar("Get Defaults");
		// After Remove Defaults and Clear, Get Defaults must leave ProjectID and both lists empty
		// and raise no message.
		Assert.Equal("", param["ProjectID"]);
		assertLists("", "");
		Assert.Empty(messages);
	}

	[Fact]
	public void Job10_ClearStartsNewParameters()
	{
		open("PRJ100", "Office tower");
		choosePhasesAndBooks();
		control<EpiTextBox>("txtUserDesc").Text = "month end";
		clickToolbar("Clear");
		// Clear empties ProjectID and the TaskNote typed through txtUserDesc, and sets
		// ReportStyleNum back to 1, Standard.
		Assert.Equal(new object[] { "", "", 1 }, new[] { param["ProjectID"], param["TaskNote"], param["ReportStyleNum"] });
		assertLists("", "");
	}

	[Fact]
	public void Job11_ProcessTaskComesBack()
	{
		open("PRJ100", "Office tower");
		choosePhasesAndBooks();
		clickToolbar("Save Process Task");
		// The number stays a string because it goes straight into the TaskNum text.
		string number = Regex.Match(messages.Single(), @"^Process task (\d+) saved").Groups[1].Value;
		clickToolbar("Clear");
		clickToolbar("Get Process Task", number);
		Assert.Equal("PRJ100", param["ProjectID"]);
		assertLists("FITOUT~FRAME", "MAIN");
	}

	[Fact]
	public void Job13_NoScheduleClearsRecurring()
	{
		open("PRJ100", "Office tower");
		param["AgentSchedNum"] = 1L;
		param["RecurringTask"] = true;
		Assert.True(control<EpiCheckBox>("chkRecurring").Checked);
		// A schedule of 0 must clear the recurring flag, uncheck chkRecurring and disable it, as
		// on a freshly opened form in Job1.
		param["AgentSchedNum"] = 0L;
		Assert.False((bool)param["RecurringTask"]);
		Assert.False(control<EpiCheckBox>("chkRecurring").Checked);
		Assert.False(control<EpiCheckBox>("chkRecurring").Enabled);
	}
}
