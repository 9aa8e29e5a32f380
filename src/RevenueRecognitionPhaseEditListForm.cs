using System;
using System.Windows.Forms;
using Ice.Lib.Framework;
using Ice.Lib.Report;
namespace Erp.UI.Rpt.RevenueRecognitionPhaseEditList
{
	/// <summary>
	/// The report form the host starts: the Selection, WBS Phases and Books panels over one Transaction.
	/// The caller may set trans.projectID and trans.description before the form is shown.
	/// </summary>
	public class RevenueRecognitionPhaseEditListForm : EpiBaseForm
	{
		public Transaction trans;
		private DetailPanel detailPanel = new DetailPanel();
		private PhasesPanel phasesPanel = new PhasesPanel();
		private BooksPanel booksPanel = new BooksPanel();
		
		public RevenueRecognitionPhaseEditListForm()
		{
			trans = new Transaction(this);
			TabControl tabs = new TabControl();
			tabs.Dock = DockStyle.Fill;
			addTab(tabs, "Selection", detailPanel);
			addTab(tabs, "WBS Phases", phasesPanel);
			addTab(tabs, "Books", booksPanel);
			Controls.Add(tabs);
			tabs.BringToFront();
			Text = "Revenue Recognition WBS Phase Edit List";
			ClientSize = new System.Drawing.Size(760, 420);
			trans.ReportParmsView.EpiViewNotification += ReportParmsView_Notify;
		}
		
		private static void addTab(TabControl tabs, string text, Control panel)
		{
			TabPage page = new TabPage(text);
			panel.Dock = DockStyle.Fill;
			page.Controls.Add(panel);
			tabs.TabPages.Add(page);
		}
		
		protected override void OnLoad(EventArgs e)
		{
			LoadTransaction(trans);
			foreach (string list in new[] { "wbsPhaseList", "bookList" })
			{
				// Mono's view tells of a new row's deletion before the row has left the table, so RowDeleted as well.
				trans.EpiDataViews[list].dataView.ListChanged += (sender, args) => ReportParmsView_Notify(sender, null);
				trans.EpiDataViews[list].dataView.Table.RowDeleted += (sender, args) => ReportParmsView_Notify(sender, null);
			}
			SetReportCombos(detailPanel.cboStyle, detailPanel.cboSchedule, detailPanel.cboArchive);
			trans.setProjectDescription();
			base.OnLoad(e);
		}
		
		// The summary boxes show the same '~' lists that preSubmit stores, again whenever either list's rows change.
		private void ReportParmsView_Notify(object sender, EpiNotifyArgs args)
		{
			detailPanel.txtPhases.Text = EpiReportFunctions.CreateList(trans.EpiDataViews["wbsPhaseList"].dataView.Table, "PhaseID");
			detailPanel.txtBooks.Text = EpiReportFunctions.CreateList(trans.EpiDataViews["bookList"].dataView.Table, "BookID");
		}
	}
}
