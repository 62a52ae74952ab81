/*
 * A small dialog that asks for one line of text. The constructor sets an optional title and the
 * initial text. The Okay button closes with OK only when TextUtil.IsEmpty rejects the typed text;
 * otherwise it warns and keeps the form open. Callers read TypedText after the dialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Got.Libraries;

namespace Got.Libraries.Forms
{
	// Text box form.

	public class TextBoxForm : System.Windows.Forms.Form
{
#region Life and death

	public TextBoxForm(string formTitleArg, string textArg)
		{
		// Windows Form Designer required constructor.

		this.InitializeComponent();

		// A title that has no text keeps the title set by the designer.
		if (TextUtil.HasText(formTitleArg))
			this.Text = formTitleArg;

		this.TextBox.Text = textArg;
		}

	private void OkayButton_Click(object sender, System.EventArgs e)
		{
		// Enter also reaches this handler because OkayButton is the AcceptButton, so empty text is
		// refused from the keyboard too.
		if (TextUtil.IsEmpty(this.TypedText))
			{
			System.Windows.Forms.MessageBox.Show(this, "You must type some text.", "Validation error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			return;
			}

		this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

	/// <summary>
	/// The text typed by the user.
	/// </summary>

	public string TypedText
		{
		get
		{
		return this.TextBox.Text;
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
	private System.Windows.Forms.Panel panel2;
	private System.Windows.Forms.TextBox TextBox;
	private System.Windows.Forms.Button CancelButtonField;

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
		this.OkayButton = new System.Windows.Forms.Button();
		this.panel1 = new System.Windows.Forms.Panel();
		this.CancelButtonField = new System.Windows.Forms.Button();
		this.panel2 = new System.Windows.Forms.Panel();
		this.TextBox = new System.Windows.Forms.TextBox();
		this.panel1.SuspendLayout();
		this.panel2.SuspendLayout();
		this.SuspendLayout();
		// 
		// OkayButton
		// 
		this.OkayButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.OkayButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.OkayButton.Location = new System.Drawing.Point(190, 5);
		this.OkayButton.Name = "OkayButton";
		this.OkayButton.Size = new System.Drawing.Size(75, 25);
		this.OkayButton.TabIndex = 3;
		this.OkayButton.Text = "&Okay";
		this.OkayButton.Click += new System.EventHandler(this.OkayButton_Click);
		// 
		// panel1
		// 
		this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																			 this.CancelButtonField,
																			 this.OkayButton});
		this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel1.Location = new System.Drawing.Point(5, 32);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(344, 35);
		this.panel1.TabIndex = 2;
		// 
		// CancelButtonField
		// 
		this.CancelButtonField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.CancelButtonField.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.CancelButtonField.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.CancelButtonField.Location = new System.Drawing.Point(270, 5);
		this.CancelButtonField.Name = "CancelButtonField";
		this.CancelButtonField.Size = new System.Drawing.Size(75, 25);
		this.CancelButtonField.TabIndex = 4;
		this.CancelButtonField.Text = "&Cancel";
		// 
		// panel2
		// 
		this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																			 this.TextBox});
		this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel2.Location = new System.Drawing.Point(5, 5);
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(344, 30);
		this.panel2.TabIndex = 0;
		// 
		// TextBox
		// 
		this.TextBox.Dock = System.Windows.Forms.DockStyle.Top;
		this.TextBox.Location = new System.Drawing.Point(0, 0);
		this.TextBox.Name = "TextBox";
		this.TextBox.Size = new System.Drawing.Size(344, 22);
		this.TextBox.TabIndex = 1;
		// 
		// TextBoxForm
		// 
		this.AcceptButton = this.OkayButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.CancelButtonField;
		this.ClientSize = new System.Drawing.Size(354, 72);
		this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.panel2,
																	  this.panel1});
		this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "TextBoxForm";
		this.Padding = new System.Windows.Forms.Padding(5);
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = " Type text";
		this.panel1.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		this.ResumeLayout(false);
		}

#endregion
	}
}
