/*
 * Declares StoredSearchFilter, a SearchFilter that can hold child filters for XML storage, and a
 * dialog that edits a SearchFilter's name, filter text, two flags and comment. The constructor
 * copies the filter's values into the controls. OkayButton_Click copies them back only after a
 * name is entered, so cancelling leaves the filter unchanged. A static list of filter strings used
 * before is shared by all instances for the life of the program and is offered in the combo box
 * after the predefined filters.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Got.Libraries;

namespace Got.Mosaic
{
    //--------------------------------------------------------------------------
    //
    // Class StoredSearchFilter
    //
    //--------------------------------------------------------------------------

    public class StoredSearchFilter: SearchFilter
    {
        /// <summary>
        /// Makes XmlSerializer write each child as a SearchFilter element of type
        /// StoredSearchFilter.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem(
            "SearchFilter", typeof(StoredSearchFilter))]
        public StoredSearchFilterCollection Children;

        /// <summary>
        /// XmlSerializer creates instances through a public parameterless constructor when reading.
        /// </summary>
        public StoredSearchFilter()
        {
        }

        public StoredSearchFilter(string idArg, string nameArg,
            string filtersArg, bool addParentFilterArg,
            bool distinguishCellsLinkedToOtherArg, string commentArg):
            base(idArg, nameArg, filtersArg, addParentFilterArg,
            distinguishCellsLinkedToOtherArg, commentArg)
        {
        }

        /// <summary>
        /// Children stays null here; BuildFromTree fills it when the tree node has children.
        /// </summary>
        public StoredSearchFilter(SearchFilter searchFilterArg):
            base(searchFilterArg)
        {
        }
    }

    public class EditSearchFilterForm: Form
    {
        //--------------------------------------------------------------------------
        // Private static fields
        //--------------------------------------------------------------------------

        private static StringCollection UsedFilters = new StringCollection();

        //--------------------------------------------------------------------------
        // Private fields
        //--------------------------------------------------------------------------

        private SearchFilter SearchFilter;

        //--------------------------------------------------------------------------
        // Private designer fields
        //--------------------------------------------------------------------------

        private IContainer components;
        private Button OkayButton;
        private Panel panel1;
        private Button CancelButtonField;
        private Panel panel3;
        private Label FilterLabel;
        private TextBox NameTextBox;
        private Label NameLabel;
        private ComboBox FilterComboBox;
        private TextBox CommentTextBox;
        private Label CommentLabel;
        private CheckBox AddParentFilterCheckBox;
        private CheckBox DistinguishLinkedCellsCheckBox;

        //--------------------------------------------------------------------------
        //
        // Public constructors
        //
        //--------------------------------------------------------------------------

        public EditSearchFilterForm(SearchFilter searchFilterArg,
            bool focusNameArg)
        {
            if (searchFilterArg == null)
                throw new ArgumentNullException("searchFilterArg");

            InitializeComponent();
            this.SearchFilter = searchFilterArg;

            // Fixed entries offered first in the combo box.
            string[] predefinedFilters = new string[]
            {
                SearchFilter.FilterToAvoidMatching,
                CellDescriptorCollection.SearchFilterEmptyAttributes,
                CellDescriptorCollection.SearchFilterEmptyScenarios,
                CellDescriptorCollection.SearchFilterEmptyNumerics,
                CellDescriptorCollection.SearchFilterEmptyFaction,
                CellDescriptorCollection.SearchFilterEmptyDirective,
                CellDescriptorCollection.SearchFilterEmptyLore,
                CellDescriptorCollection.SearchFilterEmptyIdentifier,
            };

            FilterComboBox.Items.AddRange(predefinedFilters);

            // Previously used filters follow, skipping any that TextUtil.IsTextInList finds among
            // the predefined ones.
            foreach (string filter in UsedFilters)
            {
                if (!TextUtil.IsTextInList(filter, predefinedFilters))
                    FilterComboBox.Items.Add(filter);
            }

            NameTextBox.Text = SearchFilter.Name;
            FilterComboBox.Text = SearchFilter.Filters;
            AddParentFilterCheckBox.Checked = SearchFilter.AddParentFilter;

            DistinguishLinkedCellsCheckBox.Checked =
                SearchFilter.DistinguishCellsLinkedToOther;

            CommentTextBox.Text = SearchFilter.Comment;

            // Length limits come from SearchFilter, so typed input cannot exceed them.
            NameTextBox.MaxLength = SearchFilter.NameSizeMax;
            FilterComboBox.MaxLength = SearchFilter.FilterSizeMax;
            CommentTextBox.MaxLength = SearchFilter.CommentSizeMax;

            // Either the name gets focus with the caret after its last character, or the filter
            // gets focus with its whole text selected.
            if (focusNameArg)
            {
                NameTextBox.Select();
                NameTextBox.Select(NameTextBox.Text.Length, 0);
            }
            else
            {
                FilterComboBox.Select();
                FilterComboBox.Select(0, FilterComboBox.Text.Length);
            }

            // The two-argument Select only sets the selection, so focus stays where it was put
            // above and the comment's caret starts at its beginning.
            CommentTextBox.Select(0, 0);
        }

        //--------------------------------------------------------------------------
        // Protected methods
        //--------------------------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void EditSearchFilterForm_KeyDown(object sender,
            KeyEventArgs e)
        {
            // KeyPreview lets the form see keys first, so Ctrl+Enter confirms even from the
            // multiline comment, where Enter alone inserts a line; SuppressKeyPress keeps that
            // keystroke from reaching the focused control.
            if (e.Control && e.KeyCode == Keys.Return)
            {
                OkayButton.PerformClick();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void OkayButton_Click(object sender, EventArgs e)
        {
            // Without a name the warning is shown and DialogResult stays unset, so the dialog
            // remains open.
            if (TextUtil.IsEmpty(NameTextBox.Text))
            {
                MessageBox.Show(this, "The search filter has no name.",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                NameTextBox.Select();
                return;
            }

            // Moves the filter to the front of the shared list, so repeated use does not duplicate
            // it. StringCollection.Remove compares case-sensitively, so a filter differing only in
            // case is kept as a separate entry.
            UsedFilters.Remove(FilterComboBox.Text);
            UsedFilters.Insert(0, FilterComboBox.Text);

            SearchFilter.Name = NameTextBox.Text;
            SearchFilter.Filters = FilterComboBox.Text;
            SearchFilter.AddParentFilter = AddParentFilterCheckBox.Checked;

            SearchFilter.DistinguishCellsLinkedToOther =
                DistinguishLinkedCellsCheckBox.Checked;

            SearchFilter.Comment = CommentTextBox.Text;
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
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
            this.DistinguishLinkedCellsCheckBox = new CheckBox();
            this.AddParentFilterCheckBox = new CheckBox();
            this.CommentTextBox = new TextBox();
            this.CommentLabel = new Label();
            this.FilterComboBox = new ComboBox();
            this.NameTextBox = new TextBox();
            this.NameLabel = new Label();
            this.FilterLabel = new Label();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            //
            // OkayButton
            //
            this.OkayButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkayButton.FlatStyle = FlatStyle.System;
            this.OkayButton.Location = new Point(285, 5);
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
            this.panel1.Location = new Point(5, 332);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(434, 35);
            this.panel1.TabIndex = 1;
            //
            // CancelButtonField
            //
            this.CancelButtonField.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelButtonField.DialogResult = DialogResult.Cancel;
            this.CancelButtonField.FlatStyle = FlatStyle.System;
            this.CancelButtonField.Location = new Point(360, 5);
            this.CancelButtonField.Name = "CancelButtonField";
            this.CancelButtonField.Size = new Size(70, 25);
            this.CancelButtonField.TabIndex = 1;
            this.CancelButtonField.Text = "Cancel";
            //
            // panel3
            //
            this.panel3.Controls.Add(this.DistinguishLinkedCellsCheckBox);
            this.panel3.Controls.Add(this.AddParentFilterCheckBox);
            this.panel3.Controls.Add(this.CommentTextBox);
            this.panel3.Controls.Add(this.CommentLabel);
            this.panel3.Controls.Add(this.FilterComboBox);
            this.panel3.Controls.Add(this.NameTextBox);
            this.panel3.Controls.Add(this.NameLabel);
            this.panel3.Controls.Add(this.FilterLabel);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(5, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(434, 330);
            this.panel3.TabIndex = 0;
            //
            // DistinguishLinkedCellsCheckBox
            //
            this.DistinguishLinkedCellsCheckBox.Location = new Point(10, 90);
            this.DistinguishLinkedCellsCheckBox.Name =
                "DistinguishLinkedCellsCheckBox";
            this.DistinguishLinkedCellsCheckBox.Size = new Size(411, 40);
            this.DistinguishLinkedCellsCheckBox.TabIndex = 5;
            this.DistinguishLinkedCellsCheckBox.Text =
                "&Distinguish cells linked to search filters other than the " +
                "focused one (or a child of this)";
            this.DistinguishLinkedCellsCheckBox.UseVisualStyleBackColor = true;
            //
            // AddParentFilterCheckBox
            //
            this.AddParentFilterCheckBox.AutoSize = true;
            this.AddParentFilterCheckBox.Location = new Point(10, 65);
            this.AddParentFilterCheckBox.Name = "AddParentFilterCheckBox";
            this.AddParentFilterCheckBox.Size = new Size(250, 20);
            this.AddParentFilterCheckBox.TabIndex = 4;
            this.AddParentFilterCheckBox.Text =
                "&Additively apply the parent search filter";
            this.AddParentFilterCheckBox.UseVisualStyleBackColor = true;
            //
            // CommentTextBox
            //
            this.CommentTextBox.AcceptsReturn = true;
            this.CommentTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left |
                AnchorStyles.Right;
            this.CommentTextBox.HideSelection = false;
            this.CommentTextBox.Location = new Point(85, 135);
            this.CommentTextBox.Multiline = true;
            this.CommentTextBox.Name = "CommentTextBox";
            this.CommentTextBox.ScrollBars = ScrollBars.Vertical;
            this.CommentTextBox.Size = new Size(345, 185);
            this.CommentTextBox.TabIndex = 7;
            //
            // CommentLabel
            //
            this.CommentLabel.AutoSize = true;
            this.CommentLabel.Location = new Point(5, 135);
            this.CommentLabel.Name = "CommentLabel";
            this.CommentLabel.Size = new Size(64, 16);
            this.CommentLabel.TabIndex = 6;
            this.CommentLabel.Text = "&Comment";
            //
            // FilterComboBox
            //
            this.FilterComboBox.FormattingEnabled = true;
            this.FilterComboBox.Location = new Point(85, 35);
            this.FilterComboBox.MaxDropDownItems = 20;
            this.FilterComboBox.Name = "FilterComboBox";
            this.FilterComboBox.Size = new Size(345, 24);
            this.FilterComboBox.TabIndex = 3;
            //
            // NameTextBox
            //
            this.NameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left |
                AnchorStyles.Right;
            this.NameTextBox.HideSelection = false;
            this.NameTextBox.Location = new Point(85, 5);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new Size(345, 22);
            this.NameTextBox.TabIndex = 1;
            //
            // NameLabel
            //
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new Point(5, 10);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new Size(42, 16);
            this.NameLabel.TabIndex = 0;
            this.NameLabel.Text = "&Name";
            //
            // FilterLabel
            //
            this.FilterLabel.AutoSize = true;
            this.FilterLabel.Location = new Point(5, 40);
            this.FilterLabel.Name = "FilterLabel";
            this.FilterLabel.Size = new Size(37, 16);
            this.FilterLabel.TabIndex = 2;
            this.FilterLabel.Text = "&Filter";
            //
            // EditSearchFilterForm
            //
            this.AcceptButton = this.OkayButton;
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CancelButtonField;
            this.ClientSize = new Size(444, 372);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular,
                GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditSearchFilterForm";
            this.Padding = new Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit search filter";
            this.KeyDown += new KeyEventHandler(this.EditSearchFilterForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
