/*
 * A dialog that edits the object returned by CloneEditableSettings in a property grid. Callers
 * read that object through Settings after an OK result. The constructor sizes the form, can apply
 * a dark palette, then clones the settings and binds the clone to the grid. On Load the form calls
 * Validate and OnBeginEdit. The Okay button calls OnEndEdit, then Validate, and only then closes
 * with OK. Exceptions from these calls are shown through ExceptionManager and are not passed on to
 * the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Got.Libraries.Instrumentation;

namespace Got.Libraries.Forms
{
	// User settings form.

	public class SettingsForm : System.Windows.Forms.Form
{
#region Life and death

	public SettingsForm(int formWidth, int formHeight, bool blackColor, IEditableSettings settings)
		{
		if (settings == null)
			throw new System.ArgumentNullException("settings");

		// Windows Form Designer required constructor.

		this.InitializeComponent();

		// Zero or negative sizes keep the size set by the designer.
		if (formWidth > 0)
			this.Width = formWidth;

		if (formHeight > 0)
			this.Height = formHeight;

		if (blackColor)
			{
			// Grid sections get a mid gray and grid lines a darker gray, both between the black
			// background and the light gray text.
			var sectionBackColor = System.Drawing.Color.FromArgb(90, 90, 90);
			var viewBackColor = System.Drawing.Color.FromArgb(70, 70, 70);

			//*** Form.

			this.BackColor = System.Drawing.Color.Black;
			this.ForeColor = System.Drawing.Color.LightGray;

			//*** PropertyGrid (Mono's has no border and splitter colors).

			this.SettingsGrid.BackColor = System.Drawing.Color.Black;
			this.SettingsGrid.LineColor = viewBackColor;

			this.SettingsGrid.CommandsBackColor = System.Drawing.Color.Black;
			this.SettingsGrid.CommandsForeColor = System.Drawing.Color.LightGray;

			this.SettingsGrid.CategoryForeColor = System.Drawing.Color.LightGray;

			this.SettingsGrid.ViewBackColor = sectionBackColor;
			this.SettingsGrid.ViewForeColor = System.Drawing.Color.LightGray;

			this.SettingsGrid.HelpBackColor = System.Drawing.Color.Black;
			this.SettingsGrid.HelpForeColor = System.Drawing.Color.LightGray;

			//*** Buttons.

			this.OkayButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OkayButton.BackColor = System.Drawing.Color.DimGray;
			this.OkayButton.ForeColor = System.Drawing.Color.LightGray;

			this.CancelEditButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CancelEditButton.BackColor = System.Drawing.Color.DimGray;
			this.CancelEditButton.ForeColor = System.Drawing.Color.LightGray;
			}

		// The grid is bound to the clone, not to the argument, and Settings returns that same
		// clone.
		this.SettingsField = settings.CloneEditableSettings();
		this.SettingsGrid.SelectedObject = this.SettingsField;
		}

	public IEditableSettings Settings
		{
		get
		{
		return this.SettingsField;
		}
		}

	/// <summary>
	/// Readonly, so the object the grid edits is always the one callers get from Settings.
	/// </summary>
	private readonly IEditableSettings SettingsField;

	private void SettingsForm_Load(object sender, System.EventArgs e)
		{
		try
			{
			// Validate runs first, and if it throws, OnBeginEdit is skipped. The error is shown,
			// but the form still opens.
			this.Settings.Validate();
			this.Settings.OnBeginEdit();
			}
		catch (Exception exc)
			{
			ExceptionManager.Show(null, exc);
			}
		}

	private void OkayButton_Click(object sender, System.EventArgs e)
		{
		try
			{
			// If either call throws, DialogResult stays unset because this button has no
			// DialogResult of its own, so the form stays open for correction.
			this.Settings.OnEndEdit();
			this.Settings.Validate();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		catch (Exception exc)
			{
			ExceptionManager.Show(null, exc);
			}
		}

	protected override void Dispose(bool disposing)
		{
		if (disposing)
			{
			if (components != null)
				components.Dispose();
			}

		base.Dispose(disposing);
		}

#endregion

#region Windows Form Designer generated code

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button OkayButton;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.PropertyGrid SettingsGrid;
	private System.Windows.Forms.Button CancelEditButton;

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
		this.OkayButton = new System.Windows.Forms.Button();
		this.panel1 = new System.Windows.Forms.Panel();
		this.CancelEditButton = new System.Windows.Forms.Button();
		this.SettingsGrid = new System.Windows.Forms.PropertyGrid();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// OkayButton
		// 
		this.OkayButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.OkayButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.OkayButton.Location = new System.Drawing.Point(177, 10);
		this.OkayButton.Name = "OkayButton";
		this.OkayButton.Size = new System.Drawing.Size(75, 25);
		this.OkayButton.TabIndex = 0;
		this.OkayButton.Text = "&Okay";
		this.OkayButton.Click += new System.EventHandler(this.OkayButton_Click);
		// 
		// panel1
		// 
		this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {this.CancelEditButton, this.OkayButton});
		this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel1.Location = new System.Drawing.Point(5, 317);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(334, 40);
		this.panel1.TabIndex = 1;
		// 
		// CancelEditButton
		// 
		this.CancelEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.CancelEditButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.CancelEditButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.CancelEditButton.Location = new System.Drawing.Point(257, 10);
		this.CancelEditButton.Name = "CancelEditButton";
		this.CancelEditButton.Size = new System.Drawing.Size(75, 25);
		this.CancelEditButton.TabIndex = 1;
		this.CancelEditButton.Text = "&Cancel";
		// 
		// SettingsGrid
		// 
		this.SettingsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
		this.SettingsGrid.Font = new System.Drawing.Font("Arial", 12F);
		this.SettingsGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
		this.SettingsGrid.Location = new System.Drawing.Point(5, 5);
		this.SettingsGrid.Name = "SettingsGrid";
		this.SettingsGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
		this.SettingsGrid.Size = new System.Drawing.Size(334, 312);
		this.SettingsGrid.TabIndex = 0;
		this.SettingsGrid.ToolbarVisible = false;
		// 
		// SettingsForm
		// 
		this.AcceptButton = this.OkayButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.CancelEditButton;
		this.ClientSize = new System.Drawing.Size(344, 362);
		this.Controls.AddRange(new System.Windows.Forms.Control[] {this.SettingsGrid, this.panel1});
		this.Font = new System.Drawing.Font("Arial", 9.75F);
		this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SettingsForm";
		this.Padding = new System.Windows.Forms.Padding(5);
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = " Settings";
		this.Load += new System.EventHandler(this.SettingsForm_Load);
		this.panel1.ResumeLayout(false);
		this.ResumeLayout(false);
		}

#endregion
	}
}
