using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Erp.UI.Rpt.RevenueRecognitionPhaseEditList;
using Ice.Lib.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ReportFormTests : IDisposable
{
	readonly List<string> messages = new List<string>();
	RevenueRecognitionPhaseEditListForm form;

	public ReportFormTests()
	{
		Environment.SetEnvironmentVariable("ERP_SERVER_DATA", Path.Combine(Path.GetTempPath(), "erp-server-tests.xml"));
		EpiMessageBox.ShowHook = messages.Add;
	}

	public void Dispose()
	{
		if (form != null)
			form.Dispose();
		EpiMessageBox.ShowHook = null;
	}

	RevenueRecognitionPhaseEditListForm open(string projectID = null, string description = null)
	{
		form = new RevenueRecognitionPhaseEditListForm();
		form.trans.projectID = projectID;
		form.trans.description = description;
		form.Show();
		return form;
	}

	T control<T>(string name) where T : Control
	{
		return (T)form.Controls.Find(name, true).Single();
	}

	DataRow param
	{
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
		row["AgentSchedNum"] = 1L;
		row["RecurringTask"] = true;
		row["AgentSchedNum"] = 0L;
		Assert.True((bool)row["RecurringTask"]);
		Assert.Empty(messages);
	}
}
