// Stand-in for the grid and editor control suite (Infragistics.Win, Infragistics.Win.UltraWinGrid):
// only the types, enums and properties the panels' designer code sets. They hold values; the Epi
// controls of the framework stand-in read the bands' columns, nothing is drawn here.
using System.Collections.Generic;

namespace Infragistics.Win
{
	public class Appearance
	{
	}

	public enum AutoCompleteMode { None, Append }
	public enum UIElementBorderStyle { Default, None, Rounded1 }
	public enum DefaultableBoolean { Default, True, False }
}

namespace Infragistics.Win.UltraWinGrid
{
	public enum UltraComboStyle { DropDown, DropDownList }
	public enum HeaderClickAction { Default, SortSingle }
	public enum ViewStyle { MultiBand, SingleBand }
	public enum ViewStyleBand { Vertical, Horizontal }

	public class UltraGridLayout
	{
		public AddNewBox AddNewBox = new AddNewBox();
		public List<UltraGridBand> BandsSerializer = new List<UltraGridBand>();
		public UIElementBorderStyle BorderStyle { get; set; }
		public int MaxBandDepth { get; set; }
		public UltraGridOverride Override = new UltraGridOverride();
		public ViewStyle ViewStyle { get; set; }
		public ViewStyleBand ViewStyleBand { get; set; }
	}

	public class AddNewBox
	{
		public string Prompt { get; set; }
	}

	public class UltraGridOverride
	{
		public UIElementBorderStyle BorderStyleCell { get; set; }
		public UIElementBorderStyle BorderStyleRow { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
	}

	public class UltraGridBand
	{
		/// <summary>
		/// The parentIndex argument is dropped here, so a band keeps no link to a parent band; the
		/// Infragistics constructor uses it to name the band's parent.
		/// </summary>
		public UltraGridBand(string key, int parentIndex)
		{
			Key = key;
		}

		public string Key { get; private set; }
		public bool ColHeadersVisible { get; set; }
		public UltraGridOverride Override = new UltraGridOverride();
		public ColumnsCollection Columns = new ColumnsCollection();
	}

	public class ColumnsCollection : List<UltraGridColumn>
	{
		public void AddRange(object[] columns)
		{
			foreach (UltraGridColumn column in columns)
				Add(column);
		}
	}

	public class UltraGridColumn
	{
		public UltraGridColumn(string key)
		{
			Key = key;
		}

		public string Key { get; private set; }
		public bool Hidden { get; set; }
		public ColumnHeader Header = new ColumnHeader();
	}

	public class ColumnHeader
	{
		/// <summary>
		/// Here VisiblePosition is only a stored number and moves no column, while the Infragistics
		/// grid orders its column headers by it.
		/// </summary>
		public int VisiblePosition { get; set; }
	}
}
