/*
 * Shows a fixed list of the program's keys, mouse actions and search filter syntax in a read-only
 * text box that fills the dialog above a button panel. The single button is both AcceptButton and
 * CancelButton and carries DialogResult.Cancel, so Enter, Escape or a click all close the dialog
 * with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Got.Mosaic
{
	// Help form: the commands of the mosaic.

	public class HelpForm : System.Windows.Forms.Form
{
#region Constants

	/// <summary>
	/// Each line ends in a carriage return and line feed, which a multiline TextBox needs to break
	/// a line, and a tab separates a key from its meaning; indented entries belong to the line
	/// above that ends in a colon.
	/// </summary>
	public const string HelpText =
		"MAIN WINDOW KEYS\r\n" +
		"F1\tHelp\r\n" +
		"A\tSave mosaic as\r\n" +
		"C\tClip mosaic (the picture to the clipboard)\r\n" +
		"E\tExport mosaic\r\n" +
		"F\tFavorites search filter\r\n" +
		"G\tEdit mosaic settings\r\n" +
		"L\tLoad mosaic\r\n" +
		"P\tPaste picture files (one path a line) from the clipboard\r\n" +
		"S\tSave mosaic\r\n" +
		"T\tTemporary search filter\r\n" +
		"X\tExport print text\r\n" +
		"F3\tFind next search filter\r\n" +
		"Ctrl+F3\tFind search filter\r\n" +
		"Ins\tAdd a sibling search filter\r\n" +
		"Ctrl+Ins\tAdd a child search filter\r\n" +
		"Del\tDelete the search filter\r\n" +
		"Return\tEdit the search filter\r\n" +
		"Shift+Return\tReset the view\r\n" +
		"Space\tPreview\r\n" +
		"Escape\tMinimize\r\n" +
		"1 to 4\tSwitch the profile (grid size)\r\n" +
		"Keypad 1-4, 6-9, Shift+arrows\tMove the view\r\n" +
		"Keypad 0 or 5\tReset the view\r\n" +
		"\r\n" +
		"PREVIEW KEYS\r\n" +
		"Left, Right\tPrevious, next picture\r\n" +
		"Space\tNext picture\r\n" +
		"Escape\tClose the preview\r\n" +
		"F2\tCopy the file name to the clipboard\r\n" +
		"Delete\tClear the cell\r\n" +
		"Ctrl+Delete\tClear the cell and delete the file\r\n" +
		"Return\tEdit the cell\r\n" +
		"F\tLink the cell to Favorites\r\n" +
		"K\tLink the cell to the selected search filter\r\n" +
		"Ctrl+K\tUnlink the cell from the selected search filter\r\n" +
		"R\tRename the internal picture\r\n" +
		"S\tSave mosaic\r\n" +
		"V\tView the picture\r\n" +
		"\r\n" +
		"MOUSE\r\n" +
		"Double click\tEdit the cell\r\n" +
		"Right click\tCell menu\r\n" +
		"Middle click\tPreview the cell\r\n" +
		"Top-left corner\tRest the mouse there for the cell's information\r\n" +
		"Drop picture files\tOne into the cell, several into free cells\r\n" +
		"Drag a cell onto another:\r\n" +
		"  no key\tMove it\r\n" +
		"  Shift\tExchange the cells\r\n" +
		"  Ctrl+Shift\tExchange the file names\r\n" +
		"  Alt\tCopy the texts and edit\r\n" +
		"  Ctrl+Alt\tCopy the texts with their linked search filters and edit\r\n" +
		"\r\n" +
		"SEARCH FILTERS\r\n" +
		"a;b\tCells matching any of the terms\r\n" +
		"!c\tCells without c\r\n" +
		"%Empty attributes%, %Empty scenarios%, %Empty numerics%, %Empty faction%,\r\n" +
		"%Empty directive%, %Empty lore%, %Empty identifier%, %Empty comment%\r\n" +
		"\tCells whose field is empty\r\n" +
		"Selecting a filter shades the cells that don't match it.\r\n" +
		"Drag a filter onto a cell, or a cell onto a filter, to link them.\r\n" +
		"Drag a filter onto another to move it before that one (Ctrl: as its child).\r\n";

#endregion

#region Life and death

	public HelpForm()
		{
		// Windows Form Designer required constructor.

		InitializeComponent();

		// The text is set after InitializeComponent, which creates the box it goes into.
		HelpTextBox.Text = HelpText;
		// Collapses the selection to the start, so the text does not open highlighted and the view
		// begins at the first line.
		HelpTextBox.Select(0, 0);
		}

	protected override void Dispose(bool disposing)
		{
		if (disposing)
			{
			// components is not assigned in InitializeComponent, so it stays null and is skipped
			// here.
			if (components != null)
				components.Dispose();
			}

		base.Dispose(disposing);
		}

#endregion

#region Windows Form Designer generated code

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button OkayButton;
	private System.Windows.Forms.Panel ButtonsPanel;
	/// <summary>
	/// Listed before ButtonsPanel in the form's controls, so the bottom-docked panel is laid out
	/// first and this Fill box takes what remains; with the order reversed the box would run under
	/// the panel.
	/// </summary>
	private System.Windows.Forms.TextBox HelpTextBox;

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
		this.OkayButton = new System.Windows.Forms.Button();
		this.ButtonsPanel = new System.Windows.Forms.Panel();
		this.HelpTextBox = new System.Windows.Forms.TextBox();
		this.ButtonsPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// OkayButton
		// 
		this.OkayButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.OkayButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.OkayButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.OkayButton.Location = new System.Drawing.Point(465, 5);
		this.OkayButton.Name = "OkayButton";
		this.OkayButton.Size = new System.Drawing.Size(75, 25);
		this.OkayButton.TabIndex = 0;
		this.OkayButton.Text = "&Okay";
		// 
		// ButtonsPanel
		// 
		this.ButtonsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																			 this.OkayButton});
		this.ButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.ButtonsPanel.Location = new System.Drawing.Point(5, 512);
		this.ButtonsPanel.Name = "ButtonsPanel";
		this.ButtonsPanel.Size = new System.Drawing.Size(544, 35);
		this.ButtonsPanel.TabIndex = 1;
		// 
		// HelpTextBox
		// 
		this.HelpTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
		this.HelpTextBox.Location = new System.Drawing.Point(5, 5);
		this.HelpTextBox.Multiline = true;
		this.HelpTextBox.Name = "HelpTextBox";
		this.HelpTextBox.ReadOnly = true;
		this.HelpTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.HelpTextBox.Size = new System.Drawing.Size(544, 507);
		this.HelpTextBox.TabIndex = 2;
		// 
		// HelpForm
		// 
		this.AcceptButton = this.OkayButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.OkayButton;
		this.ClientSize = new System.Drawing.Size(554, 552);
		this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.HelpTextBox,
																	  this.ButtonsPanel});
		this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "HelpForm";
		this.Padding = new System.Windows.Forms.Padding(5);
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = " Help";
		this.ButtonsPanel.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
		}

#endregion
	}
}
