/*
 * Shows a dialog that loads the eight texts of one cell descriptor into text boxes and writes them
 * back only in OkayButton_Click. That handler is reached by the Okay button, by Enter through
 * AcceptButton, or by Ctrl+Enter through the KeyDown handler. The constructor must call
 * InitializeComponent first, since the boxes it fills and caps at TextSizeMax are created there.
 * The linked search filters are shown read-only. The delete button hands the descriptor to the
 * caller's delegate at once and shows the text it returns, and nothing in the form reverses that
 * when the dialog is cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Got.Mosaic
{
    /// <summary>
    /// Deletes search filter links of the cell; on true, the out text is the new list of links.
    /// </summary>
    public delegate bool DeleteLinkedSearchFiltersDelegate(CellDescriptor descriptorArg,
        out string linkedSearchFiltersArg);

    /// <summary>
    /// Edits the texts of a cell. They are written back to the descriptor only on OK; Cancel
    /// leaves it untouched.
    /// </summary>
    public class EditCellForm: Form
    {
        //--------------------------------------------------------------------------
        // Private fields
        //--------------------------------------------------------------------------

        private CellDescriptor CellDescriptor;
        private DeleteLinkedSearchFiltersDelegate DeleteLinkedSearchFilters;

        //--------------------------------------------------------------------------
        // Private designer fields
        //--------------------------------------------------------------------------

        private IContainer components;
        /// <summary>
        /// Has no DialogResult of its own; the form closes with OK only because OkayButton_Click
        /// sets it after the write-back.
        /// </summary>
        private Button OkayButton;
        private Panel panel1;
        /// <summary>
        /// Carries DialogResult.Cancel and is the form's CancelButton, so a click or Escape closes
        /// the dialog without running the write-back.
        /// </summary>
        private Button CancelButtonField;
        /// <summary>
        /// The constructor caps every TextBox among this panel's direct children; a box placed
        /// elsewhere would get no MaxLength.
        /// </summary>
        private Panel panel3;
        private Label AttributesLabel;
        private TextBox AttributesTextBox;
        private Label ScenariosLabel;
        private TextBox ScenariosTextBox;
        private Label NumericsLabel;
        private TextBox NumericsTextBox;
        private Label FactionLabel;
        private TextBox FactionTextBox;
        private Label DirectiveLabel;
        private TextBox DirectiveTextBox;
        private Label LoreLabel;
        private TextBox LoreTextBox;
        private Label IdentifierLabel;
        private TextBox IdentifierTextBox;
        private Label CommentLabel;
        private TextBox CommentTextBox;
        private Label LinkedSearchFiltersLabel;
        private TextBox LinkedSearchFiltersTextBox;
        private Button DeleteLinkedSearchFiltersButton;

        //--------------------------------------------------------------------------
        //
        // Public constructors
        //
        //--------------------------------------------------------------------------

        public EditCellForm(CellDescriptor descriptorArg, string linkedSearchFiltersArg,
            DeleteLinkedSearchFiltersDelegate deleteLinkedSearchFiltersArg)
        {
            if (descriptorArg == null)
                throw new ArgumentNullException("descriptorArg");

            if (deleteLinkedSearchFiltersArg == null)
                throw new ArgumentNullException("deleteLinkedSearchFiltersArg");

            InitializeComponent();
            this.CellDescriptor = descriptorArg;
            this.DeleteLinkedSearchFilters = deleteLinkedSearchFiltersArg;
            // Row and Column are zero-based here; a descriptor at Row 2, Column 1 gets the title
            // "Edit cell (row 3, column 2)".
            Text = String.Format("Edit cell (row {0}, column {1})",
                (CellDescriptor.Row+1), (CellDescriptor.Column+1));

            AttributesTextBox.Text = CellDescriptor.Attributes;
            ScenariosTextBox.Text = CellDescriptor.Scenarios;
            NumericsTextBox.Text = CellDescriptor.Numerics;
            FactionTextBox.Text = CellDescriptor.Faction;
            DirectiveTextBox.Text = CellDescriptor.Directive;
            LoreTextBox.Text = CellDescriptor.Lore;
            IdentifierTextBox.Text = CellDescriptor.Identifier;
            CommentTextBox.Text = CellDescriptor.Comment;
            // A null link text shows as an empty box, since a TextBox turns a null Text into an
            // empty string.
            LinkedSearchFiltersTextBox.Text = linkedSearchFiltersArg;

            // MaxLength only limits what the user types or pastes, not text set in code, so a
            // stored text longer than TextSizeMax still loads whole but cannot be lengthened.
            foreach (Control control in panel3.Controls)
            {
                if (control is TextBox)
                    ((TextBox)control).MaxLength = CellDescriptor.TextSizeMax;
            }
        }

        //--------------------------------------------------------------------------
        // Protected methods
        //--------------------------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent here, so the null check is what
            // lets Dispose go on to the base class.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// KeyPreview lets the form see Ctrl+Enter before the multiline text boxes, which accept
        /// Return. SuppressKeyPress keeps a newline from being inserted.
        /// </summary>
        private void EditCellForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Return)
            {
                // Plain Enter in these AcceptsReturn boxes inserts a newline instead of pressing
                // the AcceptButton, which is why Ctrl+Enter is caught here; PerformClick runs
                // OkayButton_Click, so the write-back is the same as a click.
                OkayButton.PerformClick();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void OkayButton_Click(object sender, EventArgs e)
        {
            // All eight texts are copied even when unchanged; the links are not written here, as
            // they change only through the delete delegate.
            CellDescriptor.Attributes = AttributesTextBox.Text;
            CellDescriptor.Scenarios = ScenariosTextBox.Text;
            CellDescriptor.Numerics = NumericsTextBox.Text;
            CellDescriptor.Faction = FactionTextBox.Text;
            CellDescriptor.Directive = DirectiveTextBox.Text;
            CellDescriptor.Lore = LoreTextBox.Text;
            CellDescriptor.Identifier = IdentifierTextBox.Text;
            CellDescriptor.Comment = CommentTextBox.Text;
            // Set after the copy, so when a ShowDialog caller sees OK the descriptor already holds
            // the new texts.
            DialogResult = DialogResult.OK;
        }

        private void DeleteLinkedSearchFiltersButton_Click(object sender, EventArgs e)
        {
            string linkedSearchFilters;
            // On false the out value is ignored and the box keeps its previous list.
            if (DeleteLinkedSearchFilters(CellDescriptor, out linkedSearchFilters))
                LinkedSearchFiltersTextBox.Text = linkedSearchFilters;
        }

        //--------------------------------------------------------------------------
        // Designer generated code
        //--------------------------------------------------------------------------

        private void InitializeComponent()
        {
            this.OkayButton = new Button();
            this.panel1 = new Panel();
            this.CancelButtonField = new Button();
            this.panel3 = new Panel();
            this.AttributesLabel = new Label();
            this.AttributesTextBox = new TextBox();
            this.ScenariosLabel = new Label();
            this.ScenariosTextBox = new TextBox();
            this.NumericsLabel = new Label();
            this.NumericsTextBox = new TextBox();
            this.FactionLabel = new Label();
            this.FactionTextBox = new TextBox();
            this.DirectiveLabel = new Label();
            this.DirectiveTextBox = new TextBox();
            this.LoreLabel = new Label();
            this.LoreTextBox = new TextBox();
            this.IdentifierLabel = new Label();
            this.IdentifierTextBox = new TextBox();
            this.CommentLabel = new Label();
            this.CommentTextBox = new TextBox();
            this.LinkedSearchFiltersLabel = new Label();
            this.LinkedSearchFiltersTextBox = new TextBox();
            this.DeleteLinkedSearchFiltersButton = new Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            //
            // OkayButton
            //
            this.OkayButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkayButton.FlatStyle = FlatStyle.System;
            this.OkayButton.Location = new Point(385, 5);
            this.OkayButton.Name = "OkayButton";
            this.OkayButton.Size = new Size(70, 25);
            this.OkayButton.TabIndex = 0;
            this.OkayButton.Text = "&Okay";
            this.OkayButton.Click += new EventHandler(this.OkayButton_Click);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.CancelButtonField);
            this.panel1.Controls.Add(this.OkayButton);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(5, 582);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(534, 35);
            this.panel1.TabIndex = 1;
            //
            // CancelButtonField
            //
            this.CancelButtonField.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelButtonField.DialogResult = DialogResult.Cancel;
            this.CancelButtonField.FlatStyle = FlatStyle.System;
            this.CancelButtonField.Location = new Point(460, 5);
            this.CancelButtonField.Name = "CancelButtonField";
            this.CancelButtonField.Size = new Size(70, 25);
            this.CancelButtonField.TabIndex = 1;
            this.CancelButtonField.Text = "Cancel";
            //
            // panel3
            //
            this.panel3.Controls.Add(this.AttributesLabel);
            this.panel3.Controls.Add(this.AttributesTextBox);
            this.panel3.Controls.Add(this.ScenariosLabel);
            this.panel3.Controls.Add(this.ScenariosTextBox);
            this.panel3.Controls.Add(this.NumericsLabel);
            this.panel3.Controls.Add(this.NumericsTextBox);
            this.panel3.Controls.Add(this.FactionLabel);
            this.panel3.Controls.Add(this.FactionTextBox);
            this.panel3.Controls.Add(this.DirectiveLabel);
            this.panel3.Controls.Add(this.DirectiveTextBox);
            this.panel3.Controls.Add(this.LoreLabel);
            this.panel3.Controls.Add(this.LoreTextBox);
            this.panel3.Controls.Add(this.IdentifierLabel);
            this.panel3.Controls.Add(this.IdentifierTextBox);
            this.panel3.Controls.Add(this.CommentLabel);
            this.panel3.Controls.Add(this.CommentTextBox);
            this.panel3.Controls.Add(this.LinkedSearchFiltersLabel);
            this.panel3.Controls.Add(this.LinkedSearchFiltersTextBox);
            this.panel3.Controls.Add(this.DeleteLinkedSearchFiltersButton);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(5, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(534, 575);
            this.panel3.TabIndex = 0;
            //
            // AttributesLabel
            //
            this.AttributesLabel.AutoSize = true;
            this.AttributesLabel.Location = new Point(5, 10);
            this.AttributesLabel.Name = "AttributesLabel";
            this.AttributesLabel.TabIndex = 0;
            this.AttributesLabel.Text = "&Attributes";
            //
            // AttributesTextBox
            //
            this.AttributesTextBox.AcceptsReturn = true;
            this.AttributesTextBox.Location = new Point(100, 5);
            this.AttributesTextBox.Multiline = true;
            this.AttributesTextBox.Name = "AttributesTextBox";
            this.AttributesTextBox.ScrollBars = ScrollBars.Vertical;
            this.AttributesTextBox.Size = new Size(430, 60);
            this.AttributesTextBox.TabIndex = 1;
            //
            // ScenariosLabel
            //
            this.ScenariosLabel.AutoSize = true;
            this.ScenariosLabel.Location = new Point(5, 75);
            this.ScenariosLabel.Name = "ScenariosLabel";
            this.ScenariosLabel.TabIndex = 2;
            this.ScenariosLabel.Text = "&Scenarios";
            //
            // ScenariosTextBox
            //
            this.ScenariosTextBox.AcceptsReturn = true;
            this.ScenariosTextBox.Location = new Point(100, 70);
            this.ScenariosTextBox.Multiline = true;
            this.ScenariosTextBox.Name = "ScenariosTextBox";
            this.ScenariosTextBox.ScrollBars = ScrollBars.Vertical;
            this.ScenariosTextBox.Size = new Size(430, 60);
            this.ScenariosTextBox.TabIndex = 3;
            //
            // NumericsLabel
            //
            this.NumericsLabel.AutoSize = true;
            this.NumericsLabel.Location = new Point(5, 140);
            this.NumericsLabel.Name = "NumericsLabel";
            this.NumericsLabel.TabIndex = 4;
            this.NumericsLabel.Text = "&Numerics";
            //
            // NumericsTextBox
            //
            this.NumericsTextBox.AcceptsReturn = true;
            this.NumericsTextBox.Location = new Point(100, 135);
            this.NumericsTextBox.Multiline = true;
            this.NumericsTextBox.Name = "NumericsTextBox";
            this.NumericsTextBox.ScrollBars = ScrollBars.Vertical;
            this.NumericsTextBox.Size = new Size(430, 40);
            this.NumericsTextBox.TabIndex = 5;
            //
            // FactionLabel
            //
            this.FactionLabel.AutoSize = true;
            this.FactionLabel.Location = new Point(5, 185);
            this.FactionLabel.Name = "FactionLabel";
            this.FactionLabel.TabIndex = 6;
            this.FactionLabel.Text = "&Faction";
            //
            // FactionTextBox
            //
            this.FactionTextBox.AcceptsReturn = true;
            this.FactionTextBox.Location = new Point(100, 180);
            this.FactionTextBox.Multiline = true;
            this.FactionTextBox.Name = "FactionTextBox";
            this.FactionTextBox.ScrollBars = ScrollBars.Vertical;
            this.FactionTextBox.Size = new Size(430, 40);
            this.FactionTextBox.TabIndex = 7;
            //
            // DirectiveLabel
            //
            this.DirectiveLabel.AutoSize = true;
            this.DirectiveLabel.Location = new Point(5, 230);
            this.DirectiveLabel.Name = "DirectiveLabel";
            this.DirectiveLabel.TabIndex = 8;
            this.DirectiveLabel.Text = "&Directive";
            //
            // DirectiveTextBox
            //
            this.DirectiveTextBox.AcceptsReturn = true;
            this.DirectiveTextBox.Location = new Point(100, 225);
            this.DirectiveTextBox.Multiline = true;
            this.DirectiveTextBox.Name = "DirectiveTextBox";
            this.DirectiveTextBox.ScrollBars = ScrollBars.Vertical;
            this.DirectiveTextBox.Size = new Size(430, 60);
            this.DirectiveTextBox.TabIndex = 9;
            //
            // LoreLabel
            //
            this.LoreLabel.AutoSize = true;
            this.LoreLabel.Location = new Point(5, 295);
            this.LoreLabel.Name = "LoreLabel";
            this.LoreLabel.TabIndex = 10;
            this.LoreLabel.Text = "&Lore";
            //
            // LoreTextBox
            //
            this.LoreTextBox.AcceptsReturn = true;
            this.LoreTextBox.Location = new Point(100, 290);
            this.LoreTextBox.Multiline = true;
            this.LoreTextBox.Name = "LoreTextBox";
            this.LoreTextBox.ScrollBars = ScrollBars.Vertical;
            this.LoreTextBox.Size = new Size(430, 80);
            this.LoreTextBox.TabIndex = 11;
            //
            // IdentifierLabel
            //
            this.IdentifierLabel.AutoSize = true;
            this.IdentifierLabel.Location = new Point(5, 380);
            this.IdentifierLabel.Name = "IdentifierLabel";
            this.IdentifierLabel.TabIndex = 12;
            this.IdentifierLabel.Text = "&Identifier";
            //
            // IdentifierTextBox
            //
            this.IdentifierTextBox.AcceptsReturn = true;
            this.IdentifierTextBox.Location = new Point(100, 375);
            this.IdentifierTextBox.Multiline = true;
            this.IdentifierTextBox.Name = "IdentifierTextBox";
            this.IdentifierTextBox.Size = new Size(430, 25);
            this.IdentifierTextBox.TabIndex = 13;
            //
            // CommentLabel
            //
            this.CommentLabel.AutoSize = true;
            this.CommentLabel.Location = new Point(5, 410);
            this.CommentLabel.Name = "CommentLabel";
            this.CommentLabel.TabIndex = 14;
            this.CommentLabel.Text = "&Comment";
            //
            // CommentTextBox
            //
            this.CommentTextBox.AcceptsReturn = true;
            this.CommentTextBox.Location = new Point(100, 405);
            this.CommentTextBox.Multiline = true;
            this.CommentTextBox.Name = "CommentTextBox";
            this.CommentTextBox.ScrollBars = ScrollBars.Vertical;
            this.CommentTextBox.Size = new Size(430, 80);
            this.CommentTextBox.TabIndex = 15;
            //
            // LinkedSearchFiltersLabel
            //
            this.LinkedSearchFiltersLabel.AutoSize = true;
            this.LinkedSearchFiltersLabel.Location = new Point(5, 495);
            this.LinkedSearchFiltersLabel.Name = "LinkedSearchFiltersLabel";
            this.LinkedSearchFiltersLabel.TabIndex = 16;
            this.LinkedSearchFiltersLabel.Text = "Links";
            //
            // LinkedSearchFiltersTextBox
            //
            this.LinkedSearchFiltersTextBox.Location = new Point(100, 490);
            this.LinkedSearchFiltersTextBox.Multiline = true;
            this.LinkedSearchFiltersTextBox.Name = "LinkedSearchFiltersTextBox";
            this.LinkedSearchFiltersTextBox.ReadOnly = true;
            this.LinkedSearchFiltersTextBox.ScrollBars = ScrollBars.Vertical;
            this.LinkedSearchFiltersTextBox.Size = new Size(430, 50);
            this.LinkedSearchFiltersTextBox.TabIndex = 17;
            //
            // DeleteLinkedSearchFiltersButton
            //
            this.DeleteLinkedSearchFiltersButton.FlatStyle = FlatStyle.System;
            this.DeleteLinkedSearchFiltersButton.Location = new Point(100, 545);
            this.DeleteLinkedSearchFiltersButton.Name = "DeleteLinkedSearchFiltersButton";
            this.DeleteLinkedSearchFiltersButton.Size = new Size(200, 25);
            this.DeleteLinkedSearchFiltersButton.TabIndex = 18;
            this.DeleteLinkedSearchFiltersButton.Text = "Delete linked search filters...";
            this.DeleteLinkedSearchFiltersButton.Click += new EventHandler(this.DeleteLinkedSearchFiltersButton_Click);
            //
            // EditCellForm
            //
            this.AcceptButton = this.OkayButton;
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CancelButtonField;
            this.ClientSize = new Size(544, 622);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular,
                GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCellForm";
            this.Padding = new Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit cell";
            this.KeyDown += new KeyEventHandler(this.EditCellForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
