/*
 * Lays out the Books tab: a button bound to ReportParam.BookList over a grid on the bookList view,
 * whose band limits its columns to BookID and Description.
 */
namespace Erp.UI.Rpt.RevenueRecognitionPhaseEditList
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using Ice.Lib.Framework;
	
	
	
	/// <summary>
	/// Books panel: the button searches the GL books and the grid holds the chosen ones, which the
	/// transaction stores in ReportParam.BookList.
	/// </summary>
	public class BooksPanel : EpiBasePanel
	{
		private IContainer components;
		
		public EpiUltraGrid grdBooks;
		private EpiButton btnBooksList;
		
		
		
		public BooksPanel()
		{
			InitializeComponent();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Only sets properties; EpiBaseForm wires both controls later, by EpiBinding, once the
		/// transaction loads.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BooksPanel));
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("GLBookList", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraDataColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BookID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraDataColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
			grdBooks = new EpiUltraGrid();
			btnBooksList = new EpiButton();
			((System.ComponentModel.ISupportInitialize)(grdBooks)).BeginInit();
			this.SuspendLayout();
			//
			// grdBooks
			//
			this.grdBooks.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.grdBooks.DisplayLayout.AddNewBox.Prompt = resources.GetString("grdBooks.DisplayLayout.AddNewBox.Prompt");
			ultraDataColumn1.Header.VisiblePosition = 0;
			ultraDataColumn2.Header.VisiblePosition = 1;
			ultraGridBand1.Columns.AddRange(new object[] {
			ultraDataColumn1, ultraDataColumn2});
			this.grdBooks.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.grdBooks.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.grdBooks.EpiBinding = "bookList";
			this.grdBooks.EpiGuid = "d1afa2aa-f78b-44e9-a6d9-edb1cd7a4cea";
			this.grdBooks.Location = new System.Drawing.Point(8, 32);
			this.grdBooks.Name = "grdBooks";
			this.grdBooks.Size = new System.Drawing.Size(526, 256);
			this.grdBooks.TabIndex = 91;
			//
			// btnBooksList
			//
			this.btnBooksList.DBColumn = "BookList";
			this.btnBooksList.EpiBinding = "ReportParam.BookList";
			this.btnBooksList.EpiGuid = "bb69bdf2-e4fb-412a-a0fe-104727593a35";
			this.btnBooksList.Location = new System.Drawing.Point(8, 7);
			this.btnBooksList.Name = "btnBooksList";
			this.btnBooksList.Size = new System.Drawing.Size(112, 22);
			this.btnBooksList.TabIndex = 105;
			resources.ApplyResources(this.btnBooksList, "btnBooksList");
			//
			// BooksPanel
			//
			this.Controls.Add(this.btnBooksList);
			this.Controls.Add(this.grdBooks);
			this.Name = "BooksPanel";
			this.Size = new System.Drawing.Size(544, 296);
			((System.ComponentModel.ISupportInitialize)(grdBooks)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
