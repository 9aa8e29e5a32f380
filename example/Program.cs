using System;
using System.Windows.Forms;
using Erp.UI.Rpt.RevenueRecognitionPhaseEditList;

// The start: does the host's part and no more. It opens the report form, for the project given by
// the first two arguments (ID and description) as a calling screen would pass it.
static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		RevenueRecognitionPhaseEditListForm form = new RevenueRecognitionPhaseEditListForm();
		if (args.Length > 0)
			form.trans.projectID = args[0];
		if (args.Length > 1)
			form.trans.description = args[1];
		Application.Run(form);
	}
}
