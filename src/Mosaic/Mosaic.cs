/*
 * Declares four enumerations for the mosaic code. None has explicit values, so each member's
 * integer value is its position, starting at zero.
 */
using Got.Libraries;
using Got.Libraries.Forms;

namespace Got.Mosaic
{
	public enum CellTextBoxAlignment
		{
		Fill,
		Centered,
		TopLeft,
		CenteredTop,
		DockTop,
		TopRight,
		CenteredRight,
		DockRight,
		BottomRight,
		CenteredBottom,
		DockBottom,
		BottomLeft,
		CenteredLeft,
		DockLeft,
		}


	public enum ShowCellCoordinates
		{
		Always,
		AlwaysIfTextBoxes,
		OnlyWithIdentifier,
		Never,
		}


	public enum ExportMosaicMode
		{
		Full,
		PrintText,
		}


	public enum CellSearchStatus
		{
		/// <summary>
		/// The values 0 to 3 follow this order, so any comparison or cast on them depends on it.
		/// </summary>
		NoFilterMatchAndNotLinked,
		NoFilterMatchButLinkedToOtherFilter,
		HasFilterMatchButLinkedToOtherFilter,
		HasFilterMatchOrLinkedToFocusedFilter,
		}
}
