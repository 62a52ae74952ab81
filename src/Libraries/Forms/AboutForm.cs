using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Got.Libraries;

namespace Got.Libraries.Forms
{
	// About us form.

	public class AboutForm : System.Windows.Forms.Form
{
#region Constants

	public const string AboutSiteUri = "http://mosaic-site.example/";
	/// <summary>
	/// Static and not assigned by any code here. Each constructor call reads it once, so it must be
	/// set before the form is created; a null value leaves the version line ending in an empty
	/// date.
	/// </summary>
	public static string ReleaseDate;

#endregion

#region Life and death

	public AboutForm()
		{
		// Windows Form Designer required constructor.

		InitializeComponent();

		ProductNameLabel.Text = AssemblyUtil.Title;
		VersionLabel.Text = "Version " + AssemblyUtil.Version + ", released on " + ReleaseDate;
		AuthorLabel.Text = AssemblyUtil.Copyright;
		}

	private void VisitWebsitebutton_Click(object sender, System.EventArgs e)
		{
		WebUtil.VisitUri(AboutSiteUri);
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
	private System.Windows.Forms.GroupBox MainGroupBox;
	private System.Windows.Forms.Panel ButtonsPanel;
	private System.Windows.Forms.Label AuthorLabel;
	private System.Windows.Forms.Label VersionLabel;
	private System.Windows.Forms.Label ProductNameLabel;
	private System.Windows.Forms.Button VisitWebsitebutton;

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
		this.OkayButton = new System.Windows.Forms.Button();
		this.MainGroupBox = new System.Windows.Forms.GroupBox();
		this.ButtonsPanel = new System.Windows.Forms.Panel();
		this.VisitWebsitebutton = new System.Windows.Forms.Button();
		this.AuthorLabel = new System.Windows.Forms.Label();
		this.VersionLabel = new System.Windows.Forms.Label();
		this.ProductNameLabel = new System.Windows.Forms.Label();
		this.MainGroupBox.SuspendLayout();
		this.ButtonsPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// OkayButton
		// 
		this.OkayButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
		this.OkayButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.OkayButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.OkayButton.Location = new System.Drawing.Point(365, 197);
		this.OkayButton.Name = "OkayButton";
		this.OkayButton.Size = new System.Drawing.Size(75, 25);
		this.OkayButton.TabIndex = 0;
		this.OkayButton.Text = "&Okay";
		// 
		// MainGroupBox
		// 
		this.MainGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.ButtonsPanel,
																					this.AuthorLabel,
																					this.VersionLabel,
																					this.ProductNameLabel});
		this.MainGroupBox.Location = new System.Drawing.Point(5, 0);
		this.MainGroupBox.Name = "MainGroupBox";
		this.MainGroupBox.Size = new System.Drawing.Size(435, 185);
		this.MainGroupBox.TabIndex = 1;
		this.MainGroupBox.TabStop = false;
		// 
		// ButtonsPanel
		// 
		this.ButtonsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.VisitWebsitebutton});
		this.ButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.ButtonsPanel.Location = new System.Drawing.Point(3, 135);
		this.ButtonsPanel.Name = "ButtonsPanel";
		this.ButtonsPanel.Size = new System.Drawing.Size(429, 47);
		this.ButtonsPanel.TabIndex = 4;
		// 
		// VisitWebsitebutton
		// 
		this.VisitWebsitebutton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.VisitWebsitebutton.Location = new System.Drawing.Point(163, 12);
		this.VisitWebsitebutton.Name = "VisitWebsitebutton";
		this.VisitWebsitebutton.Size = new System.Drawing.Size(110, 23);
		this.VisitWebsitebutton.TabIndex = 0;
		this.VisitWebsitebutton.Text = "Visit website";
		this.VisitWebsitebutton.UseVisualStyleBackColor = true;
		this.VisitWebsitebutton.Click += new System.EventHandler(this.VisitWebsitebutton_Click);
		// 
		// AuthorLabel
		// 
		this.AuthorLabel.Dock = System.Windows.Forms.DockStyle.Top;
		this.AuthorLabel.Location = new System.Drawing.Point(3, 107);
		this.AuthorLabel.Margin = new System.Windows.Forms.Padding(3);
		this.AuthorLabel.Name = "AuthorLabel";
		this.AuthorLabel.Size = new System.Drawing.Size(429, 25);
		this.AuthorLabel.TabIndex = 2;
		this.AuthorLabel.Text = "Copyright";
		this.AuthorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// VersionLabel
		// 
		this.VersionLabel.Dock = System.Windows.Forms.DockStyle.Top;
		this.VersionLabel.Location = new System.Drawing.Point(3, 82);
		this.VersionLabel.Margin = new System.Windows.Forms.Padding(3);
		this.VersionLabel.Name = "VersionLabel";
		this.VersionLabel.Size = new System.Drawing.Size(429, 25);
		this.VersionLabel.TabIndex = 1;
		this.VersionLabel.Text = "Version";
		this.VersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// ProductNameLabel
		// 
		this.ProductNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
		this.ProductNameLabel.Font = new System.Drawing.Font("Comic Sans MS", 30F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
		this.ProductNameLabel.Location = new System.Drawing.Point(3, 17);
		this.ProductNameLabel.Margin = new System.Windows.Forms.Padding(3);
		this.ProductNameLabel.Name = "ProductNameLabel";
		this.ProductNameLabel.Size = new System.Drawing.Size(429, 65);
		this.ProductNameLabel.TabIndex = 0;
		this.ProductNameLabel.Text = "Product Name";
		this.ProductNameLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// AboutForm
		// 
		this.AcceptButton = this.OkayButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.OkayButton;
		this.ClientSize = new System.Drawing.Size(444, 231);
		this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.MainGroupBox,
																	  this.OkayButton});
		this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "AboutForm";
		this.Padding = new System.Windows.Forms.Padding(5);
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = " About";
		this.MainGroupBox.ResumeLayout(false);
		this.ButtonsPanel.ResumeLayout(false);
		this.ResumeLayout(false);
		}

#endregion
	}
}
