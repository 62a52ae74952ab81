/*
 * Runs the main window: a grid of picture cells, each a CellDescriptor kept in
 * MosaicSettings.CellDescriptors by absolute column and row, next to a tree of search filters that
 * decide which cells count as matching. Mouse, keyboard, drag-and-drop and menu handlers change
 * cells or filters, set MosaicSettings.IsModified, and then either re-filter and redraw one cell
 * through ApplySearchFilter and DrawCell, or rebuild the whole background bitmap through
 * SetupMosaic. Several fields carry state between handlers: ContextMenuDescriptor holds the cell
 * under the pointer for menus and drops, the view offsets choose which grid window is shown, and
 * the preview fields track the last cell shown enlarged. IgnoreSearchFilterTreeFocus stops tree
 * selection changes made by code from triggering rebuilds. Saving, loading and exporting go
 * through MosaicSettings and GDI+ image encoders.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Got.Libraries;
using Got.Libraries.Forms;
using Got.Libraries.Instrumentation;
using Got.Libraries.NativeApi;

namespace Got.Mosaic
{
	public class MainForm : Form
	{
		private const string ReleaseDate = "10.05.2014";

		/// <summary>
		/// Width and height handed to SettingsForm when the mosaic settings are edited.
		/// </summary>
		public const int MosaicSettingsFormWidth = 550;
		public const int MosaicSettingsFormHeight = 650;
		/// <summary>
		/// The context menu opens this many pixels to the left of the right-click point.
		/// </summary>
		public const int MosaicContextMenuXOffset = 105;
		/// <summary>
		/// Pixels the mouse may drift from where the preview opened before HidePreview(false)
		/// closes it.
		/// </summary>
		public const int PreviewHideLag = 10;
		/// <summary>
		/// Repeated once per tree level when the filter tree is copied, so a grandchild name is
		/// preceded by two tabs.
		/// </summary>
		public const char ClipSearchFiltersPrefix = '\t';
		/// <summary>
		/// Two-digit format for cell coordinates in export file names, so row 3 becomes "03" and
		/// row 12 stays "12".
		/// </summary>
		public const string FileNameCellCoordinatesTemplate = "00";
		/// <summary>
		/// Window title format; the arguments are title, mosaic file name, a star when modified,
		/// cell count, 1-based profile, rows, columns, cell aspect ratio, row offset, column offset
		/// and the selected filter path.
		/// </summary>
		public const string MosaicInfoTemplate = "{0} \"{1}\" {2} | Pictures {3} | Profile {4} | Rows {5}, Columns {6} | Cell AR {7:0.00} | Offset {8}, {9} | Filter \"{10}\"";
		public const string MosaicTooltipTitle = "Cell";
		/// <summary>
		/// Twelve placeholders in order: 1-based row and column, file name without extension, the
		/// seven text fields, comment and linked filter names. Used both for the hover tooltip and
		/// for the full clipboard copy.
		/// </summary>
		public const string MosaicTooltipTemplate =
			"ROW {0}, COLUMN {1}\n\nFILE \"{2}\"\n\nATTRIBUTES\n{3}\n\nSCENARIOS\n{4}\n\nNUMERICS\n{5}\n\nFACTION\n{6}\n\nDIRECTIVE\n{7}\n\nLORE\n{8}\n\nIDENTIFIER\n{9}\n\nCOMMENT\n{10}\n\nLINKED SEARCH FILTERS\n{11}";
		/// <summary>
		/// Longest comment prefix, in characters, put in the hover tooltip; the clipboard copy of
		/// full information keeps the whole comment.
		/// </summary>
		public const int MosaicTooltipCommentSize = 100;
		public const string SearchFilterTooltipTemplate = "FILTER \"{0}\"\n\nADDITIVE PARENT {1}\n\nDISTINGUISH LINKED {2}\n\nCOMMENT\n{3}";
		public const string LinkedSearchFilterTemplate = "The \"{0}\" search filter has been linked to the cell.";
		public const string AlreadyLinkedSearchFilterTemplate = "The \"{0}\" search filter is already linked to the cell.";
		public const string DeleteLinkPreviewedCellFromCurrentTemplate = "The link between the \"{0}\" search filter and the\ncurrent cell has been deleted.";
		public const string NoLinkPreviewedCellToCurrentTemplate = "There is NO link between the \"{0}\" search filter\nand the current cell.";
		/// <summary>
		/// Starts and ends with a newline; the first separator in each clipboard text is trimmed at
		/// the start so the text does not open with a blank line.
		/// </summary>
		public const string CopyInformationSeparatorTemplate = "\n========================================\n";
		/// <summary>
		/// Row comes before column in the code, so row 2, column 7 prints "0207"; the header shows
		/// the directive ({6}) before the faction ({5}).
		/// </summary>
		public const string CopySummaryInformationForMatchingTemplate = "{0:00}{1:00} - {6}, {5}\n\nATTRIBUTES\n{2}\n\nSCENARIOS\n{3}\n\nNUMERICS\n{4}";
		public const string CopyDirectivesAndLoreForMatchingTemplate = "Card {0:00}{1:00}:\n\n{2}\n\n{3}";
		public const string CopyDirectivesForMatchingTemplate = "DIRECTIVE {0:00}{1:00}: {2}\n";

		/// <summary>
		/// MouseMoveLastColumn, MouseMoveLastRow and MouseMoveLastTime are read by
		/// ShowMosaicCellTooltip to require a pause over one cell before its tooltip opens.
		/// </summary>
		private int MouseMoveLastColumn;
		private int MouseMoveLastRow;
		private DateTime MouseMoveLastTime;
		/// <summary>
		/// Starts true, so the selection ResetSearchFilter makes during construction does not
		/// rebuild the mosaic; the handlers that set it clear it again in their finally blocks.
		/// </summary>
		private bool IgnoreSearchFilterTreeFocus = true;
		/// <summary>
		/// Backing field for the MosaicSettings property; assign through the property so Drawing is
		/// rebuilt to match.
		/// </summary>
		private MosaicSettings MosaicSettingsField;
		/// <summary>
		/// Renderer built from the current settings by the property setter; SetupMosaic does
		/// nothing while it is still null.
		/// </summary>
		private Drawing Drawing;
		/// <summary>
		/// MosaicControl and PicturePreviewControl point at the two PaintBox panels; their
		/// BackgroundImage bitmaps hold what is drawn, and this form disposes them when replaced.
		/// </summary>
		private Control MosaicControl;
		private Control PicturePreviewControl;
		/// <summary>
		/// Cell under the pointer at the last mouse event, or null over an empty position or after
		/// a reset with (-1, -1). Menu items that act on it are enabled only while it is non-null,
		/// and drag-and-drop reads it as the dragged source cell.
		/// </summary>
		private CellDescriptor ContextMenuDescriptor;
		/// <summary>
		/// True while a cell is dragged. Mono sends mouse moves during the drag, which must not
		/// change the dragged ContextMenuDescriptor.
		/// </summary>
		private Boolean IsDraggingCell;
		/// <summary>
		/// True from the button down of a double click on a cell to its button up, where the cell
		/// is edited. Mono counts a control's clicks until it sees the button go up, so a dialog
		/// opened on the button down made every later click a double click.
		/// </summary>
		private Boolean IsDoubleClickingCell;
		/// <summary>
		/// ColumnViewOffset and RowViewOffset are the first absolute column and row on screen; the
		/// visible window runs from each offset to offset + MosaicColumns - 1 (or MosaicRows - 1).
		/// </summary>
		private int ColumnViewOffset;
		private int RowViewOffset;
		/// <summary>
		/// Absolute position of the last previewed cell, the starting point for next and previous
		/// navigation; ResetPreviewPicture puts the column at -1 so it lies outside any view.
		/// </summary>
		private int LastPicturePreviewColumn;
		private int LastPicturePreviewRow;
		/// <summary>
		/// Screen mouse position when the preview opened, compared by HidePreview against
		/// PreviewHideLag.
		/// </summary>
		private Point PreviewMousePosition;
		/// <summary>
		/// Last text searched in the filter tree; Find next reuses it.
		/// </summary>
		private string FindSearchFilterName;

		private IContainer components;
		private ContextMenuStrip MosaicContextMenu;
		private ToolStripMenuItem EditMosaicSettingsMenuItem;
		private ToolStripMenuItem SaveMosaicAsMenuItem;
		private ToolStripMenuItem LoadMosaicMenuItem;
		private ToolStripMenuItem ClearCellMenuItem;
		private ToolStripMenuItem EditCellMenuItem;
		private ToolStripSeparator MenuSeparator1;
		private ToolStripSeparator MenuSeparator2;
		private ToolStripMenuItem ShowTextBoxesMenuItem;
		private ToolStripMenuItem ShowFrameMenuItem;
		private ToolStripSeparator MenuSeparator3;
		private ToolStripMenuItem AboutMenuItem;
		private ToolStripMenuItem HelpMenuItem;
		private ToolStripMenuItem AdvancedMenuItem;
		private ToolStripMenuItem ClearAllCellsMenuItem;
		private ToolStripMenuItem PasteFilesMenuItem;
		private ToolStripMenuItem ClipMosaicMenuItem;
		private ToolStripMenuItem ClipPictureFilesMenuItem;
		private ToolStripMenuItem ReplacePicturePathsMenuItem;
		private ToolStripSeparator MenuSeparator11;
		private ToolStripMenuItem CopyPictureFilesMenuItem;
		private ToolStripMenuItem RenamePictureFileMenuItem;
		private ToolStripMenuItem ViewPictureMenuItem;
		private ToolStripMenuItem RenameInternalPictureMenuItem;
		private LopBar LopBar;
		private PaintBox MosaicPanel;
		private PaintBox PicturePreviewPanel;
		private SplitContainer MainSplitContainer;
		private SearchFilterTreeView SearchFilterTreeView;
		private ContextMenuStrip SearchFilterContextMenu;
		private ToolStripMenuItem EditSearchFilterMenuItem;
		private ToolStripMenuItem AddSiblingSearchFilterMenuItem;
		private ToolStripMenuItem AddChildSearchFilterMenuItem;
		private ToolStripMenuItem DeleteSearchFilterMenuItem;
		private ToolStripSeparator Separator1MenuItem;
		private ToolStripMenuItem ClipSearchFiltersMenuItem;
		private TooltipPanel TooltipPanel;
		private ToolStripMenuItem DeleteLinkedSearchFiltersMenuItem;
		private ToolStripMenuItem FindSearchFilterMenuItem;
		private ToolStripMenuItem FindNextSearchFilterMenuItem;
		private ToolStripSeparator Separator2MenuItem;
		private ToolStripMenuItem GotoTemporarySearchFilterMenuItem;
		private ToolStripMenuItem GotoFavoritesSearchFilterMenuItem;
		private ToolStripMenuItem SaveMosaicMenuItem;
		private ToolStripMenuItem ReloadPictureMenuItem;
		private ToolStripMenuItem ExportMenuItem;
		private ToolStripMenuItem ExportMosaicMenuItem;
		private ToolStripMenuItem ExportPrintTextMenuItem;
		private ToolStripMenuItem FocusLinkedSearchFilterMenuItem;
		private ToolStripMenuItem ExplorePictureMenuItem;
		private ToolStripSeparator MenuSeparator12;
		private ToolStripMenuItem MatchingCellsMenuItem;
		private ToolStripMenuItem ClearCellsForMatchingMenuItem;
		private ToolStripMenuItem ReplacePicturesForMatchingMenuItem;
		private ToolStripMenuItem ClipDirectivesForMatchingMenuItem;
		private ToolStripSeparator MenuSeparator21;
		private ToolStripMenuItem ClipFullInformationForMatchingMenuItem;
		private ToolStripMenuItem ClipSummaryInformationForMatchingMenuItem;
		private ToolStripMenuItem CopyPictureFileNamesMenuItem;
		private ToolStripMenuItem ExportCellMenuItem;
		private ToolStripMenuItem ClipDirectivesAndLoreForMatchingMenuItem;

		/// <summary>
		/// Order matters: InitializeComponent creates the controls, the panel handlers are
		/// attached, the saved layout is applied, and only then is MosaicSettings assigned, which
		/// creates Drawing that ApplyMosaicSettings, ResetSearchFilter and SetupMosaic depend on.
		/// </summary>
		public MainForm()
		{
			this.InitializeComponent();
			this.Icon = ResourceUtil.GetIcon("Got.Mosaic.Icon.ico");
			this.MainSplitContainer.Dock = DockStyle.Fill;
			this.MosaicPanel.Dock = DockStyle.Fill;
			this.MosaicControl = this.MosaicPanel;
			this.MosaicControl.MouseDown += new MouseEventHandler(this.Mosaic_MouseDown);
			this.MosaicControl.MouseMove += new MouseEventHandler(this.Mosaic_MouseMove);
			this.MosaicControl.MouseUp += new MouseEventHandler(this.Mosaic_MouseUp);
			this.MosaicControl.DragOver += new DragEventHandler(this.Mosaic_DragOver);
			this.MosaicControl.DragDrop += new DragEventHandler(this.Mosaic_DragDrop);
			this.PicturePreviewControl = this.PicturePreviewPanel;
			this.PicturePreviewControl.MouseDown += new MouseEventHandler(this.PicturePreview_MouseDown);
			this.PicturePreviewControl.MouseMove += new MouseEventHandler(this.PicturePreview_MouseMove);
			FormLayoutSettings.Load(this, ref Program.AppSettings.MainFormLayout);
			// The progress bar is placed for the restored layout before SetupMosaic may show it.
			this.LopBar.Reposition();
			this.MosaicSettings = new MosaicSettings();
			this.ResetPreviewPicture();
			this.ApplyMosaicSettings();
			this.ResetSearchFilter();
			this.SetupMosaic();
		}
		/// <summary>
		/// Replacing the settings always builds a fresh Drawing from them, so loading a mosaic or
		/// accepting edited settings never draws with the old renderer.
		/// </summary>
		private MosaicSettings MosaicSettings
		{
			get { return this.MosaicSettingsField; }
			set
			{
				this.MosaicSettingsField = value;
				this.Drawing = new Drawing(this.MosaicSettingsField);
			}
		}
		/// <summary>
		/// ResizeEnd is not raised when the window is maximized or restored, so those system
		/// commands rebuild the grid here after the base handler has changed the size.
		/// </summary>
		protected override void WndProc(ref Message messageArg)
		{
			base.WndProc(ref messageArg);
			if (messageArg.Msg == NativeApiUtil.WM_SYSCOMMAND)
			{
				if (((Int32)messageArg.WParam) == NativeApiUtil.SC_MAXIMIZE || ((Int32)messageArg.WParam) == NativeApiUtil.SC_RESTORE)
				{
					this.LopBar.Reposition();
					this.SetupMosaic();
					this.LopBar.Reposition();
				}
			}
		}
		/// <summary>
		/// Saves the window layout; if saving throws, the close is cancelled and the error shown
		/// instead of losing the exception.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			try
			{
				base.OnClosing(e);
				Program.AppSettings.MainFormLayout.Save();
			}
			catch (Exception exception)
			{
				e.Cancel = true;
				ExceptionManager.Show(null, exception);
			}
		}
		/// <summary>
		/// Cancels closing only when the user answers Cancel to the unsaved-changes prompt.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!this.CheckModifiedMosaic()) { e.Cancel = true; }
		}
		/// <summary>
		/// KeyPreview is on, so every key reaches this handler first. The branches are tried in
		/// order: unusable GUI only hides the preview, F4 is ignored, Escape minimizes while the
		/// progress bar shows, keys act on the previewed cell while the preview is visible, and
		/// otherwise letter keys trigger menu items and a second switch moves the view or changes
		/// profile.
		/// </summary>
		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			TooltipUtil.Hide();
			this.TooltipPanel.HideTooltip();
			if (this.Drawing.InvalidGui(this.MosaicControl.ClientSize))
			{
				this.HidePreview(true);
			}
			else if (e.KeyCode == Keys.F4)
			{
				//Ignore key
			}
			else if (this.LopBar.Visible)
			{
				if (e.KeyCode == Keys.Escape) { this.WindowState = FormWindowState.Minimized; }
			}
			else if (this.PicturePreviewControl.Visible)
			{
				// The previewed cell is looked up by the remembered position; if it has been
				// cleared the key is left unhandled.
				CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[this.LastPicturePreviewColumn, this.LastPicturePreviewRow];
				if (descriptor == null) { return; }
				switch (e.KeyCode)
				{
					case Keys.Escape: { this.HidePreview(true); } break;
					case Keys.F2: { Clipboard.SetText(descriptor.FileName); TooltipUtil.Show(null, "The file name has been copied to the clipboard.", ToolTipIcon.Info); } break;
					case Keys.Left: { this.PreviewPreviousPicture(); } break;
					case Keys.Right: { this.PreviewNextPicture(); } break;
					// The cell is cleared before moving on, so PreviewNextPicture skips it; Ctrl
					// also asks to delete the file on disk first.
					case Keys.Delete:
						{
							if (e.Control) { this.DeleteFile(descriptor.FileName); }
							this.ClearCell(this.LastPicturePreviewColumn, this.LastPicturePreviewRow);
							this.PreviewNextPicture();
						} break;
					case Keys.Space: { this.PreviewCurrentNextPicture(); } break;
					case Keys.Return:
						{
							// The preview is redrawn only when the edit dialog was accepted.
							if (this.EditCell(descriptor)) { this.ShowPreview(descriptor, false); }
						} break;
					case Keys.F: { this.LinkPreviewedCellToFavorites(descriptor); } break;
					case Keys.K:
						{
							if (e.Control) { this.DeleteLinkPreviewedCellFromCurrent(descriptor); }
							else { this.LinkPreviewedCellToCurrent(descriptor); }
						} break;
					case Keys.R: { this.RenameInternalPicture(descriptor); this.ShowPreview(descriptor, false); } break;
					case Keys.S: { this.SaveMosaic(null); } break;
					case Keys.V: { FileUtil.RunFile(descriptor.FileName); } break;
				}
				// Marks every key as handled while the preview shows, so none reaches the focused
				// tree.
				e.Handled = true;
			}
			else
			{
				// Resetting ContextMenuDescriptor with (-1, -1) also refreshes which menu items
				// are enabled, and PerformClick does nothing on a disabled item, so the shortcuts
				// obey the same rules as the menu and cell-specific items stay off.
				this.HidePreview(true);
				this.EnableMosaicContextMenu(-1, -1);
				switch (e.KeyCode)
				{
					case Keys.Escape: { this.WindowState = FormWindowState.Minimized; } break;
					case Keys.Space: { this.PreviewCurrentNextPicture(); } break;
					// Shift+Return jumps the view back to the origin; plain Return edits the
					// selected filter.
					case Keys.Return: { if (e.Shift) { this.OffsetMosaicView(false, 0, 0); } else { this.EditSearchFilterTreeNode(true); } } break;
					case Keys.F1: { this.HelpMenuItem.PerformClick(); } break;
					case Keys.F3:
						{
							if (e.Control) { this.FindSearchFilterMenuItem.PerformClick(); } else { this.FindNextSearchFilterMenuItem.PerformClick(); }
						} break;
					case Keys.Insert:
						{
							if (e.Control) { this.AddChildSearchFilterMenuItem.PerformClick(); } else { this.AddSiblingSearchFilterMenuItem.PerformClick(); }
						} break;
					case Keys.Delete: { this.DeleteSearchFilterMenuItem.PerformClick(); } break;
					case Keys.A: { this.SaveMosaicAsMenuItem.PerformClick(); } break;
					case Keys.C: { this.ClipMosaicMenuItem.PerformClick(); } break;
					case Keys.E: { this.ExportMosaicMenuItem.PerformClick(); } break;
					case Keys.F: { this.GotoFavoritesSearchFilterMenuItem.PerformClick(); } break;
					case Keys.G: { this.EditMosaicSettingsMenuItem.PerformClick(); } break;
					case Keys.L: { this.LoadMosaicMenuItem.PerformClick(); } break;
					case Keys.P: { this.PasteFilesMenuItem.PerformClick(); } break;
					case Keys.S: { this.SaveMosaicMenuItem.PerformClick(); } break;
					case Keys.T: { this.GotoTemporarySearchFilterMenuItem.PerformClick(); } break;
					case Keys.V: { this.ViewPictureMenuItem.PerformClick(); } break;
					case Keys.X: { this.ExportPrintTextMenuItem.PerformClick(); } break;
				}
				// Runs after the first switch, for keys it does not handle: numeric-pad digits
				// shift the view by one column and/or row in the pad's direction, 0 and 5 reset
				// it, and Shift with an arrow key shifts it by one.
				switch (e.KeyCode)
				{
					case Keys.NumPad0: { this.OffsetMosaicView(false, 0, 0); } break;
					case Keys.NumPad1: { this.OffsetMosaicView(true, -1, 1); } break;
					case Keys.NumPad2: { this.OffsetMosaicView(true, 0, 1); } break;
					case Keys.NumPad3: { this.OffsetMosaicView(true, 1, 1); } break;
					case Keys.NumPad4: { this.OffsetMosaicView(true, -1, 0); } break;
					case Keys.NumPad5: { this.OffsetMosaicView(false, 0, 0); } break;
					case Keys.NumPad6: { this.OffsetMosaicView(true, 1, 0); } break;
					case Keys.NumPad7: { this.OffsetMosaicView(true, -1, -1); } break;
					case Keys.NumPad8: { this.OffsetMosaicView(true, 0, -1); } break;
					case Keys.NumPad9: { this.OffsetMosaicView(true, 1, -1); } break;
					case Keys.Down: { if (e.Shift) { this.OffsetMosaicView(true, 0, 1); } } break;
					case Keys.Left: { if (e.Shift) { this.OffsetMosaicView(true, -1, 0); } } break;
					case Keys.Right: { if (e.Shift) { this.OffsetMosaicView(true, 1, 0); } } break;
					case Keys.Up: { if (e.Shift) { this.OffsetMosaicView(true, 0, -1); } } break;
					// D1 to D4 select profiles 0 to 3; for example D3 minus D1 gives profile index
					// 2.
					case Keys.D1: { this.ChangeMosaicProfile((Int32)e.KeyCode - (Int32)Keys.D1); } break;
					case Keys.D2: { this.ChangeMosaicProfile((Int32)e.KeyCode - (Int32)Keys.D1); } break;
					case Keys.D3: { this.ChangeMosaicProfile((Int32)e.KeyCode - (Int32)Keys.D1); } break;
					case Keys.D4: { this.ChangeMosaicProfile((Int32)e.KeyCode - (Int32)Keys.D1); } break;
				}
			}
		}
		/// <summary>
		/// ResizeEnd also fires after a plain move, so the rebuild is skipped when the current
		/// bitmap already matches the panel's client size, as well as when hidden or minimized.
		/// </summary>
		private void MainForm_ResizeEnd(object sender, EventArgs e)
		{
			if (!this.Visible || this.WindowState == FormWindowState.Minimized || (this.MosaicControl.BackgroundImage != null && this.MosaicControl.BackgroundImage.Width == this.MosaicControl.ClientSize.Width && this.MosaicControl.BackgroundImage.Height == this.MosaicControl.ClientSize.Height)) { return; }
			this.LopBar.Reposition();
			this.SetupMosaic();
			this.LopBar.Reposition();
		}
		private void Mosaic_MouseDown(object sender, MouseEventArgs e)
		{
			// Focus goes back to the tree so keyboard shortcuts keep working after a click on the
			// mosaic.
			this.SearchFilterTreeView.Select();
			if (this.Drawing.InvalidGui(this.MosaicControl.ClientSize)) { return; }
			// Sets ContextMenuDescriptor from the click point before any branch below uses it.
			this.EnableMosaicContextMenu(e.X, e.Y);
			this.TooltipPanel.HideTooltip();
			this.HidePreview(true);
			if (e.Button == MouseButtons.Left && this.ContextMenuDescriptor != null)
			{
				// A double click edits the cell on its button up. A single click starts a drag of the
				// cell descriptor, which Mosaic_DragDrop reads back through ContextMenuDescriptor.
				if (e.Clicks > 1) { this.IsDoubleClickingCell = true; }
				else
				{
					// DoDragDrop runs the whole drag and returns after the drop, so the flag
					// covers exactly the drag; Mosaic_DragDrop runs inside this call and resets
					// ContextMenuDescriptor.
					this.IsDraggingCell = true;
					try { this.MosaicControl.DoDragDrop(this.ContextMenuDescriptor, DragDropEffects.Copy); }
					finally { this.IsDraggingCell = false; }
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Right click opens the menu for the cell just found; its items were enabled for
				// that cell above.
				this.MosaicContextMenu.Show(this.MosaicControl, new Point(e.X - MosaicContextMenuXOffset, e.Y));
			}
			else if (e.Button == MouseButtons.Middle && this.ContextMenuDescriptor != null)
			{
				// Middle click opens the enlarged preview of the cell.
				this.ShowPreview(this.ContextMenuDescriptor, true);
			}
		}
		/// <summary>
		/// Finishes a double click started in Mosaic_MouseDown by editing the cell through its menu
		/// item, so the item's enabled state applies.
		/// </summary>
		private void Mosaic_MouseUp(object sender, MouseEventArgs e)
		{
			if (!this.IsDoubleClickingCell) { return; }
			this.IsDoubleClickingCell = false;
			this.EditCellMenuItem.PerformClick();
		}
		/// <summary>
		/// Keeps ContextMenuDescriptor and the tooltip following the pointer, except during a drag.
		/// </summary>
		private void Mosaic_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.IsDraggingCell || this.Drawing.InvalidGui(this.MosaicControl.ClientSize)) { return; }
			this.EnableMosaicContextMenu(e.X, e.Y);
			this.ShowMosaicCellTooltip(e.X, e.Y);
		}
		/// <summary>
		/// Decides the drop effect for each kind of data: two or more picture files may drop
		/// anywhere, since they fill empty positions; one picture file or a dragged cell may land
		/// on any cell; a search filter node may only land on an existing cell. Anything else
		/// leaves the effect at None.
		/// </summary>
		private void Mosaic_DragOver(object sender, DragEventArgs e)
		{
			if (this.Drawing.InvalidGui(this.MosaicControl.ClientSize)) { return; }
			try
			{
				e.Effect = DragDropEffects.None;
				Boolean isCellDescriptor = false;
				Boolean isOverride = false;
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					String[] fileNames = e.Data.GetData(DataFormats.FileDrop) as String[];
					// A file drop without names raises an error, which the catch below shows to
					// the user.
					if (fileNames == null || fileNames.Length == 0) { throw new ApplicationException("There is no picture file to drop."); }
					Int32 qty = 0;
					foreach (String fileName in fileNames) { if (GraphicUtil.IsPictureFile(fileName)) { ++qty; } }
					if (qty <= 0) { return; }
					// Several picture files are accepted without a target cell, since
					// PasteFileNames places them itself.
					if (qty >= 2) { e.Effect = DragDropEffects.Copy; return; }
					isOverride = true;
				}
				else if (e.Data.GetDataPresent(typeof(CellDescriptor)))
				{
					isCellDescriptor = true;
					isOverride = true;
				}
				else if (!e.Data.GetDataPresent(typeof(TreeNode))) { return; } //Drop a search filter
				// Drag events give screen coordinates, so they are converted to the panel's client
				// coordinates before the cell lookup.
				Point point = this.MosaicControl.PointToClient(new Point(e.X, e.Y));
				Int32 column, row;
				if (point.X >= 0 && point.Y >= 0 && this.FindCell(point.X, point.Y, out column, out row))
				{
					// For a search filter drop, the target position must already hold a cell to
					// link to.
					if (!isOverride && this.MosaicSettings.CellDescriptors[column, row] == null) { return; } //Do not override existing cell
					// Dropping a cell back where it started is refused.
					if (isCellDescriptor && this.ContextMenuDescriptor != null && column == this.ContextMenuDescriptor.Column && row == this.ContextMenuDescriptor.Row) { return; } //Drag onto same location
					e.Effect = DragDropEffects.Copy;
				}
			}
			catch (Exception exception)
			{
				ExceptionManager.Show(null, exception);
			}
		}
		/// <summary>
		/// Carries out the drop that Mosaic_DragOver allowed, catching and showing any error.
		/// </summary>
		private void Mosaic_DragDrop(object sender, DragEventArgs e)
		{
			if (this.Drawing.InvalidGui(this.MosaicControl.ClientSize)) { return; }
			try
			{
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					String[] fileNames = e.Data.GetData(DataFormats.FileDrop) as String[];
					// A single file is placed at the drop point; more files, or a null list, go to
					// PasteFileNames, which fills empty visible positions and ignores null.
					if (fileNames != null && fileNames.Length == 1) { this.DropFileName(fileNames[0], e.X, e.Y); }
					else { this.PasteFileNames(fileNames); }
				}
				else if (e.Data.GetDataPresent(typeof(CellDescriptor)))
				{
					// A non-null ContextMenuDescriptor means the drag started on this mosaic in
					// Mosaic_MouseDown; otherwise the descriptor in the data is placed as a new
					// cell or donates its file name.
					if (this.ContextMenuDescriptor != null)
					{
						// No modifier moves the cell, Shift swaps the two cells, Shift+Ctrl swaps
						// only their file names, Alt copies the cell's text and opens the editor,
						// Ctrl+Alt does the same including linked filters. Any other combination
						// does nothing.
						Int32 keyState = SearchFilterTreeView.GetDropKeyState(e);
						if (keyState == 0) { this.MoveCellTo(e.X, e.Y); }
						else if (keyState == SearchFilterTreeView.MK_SHIFT) { this.ExchangeCells(e.X, e.Y, false); }
						else if (keyState == (SearchFilterTreeView.MK_SHIFT | SearchFilterTreeView.MK_CONTROL)) { this.ExchangeCells(e.X, e.Y, true); }
						else if (keyState == SearchFilterTreeView.MK_ALT) { this.CopyCellText(e.X, e.Y, false, true); }
						else if (keyState == (SearchFilterTreeView.MK_CONTROL | SearchFilterTreeView.MK_ALT)) { this.CopyCellText(e.X, e.Y, true, true); }
					}
					else
					{
						CellDescriptor descriptor = e.Data.GetData(typeof(CellDescriptor)) as CellDescriptor;
						if (descriptor != null) { this.DropCellDescriptor(descriptor, e.X, e.Y); }
					}
				}
				else if (e.Data.GetDataPresent(typeof(TreeNode)))
				{
					//Cell override with drop search filter
					Point point = this.MosaicControl.PointToClient(new Point(e.X, e.Y));
					Int32 column, row;
					if (point.X >= 0 && point.Y >= 0 && this.FindCell(point.X, point.Y, out column, out row))
					{
						// The dragged tree node is linked to the cell at the drop point.
						TreeNode treeNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
						CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
						this.LinkSearchFilter(descriptor, treeNode);
					}
				}
				// Cleared after every drop so a later drop does not mistake a stale cell for its
				// source.
				this.ContextMenuDescriptor = null;
			}
			catch (Exception exception)
			{
				ExceptionManager.Show(null, exception);
			}
		}
		/// <summary>
		/// Any click on the preview closes it, while moving only closes it past PreviewHideLag.
		/// </summary>
		private void PicturePreview_MouseDown(object sender, MouseEventArgs e)
		{
			this.HidePreview(true);
		}
		private void PicturePreview_MouseMove(object sender, MouseEventArgs e)
		{
			this.HidePreview(false);
		}

		private void EditCellMenuItem_Click(object sender, EventArgs e)
		{
			this.EditCell(this.ContextMenuDescriptor);
		}
		private void FocusLinkedSearchFilterMenuItem_Click(object sender, EventArgs e)
		{
			// Only the first linked filter is focused; selecting it also triggers the tree's
			// selection handler.
			if (this.ContextMenuDescriptor.LinkedSearchFilters.Count <= 0) { return; }
			String linkedSearchFilterId = this.ContextMenuDescriptor.LinkedSearchFilters[0];
			TreeNode treeNode = this.SearchFilterTreeView.FindNodeById(linkedSearchFilterId);
			this.SearchFilterTreeView.SelectedNode = treeNode;
		}
		private void DeleteLinkedSearchFiltersMenuItem_Click(object sender, EventArgs e)
		{
			String linkedSearchFilters;
			this.DeleteLinkedSearchFilters(this.ContextMenuDescriptor, out linkedSearchFilters);
		}
		private void ClearCellMenuItem_Click(object sender, EventArgs e)
		{
			this.ClearCell(this.ContextMenuDescriptor.Column, this.ContextMenuDescriptor.Row);
		}
		private void ExportCellMenuItem_Click(object sender, EventArgs e)
		{
			this.ExportCell(this.ContextMenuDescriptor.Column, this.ContextMenuDescriptor.Row);
		}
		private void RenamePictureFileMenuItem_Click(object sender, EventArgs e)
		{
			this.RenamePictureFile();
		}
		private void RenameInternalPictureMenuItem_Click(object sender, EventArgs e)
		{
			this.RenameInternalPicture(this.ContextMenuDescriptor);
		}
		private void ReloadPictureMenuItem_Click(object sender, EventArgs e)
		{
			// Drops the cached bitmap so DrawCell loads the picture from the file again.
			Program.CachedPictures.Delete(this.ContextMenuDescriptor.FileName);
			this.DrawCell(this.ContextMenuDescriptor.Column, this.ContextMenuDescriptor.Row);
		}
		private void ViewPictureMenuItem_Click(object sender, EventArgs e)
		{
			FileUtil.RunFile(this.ContextMenuDescriptor.FileName);
		}
		private void ExplorePictureMenuItem_Click(object sender, EventArgs e)
		{
			FileUtil.ExploreFile(this.ContextMenuDescriptor.FileName, false);
		}
		private void ClipMosaicMenuItem_Click(object sender, EventArgs e)
		{
			// Copies the rendered grid bitmap, not the source pictures.
			Clipboard.SetImage(this.MosaicControl.BackgroundImage);
		}
		private void PasteFilesMenuItem_Click(object sender, EventArgs e)
		{
			this.PasteFileNamesFromClipboard();
		}
		private void ClearAllCellsMenuItem_Click(object sender, EventArgs e)
		{
			// Clears every descriptor, visible or not, after confirmation, and rebuilds the grid.
			if (MessageBox.Show(this, "Do you want to clear all cells?", "Clear cells", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }
			this.MosaicSettings.IsModified = true;
			this.MosaicSettings.CellDescriptors.Clear();
			this.SetupMosaic();
		}
		private void ClipPictureFilesMenuItem_Click(object sender, EventArgs e)
		{
			StringBuilder output = new StringBuilder();
			// Goes over the visible grid positions, from the view offset on.
			for (Int32 row = this.RowViewOffset; row < this.MosaicSettings.MosaicRows + this.RowViewOffset; ++row)
			{
				for (Int32 column = this.ColumnViewOffset; column < this.MosaicSettings.MosaicColumns + this.ColumnViewOffset; ++column)
				{
					CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
					if (descriptor != null && descriptor.FileName.HasText()) { output.AppendLine(descriptor.FileName); }
				}
			}
			Clipboard.SetText(output.ToString());
			TooltipUtil.Show(null, "The file names of the visible pictures have been copied to the clipboard.", ToolTipIcon.Info);
		}
		/// <summary>
		/// Keeps each file name but points it at the chosen folder, for every cell in the mosaic
		/// and not only the visible ones; for example "pics\a.jpg" with folder "new" becomes
		/// "new\a.jpg". No file is checked or moved.
		/// </summary>
		private void ReplacePicturePathsMenuItem_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				if (this.MosaicSettings.FileName.HasText()) { dialog.SelectedPath = Path.GetDirectoryName(this.MosaicSettings.FileName); }
				dialog.Description = "Replace picture paths.";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.MosaicSettings.IsModified = true;
					String path = dialog.SelectedPath;
					foreach (CellDescriptor descriptor in this.MosaicSettings.CellDescriptors)
					{
						if (descriptor != null && descriptor.FileName.HasText()) { descriptor.FileName = Path.Combine(path, Path.GetFileName(descriptor.FileName)); }
					}
					this.SetupMosaic();
					TooltipUtil.Show(null, "The new path of the file names of the mosaic's pictures has been set.", ToolTipIcon.Info);
				}
			}
		}
		/// <summary>
		/// Copies every cell's picture into the chosen folder, overwriting same-named files, and
		/// repoints the cell at the copy. A file already in that folder (compared ignoring case) or
		/// a missing source is not copied, but the cell is still repointed.
		/// </summary>
		private void CopyPictureFilesMenuItem_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				if (this.MosaicSettings.FileName.HasText()) { dialog.SelectedPath = Path.GetDirectoryName(this.MosaicSettings.FileName); }
				dialog.Description = "Copy picture files.";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					String path = dialog.SelectedPath;
					DialogResult reply = MessageBox.Show(this, "Are you sure you want to copy the picture files (and use the copies for the mosaic)? Files with the same names from the destination directory will be overridden.\n\nMissing files will be ignored.", "Copy picture files", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (reply != DialogResult.Yes) { return; }
					this.MosaicSettings.IsModified = true;
					foreach (CellDescriptor descriptor in this.MosaicSettings.CellDescriptors)
					{
						if (descriptor != null && descriptor.FileName.HasText())
						{
							String newFileName = Path.Combine(path, Path.GetFileName(descriptor.FileName));
							if (String.Compare(descriptor.FileName, newFileName, true) != 0 && File.Exists(descriptor.FileName)) { File.Copy(descriptor.FileName, newFileName, true); }
							descriptor.FileName = newFileName;
						}
					}
					this.SetupMosaic();
					TooltipUtil.Show(null, "The picture files of the mosaic have been copied.", ToolTipIcon.Info);
				}
			}
		}
		/// <summary>
		/// Scans positions from the origin up to MosaicColumns by MosaicRows, regardless of the
		/// view offset, and removes cells whose search status is a non-faded match.
		/// </summary>
		private void ClearCellsForMatchingMenuItem_Click(object sender, EventArgs e)
		{
			DialogResult reply = MessageBox.Show(this, "Are you sure you want to clear all the MATCHING cells?", "Clear cells", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (reply != DialogResult.Yes) { return; }
			this.MosaicSettings.IsModified = true;
			for (Int32 row = 0; row < this.MosaicSettings.MosaicRows; ++row)
			{
				for (Int32 column = 0; column < this.MosaicSettings.MosaicColumns; ++column)
				{
					CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
					if (descriptor != null && descriptor.HasNonFadedFilterMatch) { this.MosaicSettings.CellDescriptors[column, row] = null; }
				}
			}
			this.SetupMosaic();
			TooltipUtil.Show(null, "The MATCHING cells have been cleared.", ToolTipIcon.Info);
		}
		/// <summary>
		/// Gives every matching cell in the mosaic the one chosen file, then evicts that file from
		/// the picture cache so it is loaded fresh when the grid is rebuilt.
		/// </summary>
		private void ReplacePicturesForMatchingMenuItem_Click(object sender, EventArgs e)
		{
			DialogResult reply = MessageBox.Show(this, "Are you sure you want to replace the picture files from all the MATCHING cells?", "Replace picture files", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (reply != DialogResult.Yes) { return; }
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.CheckFileExists = true;
				dialog.Filter = "Pictures|" + GraphicUtil.GetPictureFileExtFilter();
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.MosaicSettings.IsModified = true;
					foreach (CellDescriptor descriptor in this.MosaicSettings.CellDescriptors)
					{
						if (descriptor != null && descriptor.HasNonFadedFilterMatch) { descriptor.FileName = dialog.FileName; }
					}
					Program.CachedPictures.Delete(dialog.FileName);
					this.SetupMosaic();
					TooltipUtil.Show(null, "The picture files of the MATCHING cells have been replaced.", ToolTipIcon.Info);
				}
			}
		}
		/// <summary>
		/// Copies each matching cell, in reading order from the origin, in the tooltip format with
		/// the full comment; cells with no text and no linked filters are skipped. Each section is
		/// trimmed at the end and followed by the separator.
		/// </summary>
		private void ClipFullInformationForMatchingMenuItem_Click(object sender, EventArgs e)
		{
			StringBuilder output = new StringBuilder();
			output.Append(MainForm.CopyInformationSeparatorTemplate.TrimStart());
			for (Int32 row = 0; row < this.MosaicSettings.MosaicRows; ++row)
			{
				for (Int32 column = 0; column < this.MosaicSettings.MosaicColumns; ++column)
				{
					CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
					if (descriptor == null || !descriptor.HasNonFadedFilterMatch) { continue; }
					String linkedSearchFilters = this.SearchFilterTreeView.GetLinkedSearchFilters(descriptor, true);
					if (descriptor.Attributes.HasText() || descriptor.Scenarios.HasText() || descriptor.Numerics.HasText() || descriptor.Faction.HasText() || descriptor.Directive.HasText() || descriptor.Lore.HasText() || descriptor.Identifier.HasText() || descriptor.Comment.HasText() || linkedSearchFilters.HasText())
					{
						String section = String.Format(MainForm.MosaicTooltipTemplate,
							(descriptor.Row + 1), (descriptor.Column + 1), Path.GetFileNameWithoutExtension(descriptor.FileName), descriptor.Attributes, descriptor.Scenarios, descriptor.Numerics, descriptor.Faction, descriptor.Directive, descriptor.Lore, descriptor.Identifier, descriptor.Comment, linkedSearchFilters);
						output.Append(section.TrimEnd());
						output.Append(MainForm.CopyInformationSeparatorTemplate);
					}
				}
			}
			Clipboard.SetText(output.ToString());
			TooltipUtil.Show(null, "The information of the MATCHING cells has been copied to the clipboard.", ToolTipIcon.Info);
		}
		/// <summary>
		/// Like the full copy, but only cells with any of attributes, scenarios, numerics, faction
		/// or directive are included, in the shorter summary format.
		/// </summary>
		private void ClipSummaryInformationForMatchingMenuItem_Click(object sender, EventArgs e)
		{
			StringBuilder output = new StringBuilder();
			output.Append(MainForm.CopyInformationSeparatorTemplate.TrimStart());
			for (Int32 row = 0; row < this.MosaicSettings.MosaicRows; ++row)
			{
				for (Int32 column = 0; column < this.MosaicSettings.MosaicColumns; ++column)
				{
					CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
					if (descriptor == null || !descriptor.HasNonFadedFilterMatch) { continue; }
					String linkedSearchFilters = this.SearchFilterTreeView.GetLinkedSearchFilters(descriptor, true);
					if (descriptor.Attributes.HasText() || descriptor.Scenarios.HasText() || descriptor.Numerics.HasText() || descriptor.Faction.HasText() || descriptor.Directive.HasText())
					{
						String section = String.Format(MainForm.CopySummaryInformationForMatchingTemplate,
							(descriptor.Row + 1), (descriptor.Column + 1), descriptor.Attributes, descriptor.Scenarios, descriptor.Numerics, descriptor.Faction, descriptor.Directive);
						output.Append(section.TrimEnd());
						output.Append(MainForm.CopyInformationSeparatorTemplate);
					}
				}
			}
			Clipboard.SetText(output.ToString());
			TooltipUtil.Show(null, "The information of the MATCHING cells have been copied to the clipboard.", ToolTipIcon.Info);
		}
		/// <summary>
		/// Copies directive and lore of every matching cell that has a directive, each block
		/// followed by the separator.
		/// </summary>
		private void ClipDirectivesAndLoreForMatchingMenuItem_Click(object sender, EventArgs e)
		{
			StringBuilder output = new StringBuilder();
			output.Append(MainForm.CopyInformationSeparatorTemplate.TrimStart());
			for (Int32 row = 0; row < this.MosaicSettings.MosaicRows; ++row)
			{
				for (Int32 column = 0; column < this.MosaicSettings.MosaicColumns; ++column)
				{
					CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
					if (descriptor == null || !descriptor.HasNonFadedFilterMatch || !descriptor.Directive.HasText()) { continue; }
					output.Append(String.Format(MainForm.CopyDirectivesAndLoreForMatchingTemplate,
						(descriptor.Row + 1), (descriptor.Column + 1), descriptor.Directive, descriptor.Lore));
					output.Append(MainForm.CopyInformationSeparatorTemplate);
				}
			}
			Clipboard.SetText(output.ToString());
			TooltipUtil.Show(null, "The directives and lore of the MATCHING cells have been copied to the clipboard.", ToolTipIcon.Info);
		}
		/// <summary>
		/// One line per matching cell with a directive, with no separators.
		/// </summary>
		private void ClipDirectivesForMatchingMenuItem_Click(object sender, EventArgs e)
		{
			StringBuilder output = new StringBuilder();
			for (Int32 row = 0; row < this.MosaicSettings.MosaicRows; ++row)
			{
				for (Int32 column = 0; column < this.MosaicSettings.MosaicColumns; ++column)
				{
					CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
					if (descriptor == null || !descriptor.HasNonFadedFilterMatch || !descriptor.Directive.HasText()) { continue; }
					output.Append(String.Format(MainForm.CopyDirectivesForMatchingTemplate,
						(descriptor.Row + 1), (descriptor.Column + 1), descriptor.Directive));
				}
			}
			Clipboard.SetText(output.ToString());
			TooltipUtil.Show(null, "The directives of the MATCHING cells have been copied to the clipboard.", ToolTipIcon.Info);
		}
		/// <summary>
		/// The form edits a clone, so Cancel leaves the current settings untouched; on OK the clone
		/// replaces them through the property, which rebuilds Drawing, and a full grid rebuild
		/// happens only when the edited settings ask for it.
		/// </summary>
		private void EditMosaicSettingsMenuItem_Click(object sender, EventArgs e)
		{
			using (SettingsForm form = new SettingsForm(MainForm.MosaicSettingsFormWidth, MainForm.MosaicSettingsFormHeight, true, this.MosaicSettings.Clone()))
			{
				this.MosaicSettings.SetupColors(form);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					this.MosaicSettings = (MosaicSettings)form.Settings;
					this.ApplyMosaicSettings();
					if (this.MosaicSettings.IsModified) { this.SetMosaicInfo(); }
					if (this.MosaicSettings.ResetMosaic) { this.SetupMosaic(); }
				}
			}
		}
		private void SaveMosaicMenuItem_Click(object sender, EventArgs e)
		{
			this.SaveMosaic(null);
		}
		private void SaveMosaicAsMenuItem_Click(object sender, EventArgs e)
		{
			// Offers the mosaic's folder and asks before overwriting; SaveMosaic does the writing.
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				if (this.MosaicSettings.FileName.HasText()) { dialog.InitialDirectory = Path.GetDirectoryName(this.MosaicSettings.FileName); }
				dialog.OverwritePrompt = true;
				dialog.Filter = MosaicSettings.FileNameFilter;
				dialog.DefaultExt = MosaicSettings.FileNameExt;
				if (dialog.ShowDialog(this) == DialogResult.OK) { this.SaveMosaic(dialog.FileName); }
			}
		}
		/// <summary>
		/// Lets the user save or cancel unsaved changes before another mosaic replaces the current
		/// one.
		/// </summary>
		private void LoadMosaicMenuItem_Click(object sender, EventArgs e)
		{
			if (!this.CheckModifiedMosaic()) { return; }
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (this.MosaicSettings.FileName.HasText()) { dialog.InitialDirectory = Path.GetDirectoryName(this.MosaicSettings.FileName); }
				dialog.CheckFileExists = true;
				dialog.Filter = MosaicSettings.FileNameFilter;
				dialog.DefaultExt = MosaicSettings.FileNameExt;
				if (dialog.ShowDialog(this) == DialogResult.OK) { this.LoadMosaic(dialog.FileName); }
			}
		}
		/// <summary>
		/// Picks another mosaic file whose picture file names are copied onto this mosaic by
		/// CopyFileNamesFromMosaic.
		/// </summary>
		private void CopyPictureFileNamesMenuItem_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (this.MosaicSettings.FileName.HasText()) { dialog.InitialDirectory = Path.GetDirectoryName(this.MosaicSettings.FileName); }
				dialog.CheckFileExists = true;
				dialog.Filter = MosaicSettings.FileNameFilter;
				dialog.DefaultExt = MosaicSettings.FileNameExt;
				if (dialog.ShowDialog(this) == DialogResult.OK) { this.CopyFileNamesFromMosaic(dialog.FileName); }
			}
		}
		private void ExportMosaicMenuItem_Click(object sender, EventArgs e)
		{
			this.ExportMosaic(ExportMosaicMode.Full);
		}
		private void ExportPrintTextMenuItem_Click(object sender, EventArgs e)
		{
			this.ExportMosaic(ExportMosaicMode.PrintText);
		}
		/// <summary>
		/// CheckOnClick has already flipped Checked when Click is raised, so the new state is
		/// stored and the grid redrawn with it.
		/// </summary>
		private void ShowFrameMenuItem_Click(object sender, EventArgs e)
		{
			this.MosaicSettings.IsModified = true;
			this.MosaicSettings.ShowCellFrame = this.ShowFrameMenuItem.Checked;
			this.SetupMosaic();
		}
		private void ShowTextBoxesMenuItem_Click(object sender, EventArgs e)
		{
			this.MosaicSettings.IsModified = true;
			this.MosaicSettings.ShowTextBoxes = this.ShowTextBoxesMenuItem.Checked;
			this.SetupMosaic();
		}
		private void AboutMenuItem_Click(object sender, EventArgs e)
		{
			// The about box reads the release text from a static property, so it is set before the
			// form is created.
			AboutForm.ReleaseDate = ReleaseDate;
			using (AboutForm form = new AboutForm())
			{
				this.MosaicSettings.SetupColors(form);
				form.ShowDialog(this);
			}
		}
		private void HelpMenuItem_Click(object sender, EventArgs e)
		{
			using (HelpForm form = new HelpForm())
			{
				this.MosaicSettings.SetupColors(form);
				form.ShowDialog(this);
			}
		}
		private void MainSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// The splitter width is saved with the mosaic, and the grid is rebuilt only when it
			// changed. Mono raises this before it lays out the panels, while they have no width.
			if (this.MainSplitContainer.Panel1.Width > 0 && this.MosaicSettings.SearchFilterTreeWidth != this.MainSplitContainer.Panel1.Width)
			{
				this.MosaicSettings.SearchFilterTreeWidth = this.MainSplitContainer.Panel1.Width;
				this.SetupMosaic();
			}
			this.SearchFilterTreeView.Select();
		}
		/// <summary>
		/// Every user selection in the tree re-filters and redraws the whole grid, unless a code
		/// path has set IgnoreSearchFilterTreeFocus.
		/// </summary>
		private void SearchFilterTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (this.IgnoreSearchFilterTreeFocus) { return; }
			this.SetupMosaic();
			this.EnableSearchFilterContextMenu();
		}
		/// <summary>
		/// Builds the hover text for a filter node from its filter text, the two flags as yes or
		/// no, and its comment, titled with the filter name.
		/// </summary>
		private TooltipInfo SearchFilterTreeView_TooltipInfo(Object senderArg, TooltipInfoEventArgs paramsArg)
		{
			SearchFilter searchFilter = paramsArg.SearchFilter;
			String tooltip = String.Format(MainForm.SearchFilterTooltipTemplate, searchFilter.Filters, searchFilter.AddParentFilter ? "yes" : "no", searchFilter.DistinguishCellsLinkedToOther ? "yes" : "no", searchFilter.Comment);
			return new TooltipInfo(searchFilter.Name, tooltip);
		}
		private void SearchFilterTreeView_DoubleClick(object sender, EventArgs e)
		{
			this.EditSearchFilterTreeNode(true);
		}
		/// <summary>
		/// Moves a dragged filter node: with Control it becomes the last child of the drop node,
		/// otherwise it takes the drop node's index among the drop node's siblings. The index is
		/// read before the removal, rebuilds are suppressed while the tree changes, and the finally
		/// block rebuilds once.
		/// </summary>
		private void SearchFilterTreeView_MoveNode(Object senderArg, MoveNodeEventArgs eventParamsArg)
		{
			if (eventParamsArg.DraggedNode == null || eventParamsArg.DropNode == null) { return; }
			try
			{
				this.MosaicSettings.IsModified = true;
				this.IgnoreSearchFilterTreeFocus = true;
				this.SearchFilterTreeView.BeginUpdate();
				TreeNode draggedNodeParent = eventParamsArg.DraggedNode.Parent;
				TreeNodeCollection draggedNodeCollection = draggedNodeParent == null ? this.SearchFilterTreeView.Nodes : draggedNodeParent.Nodes;
				TreeNode dropNodeParent = eventParamsArg.DropNode.Parent;
				TreeNodeCollection dropNodeCollection = dropNodeParent == null ? this.SearchFilterTreeView.Nodes : dropNodeParent.Nodes;
				Int32 dropIndex = eventParamsArg.DropNode.Index;
				draggedNodeCollection.Remove(eventParamsArg.DraggedNode);
				if (eventParamsArg.IsControlKey) { eventParamsArg.DropNode.Nodes.Add(eventParamsArg.DraggedNode); }
				else { dropNodeCollection.Insert(dropIndex, eventParamsArg.DraggedNode); }
				this.SearchFilterTreeView.SelectedNode = eventParamsArg.DraggedNode;
			}
			finally
			{
				this.SearchFilterTreeView.EndUpdate();
				this.IgnoreSearchFilterTreeFocus = false;
				this.SetupMosaic();
			}
		}
		/// <summary>
		/// Dropping a cell on a filter node selects that node and links the filter to the cell.
		/// </summary>
		private void SearchFilterTreeView_DroppedCellDescriptor(Object senderArg, DroppedCellDescriptorEventArgs eventParamsArg)
		{
			this.SearchFilterTreeView.SelectedNode = eventParamsArg.DropNode;
			this.LinkSearchFilter(eventParamsArg.DraggedDescriptor, eventParamsArg.DropNode);
		}
		/// <summary>
		/// Inserts a new filter right after the selected node among its siblings, or at the top of
		/// the roots when nothing is selected (index -1 + 1). If its edit dialog is cancelled it is
		/// deleted silently and the earlier node refocused; the grid is rebuilt only when the
		/// selection ends up changed.
		/// </summary>
		private void AddSiblingSearchFilterMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode selectedNode = this.SearchFilterTreeView.SelectedNode;
			try
			{
				this.IgnoreSearchFilterTreeFocus = true;
				SearchFilter searchFilter = new SearchFilter();
				TreeNode treeNode = new TreeNode(SearchFilter.NewSearchFilterName);
				treeNode.Tag = searchFilter;
				TreeNode parentNode = selectedNode == null ? null : selectedNode.Parent;
				TreeNodeCollection treeNodeCollection = parentNode == null ? this.SearchFilterTreeView.Nodes : parentNode.Nodes;
				Int32 selectedIndex = selectedNode == null ? -1 : selectedNode.Index;
				treeNodeCollection.Insert(selectedIndex + 1, treeNode);
				this.SearchFilterTreeView.SelectedNode = treeNode;
				if (!this.EditSearchFilterTreeNode(true)) { this.DeleteSearchFilter(treeNode, selectedNode, true); }
			}
			finally
			{
				this.IgnoreSearchFilterTreeFocus = false;
				if (!Object.ReferenceEquals(selectedNode, this.SearchFilterTreeView.SelectedNode)) { this.SetupMosaic(); }
				this.EnableSearchFilterContextMenu();
			}
		}
		/// <summary>
		/// Same as adding a sibling, but the new filter becomes the last child of the selected
		/// node, and nothing happens without a selection.
		/// </summary>
		private void AddChildSearchFilterMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode selectedNode = this.SearchFilterTreeView.SelectedNode;
			if (selectedNode == null) { return; }
			try
			{
				this.IgnoreSearchFilterTreeFocus = true;
				SearchFilter searchFilter = new SearchFilter();
				TreeNode treeNode = new TreeNode(SearchFilter.NewSearchFilterName);
				treeNode.Tag = searchFilter;
				selectedNode.Nodes.Add(treeNode);
				this.SearchFilterTreeView.SelectedNode = treeNode;
				if (!this.EditSearchFilterTreeNode(true)) { this.DeleteSearchFilter(treeNode, selectedNode, true); }
			}
			finally
			{
				this.IgnoreSearchFilterTreeFocus = false;
				if (!Object.ReferenceEquals(selectedNode, this.SearchFilterTreeView.SelectedNode)) { this.SetupMosaic(); }
				this.EnableSearchFilterContextMenu();
			}
		}
		private void DeleteSearchFilterMenuItem_Click(object sender, EventArgs e)
		{
			this.DeleteSearchFilter(null, null, false);
		}
		private void EditSearchFilterMenuItem_Click(object sender, EventArgs e)
		{
			this.EditSearchFilterTreeNode(true);
		}
		/// <summary>
		/// Copies all filter names depth-first, indented by tree level.
		/// </summary>
		private void ClipSearchFiltersMenuItem_Click(object sender, EventArgs e)
		{
			StringBuilder output = new StringBuilder();
			this.CollectSearchFilters(this.SearchFilterTreeView.Nodes, output);
			Clipboard.SetText(output.ToString());
			TooltipUtil.Show(null, "The search filters have been copied to the clipboard.", ToolTipIcon.Info);
		}
		private void FindSearchFilterMenuItem_Click(object sender, EventArgs e)
		{
			using (TextBoxForm form = new TextBoxForm("Find search filter", this.FindSearchFilterName))
			{
				this.MosaicSettings.SetupColors(form);
				if (form.ShowDialog(this) == DialogResult.OK) { this.FindSearchFilter(form.TypedText); }
			}
		}
		/// <summary>
		/// With no earlier search text, opens the Find dialog instead.
		/// </summary>
		private void FindNextSearchFilterMenuItem_Click(object sender, EventArgs e)
		{
			if (this.FindSearchFilterName.IsEmpty()) { this.FindSearchFilterMenuItem.PerformClick(); return; }
			this.FindSearchFilter(null);
		}
		/// <summary>
		/// Both shortcuts find or create a root filter with a fixed name and open its editor;
		/// Favorites is created with a filter text of its own.
		/// </summary>
		private void GotoTemporarySearchFilterMenuItem_Click(object sender, EventArgs e)
		{
			this.AddEditNamedSearchFilter(SearchFilter.TemporarySearchFilterName, null, true);
		}
		private void GotoFavoritesSearchFilterMenuItem_Click(object sender, EventArgs e)
		{
			this.AddEditNamedSearchFilter(SearchFilter.FavoritesSearchFilterName, SearchFilter.FilterToAvoidMatching, true);
		}

		/// <summary>
		/// Caps the progress count at the number of visible cells; for example a 5 by 4 grid with
		/// 35 cells shows progress out of 20.
		/// </summary>
		private void LopBegin(Int32 actualItemsCountArg, Boolean forceShowArg)
		{
			Int32 itemsCount = Math.Min(this.MosaicSettings.MosaicColumns * this.MosaicSettings.MosaicRows, actualItemsCountArg);
			this.LopBar.Begin(itemsCount, forceShowArg);
		}
		/// <summary>
		/// The aspect ratio comes from the rectangle of cell (0, 0), for example 200 by 300 pixels
		/// gives 0.67. GetCellRect reads the background bitmap's size, so this needs a built
		/// mosaic.
		/// </summary>
		private void SetMosaicInfo()
		{
			Rectangle rectangle = this.GetCellRect(0, 0);
			Double aspectRatio = ((Double)rectangle.Width) / rectangle.Height;
			this.Text = String.Format(MosaicInfoTemplate,
				AssemblyUtil.Title, Path.GetFileNameWithoutExtension(this.MosaicSettings.FileName), this.MosaicSettings.IsModified ? "*" : "",
				this.MosaicSettings.CellDescriptors.Count, this.MosaicSettings.ProfileIndex + 1, this.MosaicSettings.MosaicRows, this.MosaicSettings.MosaicColumns, aspectRatio, this.RowViewOffset, this.ColumnViewOffset, this.SearchFilterTreeView.GetSelectedNodeNamePath());
		}
		/// <summary>
		/// Pushes splitter position, colors, menu check states and progress bar look from the
		/// settings into the controls; it does not redraw the grid.
		/// </summary>
		private void ApplyMosaicSettings()
		{
			this.MainSplitContainer.SplitterDistance = this.MosaicSettings.SearchFilterTreeWidth;
			this.MosaicSettings.SetupColors(this);
			this.ShowFrameMenuItem.Checked = this.MosaicSettings.ShowCellFrame;
			this.ShowTextBoxesMenuItem.Checked = this.MosaicSettings.ShowTextBoxes;
			this.LopBar.HideBackground = this.MosaicSettings.LopHideBackground;
			this.LopBar.BackColor = this.MosaicSettings.LopBackColor.Color;
			this.LopBar.CompletedColor = this.MosaicSettings.LopCompletedColor.Color;
			this.LopBar.RemainingColor = this.MosaicSettings.LopRemainingColor.Color;
			this.SearchFilterTreeView.BackColor = this.MosaicSettings.GeneralBackColor.Color;
			this.SearchFilterTreeView.ForeColor = this.MosaicSettings.GeneralFontColor.Color;
			this.SearchFilterTreeView.LineColor = this.MosaicSettings.SearchFilterLineColor.Color;
			this.SearchFilterTreeView.FocusColor = this.MosaicSettings.SearchFilterFocusColor.Color;
			this.SearchFilterTreeView.FullWidthFocus = this.MosaicSettings.SearchFilterFullWidthFocus;
		}
		/// <summary>
		/// With no name given and no current file, the Save As item is used; its enabled state is
		/// refreshed first because PerformClick ignores a disabled item, and its handler calls back
		/// here with the chosen name. Otherwise the tree is stored into the settings before they
		/// are written, and the title is refreshed.
		/// </summary>
		private void SaveMosaic(String fileNameArg)
		{
			if (fileNameArg.IsEmpty() && this.MosaicSettings.FileName.IsEmpty())
			{
				this.EnableMosaicContextMenu(-1, -1);
				this.SaveMosaicAsMenuItem.PerformClick();
			}
			else
			{
				this.MosaicSettings.SearchFilters = StoredSearchFilterCollection.BuildFromTree(this.SearchFilterTreeView.Nodes);
				this.MosaicSettings.Save(fileNameArg);
				this.SetMosaicInfo();
			}
		}
		/// <summary>
		/// Returns false only when the user cancels; Yes saves and No discards, and both return
		/// true.
		/// </summary>
		private Boolean CheckModifiedMosaic()
		{
			this.EnableMosaicContextMenu(-1, -1);
			if (this.MosaicSettings.IsModified && this.SaveMosaicAsMenuItem.Enabled)
			{
				DialogResult reply = MessageBox.Show(this, "The current mosaic has been modified. Do you want to save it?", "Save mosaic", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (reply == DialogResult.Yes) { this.SaveMosaic(null); }
				else if (reply == DialogResult.Cancel) { return false; }
			}
			return true;
		}
		/// <summary>
		/// Reports whether any cell exists in the window whose top-left absolute position is the
		/// given offsets.
		/// </summary>
		private Boolean HasVisiblePicture(ref Int32 columnViewOffsetArg, ref Int32 rowViewOffsetArg)
		{
			for (Int32 row = rowViewOffsetArg; row < this.MosaicSettings.MosaicRows + rowViewOffsetArg; ++row)
			{
				for (Int32 column = columnViewOffsetArg; column < this.MosaicSettings.MosaicColumns + columnViewOffsetArg; ++column) { if (this.MosaicSettings.CellDescriptors[column, row] != null) { return true; } }
			}
			return false;
		}
		/// <summary>
		/// Relative moves add the shift to the current offsets and are refused if an offset would
		/// go negative or the new window holds no picture. Absolute moves start at the given
		/// offsets, clamped to zero, and step both back by one until the window holds a picture or
		/// reaches the origin; for example (3, 3) over empty windows tries (2, 2), then (1, 1),
		/// then (0, 0). Unchanged offsets skip the rebuild.
		/// </summary>
		private void OffsetMosaicView(Boolean relativeArg, Int32 columnShiftArg, Int32 rowShiftArg)
		{
			Int32 newColumnViewOffset = relativeArg ? (this.ColumnViewOffset + columnShiftArg) : Math.Max(0, columnShiftArg);
			Int32 newRowViewOffset = relativeArg ? (this.RowViewOffset + rowShiftArg) : Math.Max(0, rowShiftArg);
			if (newColumnViewOffset < 0 || newRowViewOffset < 0) { return; }
			if (relativeArg) { if (!this.HasVisiblePicture(ref newColumnViewOffset, ref newRowViewOffset)) { return; } }
			else { while ((newColumnViewOffset > 0 || newRowViewOffset > 0) && !this.HasVisiblePicture(ref newColumnViewOffset, ref newRowViewOffset)) { if (newColumnViewOffset > 0) { --newColumnViewOffset; } if (newRowViewOffset > 0) { --newRowViewOffset; } } }
			if (this.ColumnViewOffset == newColumnViewOffset && this.RowViewOffset == newRowViewOffset) { return; }
			this.ColumnViewOffset = newColumnViewOffset;
			this.RowViewOffset = newRowViewOffset;
			this.SetupMosaic();
		}
		/// <summary>
		/// Maps an absolute cell position to its pixel rectangle on the current background bitmap,
		/// taking the view offsets into account.
		/// </summary>
		public Rectangle GetCellRect(Int32 columnArg, Int32 rowArg)
		{
			return this.Drawing.GetCellRect(this.MosaicControl.BackgroundImage.Size, columnArg, rowArg, this.ColumnViewOffset, this.RowViewOffset);
		}
		/// <summary>
		/// Scans the visible cells in reading order; edges are inclusive, so a point on a shared
		/// border belongs to the first cell scanned. Returns false with -1 for both outputs when no
		/// cell contains the point.
		/// </summary>
		private Boolean FindCell(Int32 xArg, Int32 yArg, out Int32 columnArg, out Int32 rowArg)
		{
			for (Int32 row = this.RowViewOffset; row < this.MosaicSettings.MosaicRows + this.RowViewOffset; ++row)
			{
				for (Int32 column = this.ColumnViewOffset; column < this.MosaicSettings.MosaicColumns + this.ColumnViewOffset; ++column)
				{
					Rectangle cell = this.GetCellRect(column, row);
					if (xArg >= cell.Left && xArg <= cell.Right && yArg >= cell.Top && yArg <= cell.Bottom)
					{
						columnArg = column;
						rowArg = row;
						return true;
					}
				}
			}
			columnArg = -1;
			rowArg = -1;
			return false;
		}
		/// <summary>
		/// Repaints one cell straight into the existing background bitmap and invalidates just its
		/// rectangle, so single-cell changes avoid a full rebuild.
		/// </summary>
		private void DrawCell(Int32 columnArg, Int32 rowArg)
		{
			Rectangle cell = this.GetCellRect(columnArg, rowArg);
			CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[columnArg, rowArg];
			using (Graphics graphics = Graphics.FromImage(this.MosaicControl.BackgroundImage))
			{
				this.Drawing.SetupGraphics(graphics, this.MosaicControl.BackgroundImage.Size);
				this.Drawing.DrawCell(graphics, cell, descriptor, true, true);
			}
			this.MosaicControl.Invalidate(cell);
		}
		/// <summary>
		/// Clears all search results, then runs the selected filter and, while a filter adds its
		/// parent, each ancestor in turn. matchAll is true at a root or for a filter that does not
		/// add its parent; for a child that adds a parent that does not, the child runs with false,
		/// the parent with true, and the walk stops.
		/// </summary>
		private void ApplySearchFilter()
		{
			this.MosaicSettings.CellDescriptors.ClearSearchResult(this.SearchFilterTreeView.SelectedNode == null);
			if (this.SearchFilterTreeView.SelectedNode == null) { return; }
			for (TreeNode node = this.SearchFilterTreeView.SelectedNode; node != null; node = node.Parent)
			{
				SearchFilter filter = (SearchFilter)node.Tag;
				Boolean matchAll = node.Parent == null || !filter.AddParentFilter;
				this.MosaicSettings.CellDescriptors.SearchText(filter.Filters, this.MosaicSettings.SearchFilterIncludeAttributes, this.MosaicSettings.SearchFilterIncludeScenarios, this.MosaicSettings.SearchFilterIncludeNumerics, this.MosaicSettings.SearchFilterIncludeFaction, this.MosaicSettings.SearchFilterIncludeDirective, this.MosaicSettings.SearchFilterIncludeLore, this.MosaicSettings.SearchFilterIncludeIdentifier, this.MosaicSettings.SearchFilterIncludeComment, this.MosaicSettings.SearchFilterIncludeFileName, this.MosaicSettings.SearchFilterIncludeLinkedSearchFilters, matchAll);
				if (!filter.AddParentFilter) { break; } //Additive filter by parent
			}
			this.SearchFilterTreeView.ProcessLinkedSearchStatus(this.SearchFilterTreeView.SelectedNode, this.MosaicSettings.CellDescriptors);
		}
		/// <summary>
		/// Same walk as above for one descriptor; its status starts as a match when no filter is
		/// selected and as no match otherwise, before the searches run.
		/// </summary>
		private void ApplySearchFilter(TreeNode treeNodeArg, CellDescriptor descriptorArg)
		{
			if (descriptorArg == null) { throw new ArgumentNullException("descriptorArg"); }
			descriptorArg.CellSearchStatus = (treeNodeArg == null) ? CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter : CellSearchStatus.NoFilterMatchAndNotLinked;
			if (treeNodeArg == null) { return; }
			for (TreeNode node = treeNodeArg; node != null; node = node.Parent)
			{
				SearchFilter filter = (SearchFilter)node.Tag;
				Boolean matchAll = node.Parent == null || !filter.AddParentFilter;
				this.MosaicSettings.CellDescriptors.SearchText(descriptorArg, filter.Filters, this.MosaicSettings.SearchFilterIncludeAttributes, this.MosaicSettings.SearchFilterIncludeScenarios, this.MosaicSettings.SearchFilterIncludeNumerics, this.MosaicSettings.SearchFilterIncludeFaction, this.MosaicSettings.SearchFilterIncludeDirective, this.MosaicSettings.SearchFilterIncludeLore, this.MosaicSettings.SearchFilterIncludeIdentifier, this.MosaicSettings.SearchFilterIncludeComment, this.MosaicSettings.SearchFilterIncludeFileName, this.MosaicSettings.SearchFilterIncludeLinkedSearchFilters, matchAll);
				if (!filter.AddParentFilter) { break; } //Additive filter by parent
			}
			this.SearchFilterTreeView.ProcessLinkedSearchStatus(treeNodeArg, descriptorArg);
		}
		/// <summary>
		/// Rebuilds the whole grid: hides the tooltip and preview, re-filters all cells, draws
		/// every visible position into a new bitmap of the panel's client size, then swaps it in.
		/// With an unusable size the bitmap is dropped instead.
		/// </summary>
		private void SetupMosaic()
		{
			this.TooltipPanel.HideTooltip();
			this.HidePreview(true);
			if (this.Drawing == null) { return; }
			if (this.Drawing.InvalidGui(this.MosaicControl.ClientSize))
			{
				if (this.MosaicControl.BackgroundImage != null) { this.MosaicControl.BackgroundImage.Dispose(); }
				this.MosaicControl.BackgroundImage = null;
				return;
			}
			// Filtering runs before drawing because DrawCell shows each cell's search status.
			this.ApplySearchFilter();
			Image newBackgroundImage = new Bitmap(this.MosaicControl.ClientSize.Width, this.MosaicControl.ClientSize.Height);
			using (Graphics graphics = Graphics.FromImage(newBackgroundImage))
			using (Brush backcolorBrush = new SolidBrush(this.MosaicSettings.GeneralBackColor.Color))
			{
				this.Drawing.SetupGraphics(graphics, newBackgroundImage.Size);
				graphics.FillRectangle(backcolorBrush, this.MosaicControl.ClientRectangle);
				try
				{
					this.LopBegin(this.MosaicSettings.CellDescriptors.Count, false);
					for (Int32 row = this.RowViewOffset; row < this.MosaicSettings.MosaicRows + this.RowViewOffset; ++row)
					{
						for (Int32 column = this.ColumnViewOffset; column < this.MosaicSettings.MosaicColumns + this.ColumnViewOffset; ++column)
						{
							Rectangle cell = this.Drawing.GetCellRect(newBackgroundImage.Size, column, row, this.ColumnViewOffset, this.RowViewOffset);
							CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
							Boolean fromPictureCache = this.Drawing.DrawCell(graphics, cell, descriptor, true, true);
							// The bar is advanced only for the cells whose picture was not in the
							// cache, which are the ones that take time to load.
							if (descriptor != null && !fromPictureCache) { this.LopBar.Next(); }
						}
					}
				}
				finally { this.LopBar.End(); }
			}
			// The old bitmap is disposed only after the new one is in place, so the panel never
			// holds a disposed image.
			Image oldBackgroundImage = this.MosaicControl.BackgroundImage;
			this.MosaicControl.BackgroundImage = newBackgroundImage;
			if (oldBackgroundImage != null) { oldBackgroundImage.Dispose(); }
			this.SetMosaicInfo();
			this.SearchFilterTreeView.Select();
		}
		/// <summary>
		/// Shows a cell's details when the pointer rests in a square of TooltipHotspotSize pixels
		/// at the cell's top-left corner.
		/// </summary>
		private void ShowMosaicCellTooltip(Int32 xArg, Int32 yArg)
		{
			Int32 column, row;
			DateTime now = DateTime.UtcNow;
			Point point = new Point(xArg, yArg);
			if (this.PicturePreviewControl.Visible || point.X < 0 || point.Y < 0 || !this.FindCell(point.X, point.Y, out column, out row))
			{
				this.MouseMoveLastTime = now;
				this.TooltipPanel.HideTooltip();
				return;
			}
			// Every move to another cell, or any move sooner than TooltipShowDelay tenths of a
			// second after the last one, restarts the timer and hides the tooltip. With a delay of
			// 5, the tooltip opens on the first move over the same cell coming at least half a
			// second after the previous move.
			if (this.MouseMoveLastColumn != column || this.MouseMoveLastRow != row || (now - this.MouseMoveLastTime).TotalSeconds < (this.MosaicSettings.TooltipShowDelay / 10d)) { this.MouseMoveLastColumn = column; this.MouseMoveLastRow = row; this.MouseMoveLastTime = now; this.TooltipPanel.HideTooltip(); return; }
			CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
			if (descriptor == null) { this.MouseMoveLastTime = now; this.TooltipPanel.HideTooltip(); return; }
			Rectangle cell = this.GetCellRect(column, row);
			Int32 displaySize = this.MosaicSettings.TooltipHotspotSize;
			Rectangle displayTopL = new Rectangle(cell.Left, cell.Top, displaySize, displaySize);
			Rectangle hotSpot = Rectangle.Empty;
			if (displayTopL.Contains(point)) { hotSpot = displayTopL; }
			if (hotSpot == Rectangle.Empty) { this.MouseMoveLastTime = now; this.TooltipPanel.HideTooltip(); return; }
			// An open tooltip is left as it is rather than rebuilt on each move.
			if (this.TooltipPanel.Visible) { return; }
			String linkedSearchFilters = this.SearchFilterTreeView.GetLinkedSearchFilters(descriptor, true);
			String comment = "";
			// The comment is cut to MosaicTooltipCommentSize characters; shorter comments are kept
			// whole.
			if (descriptor.Comment.HasText()) { Int32 size = Math.Min(MainForm.MosaicTooltipCommentSize, descriptor.Comment.Length); comment = descriptor.Comment.Substring(0, size); }
			String information = String.Format(MainForm.MosaicTooltipTemplate,
				(descriptor.Row + 1), (descriptor.Column + 1), Path.GetFileNameWithoutExtension(descriptor.FileName), descriptor.Attributes, descriptor.Scenarios, descriptor.Numerics, descriptor.Faction, descriptor.Directive, descriptor.Lore, descriptor.Identifier, comment, linkedSearchFilters);
			// The tooltip panel is placed in screen coordinates, so the hotspot is converted from
			// panel coordinates.
			Point hotSpotScreenLocation = this.MosaicControl.PointToScreen(hotSpot.Location);
			Rectangle hotSpotScreen = new Rectangle(hotSpotScreenLocation, hotSpot.Size);
			this.TooltipPanel.ShowTooltip(descriptor, hotSpotScreen, this.MosaicSettings.TooltipWidth, this.MosaicSettings.GeneralBackColor.Color, this.MosaicSettings.GeneralFontColor.Color, MainForm.MosaicTooltipTitle, information);
		}
		/// <summary>
		/// Finds the root filter by name or appends a new root node for it, marking the mosaic
		/// modified only when one is added; with focusEditArg it is selected and its editor opened.
		/// Returns the node either way.
		/// </summary>
		private TreeNode AddEditNamedSearchFilter(String filterNameArg, String filtersArg, Boolean focusEditArg)
		{
			TreeNode node = this.SearchFilterTreeView.FindRootSearchFilter(filterNameArg);
			if (node == null)
			{
				this.MosaicSettings.IsModified = true;
				SearchFilter searchFilter = new SearchFilter(null, filterNameArg, filtersArg, true, true, null);
				node = new TreeNode(filterNameArg);
				node.Tag = searchFilter;
				this.SearchFilterTreeView.Nodes.Add(node);
			}
			if (focusEditArg) { this.SearchFilterTreeView.SelectedNode = node; this.EditSearchFilterTreeNode(false); }
			return node;
		}
		/// <summary>
		/// Links by filter id; an existing link only shows a message. A new link re-filters this
		/// one cell against the selected filter and redraws it, which avoids a full rebuild.
		/// </summary>
		private void LinkSearchFilter(CellDescriptor descriptorArg, TreeNode treeNodeArg)
		{
			if (descriptorArg == null || treeNodeArg == null) { return; }
			String searchFilterId = this.SearchFilterTreeView.GetSearchFilterId(treeNodeArg);
			String namePath = this.SearchFilterTreeView.GetNodeNamePath(treeNodeArg);
			if (descriptorArg.IsLinkedSearchFilter(searchFilterId)) { TooltipUtil.Show(null, String.Format(MainForm.AlreadyLinkedSearchFilterTemplate, namePath), ToolTipIcon.Info); return; }
			this.MosaicSettings.IsModified = true;
			descriptorArg.LinkedSearchFilters.Add(searchFilterId);
			this.ApplySearchFilter(this.SearchFilterTreeView.SelectedNode, descriptorArg);
			this.SetMosaicInfo();
			this.DrawCell(descriptorArg.Column, descriptorArg.Row);
			TooltipUtil.Show(null, String.Format(MainForm.LinkedSearchFilterTemplate, namePath), ToolTipIcon.Info);
		}
		private void LinkPreviewedCellToFavorites(CellDescriptor descriptorArg)
		{
			if (descriptorArg == null) { throw new ArgumentNullException("descriptorArg"); }
			TreeNode node = this.AddEditNamedSearchFilter(SearchFilter.FavoritesSearchFilterName, SearchFilter.FilterToAvoidMatching, false);
			this.LinkSearchFilter(descriptorArg, node);
		}
		private void LinkPreviewedCellToCurrent(CellDescriptor descriptorArg)
		{
			if (descriptorArg == null) { throw new ArgumentNullException("descriptorArg"); }
			TreeNode node = this.SearchFilterTreeView.SelectedNode;
			if (node != null) { this.LinkSearchFilter(descriptorArg, node); }
		}
		/// <summary>
		/// Unlinks the cell from the currently selected filter, then re-filters and redraws it.
		/// </summary>
		private void DeleteLinkPreviewedCellFromCurrent(CellDescriptor descriptorArg)
		{
			if (descriptorArg == null) { throw new ArgumentNullException("descriptorArg"); }
			SearchFilter searchFilter = this.SearchFilterTreeView.GetSelectedSearchFilter();
			String namePath = this.SearchFilterTreeView.GetSelectedNodeNamePath();
			// Removes the link to the selected filter only. With no filter selected, or when the
			// cell has no such link, nothing changes; the user is told of the latter.
			if (searchFilter == null) { return; }
			if (descriptorArg.IsLinkedSearchFilter(searchFilter.Id))
			{
				this.MosaicSettings.IsModified = true;
				descriptorArg.LinkedSearchFilters.Remove(searchFilter.Id);
				this.ApplySearchFilter(this.SearchFilterTreeView.SelectedNode, descriptorArg);
				this.SetMosaicInfo();
				this.DrawCell(descriptorArg.Column, descriptorArg.Row);
				TooltipUtil.Show(null, String.Format(MainForm.DeleteLinkPreviewedCellFromCurrentTemplate, namePath), ToolTipIcon.Info);
			}
			else { TooltipUtil.Show(null, String.Format(MainForm.NoLinkPreviewedCellToCurrentTemplate, namePath), ToolTipIcon.Info); }
		}
		/// <summary>
		/// The source is ContextMenuDescriptor, the dragged cell. Its texts, and optionally its
		/// linked filters, are copied onto the cell at the drop point; only the target is
		/// re-filtered, both cells are redrawn, and the editor opens on the target when editArg is
		/// set. Dropping on the source does nothing.
		/// </summary>
		private void CopyCellText(Int32 xArg, Int32 yArg, Boolean copyLinkedSearchFiltersArg, Boolean editArg)
		{
			Int32 column, row;
			Point point = this.MosaicControl.PointToClient(new Point(xArg, yArg));
			if (point.X >= 0 && point.Y >= 0 && this.FindCell(point.X, point.Y, out column, out row))
			{
				if (column != this.ContextMenuDescriptor.Column || row != this.ContextMenuDescriptor.Row)
				{
					this.MosaicSettings.IsModified = true;
					this.MosaicSettings.CellDescriptors.CopyText(this.ContextMenuDescriptor.Column, this.ContextMenuDescriptor.Row, column, row, copyLinkedSearchFiltersArg);
					this.SetMosaicInfo();
					CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
					this.ApplySearchFilter(this.SearchFilterTreeView.SelectedNode, descriptor);
					this.DrawCell(this.ContextMenuDescriptor.Column, this.ContextMenuDescriptor.Row);
					this.DrawCell(column, row);
					if (editArg) { this.EditCell(descriptor); }
				}
			}
		}
		/// <summary>
		/// Swaps the dragged cell with the cell at the drop point, or only their file names. Only
		/// the file-name swap re-runs the filter on the two descriptors before both positions are
		/// redrawn.
		/// </summary>
		private void ExchangeCells(Int32 xArg, Int32 yArg, Boolean onlyFileNameArg)
		{
			Int32 column, row;
			Point point = this.MosaicControl.PointToClient(new Point(xArg, yArg));
			if (point.X >= 0 && point.Y >= 0 && this.FindCell(point.X, point.Y, out column, out row))
			{
				if (column != this.ContextMenuDescriptor.Column || row != this.ContextMenuDescriptor.Row)
				{
					this.MosaicSettings.IsModified = true;
					this.MosaicSettings.CellDescriptors.Exchange(this.ContextMenuDescriptor.Column, this.ContextMenuDescriptor.Row, column, row, onlyFileNameArg);
					this.SetMosaicInfo();
					if (onlyFileNameArg) 
					{
						this.ApplySearchFilter(this.SearchFilterTreeView.SelectedNode, this.ContextMenuDescriptor);
						CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
						this.ApplySearchFilter(this.SearchFilterTreeView.SelectedNode, descriptor);
					}
					this.DrawCell(this.ContextMenuDescriptor.Column, this.ContextMenuDescriptor.Row);
					this.DrawCell(column, row);
				}
			}
		}
		/// <summary>
		/// Moves the dragged cell to the drop point; dropping on the source does nothing.
		/// </summary>
		private void MoveCellTo(Int32 xArg, Int32 yArg)
		{
			Int32 column, row;
			Point point = this.MosaicControl.PointToClient(new Point(xArg, yArg));
			if (point.X >= 0 && point.Y >= 0 && this.FindCell(point.X, point.Y, out column, out row))
			{
				if (column != this.ContextMenuDescriptor.Column || row != this.ContextMenuDescriptor.Row)
				{
					this.MosaicSettings.IsModified = true;
					// Move gets the size of the grid up to the end of the view, since the positions are
					// absolute; it can shift other cells, so the whole mosaic is rebuilt instead of two
					// cells.
					this.MosaicSettings.CellDescriptors.Move(this.ContextMenuDescriptor.Column, this.ContextMenuDescriptor.Row, column, row, this.MosaicSettings.MosaicColumns + this.ColumnViewOffset, this.MosaicSettings.MosaicRows + this.RowViewOffset);
					this.SetupMosaic();
				}
			}
		}
		/// <summary>
		/// Returns false for an empty or non-picture name. A picture already used elsewhere in the
		/// mosaic needs confirmation, and the message shows its 1-based column and row.
		/// </summary>
		private Boolean QueryPasteExistingFileName(String fileNameArg)
		{
			if (fileNameArg.IsEmpty() || !GraphicUtil.IsPictureFile(fileNameArg)) { return false; }
			Int32 column, row;
			if (this.MosaicSettings.CellDescriptors.Find(fileNameArg, out column, out row))
			{
				String message = String.Format("Picture file \"{0}\".\n\nThe picture already exists in the mosaic at column {1}, row {2}.\n\nDo you want to add it again?", fileNameArg, column + 1, row + 1);
				DialogResult reply = MessageBox.Show(this, message, "Add existing picture", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (reply != DialogResult.Yes) { return false; }
			}
			return true;
		}
		/// <summary>
		/// An existing cell keeps its texts and links and only gets the new file; an empty position
		/// gets a new descriptor.
		/// </summary>
		private void DropFileName(String fileNameArg, Int32 xArg, Int32 yArg)
		{
			if (fileNameArg.IsEmpty() || !GraphicUtil.IsPictureFile(fileNameArg)) { return; }
			Int32 column, row;
			Point point = this.MosaicControl.PointToClient(new Point(xArg, yArg));
			if (point.X >= 0 && point.Y >= 0 && this.FindCell(point.X, point.Y, out column, out row) && this.QueryPasteExistingFileName(fileNameArg))
			{
				this.MosaicSettings.IsModified = true;
				CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
				if (descriptor == null)
				{
					descriptor = new CellDescriptor(column, row);
					this.MosaicSettings.CellDescriptors.Add(descriptor);
				}
				descriptor.FileName = fileNameArg;
				this.SetMosaicInfo();
				this.ApplySearchFilter(this.SearchFilterTreeView.SelectedNode, descriptor);
				this.DrawCell(column, row);
			}
		}
		/// <summary>
		/// An empty target takes the dropped descriptor object itself, moved to the drop position;
		/// an occupied target only takes its file name.
		/// </summary>
		private void DropCellDescriptor(CellDescriptor descriptorArg, Int32 xArg, Int32 yArg)
		{
			if (descriptorArg == null) { throw new ArgumentNullException("descriptorArg"); }
			Int32 column, row;
			Point point = this.MosaicControl.PointToClient(new Point(xArg, yArg));
			if (point.X >= 0 && point.Y >= 0 && this.FindCell(point.X, point.Y, out column, out row) && this.QueryPasteExistingFileName(descriptorArg.FileName))
			{
				this.MosaicSettings.IsModified = true;
				CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
				if (descriptor == null)
				{
					descriptor = descriptorArg;
					descriptor.Row = row;
					descriptor.Column = column;
					this.MosaicSettings.CellDescriptors.Add(descriptor);
				}
				else { descriptor.FileName = descriptorArg.FileName; }
				this.SetMosaicInfo();
				this.ApplySearchFilter(this.SearchFilterTreeView.SelectedNode, descriptor);
				this.DrawCell(column, row);
			}
		}
		/// <summary>
		/// Fills the empty visible positions in reading order from the view offset. Files refused
		/// by QueryPasteExistingFileName are skipped without using up a position, and files left
		/// over when no empty position remains are not added; for example with three files and the
		/// first refused, the second and third take the first two empty positions.
		/// </summary>
		private void PasteFileNames(String[] fileNamesArg)
		{
			if (fileNamesArg == null || fileNamesArg.Length == 0) { return; }
			try
			{
				this.LopBegin(fileNamesArg.Length, false);
				Int32 fileNamesIndex = 0;
				for (Int32 row = this.RowViewOffset; row < this.MosaicSettings.MosaicRows + this.RowViewOffset; ++row)
				{
					for (Int32 column = this.ColumnViewOffset; column < this.MosaicSettings.MosaicColumns + this.ColumnViewOffset; ++column)
					{
						// Once all files are placed, each inner loop exits immediately.
						if (fileNamesIndex >= fileNamesArg.Length) { break; }
						if (this.MosaicSettings.CellDescriptors[column, row] == null)
						{
							for (; fileNamesIndex < fileNamesArg.Length && !this.QueryPasteExistingFileName(fileNamesArg[fileNamesIndex]); ++fileNamesIndex) { }
							if (fileNamesIndex < fileNamesArg.Length)
							{
								this.MosaicSettings.IsModified = true;
								CellDescriptor descriptor = new CellDescriptor(column, row, fileNamesArg[fileNamesIndex]);
								this.MosaicSettings.CellDescriptors.Add(descriptor);
								++fileNamesIndex;
								this.LopBar.Next();
							}
						}
					}
				}
				// One full rebuild after all cells are added, instead of drawing each cell.
				this.SetupMosaic();
			}
			finally { this.LopBar.End(); }
		}
		/// <summary>
		/// Reads one path per line from clipboard text, keeping only picture files, and hands them
		/// to PasteFileNames.
		/// </summary>
		private void PasteFileNamesFromClipboard()
		{
			if (!Clipboard.ContainsText()) { return; }
			String clipboardText = Clipboard.GetText();
			StringCollection fileNames = new StringCollection();
			StringReader reader = null;
			try
			{
				reader = new StringReader(clipboardText);
				for (String fileName; (fileName = reader.ReadLine()) != null;)
				{
					if (fileName.IsEmpty()) { continue; }
					if (GraphicUtil.IsPictureFile(fileName)) { fileNames.Add(fileName); }
				}
				String[] items = new String[fileNames.Count];
				for (Int32 index = 0; index < fileNames.Count; ++index) { items[index] = fileNames[index]; }
				this.PasteFileNames(items);
			}
			finally { if (reader != null) { reader.Close(); } }
		}
		/// <summary>
		/// Exports a block of ExportColumns by ExportRows cells, starting at the given absolute
		/// cell, into one bitmap file. The settings carry the export mode while drawing and are put
		/// back to Full in the finally block, even on early return or error.
		/// </summary>
		private void ExportPicture(Int32 columnArg, Int32 rowArg, String destPathArg, Int32 qualityArg, ExportMosaicMode exportMosaicModeArg)
		{
			try
			{
				this.MosaicSettings.ExportMosaicMode = exportMosaicModeArg;
				this.MosaicSettings.DoExport = true;
				// Quality above 50 and below 100 gives JPEG at that quality, for example 85; 50 or
				// less, 100 or more, and print-text exports give PNG.
				Boolean pngFormat = qualityArg <= 50 || qualityArg >= 100 || exportMosaicModeArg == ExportMosaicMode.PrintText;
				String fileName;
				Int32 column = columnArg + 1;
				Int32 row = rowArg + 1;
				if (this.MosaicSettings.ExportColumns == 1 && this.MosaicSettings.ExportRows == 1)
				{
					CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[columnArg, rowArg];
					if (descriptor == null || descriptor.FileName.IsEmpty()) { return; }
					// A single cell is named row_column_picture, for example "03_07_name.png"; it
					// is skipped when the cell is empty or has no file.
					fileName = Path.Combine(destPathArg, row.ToString(MainForm.FileNameCellCoordinatesTemplate) + "_" + column.ToString(MainForm.FileNameCellCoordinatesTemplate) + "_" + Path.GetFileNameWithoutExtension(descriptor.FileName) + (pngFormat ? ".png" : ".jpg"));
				}
				else
				{
					Int32 column2 = column + this.MosaicSettings.ExportColumns - 1;
					Int32 row2 = row + this.MosaicSettings.ExportRows - 1;
					// A block is named by its row and column ranges, for example "01-02_01-03" for
					// rows 1 to 2 and columns 1 to 3.
					fileName = Path.Combine(destPathArg, row.ToString(MainForm.FileNameCellCoordinatesTemplate) + "-" + row2.ToString(MainForm.FileNameCellCoordinatesTemplate) + "_" + column.ToString(MainForm.FileNameCellCoordinatesTemplate) + "-" + column2.ToString(MainForm.FileNameCellCoordinatesTemplate) + (pngFormat ? ".png" : ".jpg"));
				}
				EncoderParameters codecParams = pngFormat ? null : new EncoderParameters(1);
				if (!pngFormat) { codecParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)qualityArg); }
				ImageCodecInfo codecInfo = GraphicUtil.GetEncoderInfo(pngFormat ? "image/png" : "image/jpeg");
				Drawing drawing = this.Drawing.CloneXY(this.MosaicSettings.ExportColumns, this.MosaicSettings.ExportRows);
				using (Bitmap bitmap = new Bitmap(this.MosaicSettings.ExportWidth * this.MosaicSettings.ExportColumns, this.MosaicSettings.ExportHeight * this.MosaicSettings.ExportRows))
				{
					Boolean drawn = false;
					using (Graphics graphics = Graphics.FromImage(bitmap))
					using (Brush backcolorBrush = new SolidBrush(this.MosaicSettings.GeneralBackColor.Color))
					using (Pen delimiterPen = new Pen(this.MosaicSettings.ExportCellDelimiterColor.Color, 2f))
					{
						drawing.SetupGraphics(graphics, bitmap.Size);
						// Outset alignment draws the delimiter outside each cell's rectangle.
						delimiterPen.Alignment = PenAlignment.Outset;
						for (Int32 row1 = 0; row1 < this.MosaicSettings.ExportRows; ++row1)
						{
							for (Int32 column1 = 0; column1 < this.MosaicSettings.ExportColumns; ++column1)
							{
								// Positions without a cell are left unpainted in the exported
								// bitmap.
								CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[columnArg + column1, rowArg + row1];
								if (descriptor != null)
								{
									Rectangle cell = new Rectangle(column1 * this.MosaicSettings.ExportWidth, row1 * this.MosaicSettings.ExportHeight, this.MosaicSettings.ExportWidth, this.MosaicSettings.ExportHeight);
									graphics.FillRectangle(backcolorBrush, cell);
									if (this.MosaicSettings.ExportShowCellDelimiter) { graphics.DrawRectangle(delimiterPen, cell); }
									Rectangle destRect = drawing.GetCellRect(bitmap.Size, column1, row1, 0, 0);
									drawing.DrawCell(graphics, destRect, descriptor, false, false, exportMosaicModeArg);
									drawn = true;
									this.LopBar.Next();
								}
							}
						}
					}
					// A block with no cells writes no file.
					if (drawn) { bitmap.Save(fileName, codecInfo, codecParams); }
				}
			}
			finally
			{
				this.MosaicSettings.DoExport = false;
				this.MosaicSettings.ExportMosaicMode = ExportMosaicMode.Full;
			}
		}
		/// <summary>
		/// Exports the visible window as blocks of ExportColumns by ExportRows cells. Block counts
		/// round up, so 10 columns in blocks of 3 give 4 blocks starting at columns 0, 3, 6 and 9
		/// from the view offset, and the last block reaches past the visible columns.
		/// </summary>
		private void ExportMosaic(String exportPathArg, ExportMosaicMode exportMosaicModeArg)
		{
			try
			{
				this.LopBegin(this.MosaicSettings.CellDescriptors.Count, true);
				Int32 columnMax = (Int32)Math.Ceiling(((Double)this.MosaicSettings.MosaicColumns) / this.MosaicSettings.ExportColumns);
				Int32 rowMax = (Int32)Math.Ceiling(((Double)this.MosaicSettings.MosaicRows) / this.MosaicSettings.ExportRows);
				for (Int32 row = 0; row < rowMax; ++row)
				{
					for (Int32 column = 0; column < columnMax; ++column) { this.ExportPicture(column * this.MosaicSettings.ExportColumns + this.ColumnViewOffset, row * this.MosaicSettings.ExportRows + this.RowViewOffset, exportPathArg, this.MosaicSettings.ExportQuality, exportMosaicModeArg); }
				}
			}
			finally { this.LopBar.End(); }
			TooltipUtil.Show(null, "The visible cells have been exported.", ToolTipIcon.Info);
		}
		private void ExportMosaic(ExportMosaicMode exportMosaicModeArg)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				if (this.MosaicSettings.FileName.HasText()) { dialog.SelectedPath = Path.GetDirectoryName(this.MosaicSettings.FileName); }
				dialog.Description = String.Format("Export mosaic (\"{0}\").", exportMosaicModeArg);
				if (dialog.ShowDialog(this) == DialogResult.OK) { this.ExportMosaic(dialog.SelectedPath, exportMosaicModeArg); }
			}
		}
		/// <summary>
		/// Exports one block starting at the given cell, using the current block size, always in
		/// Full mode.
		/// </summary>
		private void ExportCell(String exportPathArg, Int32 columnArg, Int32 rowArg)
		{
			try
			{
				this.LopBegin(this.MosaicSettings.CellDescriptors.Count, true);
				this.ExportPicture(columnArg, rowArg, exportPathArg, this.MosaicSettings.ExportQuality, ExportMosaicMode.Full);
			}
			finally { this.LopBar.End(); }
			TooltipUtil.Show(null, "The cell has been exported.", ToolTipIcon.Info);
		}
		private void ExportCell(Int32 columnArg, Int32 rowArg)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				if (this.MosaicSettings.FileName.HasText()) { dialog.SelectedPath = Path.GetDirectoryName(this.MosaicSettings.FileName); }
				// The description shows 1-based row then column, for example row 2, column 11 as
				// "0211".
				dialog.Description = String.Format("Export cell {0:00}{1:00}.", rowArg + 1, columnArg + 1);
				if (dialog.ShowDialog(this) == DialogResult.OK) { this.ExportCell(dialog.SelectedPath, columnArg, rowArg); }
			}
		}
		/// <summary>
		/// Renames the cell's picture on disk, keeping its folder and extension, and repoints the
		/// cell. A new name equal to the old one ignoring case changes nothing.
		/// </summary>
		private void RenamePictureFile()
		{
			String path = Path.GetDirectoryName(this.ContextMenuDescriptor.FileName);
			String currentFileNameWithoutExtension = Path.GetFileNameWithoutExtension(this.ContextMenuDescriptor.FileName);
			String extension = Path.GetExtension(this.ContextMenuDescriptor.FileName);
			using (TextBoxForm form = new TextBoxForm("Rename picture file", currentFileNameWithoutExtension))
			{
				this.MosaicSettings.SetupColors(form);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					String newFileName = Path.Combine(path, form.TypedText + extension);
					if (String.Compare(this.ContextMenuDescriptor.FileName, newFileName, StringComparison.OrdinalIgnoreCase) != 0)
					{
						this.MosaicSettings.IsModified = true;
						Directory.Move(this.ContextMenuDescriptor.FileName, newFileName);
						this.ContextMenuDescriptor.FileName = newFileName;
						this.SetMosaicInfo();
						this.DrawCell(this.ContextMenuDescriptor.Column, this.ContextMenuDescriptor.Row);
						TooltipUtil.Show(null, "The picture file has been renamed.", ToolTipIcon.Info);
					}
				}
			}
		}
		/// <summary>
		/// Changes only the file name stored in the cell; nothing on disk is touched.
		/// </summary>
		private void RenameInternalPicture(CellDescriptor descriptorArg)
		{
			if (descriptorArg == null) { throw new ArgumentNullException("descriptorArg"); }
			using (TextBoxForm form = new TextBoxForm("Rename internal picture", descriptorArg.FileName))
			{
				this.MosaicSettings.SetupColors(form);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					String newFileName = form.TypedText;
					if (String.Compare(descriptorArg.FileName, newFileName, StringComparison.OrdinalIgnoreCase) != 0)
					{
						this.MosaicSettings.IsModified = true;
						descriptorArg.FileName = newFileName;
						this.SetMosaicInfo();
						this.DrawCell(descriptorArg.Column, descriptorArg.Row);
						TooltipUtil.Show(null, "The internal picture has been renamed.", ToolTipIcon.Info);
					}
				}
			}
		}
		/// <summary>
		/// Deletes the file only after the user confirms.
		/// </summary>
		private void DeleteFile(String fileNameArg)
		{
			if (fileNameArg == null) { throw new ArgumentNullException("fileNameArg"); }
			if (MessageBox.Show(this, String.Format("Do you want to delete the file \"{0}\"?", fileNameArg), "Delete file", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				File.Delete(fileNameArg);
				TooltipUtil.Show(null, "The file has been deleted.", ToolTipIcon.Info);
			}
		}
		/// <summary>
		/// Adding a sibling stays possible in an empty tree; the other filter commands need at
		/// least one node.
		/// </summary>
		private void EnableSearchFilterContextMenu()
		{
			Boolean enabled = this.SearchFilterTreeView.Nodes.Count > 0;
			this.AddChildSearchFilterMenuItem.Enabled = enabled;
			this.DeleteSearchFilterMenuItem.Enabled = enabled;
			this.EditSearchFilterMenuItem.Enabled = enabled;
			this.ClipSearchFiltersMenuItem.Enabled = enabled;
			this.FindSearchFilterMenuItem.Enabled = enabled;
			this.FindNextSearchFilterMenuItem.Enabled = enabled;
		}
		/// <summary>
		/// Switches to the given profile index and redraws the grid with it.
		/// </summary>
		private void ChangeMosaicProfile(Int32 profileIndexArg)
		{
			this.MosaicSettings.ProfileIndex = profileIndexArg;
			this.SetupMosaic();
		}
		/// <summary>
		/// Asks GraphicUtil.GetNewPictureSize for the destination bounds from the size of cell (0,
		/// 0) and the preview bitmap's size, and keeps only those bounds. The preview bitmap must
		/// exist first.
		/// </summary>
		public Rectangle GetPreviewRect()
		{
			Rectangle rectangle = this.GetCellRect(0, 0);
			Boolean isStretched, isTiled;
			Double skew;
			Rectangle origBounds, destBounds;
			GraphicUtil.GetNewPictureSize(rectangle.Width, rectangle.Height, this.PicturePreviewControl.BackgroundImage.Width, this.PicturePreviewControl.BackgroundImage.Height, false, false, 0d, true, false, 0, out isStretched, out isTiled, out origBounds, out destBounds, out skew);
			return destBounds;
		}
		/// <summary>
		/// Sizes the preview panel to the form's client area inside its padding, records the mouse
		/// position for HidePreview, and draws the cell with a Clone11 copy of the renderer into a
		/// fresh bitmap. The new bitmap is assigned before GetPreviewRect, which reads its size.
		/// The shown cell's position is stored for next and previous navigation.
		/// </summary>
		private void ShowPreview(CellDescriptor descriptorArg, Boolean hideCurrentPreviewArg)
		{
			if (descriptorArg == null) { throw new ArgumentNullException("descriptorArg"); }
			PicturePreviewControl.SetBounds(Padding.Left, Padding.Top, ClientSize.Width - Padding.Left - Padding.Right, ClientSize.Height - Padding.Top - Padding.Bottom);
			this.PreviewMousePosition = MousePosition;
			Drawing drawing = this.Drawing.Clone11();
			if (this.PicturePreviewControl.BackgroundImage != null) { PicturePreviewControl.BackgroundImage.Dispose(); }
			if (drawing.InvalidGui(this.PicturePreviewControl.ClientSize)) { this.HidePreview(true); return; }
			this.PicturePreviewControl.BackgroundImage = new Bitmap(this.PicturePreviewControl.ClientSize.Width, this.PicturePreviewControl.ClientSize.Height);
			using (Graphics graphics = Graphics.FromImage(this.PicturePreviewControl.BackgroundImage))
			using (Brush brush = new SolidBrush(this.BackColor))
			{
				Rectangle destRect = this.GetPreviewRect();
				drawing.SetupGraphics(graphics, destRect.Size);
				graphics.FillRectangle(brush, this.PicturePreviewControl.ClientRectangle);
				drawing.DrawCell(graphics, destRect, descriptorArg, false, false);
			}
			PicturePreviewControl.Visible = true;
			this.PicturePreviewControl.BringToFront();
			this.LastPicturePreviewColumn = descriptorArg.Column;
			this.LastPicturePreviewRow = descriptorArg.Row;
		}
		/// <summary>
		/// Hides the preview when forced, or when the mouse has moved more than PreviewHideLag
		/// pixels along either axis; with a lag of 10, an 8-pixel drift keeps it open and an
		/// 11-pixel one closes it.
		/// </summary>
		private void HidePreview(Boolean forceArg)
		{
			if (!this.PicturePreviewControl.Visible) { return; }
			Point point = MousePosition;
			if (forceArg || Math.Abs(point.X - this.PreviewMousePosition.X) > MainForm.PreviewHideLag || Math.Abs(point.Y - this.PreviewMousePosition.Y) > MainForm.PreviewHideLag) { this.PicturePreviewControl.Visible = false; }
		}
		private void ResetPreviewPicture()
		{
			this.LastPicturePreviewColumn = -1;
			this.LastPicturePreviewRow = 0;
		}
		/// <summary>
		/// With the preview open, moves to the next cell. Otherwise reopens the last previewed cell
		/// if it is still in view, or else the top-left visible position, and does nothing if that
		/// position is empty.
		/// </summary>
		private void PreviewCurrentNextPicture()
		{
			if (this.PicturePreviewControl.Visible) { this.PreviewNextPicture(); return; }
			Int32 firstColumn = this.ColumnViewOffset;
			Int32 lastColumn = firstColumn + this.MosaicSettings.MosaicColumns - 1;
			Int32 firstRow = this.RowViewOffset;
			Int32 lastRow = firstRow + this.MosaicSettings.MosaicRows - 1;
			Int32 currentColumn = this.LastPicturePreviewColumn;
			Int32 currentRow = this.LastPicturePreviewRow;
			if (currentColumn < firstColumn || currentColumn > lastColumn || currentRow < firstRow || currentRow > lastRow)
			{
				currentColumn = firstColumn;
				currentRow = firstRow;
			}
			CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[currentColumn, currentRow];
			if (descriptor != null) { this.ShowPreview(descriptor, false); }
		}
		/// <summary>
		/// Searches in reading order for the next cell after the current one within the view. A
		/// current position outside the view, or at its last cell, restarts just before the first
		/// cell so the first cell is included. If nothing follows, the position is reset and the
		/// preview closed.
		/// </summary>
		private void PreviewNextPicture()
		{
			Int32 firstColumn = this.ColumnViewOffset;
			Int32 lastColumn = firstColumn + this.MosaicSettings.MosaicColumns - 1;
			Int32 firstRow = this.RowViewOffset;
			Int32 lastRow = firstRow + this.MosaicSettings.MosaicRows - 1;
			Int32 currentColumn = this.LastPicturePreviewColumn;
			Int32 currentRow = this.LastPicturePreviewRow;
			if (currentColumn < firstColumn || currentColumn > lastColumn || currentRow < firstRow || currentRow > lastRow || (currentColumn == lastColumn && currentRow == lastRow))
			{
				currentColumn = firstColumn - 1;
				currentRow = firstRow;
			}
			for (Int32 row = firstRow; row <= lastRow; ++row)
			{
				for (Int32 column = firstColumn; column <= lastColumn; ++column)
				{
					if ((row == currentRow && column > currentColumn) || row > currentRow)
					{
						CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
						if (descriptor != null) { this.ShowPreview(descriptor, false); return; }
					}
				}
			}
			this.ResetPreviewPicture();
			this.HidePreview(true);
		}
		/// <summary>
		/// Mirror of PreviewNextPicture, searching backward from the current cell and restarting
		/// past the last cell when at the first one or outside the view.
		/// </summary>
		private void PreviewPreviousPicture()
		{
			Int32 firstColumn = this.ColumnViewOffset;
			Int32 lastColumn = firstColumn + this.MosaicSettings.MosaicColumns - 1;
			Int32 firstRow = this.RowViewOffset;
			Int32 lastRow = firstRow + this.MosaicSettings.MosaicRows - 1;
			Int32 currentColumn = this.LastPicturePreviewColumn;
			Int32 currentRow = this.LastPicturePreviewRow;
			if (currentColumn < firstColumn || currentColumn > lastColumn || currentRow < firstRow || currentRow > lastRow || (currentColumn == firstColumn && currentRow == firstRow))
			{
				currentColumn = lastColumn + 1;
				currentRow = lastRow;
			}
			for (Int32 row = lastRow; row >= firstRow; --row)
			{
				for (Int32 column = lastColumn; column >= firstColumn; --column)
				{
					if ((row == currentRow && column < currentColumn) || row < currentRow)
					{
						CellDescriptor descriptor = this.MosaicSettings.CellDescriptors[column, row];
						if (descriptor != null) { this.ShowPreview(descriptor, false); return; }
					}
				}
			}
			this.ResetPreviewPicture();
			this.HidePreview(true);
		}
		/// <summary>
		/// Removes the cell's descriptor and repaints its position as empty.
		/// </summary>
		private void ClearCell(Int32 columnArg, Int32 rowArg)
		{
			this.MosaicSettings.IsModified = true;
			this.MosaicSettings.CellDescriptors.RemoveExisting(columnArg, rowArg);
			this.SetMosaicInfo();
			this.DrawCell(columnArg, rowArg);
		}
		/// <summary>
		/// The edit form gets DeleteLinkedSearchFilters as a callback for unlinking filters. On OK
		/// the cell is re-filtered and redrawn and true is returned, which callers use to refresh
		/// the preview.
		/// </summary>
		private Boolean EditCell(CellDescriptor descriptorArg)
		{
			String linkedSearchFilters = this.SearchFilterTreeView.GetLinkedSearchFilters(descriptorArg, false);
			using (EditCellForm form = new EditCellForm(descriptorArg, linkedSearchFilters, this.DeleteLinkedSearchFilters))
			{
				this.MosaicSettings.SetupColors(form);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					this.MosaicSettings.IsModified = true;
					this.SetMosaicInfo();
					this.ApplySearchFilter(this.SearchFilterTreeView.SelectedNode, descriptorArg);
					this.DrawCell(descriptorArg.Column, descriptorArg.Row);
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Negative coordinates clear ContextMenuDescriptor without a lookup. Cell items depend on
		/// there being a cell under the point; mosaic-wide items depend on the mosaic having any
		/// cells, and saving also stays possible while it is modified.
		/// </summary>
		private void EnableMosaicContextMenu(Int32 xArg, Int32 yArg)
		{
			if (xArg >= 0 && yArg >= 0)
			{
				Int32 column, row;
				if (this.FindCell(xArg, yArg, out column, out row)) { this.ContextMenuDescriptor = this.MosaicSettings.CellDescriptors[column, row]; }
				else { this.ContextMenuDescriptor = null; }
			}
			else { this.ContextMenuDescriptor = null; }
			Boolean hasValidDescriptor = this.ContextMenuDescriptor != null;
			this.EditCellMenuItem.Enabled = hasValidDescriptor;
			this.FocusLinkedSearchFilterMenuItem.Enabled = hasValidDescriptor && this.ContextMenuDescriptor.LinkedSearchFilters.Count > 0;
			this.DeleteLinkedSearchFiltersMenuItem.Enabled = this.FocusLinkedSearchFilterMenuItem.Enabled;
			this.ClearCellMenuItem.Enabled = hasValidDescriptor;
			this.ExportCellMenuItem.Enabled = hasValidDescriptor;
			this.RenamePictureFileMenuItem.Enabled = hasValidDescriptor;
			this.RenameInternalPictureMenuItem.Enabled = hasValidDescriptor;
			this.ViewPictureMenuItem.Enabled = hasValidDescriptor;
			this.ExplorePictureMenuItem.Enabled = hasValidDescriptor;
			this.ReloadPictureMenuItem.Enabled = hasValidDescriptor;
			Boolean enabled = this.MosaicSettings.CellDescriptors.Count > 0;
			this.SaveMosaicMenuItem.Enabled = enabled || this.MosaicSettings.IsModified;
			this.SaveMosaicAsMenuItem.Enabled = this.SaveMosaicMenuItem.Enabled;
			this.ClipMosaicMenuItem.Enabled = enabled;
			this.ClearAllCellsMenuItem.Enabled = enabled;
			this.ClipPictureFilesMenuItem.Enabled = enabled;
			this.ReplacePicturePathsMenuItem.Enabled = enabled;
			this.CopyPictureFilesMenuItem.Enabled = enabled;
			this.ExportMosaicMenuItem.Enabled = enabled;
			this.ExportPrintTextMenuItem.Enabled = enabled;
			this.ShowTextBoxesMenuItem.Enabled = enabled;
		}
		/// <summary>
		/// Rebuilds the tree from the filters stored in the settings and selects the first root
		/// node, if any.
		/// </summary>
		private void ResetSearchFilter()
		{
			try
			{
				this.SearchFilterTreeView.BeginUpdate();
				this.SearchFilterTreeView.Nodes.Clear();
				if (this.MosaicSettings.SearchFilters != null) { this.MosaicSettings.SearchFilters.AddToTree(this.SearchFilterTreeView.Nodes); }
				if (this.SearchFilterTreeView.Nodes.Count > 0) { this.SearchFilterTreeView.SelectedNode = this.SearchFilterTreeView.Nodes[0]; }
				this.EnableSearchFilterContextMenu();
			}
			finally { this.SearchFilterTreeView.EndUpdate(); }
		}
		/// <summary>
		/// Deletes the given node, or the selected one when null; silentArg skips the confirmation.
		/// Removing a node also removes its children, and the grid is rebuilt unless the deleted
		/// node is still the selection.
		/// </summary>
		private void DeleteSearchFilter(TreeNode deleteNodeArg, TreeNode focusNodeArg, Boolean silentArg)
		{
			if (deleteNodeArg == null) { deleteNodeArg = this.SearchFilterTreeView.SelectedNode; }
			if (deleteNodeArg == null) { return; }
			SearchFilter searchFilter = (SearchFilter)deleteNodeArg.Tag;
			String message = String.Format("Do you want to delete the search filter \"{0}\"?", searchFilter.Name);
			if (silentArg || MessageBox.Show(this, message, "Delete search filter", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					this.MosaicSettings.IsModified = true;
					deleteNodeArg.Remove();
					if (focusNodeArg != null) { this.SearchFilterTreeView.SelectedNode = focusNodeArg; }
				}
				finally
				{
					if (!Object.ReferenceEquals(deleteNodeArg, this.SearchFilterTreeView.SelectedNode)) { this.SetupMosaic(); }
					this.EnableSearchFilterContextMenu();
				}
			}
		}
		/// <summary>
		/// The dialog edits the selected node's SearchFilter object in place; on OK the node text
		/// follows the new name and the grid is rebuilt. Returns whether the user accepted, which
		/// the add commands use to discard a new filter.
		/// </summary>
		private Boolean EditSearchFilterTreeNode(Boolean focusNameArg)
		{
			if (this.SearchFilterTreeView.SelectedNode == null) { return false; }
			SearchFilter searchFilter = (SearchFilter)this.SearchFilterTreeView.SelectedNode.Tag;
			using (EditSearchFilterForm form = new EditSearchFilterForm(searchFilter, focusNameArg))
			{
				this.MosaicSettings.SetupColors(form);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					this.MosaicSettings.IsModified = true;
					this.SearchFilterTreeView.SelectedNode.Text = searchFilter.Name;
					this.SetupMosaic();
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Walks the tree depth-first, writing each name on its own line after node.Level tab
		/// characters.
		/// </summary>
		private void CollectSearchFilters(TreeNodeCollection treeNodesArg, StringBuilder outputArg)
		{
			if (treeNodesArg == null) { return; }
			foreach (TreeNode node in treeNodesArg)
			{
				SearchFilter searchFilter = (SearchFilter)node.Tag;
				String indent = new String(MainForm.ClipSearchFiltersPrefix, node.Level);
				outputArg.Append(indent);
				outputArg.AppendLine(searchFilter.Name);
				if (node.Nodes.Count > 0) { this.CollectSearchFilters(node.Nodes, outputArg); }
			}
		}
		/// <summary>
		/// Null keeps the previous search text; the search starts from the selected node and
		/// selects the next match or reports that none remains.
		/// </summary>
		private void FindSearchFilter(String filterArg)
		{
			if (filterArg.HasText()) { this.FindSearchFilterName = filterArg; }
			TreeNode node = this.SearchFilterTreeView.FindSearchFilter(this.SearchFilterTreeView.SelectedNode, this.FindSearchFilterName);
			if (node != null) { this.SearchFilterTreeView.SelectedNode = node; return; }
			TooltipUtil.Show(null, String.Format("There are no more search filter matches for \"{0}\".", this.FindSearchFilterName), ToolTipIcon.Info);
		}
		/// <summary>
		/// Ignores empty names and files with another extension. The new settings are assigned
		/// first so Drawing matches them, the view and preview positions are reset, the tree is
		/// rebuilt from the file, and the grid is drawn last; rebuilds from tree selection are held
		/// off throughout.
		/// </summary>
		public void LoadMosaic(String fileNameArg)
		{
			if (fileNameArg.IsEmpty()) { return; }
			if (String.Compare(Path.GetExtension(fileNameArg), MosaicSettings.FileNameExt, StringComparison.OrdinalIgnoreCase) != 0) { return; }
			try
			{
				this.IgnoreSearchFilterTreeFocus = true;
				if (fileNameArg.IsEmpty()) { fileNameArg = this.MosaicSettings.FileName; }
				this.MosaicSettings = MosaicSettings.Load(fileNameArg);
				this.ColumnViewOffset = 0;
				this.RowViewOffset = 0;
				this.ResetPreviewPicture();
				this.ApplyMosaicSettings();
				this.ResetSearchFilter();
				this.SetupMosaic();
			}
			finally { this.IgnoreSearchFilterTreeFocus = false; }
		}
		/// <summary>
		/// Loads another mosaic only to copy its file names onto cells at the same absolute
		/// positions, over the other mosaic's grid size from the origin. Positions empty in either
		/// mosaic are skipped, and the rest of the loaded mosaic is discarded.
		/// </summary>
		public void CopyFileNamesFromMosaic(String fileNameArg)
		{
			if (fileNameArg.IsEmpty() || this.MosaicSettings == null) { return; }
			if (String.Compare(Path.GetExtension(fileNameArg), MosaicSettings.FileNameExt, StringComparison.OrdinalIgnoreCase) != 0) { return; }
			MosaicSettings mosaicSettings = MosaicSettings.Load(fileNameArg);
			MosaicSettings target = this.MosaicSettings;
			target.IsModified = true;
			for (Int32 row = 0; row < mosaicSettings.MosaicRows; ++row)
			{
				for (Int32 column = 0; column < mosaicSettings.MosaicColumns; ++column)
				{
					CellDescriptor sourceDescriptor = mosaicSettings.CellDescriptors[column, row];
					CellDescriptor targetDescriptor = target.CellDescriptors[column, row];
					if (sourceDescriptor != null && targetDescriptor != null) { targetDescriptor.FileName = sourceDescriptor.FileName; }
				}
			}
			this.SetupMosaic();
		}
		/// <summary>
		/// Also passed to EditCellForm as its callback. On OK the cell is re-filtered and redrawn,
		/// and the refreshed list of its linked filters is returned; on cancel the output is empty
		/// and the result false.
		/// </summary>
		public Boolean DeleteLinkedSearchFilters(CellDescriptor descriptorArg, out String linkedSearchFiltersArg)
		{
			using (DeleteLinkedSearchFiltersForm form = new DeleteLinkedSearchFiltersForm(descriptorArg, this.SearchFilterTreeView))
			{
				this.MosaicSettings.SetupColors(form);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					this.MosaicSettings.IsModified = true;
					this.ApplySearchFilter(this.SearchFilterTreeView.SelectedNode, descriptorArg);
					this.SetMosaicInfo();
					this.DrawCell(descriptorArg.Column, descriptorArg.Row);
					linkedSearchFiltersArg = this.SearchFilterTreeView.GetLinkedSearchFilters(descriptorArg, false);
					return true;
				}
			}
			linkedSearchFiltersArg = "";
			return false;
		}
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && this.components != null) { this.components.Dispose(); }
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates the menus, split container, tree, tooltip, panels and progress bar and wires
		/// their events; KeyPreview makes MainForm_KeyDown see keys before the focused control, and
		/// the constructor later docks the split container and mosaic panel to fill.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.MosaicContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.EditCellMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FocusLinkedSearchFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DeleteLinkedSearchFiltersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ClearCellMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportCellMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AdvancedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RenamePictureFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RenameInternalPictureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ReloadPictureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewPictureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExplorePictureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.ClipMosaicMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PasteFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.ClearAllCellsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ClipPictureFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ReplacePicturePathsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CopyPictureFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MatchingCellsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ClipFullInformationForMatchingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ClipSummaryInformationForMatchingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ClipDirectivesAndLoreForMatchingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ClipDirectivesForMatchingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.ClearCellsForMatchingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ReplacePicturesForMatchingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMosaicSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveMosaicMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveMosaicAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.LoadMosaicMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CopyPictureFileNamesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportMosaicMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportPrintTextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.ShowFrameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowTextBoxesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.SearchFilterTreeView = new Got.Mosaic.SearchFilterTreeView();
			this.SearchFilterContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.AddSiblingSearchFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AddChildSearchFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DeleteSearchFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EditSearchFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Separator1MenuItem = new System.Windows.Forms.ToolStripSeparator();
			this.ClipSearchFiltersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FindSearchFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FindNextSearchFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Separator2MenuItem = new System.Windows.Forms.ToolStripSeparator();
			this.GotoTemporarySearchFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.GotoFavoritesSearchFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TooltipPanel = new Got.Mosaic.TooltipPanel();
			this.MosaicPanel = new Got.Mosaic.PaintBox();
			this.PicturePreviewPanel = new Got.Mosaic.PaintBox();
			this.LopBar = new Got.Mosaic.LopBar();
			this.MosaicContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
			this.MainSplitContainer.Panel1.SuspendLayout();
			this.MainSplitContainer.Panel2.SuspendLayout();
			this.MainSplitContainer.SuspendLayout();
			this.SearchFilterContextMenu.SuspendLayout();
			this.SuspendLayout();
			//
			// MosaicContextMenu
			//
			this.MosaicContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.EditCellMenuItem,
			this.FocusLinkedSearchFilterMenuItem,
			this.DeleteLinkedSearchFiltersMenuItem,
			this.ClearCellMenuItem,
			this.ExportCellMenuItem,
			this.AdvancedMenuItem,
			this.MatchingCellsMenuItem,
			this.MenuSeparator1,
			this.EditMosaicSettingsMenuItem,
			this.SaveMosaicMenuItem,
			this.SaveMosaicAsMenuItem,
			this.LoadMosaicMenuItem,
			this.CopyPictureFileNamesMenuItem,
			this.ExportMenuItem,
			this.MenuSeparator2,
			this.ShowFrameMenuItem,
			this.ShowTextBoxesMenuItem,
			this.MenuSeparator3,
			this.AboutMenuItem,
			this.HelpMenuItem});
			this.MosaicContextMenu.Name = "MainMenu";
			this.MosaicContextMenu.ShowCheckMargin = true;
			this.MosaicContextMenu.ShowImageMargin = false;
			this.MosaicContextMenu.Size = new System.Drawing.Size(221, 418);
			//
			// EditCellMenuItem
			//
			this.EditCellMenuItem.Name = "EditCellMenuItem";
			this.EditCellMenuItem.Size = new System.Drawing.Size(220, 22);
			this.EditCellMenuItem.Text = "Edit cell...";
			this.EditCellMenuItem.Click += new System.EventHandler(this.EditCellMenuItem_Click);
			//
			// FocusLinkedSearchFilterMenuItem
			//
			this.FocusLinkedSearchFilterMenuItem.Name = "FocusLinkedSearchFilterMenuItem";
			this.FocusLinkedSearchFilterMenuItem.Size = new System.Drawing.Size(220, 22);
			this.FocusLinkedSearchFilterMenuItem.Text = "Focus linked search filter";
			this.FocusLinkedSearchFilterMenuItem.Click += new System.EventHandler(this.FocusLinkedSearchFilterMenuItem_Click);
			//
			// DeleteLinkedSearchFiltersMenuItem
			//
			this.DeleteLinkedSearchFiltersMenuItem.Name = "DeleteLinkedSearchFiltersMenuItem";
			this.DeleteLinkedSearchFiltersMenuItem.Size = new System.Drawing.Size(220, 22);
			this.DeleteLinkedSearchFiltersMenuItem.Text = "Delete linked search filters...";
			this.DeleteLinkedSearchFiltersMenuItem.Click += new System.EventHandler(this.DeleteLinkedSearchFiltersMenuItem_Click);
			//
			// ClearCellMenuItem
			//
			this.ClearCellMenuItem.Name = "ClearCellMenuItem";
			this.ClearCellMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ClearCellMenuItem.Text = "Clear cell";
			this.ClearCellMenuItem.Click += new System.EventHandler(this.ClearCellMenuItem_Click);
			//
			// ExportCellMenuItem
			//
			this.ExportCellMenuItem.Name = "ExportCellMenuItem";
			this.ExportCellMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ExportCellMenuItem.Text = "Export cell";
			this.ExportCellMenuItem.Click += new System.EventHandler(this.ExportCellMenuItem_Click);
			//
			// AdvancedMenuItem
			//
			this.AdvancedMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.RenamePictureFileMenuItem,
			this.RenameInternalPictureMenuItem,
			this.ReloadPictureMenuItem,
			this.ViewPictureMenuItem,
			this.ExplorePictureMenuItem,
			this.MenuSeparator11,
			this.ClipMosaicMenuItem,
			this.PasteFilesMenuItem,
			this.MenuSeparator12,
			this.ClearAllCellsMenuItem,
			this.ClipPictureFilesMenuItem,
			this.ReplacePicturePathsMenuItem,
			this.CopyPictureFilesMenuItem});
			this.AdvancedMenuItem.Name = "AdvancedMenuItem";
			this.AdvancedMenuItem.Size = new System.Drawing.Size(220, 22);
			this.AdvancedMenuItem.Text = "Advanced";
			//
			// RenamePictureFileMenuItem
			//
			this.RenamePictureFileMenuItem.Name = "RenamePictureFileMenuItem";
			this.RenamePictureFileMenuItem.Size = new System.Drawing.Size(209, 22);
			this.RenamePictureFileMenuItem.Text = "Rename picture file...";
			this.RenamePictureFileMenuItem.Click += new System.EventHandler(this.RenamePictureFileMenuItem_Click);
			//
			// RenameInternalPictureMenuItem
			//
			this.RenameInternalPictureMenuItem.Name = "RenameInternalPictureMenuItem";
			this.RenameInternalPictureMenuItem.Size = new System.Drawing.Size(209, 22);
			this.RenameInternalPictureMenuItem.Text = "Rename internal picture...";
			this.RenameInternalPictureMenuItem.Click += new System.EventHandler(this.RenameInternalPictureMenuItem_Click);
			//
			// ReloadPictureMenuItem
			//
			this.ReloadPictureMenuItem.Name = "ReloadPictureMenuItem";
			this.ReloadPictureMenuItem.Size = new System.Drawing.Size(209, 22);
			this.ReloadPictureMenuItem.Text = "Reload picture";
			this.ReloadPictureMenuItem.Click += new System.EventHandler(this.ReloadPictureMenuItem_Click);
			//
			// ViewPictureMenuItem
			//
			this.ViewPictureMenuItem.Name = "ViewPictureMenuItem";
			this.ViewPictureMenuItem.ShortcutKeyDisplayString = "";
			this.ViewPictureMenuItem.Size = new System.Drawing.Size(209, 22);
			this.ViewPictureMenuItem.Text = "View picture";
			this.ViewPictureMenuItem.Click += new System.EventHandler(this.ViewPictureMenuItem_Click);
			//
			// ExplorePictureMenuItem
			//
			this.ExplorePictureMenuItem.Name = "ExplorePictureMenuItem";
			this.ExplorePictureMenuItem.Size = new System.Drawing.Size(209, 22);
			this.ExplorePictureMenuItem.Text = "Explore picture";
			this.ExplorePictureMenuItem.Click += new System.EventHandler(this.ExplorePictureMenuItem_Click);
			//
			// MenuSeparator11
			//
			this.MenuSeparator11.Name = "MenuSeparator11";
			this.MenuSeparator11.Size = new System.Drawing.Size(206, 6);
			//
			// ClipMosaicMenuItem
			//
			this.ClipMosaicMenuItem.Name = "ClipMosaicMenuItem";
			this.ClipMosaicMenuItem.ShortcutKeyDisplayString = "C";
			this.ClipMosaicMenuItem.Size = new System.Drawing.Size(209, 22);
			this.ClipMosaicMenuItem.Text = "Clip mosaic";
			this.ClipMosaicMenuItem.Click += new System.EventHandler(this.ClipMosaicMenuItem_Click);
			//
			// PasteFilesMenuItem
			//
			this.PasteFilesMenuItem.Name = "PasteFilesMenuItem";
			this.PasteFilesMenuItem.ShortcutKeyDisplayString = "P";
			this.PasteFilesMenuItem.Size = new System.Drawing.Size(209, 22);
			this.PasteFilesMenuItem.Text = "Paste files";
			this.PasteFilesMenuItem.Click += new System.EventHandler(this.PasteFilesMenuItem_Click);
			//
			// MenuSeparator12
			//
			this.MenuSeparator12.Name = "MenuSeparator12";
			this.MenuSeparator12.Size = new System.Drawing.Size(206, 6);
			//
			// ClearAllCellsMenuItem
			//
			this.ClearAllCellsMenuItem.Name = "ClearAllCellsMenuItem";
			this.ClearAllCellsMenuItem.Size = new System.Drawing.Size(209, 22);
			this.ClearAllCellsMenuItem.Text = "Clear all cells...";
			this.ClearAllCellsMenuItem.Click += new System.EventHandler(this.ClearAllCellsMenuItem_Click);
			//
			// ClipPictureFilesMenuItem
			//
			this.ClipPictureFilesMenuItem.Name = "ClipPictureFilesMenuItem";
			this.ClipPictureFilesMenuItem.Size = new System.Drawing.Size(209, 22);
			this.ClipPictureFilesMenuItem.Text = "Clip picture files";
			this.ClipPictureFilesMenuItem.Click += new System.EventHandler(this.ClipPictureFilesMenuItem_Click);
			//
			// ReplacePicturePathsMenuItem
			//
			this.ReplacePicturePathsMenuItem.Name = "ReplacePicturePathsMenuItem";
			this.ReplacePicturePathsMenuItem.Size = new System.Drawing.Size(209, 22);
			this.ReplacePicturePathsMenuItem.Text = "Replace picture paths...";
			this.ReplacePicturePathsMenuItem.Click += new System.EventHandler(this.ReplacePicturePathsMenuItem_Click);
			//
			// CopyPictureFilesMenuItem
			//
			this.CopyPictureFilesMenuItem.Name = "CopyPictureFilesMenuItem";
			this.CopyPictureFilesMenuItem.Size = new System.Drawing.Size(209, 22);
			this.CopyPictureFilesMenuItem.Text = "Copy picture files...";
			this.CopyPictureFilesMenuItem.Click += new System.EventHandler(this.CopyPictureFilesMenuItem_Click);
			//
			// MatchingCellsMenuItem
			//
			this.MatchingCellsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ClipFullInformationForMatchingMenuItem,
			this.ClipSummaryInformationForMatchingMenuItem,
			this.ClipDirectivesAndLoreForMatchingMenuItem,
			this.ClipDirectivesForMatchingMenuItem,
			this.MenuSeparator21,
			this.ClearCellsForMatchingMenuItem,
			this.ReplacePicturesForMatchingMenuItem});
			this.MatchingCellsMenuItem.Name = "MatchingCellsMenuItem";
			this.MatchingCellsMenuItem.Size = new System.Drawing.Size(220, 22);
			this.MatchingCellsMenuItem.Text = "Matching cells";
			//
			// ClipFullInformationForMatchingMenuItem
			//
			this.ClipFullInformationForMatchingMenuItem.Name = "ClipFullInformationForMatchingMenuItem";
			this.ClipFullInformationForMatchingMenuItem.Size = new System.Drawing.Size(222, 22);
			this.ClipFullInformationForMatchingMenuItem.Text = "Clip full information *";
			this.ClipFullInformationForMatchingMenuItem.Click += new System.EventHandler(this.ClipFullInformationForMatchingMenuItem_Click);
			//
			// ClipSummaryInformationForMatchingMenuItem
			//
			this.ClipSummaryInformationForMatchingMenuItem.Name = "ClipSummaryInformationForMatchingMenuItem";
			this.ClipSummaryInformationForMatchingMenuItem.Size = new System.Drawing.Size(222, 22);
			this.ClipSummaryInformationForMatchingMenuItem.Text = "Clip summary information *";
			this.ClipSummaryInformationForMatchingMenuItem.Click += new System.EventHandler(this.ClipSummaryInformationForMatchingMenuItem_Click);
			//
			// ClipDirectivesAndLoreForMatchingMenuItem
			//
			this.ClipDirectivesAndLoreForMatchingMenuItem.Name = "ClipDirectivesAndLoreForMatchingMenuItem";
			this.ClipDirectivesAndLoreForMatchingMenuItem.Size = new System.Drawing.Size(222, 22);
			this.ClipDirectivesAndLoreForMatchingMenuItem.Text = "Clip directives and lore *";
			this.ClipDirectivesAndLoreForMatchingMenuItem.Click += new System.EventHandler(this.ClipDirectivesAndLoreForMatchingMenuItem_Click);
			//
			// ClipDirectivesForMatchingMenuItem
			//
			this.ClipDirectivesForMatchingMenuItem.Name = "ClipDirectivesForMatchingMenuItem";
			this.ClipDirectivesForMatchingMenuItem.Size = new System.Drawing.Size(222, 22);
			this.ClipDirectivesForMatchingMenuItem.Text = "Clip directives *";
			this.ClipDirectivesForMatchingMenuItem.Click += new System.EventHandler(this.ClipDirectivesForMatchingMenuItem_Click);
			//
			// MenuSeparator21
			//
			this.MenuSeparator21.Name = "MenuSeparator21";
			this.MenuSeparator21.Size = new System.Drawing.Size(219, 6);
			//
			// ClearCellsForMatchingMenuItem
			//
			this.ClearCellsForMatchingMenuItem.Name = "ClearCellsForMatchingMenuItem";
			this.ClearCellsForMatchingMenuItem.Size = new System.Drawing.Size(222, 22);
			this.ClearCellsForMatchingMenuItem.Text = "Clear cells... *";
			this.ClearCellsForMatchingMenuItem.Click += new System.EventHandler(this.ClearCellsForMatchingMenuItem_Click);
			//
			// ReplacePicturesForMatchingMenuItem
			//
			this.ReplacePicturesForMatchingMenuItem.Name = "ReplacePicturesForMatchingMenuItem";
			this.ReplacePicturesForMatchingMenuItem.Size = new System.Drawing.Size(222, 22);
			this.ReplacePicturesForMatchingMenuItem.Text = "Replace pictures... *";
			this.ReplacePicturesForMatchingMenuItem.Click += new System.EventHandler(this.ReplacePicturesForMatchingMenuItem_Click);
			//
			// MenuSeparator1
			//
			this.MenuSeparator1.Name = "MenuSeparator1";
			this.MenuSeparator1.Size = new System.Drawing.Size(217, 6);
			//
			// EditMosaicSettingsMenuItem
			//
			this.EditMosaicSettingsMenuItem.Name = "EditMosaicSettingsMenuItem";
			this.EditMosaicSettingsMenuItem.ShortcutKeyDisplayString = "G";
			this.EditMosaicSettingsMenuItem.Size = new System.Drawing.Size(220, 22);
			this.EditMosaicSettingsMenuItem.Text = "Edit mosaic settings...";
			this.EditMosaicSettingsMenuItem.Click += new System.EventHandler(this.EditMosaicSettingsMenuItem_Click);
			//
			// SaveMosaicMenuItem
			//
			this.SaveMosaicMenuItem.Name = "SaveMosaicMenuItem";
			this.SaveMosaicMenuItem.ShortcutKeyDisplayString = "S";
			this.SaveMosaicMenuItem.Size = new System.Drawing.Size(220, 22);
			this.SaveMosaicMenuItem.Text = "Save mosaic";
			this.SaveMosaicMenuItem.Click += new System.EventHandler(this.SaveMosaicMenuItem_Click);
			//
			// SaveMosaicAsMenuItem
			//
			this.SaveMosaicAsMenuItem.Name = "SaveMosaicAsMenuItem";
			this.SaveMosaicAsMenuItem.ShortcutKeyDisplayString = "A";
			this.SaveMosaicAsMenuItem.Size = new System.Drawing.Size(220, 22);
			this.SaveMosaicAsMenuItem.Text = "Save mosaic as...";
			this.SaveMosaicAsMenuItem.Click += new System.EventHandler(this.SaveMosaicAsMenuItem_Click);
			//
			// LoadMosaicMenuItem
			//
			this.LoadMosaicMenuItem.Name = "LoadMosaicMenuItem";
			this.LoadMosaicMenuItem.ShortcutKeyDisplayString = "L";
			this.LoadMosaicMenuItem.Size = new System.Drawing.Size(220, 22);
			this.LoadMosaicMenuItem.Text = "Load mosaic...";
			this.LoadMosaicMenuItem.Click += new System.EventHandler(this.LoadMosaicMenuItem_Click);
			//
			// CopyPictureFileNamesMenuItem
			//
			this.CopyPictureFileNamesMenuItem.Name = "CopyPictureFileNamesMenuItem";
			this.CopyPictureFileNamesMenuItem.Size = new System.Drawing.Size(220, 22);
			this.CopyPictureFileNamesMenuItem.Text = "Copy picture file names...";
			this.CopyPictureFileNamesMenuItem.Click += new System.EventHandler(this.CopyPictureFileNamesMenuItem_Click);
			//
			// ExportMenuItem
			//
			this.ExportMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ExportMosaicMenuItem,
			this.ExportPrintTextMenuItem});
			this.ExportMenuItem.Name = "ExportMenuItem";
			this.ExportMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ExportMenuItem.Text = "Export";
			//
			// ExportMosaicMenuItem
			//
			this.ExportMosaicMenuItem.Name = "ExportMosaicMenuItem";
			this.ExportMosaicMenuItem.ShortcutKeyDisplayString = "E";
			this.ExportMosaicMenuItem.Size = new System.Drawing.Size(180, 22);
			this.ExportMosaicMenuItem.Text = "Export mosaic...";
			this.ExportMosaicMenuItem.Click += new System.EventHandler(this.ExportMosaicMenuItem_Click);
			//
			// ExportPrintTextMenuItem
			//
			this.ExportPrintTextMenuItem.Name = "ExportPrintTextMenuItem";
			this.ExportPrintTextMenuItem.ShortcutKeyDisplayString = "X";
			this.ExportPrintTextMenuItem.Size = new System.Drawing.Size(180, 22);
			this.ExportPrintTextMenuItem.Text = "Export print text...";
			this.ExportPrintTextMenuItem.Click += new System.EventHandler(this.ExportPrintTextMenuItem_Click);
			//
			// MenuSeparator2
			//
			this.MenuSeparator2.Name = "MenuSeparator2";
			this.MenuSeparator2.Size = new System.Drawing.Size(217, 6);
			//
			// ShowFrameMenuItem
			//
			this.ShowFrameMenuItem.Checked = true;
			this.ShowFrameMenuItem.CheckOnClick = true;
			this.ShowFrameMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ShowFrameMenuItem.Name = "ShowFrameMenuItem";
			this.ShowFrameMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ShowFrameMenuItem.Text = "Show frame";
			this.ShowFrameMenuItem.Click += new System.EventHandler(this.ShowFrameMenuItem_Click);
			//
			// ShowTextBoxesMenuItem
			//
			this.ShowTextBoxesMenuItem.Checked = true;
			this.ShowTextBoxesMenuItem.CheckOnClick = true;
			this.ShowTextBoxesMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ShowTextBoxesMenuItem.Name = "ShowTextBoxesMenuItem";
			this.ShowTextBoxesMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ShowTextBoxesMenuItem.Text = "Show text boxes";
			this.ShowTextBoxesMenuItem.Click += new System.EventHandler(this.ShowTextBoxesMenuItem_Click);
			//
			// MenuSeparator3
			//
			this.MenuSeparator3.Name = "MenuSeparator3";
			this.MenuSeparator3.Size = new System.Drawing.Size(217, 6);
			//
			// AboutMenuItem
			//
			this.AboutMenuItem.Name = "AboutMenuItem";
			this.AboutMenuItem.Size = new System.Drawing.Size(220, 22);
			this.AboutMenuItem.Text = "About";
			this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
			//
			// HelpMenuItem
			//
			this.HelpMenuItem.Name = "HelpMenuItem";
			this.HelpMenuItem.ShortcutKeyDisplayString = "F1";
			this.HelpMenuItem.Size = new System.Drawing.Size(220, 22);
			this.HelpMenuItem.Text = "Help";
			this.HelpMenuItem.Click += new System.EventHandler(this.HelpMenuItem_Click);
			//
			// MainSplitContainer
			//
			this.MainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.MainSplitContainer.Location = new System.Drawing.Point(15, 15);
			this.MainSplitContainer.Name = "MainSplitContainer";
			this.MainSplitContainer.Panel1.Controls.Add(this.SearchFilterTreeView);
			this.MainSplitContainer.Panel2.Controls.Add(this.MosaicPanel);
			this.MainSplitContainer.Size = new System.Drawing.Size(725, 405);
			this.MainSplitContainer.SplitterDistance = 200;
			this.MainSplitContainer.SplitterIncrement = 10;
			this.MainSplitContainer.SplitterWidth = 10;
			this.MainSplitContainer.TabIndex = 0;
			this.MainSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.MainSplitContainer_SplitterMoved);
			//
			// SearchFilterTreeView
			//
			this.SearchFilterTreeView.AllowDrop = true;
			this.SearchFilterTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SearchFilterTreeView.ContextMenuStrip = this.SearchFilterContextMenu;
			this.SearchFilterTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SearchFilterTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.SearchFilterTreeView.FocusColor = System.Drawing.SystemColors.Highlight;
			this.SearchFilterTreeView.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SearchFilterTreeView.FullWidthFocus = false;
			this.SearchFilterTreeView.HideSelection = false;
			this.SearchFilterTreeView.Location = new System.Drawing.Point(0, 0);
			this.SearchFilterTreeView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.SearchFilterTreeView.Name = "SearchFilterTreeView";
			this.SearchFilterTreeView.ShowLines = false;
			this.SearchFilterTreeView.ShowPlusMinus = false;
			this.SearchFilterTreeView.ShowRootLines = false;
			this.SearchFilterTreeView.Size = new System.Drawing.Size(200, 405);
			this.SearchFilterTreeView.TabIndex = 0;
			this.SearchFilterTreeView.Tooltip = this.TooltipPanel;
			this.SearchFilterTreeView.TooltipInfo += new Got.Mosaic.SearchFilterTreeView.TooltipInfoDelegate(this.SearchFilterTreeView_TooltipInfo);
			this.SearchFilterTreeView.MoveNode += new Got.Mosaic.SearchFilterTreeView.MoveNodeDelegate(this.SearchFilterTreeView_MoveNode);
			this.SearchFilterTreeView.DroppedCellDescriptor += new Got.Mosaic.SearchFilterTreeView.DroppedCellDescriptorDelegate(this.SearchFilterTreeView_DroppedCellDescriptor);
			this.SearchFilterTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.SearchFilterTreeView_AfterSelect);
			this.SearchFilterTreeView.DoubleClick += new System.EventHandler(this.SearchFilterTreeView_DoubleClick);
			//
			// SearchFilterContextMenu
			//
			this.SearchFilterContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.AddSiblingSearchFilterMenuItem,
			this.AddChildSearchFilterMenuItem,
			this.DeleteSearchFilterMenuItem,
			this.EditSearchFilterMenuItem,
			this.Separator1MenuItem,
			this.ClipSearchFiltersMenuItem,
			this.FindSearchFilterMenuItem,
			this.FindNextSearchFilterMenuItem,
			this.Separator2MenuItem,
			this.GotoTemporarySearchFilterMenuItem,
			this.GotoFavoritesSearchFilterMenuItem});
			this.SearchFilterContextMenu.Name = "SearchFilterContextMenu";
			this.SearchFilterContextMenu.Size = new System.Drawing.Size(175, 214);
			//
			// AddSiblingSearchFilterMenuItem
			//
			this.AddSiblingSearchFilterMenuItem.Name = "AddSiblingSearchFilterMenuItem";
			this.AddSiblingSearchFilterMenuItem.ShortcutKeyDisplayString = "Ins";
			this.AddSiblingSearchFilterMenuItem.Size = new System.Drawing.Size(174, 22);
			this.AddSiblingSearchFilterMenuItem.Text = "Add sibling";
			this.AddSiblingSearchFilterMenuItem.Click += new System.EventHandler(this.AddSiblingSearchFilterMenuItem_Click);
			//
			// AddChildSearchFilterMenuItem
			//
			this.AddChildSearchFilterMenuItem.Name = "AddChildSearchFilterMenuItem";
			this.AddChildSearchFilterMenuItem.ShortcutKeyDisplayString = "Ctrl+Ins";
			this.AddChildSearchFilterMenuItem.Size = new System.Drawing.Size(174, 22);
			this.AddChildSearchFilterMenuItem.Text = "Add child";
			this.AddChildSearchFilterMenuItem.Click += new System.EventHandler(this.AddChildSearchFilterMenuItem_Click);
			//
			// DeleteSearchFilterMenuItem
			//
			this.DeleteSearchFilterMenuItem.Name = "DeleteSearchFilterMenuItem";
			this.DeleteSearchFilterMenuItem.ShortcutKeyDisplayString = "Del";
			this.DeleteSearchFilterMenuItem.Size = new System.Drawing.Size(174, 22);
			this.DeleteSearchFilterMenuItem.Text = "Delete";
			this.DeleteSearchFilterMenuItem.Click += new System.EventHandler(this.DeleteSearchFilterMenuItem_Click);
			//
			// EditSearchFilterMenuItem
			//
			this.EditSearchFilterMenuItem.Name = "EditSearchFilterMenuItem";
			this.EditSearchFilterMenuItem.Size = new System.Drawing.Size(174, 22);
			this.EditSearchFilterMenuItem.Text = "Edit...";
			this.EditSearchFilterMenuItem.Click += new System.EventHandler(this.EditSearchFilterMenuItem_Click);
			//
			// Separator1MenuItem
			//
			this.Separator1MenuItem.Name = "Separator1MenuItem";
			this.Separator1MenuItem.Size = new System.Drawing.Size(171, 6);
			//
			// ClipSearchFiltersMenuItem
			//
			this.ClipSearchFiltersMenuItem.Name = "ClipSearchFiltersMenuItem";
			this.ClipSearchFiltersMenuItem.Size = new System.Drawing.Size(174, 22);
			this.ClipSearchFiltersMenuItem.Text = "Clip tree";
			this.ClipSearchFiltersMenuItem.Click += new System.EventHandler(this.ClipSearchFiltersMenuItem_Click);
			//
			// FindSearchFilterMenuItem
			//
			this.FindSearchFilterMenuItem.Name = "FindSearchFilterMenuItem";
			this.FindSearchFilterMenuItem.ShortcutKeyDisplayString = "Ctrl+F3";
			this.FindSearchFilterMenuItem.Size = new System.Drawing.Size(174, 22);
			this.FindSearchFilterMenuItem.Text = "Find...";
			this.FindSearchFilterMenuItem.Click += new System.EventHandler(this.FindSearchFilterMenuItem_Click);
			//
			// FindNextSearchFilterMenuItem
			//
			this.FindNextSearchFilterMenuItem.Name = "FindNextSearchFilterMenuItem";
			this.FindNextSearchFilterMenuItem.ShortcutKeyDisplayString = "F3";
			this.FindNextSearchFilterMenuItem.Size = new System.Drawing.Size(174, 22);
			this.FindNextSearchFilterMenuItem.Text = "Find next";
			this.FindNextSearchFilterMenuItem.Click += new System.EventHandler(this.FindNextSearchFilterMenuItem_Click);
			//
			// Separator2MenuItem
			//
			this.Separator2MenuItem.Name = "Separator2MenuItem";
			this.Separator2MenuItem.Size = new System.Drawing.Size(171, 6);
			//
			// GotoTemporarySearchFilterMenuItem
			//
			this.GotoTemporarySearchFilterMenuItem.Name = "GotoTemporarySearchFilterMenuItem";
			this.GotoTemporarySearchFilterMenuItem.ShortcutKeyDisplayString = "T";
			this.GotoTemporarySearchFilterMenuItem.Size = new System.Drawing.Size(174, 22);
			this.GotoTemporarySearchFilterMenuItem.Text = "Temporary";
			this.GotoTemporarySearchFilterMenuItem.ToolTipText = "Edit the first root search filter whose name begins with \"Temporary\". If one does" +
			"n\'t exist, it\'s added first.";
			this.GotoTemporarySearchFilterMenuItem.Click += new System.EventHandler(this.GotoTemporarySearchFilterMenuItem_Click);
			//
			// GotoFavoritesSearchFilterMenuItem
			//
			this.GotoFavoritesSearchFilterMenuItem.Name = "GotoFavoritesSearchFilterMenuItem";
			this.GotoFavoritesSearchFilterMenuItem.ShortcutKeyDisplayString = "F";
			this.GotoFavoritesSearchFilterMenuItem.Size = new System.Drawing.Size(174, 22);
			this.GotoFavoritesSearchFilterMenuItem.Text = "Favorites";
			this.GotoFavoritesSearchFilterMenuItem.ToolTipText = "Edit the first root search filter whose name begins with \"Favorites\". If one does" +
			"n\'t exist, it\'s added first.";
			this.GotoFavoritesSearchFilterMenuItem.Click += new System.EventHandler(this.GotoFavoritesSearchFilterMenuItem_Click);
			//
			// TooltipPanel
			//
			this.TooltipPanel.AutoSize = true;
			this.TooltipPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.TooltipPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TooltipPanel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TooltipPanel.Location = new System.Drawing.Point(360, 430);
			this.TooltipPanel.Margin = new System.Windows.Forms.Padding(0);
			this.TooltipPanel.Name = "TooltipPanel";
			this.TooltipPanel.Padding = new System.Windows.Forms.Padding(1);
			this.TooltipPanel.Size = new System.Drawing.Size(77, 52);
			this.TooltipPanel.TabIndex = 2;
			this.TooltipPanel.Visible = false;
			//
			// MosaicPanel
			//
			this.MosaicPanel.AllowDrop = true;
			this.MosaicPanel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MosaicPanel.Location = new System.Drawing.Point(37, 30);
			this.MosaicPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MosaicPanel.Name = "MosaicPanel";
			this.MosaicPanel.Size = new System.Drawing.Size(200, 200);
			this.MosaicPanel.TabIndex = 0;
			//
			// PicturePreviewPanel
			//
			this.PicturePreviewPanel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PicturePreviewPanel.Location = new System.Drawing.Point(450, 430);
			this.PicturePreviewPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.PicturePreviewPanel.Name = "PicturePreviewPanel";
			this.PicturePreviewPanel.Size = new System.Drawing.Size(200, 60);
			this.PicturePreviewPanel.TabIndex = 1;
			this.PicturePreviewPanel.Visible = false;
			//
			// LopBar
			//
			this.LopBar.CompletedColor = System.Drawing.Color.Empty;
			this.LopBar.ControlToHide = this.MainSplitContainer;
			this.LopBar.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LopBar.HideBackground = false;
			this.LopBar.Location = new System.Drawing.Point(15, 430);
			this.LopBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.LopBar.Name = "LopBar";
			this.LopBar.RemainingColor = System.Drawing.Color.Empty;
			this.LopBar.Size = new System.Drawing.Size(335, 100);
			this.LopBar.TabIndex = 1;
			this.LopBar.Visible = false;
			//
			// MainForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(884, 562);
			this.Controls.Add(this.MainSplitContainer);
			this.Controls.Add(this.PicturePreviewPanel);
			this.Controls.Add(this.LopBar);
			this.Controls.Add(this.TooltipPanel);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MinimumSize = new System.Drawing.Size(100, 100);
			this.Name = "MainForm";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Mosaic";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.ResizeEnd += new System.EventHandler(this.MainForm_ResizeEnd);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.MosaicContextMenu.ResumeLayout(false);
			this.MainSplitContainer.Panel1.ResumeLayout(false);
			this.MainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
			this.MainSplitContainer.ResumeLayout(false);
			this.SearchFilterContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
