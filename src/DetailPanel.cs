/*
 * Builds a report-options panel: one group box holds project, style, schedule, recurring, archive
 * and note inputs bound to ReportParam columns, and another shows two read-only text boxes. The
 * constructor runs InitializeComponent to create, place and localize them, and Dispose releases
 * the container.
 */
namespace Erp.UI.Rpt.RevenueRecognitionPhaseEditList
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Ice.Lib.Framework;
	
	
	
	public class DetailPanel : EpiBasePanel
	{
		private IContainer components;
		
		private EpiGroupBox grpFilter;
		private EpiLabel lblReportStyle;
		public EpiUltraCombo cboStyle;
		private EpiLabel lblRecurring;
		public EpiUltraCombo cboSchedule;
		private EpiLabel lblShedule;
		private EpiCheckBox chkRecurring;
		private EpiLabel lblUserDesc;
		private EpiLabel lblArchive;
		public EpiUltraCombo cboArchive;
		public EpiTextBox txtUserDesc;
		
		private EpiGroupBox grbSched;
		
		private EpiLabel lblBooks;
		public EpiTextBox txtBooks;
		private EpiLabel lblWBSPhases;
		public EpiTextBox txtPhases;
		/// <summary>
		/// Despite its name this is a text box, bound to ReportParam.Description beside the project
		/// ID.
		/// </summary>
		private EpiTextBox lblProjectDescription;
		private EpiTextBox txtProjectID;
		private EpiLabel lblProjectID;
		
		
		
		public DetailPanel()
		{
			InitializeComponent();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailPanel));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
			grpFilter = new EpiGroupBox();
			lblWBSPhases = new EpiLabel();
			txtPhases = new EpiTextBox();
			lblBooks = new EpiLabel();
			txtBooks = new EpiTextBox();
			grbSched = new EpiGroupBox();
			lblProjectDescription = new EpiTextBox();
			txtProjectID = new EpiTextBox();
			lblProjectID = new EpiLabel();
			lblUserDesc = new EpiLabel();
			lblArchive = new EpiLabel();
			cboArchive = new EpiUltraCombo();
			txtUserDesc = new EpiTextBox();
			lblRecurring = new EpiLabel();
			lblShedule = new EpiLabel();
			cboSchedule = new EpiUltraCombo();
			chkRecurring = new EpiCheckBox();
			lblReportStyle = new EpiLabel();
			cboStyle = new EpiUltraCombo();
			((System.ComponentModel.ISupportInitialize)(grpFilter)).BeginInit();
			grpFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(txtPhases)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtBooks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(grbSched)).BeginInit();
			grbSched.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(lblProjectDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtProjectID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(cboArchive)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtUserDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(cboSchedule)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chkRecurring)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(cboStyle)).BeginInit();
			this.SuspendLayout();
			//
			// grpFilter
			//
			this.grpFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.grpFilter.Controls.Add(this.lblWBSPhases);
			this.grpFilter.Controls.Add(this.txtPhases);
			this.grpFilter.Controls.Add(this.lblBooks);
			this.grpFilter.Controls.Add(this.txtBooks);
			this.grpFilter.EpiGuid = "b6a92785-32bc-4d92-a116-a81e5032316c";
			this.grpFilter.Location = new System.Drawing.Point(6, 182);
			this.grpFilter.Name = "grpFilter";
			this.grpFilter.Size = new System.Drawing.Size(521, 97);
			this.grpFilter.TabIndex = 21;
			resources.ApplyResources(this.grpFilter, "grpFilter");
			//
			// lblWBSPhases
			//
			resources.ApplyResources(appearance1, "appearance1");
			this.lblWBSPhases.Appearance = appearance1;
			this.lblWBSPhases.EpiGuid = "d7f96527-b3c4-45d4-a918-91efdf82f531";
			this.lblWBSPhases.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblWBSPhases.Location = new System.Drawing.Point(91, 55);
			this.lblWBSPhases.Name = "lblWBSPhases";
			this.lblWBSPhases.Size = new System.Drawing.Size(149, 20);
			this.lblWBSPhases.TabIndex = 30;
			resources.ApplyResources(this.lblWBSPhases, "lblWBSPhases");
			//
			// txtPhases
			//
			resources.ApplyResources(appearance2, "appearance2");
			this.txtPhases.Appearance = appearance2;
			this.txtPhases.EpiGuid = "aac182d5-82bb-473a-a0d4-02c2d1d005f3";
			this.txtPhases.EpiLabel = "lblWBSPhases";
			this.txtPhases.AutoSize = false;
			this.txtPhases.Location = new System.Drawing.Point(246, 55);
			this.txtPhases.Name = "txtPhases";
			this.txtPhases.ReadOnly = true;
			this.txtPhases.Size = new System.Drawing.Size(175, 20);
			this.txtPhases.TabIndex = 31;
			resources.ApplyResources(this.txtPhases, "txtPhases");
			//
			// lblBooks
			//
			resources.ApplyResources(appearance3, "appearance3");
			this.lblBooks.Appearance = appearance3;
			this.lblBooks.EpiGuid = "08d5a237-5430-40be-8c0c-5fe60dac9eb5";
			this.lblBooks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblBooks.Location = new System.Drawing.Point(113, 31);
			this.lblBooks.Name = "lblBooks";
			this.lblBooks.Size = new System.Drawing.Size(126, 20);
			this.lblBooks.TabIndex = 27;
			resources.ApplyResources(this.lblBooks, "lblBooks");
			//
			// txtBooks
			//
			resources.ApplyResources(appearance4, "appearance4");
			this.txtBooks.Appearance = appearance4;
			this.txtBooks.EpiGuid = "d9c37392-f4d8-4bf6-bd8f-e501e7bf4ff3";
			this.txtBooks.EpiLabel = "lblBooks";
			this.txtBooks.AutoSize = false;
			this.txtBooks.Location = new System.Drawing.Point(246, 31);
			this.txtBooks.Name = "txtBooks";
			this.txtBooks.ReadOnly = true;
			this.txtBooks.Size = new System.Drawing.Size(175, 20);
			this.txtBooks.TabIndex = 26;
			resources.ApplyResources(this.txtBooks, "txtBooks");
			//
			// grbSched
			//
			this.grbSched.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.grbSched.Controls.Add(this.lblProjectDescription);
			this.grbSched.Controls.Add(this.txtProjectID);
			this.grbSched.Controls.Add(this.lblProjectID);
			this.grbSched.Controls.Add(this.lblUserDesc);
			this.grbSched.Controls.Add(this.lblArchive);
			this.grbSched.Controls.Add(this.cboArchive);
			this.grbSched.Controls.Add(this.txtUserDesc);
			this.grbSched.Controls.Add(this.lblRecurring);
			this.grbSched.Controls.Add(this.lblShedule);
			this.grbSched.Controls.Add(this.cboSchedule);
			this.grbSched.Controls.Add(this.chkRecurring);
			this.grbSched.Controls.Add(this.lblReportStyle);
			this.grbSched.Controls.Add(this.cboStyle);
			this.grbSched.EpiGuid = "e8da209d-fcf0-4d8b-8735-8ecdf56c7cfe";
			this.grbSched.Location = new System.Drawing.Point(6, 3);
			this.grbSched.Name = "grbSched";
			this.grbSched.Size = new System.Drawing.Size(521, 175);
			this.grbSched.TabIndex = 22;
			//
			// lblProjectDescription
			//
			resources.ApplyResources(appearance5, "appearance5");
			this.lblProjectDescription.Appearance = appearance5;
			this.lblProjectDescription.AutoSize = false;
			this.lblProjectDescription.DBColumn = "Description";
			this.lblProjectDescription.EpiBinding = "ReportParam.Description";
			this.lblProjectDescription.EpiGuid = "1dff1a76-9867-4947-9a5d-4f09ecd3444f";
			this.lblProjectDescription.Location = new System.Drawing.Point(174, 40);
			this.lblProjectDescription.Name = "lblProjectDescription";
			this.lblProjectDescription.Size = new System.Drawing.Size(300, 21);
			this.lblProjectDescription.TabIndex = 14;
			//
			// txtProjectID
			//
			this.txtProjectID.EpiGuid = "a49cfe27-9e6c-41f3-a0ea-0741d6bd3a16";
			this.txtProjectID.EpiLabel = "lblProjectID";
			resources.ApplyResources(appearance6, "appearance6");
			this.txtProjectID.Appearance = appearance6;
			this.txtProjectID.AutoSize = false;
			this.txtProjectID.DBColumn = "ProjectID";
			this.txtProjectID.EpiBinding = "ReportParam.ProjectID";
			this.txtProjectID.Location = new System.Drawing.Point(174, 15);
			this.txtProjectID.Name = "txtProjectID";
			this.txtProjectID.Size = new System.Drawing.Size(208, 21);
			this.txtProjectID.TabIndex = 13;
			//
			// lblProjectID
			//
			resources.ApplyResources(appearance7, "appearance7");
			this.lblProjectID.Appearance = appearance7;
			this.lblProjectID.EpiGuid = "2b6c13db-9d0c-486a-a527-d3d523e167a9";
			this.lblProjectID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblProjectID.Location = new System.Drawing.Point(34, 15);
			this.lblProjectID.Name = "lblProjectID";
			this.lblProjectID.Size = new System.Drawing.Size(138, 20);
			this.lblProjectID.TabIndex = 12;
			resources.ApplyResources(this.lblProjectID, "lblProjectID");
			//
			// lblUserDesc
			//
			resources.ApplyResources(appearance8, "appearance8");
			this.lblUserDesc.Appearance = appearance8;
			this.lblUserDesc.EpiGuid = "6319797d-ee42-484c-abde-ab3972baddb4";
			this.lblUserDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblUserDesc.Location = new System.Drawing.Point(43, 137);
			this.lblUserDesc.Name = "lblUserDesc";
			this.lblUserDesc.Size = new System.Drawing.Size(129, 20);
			this.lblUserDesc.TabIndex = 10;
			resources.ApplyResources(this.lblUserDesc, "lblUserDesc");
			//
			// lblArchive
			//
			resources.ApplyResources(appearance9, "appearance9");
			this.lblArchive.Appearance = appearance9;
			this.lblArchive.EpiGuid = "1b6312cb-3800-4341-95a6-0c9dd5586315";
			this.lblArchive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblArchive.Location = new System.Drawing.Point(57, 113);
			this.lblArchive.Name = "lblArchive";
			this.lblArchive.Size = new System.Drawing.Size(115, 20);
			this.lblArchive.TabIndex = 8;
			resources.ApplyResources(this.lblArchive, "lblArchive");
			//
			// cboArchive
			//
			this.cboArchive.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			this.cboArchive.DBColumn = "ArchiveCode";
			ultraGridBand1.ColHeadersVisible = false;
			ultraGridBand1.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			ultraGridBand1.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.cboArchive.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.cboArchive.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
			this.cboArchive.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cboArchive.EpiBinding = "ReportParam.ArchiveCode";
			this.cboArchive.EpiGuid = "220d8763-69a8-4def-a1d7-97c7b6eda68c";
			this.cboArchive.EpiLabel = "lblArchive";
			this.cboArchive.Location = new System.Drawing.Point(174, 113);
			this.cboArchive.Name = "cboArchive";
			this.cboArchive.RetrieveOnActivate = false;
			this.cboArchive.Size = new System.Drawing.Size(208, 22);
			this.cboArchive.TabIndex = 9;
			//
			// txtUserDesc
			//
			this.txtUserDesc.EpiGuid = "2bf3e2ef-683f-4345-a688-74feb9223065";
			this.txtUserDesc.EpiLabel = "lblUserDesc";
			resources.ApplyResources(appearance10, "appearance10");
			this.txtUserDesc.Appearance = appearance10;
			this.txtUserDesc.AutoSize = false;
			this.txtUserDesc.DBColumn = "TaskNote";
			this.txtUserDesc.EpiBinding = "ReportParam.TaskNote";
			this.txtUserDesc.Location = new System.Drawing.Point(174, 137);
			this.txtUserDesc.Name = "txtUserDesc";
			this.txtUserDesc.Size = new System.Drawing.Size(300, 20);
			this.txtUserDesc.TabIndex = 11;
			//
			// lblRecurring
			//
			resources.ApplyResources(appearance11, "appearance11");
			this.lblRecurring.Appearance = appearance11;
			this.lblRecurring.EpiGuid = "983e44b1-30f9-4977-94e0-aba8991fb86e";
			this.lblRecurring.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblRecurring.Location = new System.Drawing.Point(408, 89);
			this.lblRecurring.Name = "lblRecurring";
			this.lblRecurring.Size = new System.Drawing.Size(80, 16);
			this.lblRecurring.TabIndex = 7;
			resources.ApplyResources(this.lblRecurring, "lblRecurring");
			//
			// lblShedule
			//
			resources.ApplyResources(appearance12, "appearance12");
			this.lblShedule.Appearance = appearance12;
			this.lblShedule.EpiGuid = "12b81853-3295-4654-ae39-e1904a034b44";
			this.lblShedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblShedule.Location = new System.Drawing.Point(84, 89);
			this.lblShedule.Name = "lblShedule";
			this.lblShedule.Size = new System.Drawing.Size(88, 20);
			this.lblShedule.TabIndex = 4;
			resources.ApplyResources(this.lblShedule, "lblShedule");
			//
			// cboSchedule
			//
			this.cboSchedule.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			this.cboSchedule.DBColumn = "AgentSchedNum";
			ultraGridBand2.ColHeadersVisible = false;
			ultraGridBand2.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			ultraGridBand2.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.cboSchedule.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
			this.cboSchedule.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
			this.cboSchedule.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cboSchedule.EpiBinding = "ReportParam.AgentSchedNum";
			this.cboSchedule.EpiGuid = "a2447d43-9fd1-44ac-b8a5-784d7c478738";
			this.cboSchedule.EpiLabel = "lblShedule";
			this.cboSchedule.Location = new System.Drawing.Point(174, 89);
			this.cboSchedule.Name = "cboSchedule";
			this.cboSchedule.RetrieveOnActivate = false;
			this.cboSchedule.Size = new System.Drawing.Size(208, 22);
			this.cboSchedule.TabIndex = 5;
			//
			// chkRecurring
			//
			this.chkRecurring.BackColorInternal = System.Drawing.Color.Transparent;
			this.chkRecurring.DBColumn = "RecurringTask";
			this.chkRecurring.EpiBinding = "ReportParam.RecurringTask";
			this.chkRecurring.EpiGuid = "d9e6f1b1-f581-418a-ab73-15e7fffe25c9";
			this.chkRecurring.EpiLabel = "lblRecurring";
			this.chkRecurring.Location = new System.Drawing.Point(390, 89);
			this.chkRecurring.Name = "chkRecurring";
			this.chkRecurring.Size = new System.Drawing.Size(16, 16);
			this.chkRecurring.TabIndex = 6;
			//
			// lblReportStyle
			//
			resources.ApplyResources(appearance13, "appearance13");
			this.lblReportStyle.Appearance = appearance13;
			this.lblReportStyle.EpiGuid = "84d3965b-3e41-4ca1-aef0-c86f6e8b3d79";
			this.lblReportStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblReportStyle.Location = new System.Drawing.Point(74, 65);
			this.lblReportStyle.Name = "lblReportStyle";
			this.lblReportStyle.Size = new System.Drawing.Size(98, 20);
			this.lblReportStyle.TabIndex = 2;
			resources.ApplyResources(this.lblReportStyle, "lblReportStyle");
			//
			// cboStyle
			//
			this.cboStyle.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			this.cboStyle.DBColumn = "ReportStyleNum";
			ultraGridBand3.ColHeadersVisible = false;
			ultraGridBand3.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			ultraGridBand3.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.cboStyle.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
			this.cboStyle.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
			this.cboStyle.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cboStyle.EpiBinding = "ReportParam.ReportStyleNum";
			this.cboStyle.EpiGuid = "135850df-39e3-4022-93a3-edeff913a646";
			this.cboStyle.EpiLabel = "lblReportStyle";
			this.cboStyle.Location = new System.Drawing.Point(174, 65);
			this.cboStyle.Name = "cboStyle";
			this.cboStyle.RetrieveOnActivate = false;
			this.cboStyle.Size = new System.Drawing.Size(208, 22);
			this.cboStyle.TabIndex = 3;
			//
			// DetailPanel
			//
			this.AutoScroll = true;
			this.Controls.Add(this.grbSched);
			this.Controls.Add(this.grpFilter);
			this.Name = "DetailPanel";
			this.Size = new System.Drawing.Size(533, 287);
			this.Controls.SetChildIndex(this.grpFilter, 0);
			this.Controls.SetChildIndex(this.grbSched, 0);
			((System.ComponentModel.ISupportInitialize)(grpFilter)).EndInit();
			grpFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(txtPhases)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtBooks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grbSched)).EndInit();
			grbSched.ResumeLayout(false);
			grbSched.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(lblProjectDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtProjectID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(cboArchive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtUserDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(cboSchedule)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chkRecurring)).EndInit();
			((System.ComponentModel.ISupportInitialize)(cboStyle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
