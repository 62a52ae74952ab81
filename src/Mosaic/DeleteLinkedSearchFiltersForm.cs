/*
 * Lets the user remove search filters linked to one cell. Each linked id is paired with its path
 * in the search filter tree in a SearchFilterIdPath, whose ToString gives the text the list box
 * shows. Double-clicking an entry removes it from the form's own list only. OkayButton_Click then
 * rewrites the cell's LinkedSearchFilters from what is left, so Cancel leaves the cell untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Got.Libraries;

namespace Got.Mosaic
{
    /// <summary>
    /// Pairs a search filter id with the path shown for it; both must be non-empty.
    /// </summary>
    public class SearchFilterIdPath
    {
        private string IdField;
        private string NodePathField;

        public SearchFilterIdPath(string idArg, string nodePathArg)
        {
            if (TextUtil.IsEmpty(idArg))
                throw new ArgumentNullException("idArg");

            if (TextUtil.IsEmpty(nodePathArg))
                throw new ArgumentNullException("nodePathArg");

            IdField = idArg;
            NodePathField = nodePathArg;
        }

        public string Id
        {
            get {return(IdField);}
        }

        public string NodePath
        {
            get {return(NodePathField);}
        }

        /// <summary>
        /// The list box sets no DisplayMember, so it shows this path.
        /// </summary>
        public override string ToString()
        {
            return(NodePath);
        }

        /// <summary>
        /// Returns the first pair whose path equals nodePathArg ignoring case, or null.
        /// </summary>
        public static SearchFilterIdPath FindByNodePath(
            List<SearchFilterIdPath> idPathPairsArg, string nodePathArg)
        {
            if (idPathPairsArg == null)
                throw new ArgumentNullException("idPathPairsArg");

            if (TextUtil.IsEmpty(nodePathArg))
                throw new ArgumentNullException("nodePathArg");

            foreach (SearchFilterIdPath searchFilterIdPath in idPathPairsArg)
            {
                if (String.Compare(nodePathArg, searchFilterIdPath.NodePath,
                    StringComparison.OrdinalIgnoreCase) == 0)
                    return(searchFilterIdPath);
            }

            return(null);
        }
    }

    //--------------------------------------------------------------------------
    //
    // Class DeleteLinkedSearchFiltersForm
    //
    //--------------------------------------------------------------------------

    public class DeleteLinkedSearchFiltersForm: Form
    {
        //======================================================================
        // Private fields
        //======================================================================

        private List<SearchFilterIdPath> IdPathPairs =
            new List<SearchFilterIdPath>();

        /// <summary>
        /// The cell being edited; it is written only when Okay is clicked.
        /// </summary>
        private CellDescriptor CellDescriptor;

        //======================================================================
        // Private designer fields
        //======================================================================

        private IContainer components;
        private Button OkayButton;
        private Panel ButtonsPanel;
        private Button CancelButtonField;
        private ListBox LinkedSearchFiltersListBox;
        private Label TitleLabel;

        //======================================================================
        // Public constructors
        //======================================================================

        public DeleteLinkedSearchFiltersForm(CellDescriptor descriptorArg,
            SearchFilterTreeView treeViewArg)
        {
            if (descriptorArg == null)
                throw new ArgumentNullException("descriptorArg");

            if (treeViewArg == null)
                throw new ArgumentNullException("treeViewArg");

            InitializeComponent();
            this.CellDescriptor = descriptorArg;
            // Row and Column are shown one-based: Row 0, Column 2 appears as row 1, column 3.
            Text = String.Format("Delete linked search filter (row {0}, " +
                "column {1})", (CellDescriptor.Row+1),
                (CellDescriptor.Column+1));

            foreach (string id in CellDescriptor.LinkedSearchFilters)
            {
                TreeNode treeNode = treeViewArg.FindNodeById(id);
                // An id with no node in the tree is shown as the bare id, so it can still be
                // removed.
                string path = treeNode != null ?
                    treeViewArg.GetNodeNamePath(treeNode) : id;

                SearchFilterIdPath idPath = new SearchFilterIdPath(id, path);
                IdPathPairs.Add(idPath);
            }

            // Binds the list box directly to IdPathPairs; the double-click handler rebinds it
            // after each removal.
            LinkedSearchFiltersListBox.DataSource = IdPathPairs;
        }

        //======================================================================
        // Protected methods
        //======================================================================

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        //======================================================================
        // Private event handlers
        //======================================================================

        private void OkayButton_Click(object sender, EventArgs e)
        {
            // The cell's list is rebuilt from the remaining pairs in their displayed order.
            CellDescriptor.LinkedSearchFilters.Clear();

            foreach (SearchFilterIdPath idPath in IdPathPairs)
                CellDescriptor.LinkedSearchFilters.Add(idPath.Id);

            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private void LinkedSearchFiltersListBox_DoubleClick(object sender,
            EventArgs e)
        {
            // Taken before the removal so the selection can stay at the same position afterwards.
            int selectedIndex = LinkedSearchFiltersListBox.SelectedIndex;
            // With no selection SelectedItem is null and nothing is removed.
            IdPathPairs.Remove((SearchFilterIdPath)
                LinkedSearchFiltersListBox.SelectedItem);

            // List<T> raises no change notifications, and assigning the same list again would not
            // rebind. Clearing the source first forces a refresh; an empty list stays unbound,
            // since Mono's ListBox throws when it is bound to one.
            LinkedSearchFiltersListBox.DataSource = null;
            if (IdPathPairs.Count > 0)
                LinkedSearchFiltersListBox.DataSource = IdPathPairs;

            // Selects the item now at the old position, or the last one if the removed item was
            // last: removing index 4 of 5 leaves 4 items and selects index 3.
            if (LinkedSearchFiltersListBox.Items.Count > 0)
            {
                LinkedSearchFiltersListBox.SelectedIndex =
                    Math.Min(selectedIndex,
                    LinkedSearchFiltersListBox.Items.Count-1);
            }
        }

        //======================================================================
        // Designer generated code
        //======================================================================

        private void InitializeComponent()
        {
            this.OkayButton = new Button();
            this.ButtonsPanel = new Panel();
            this.CancelButtonField = new Button();
            this.LinkedSearchFiltersListBox = new ListBox();
            this.TitleLabel = new Label();
            this.ButtonsPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // OkayButton
            //
            this.OkayButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkayButton.FlatStyle = FlatStyle.System;
            this.OkayButton.Location = new Point(335, 5);
            this.OkayButton.Name = "OkayButton";
            this.OkayButton.Size = new Size(70, 25);
            this.OkayButton.TabIndex = 0;
            this.OkayButton.Text = "&Okay";
            this.OkayButton.Click += new EventHandler(this.OkayButton_Click);
            //
            // ButtonsPanel
            //
            this.ButtonsPanel.Controls.Add(this.CancelButtonField);
            this.ButtonsPanel.Controls.Add(this.OkayButton);
            this.ButtonsPanel.Dock = DockStyle.Bottom;
            this.ButtonsPanel.Location = new Point(5, 422);
            this.ButtonsPanel.Name = "ButtonsPanel";
            this.ButtonsPanel.Size = new Size(484, 35);
            this.ButtonsPanel.TabIndex = 2;
            //
            // CancelButtonField
            //
            this.CancelButtonField.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelButtonField.DialogResult = DialogResult.Cancel;
            this.CancelButtonField.FlatStyle = FlatStyle.System;
            this.CancelButtonField.Location = new Point(410, 5);
            this.CancelButtonField.Name = "CancelButtonField";
            this.CancelButtonField.Size = new Size(70, 25);
            this.CancelButtonField.TabIndex = 1;
            this.CancelButtonField.Text = "Cancel";
            //
            // LinkedSearchFiltersListBox
            //
            this.LinkedSearchFiltersListBox.FormattingEnabled = true;
            this.LinkedSearchFiltersListBox.ItemHeight = 16;
            this.LinkedSearchFiltersListBox.Location = new Point(10, 30);
            this.LinkedSearchFiltersListBox.Name = "LinkedSearchFiltersListBox";
            this.LinkedSearchFiltersListBox.Size = new Size(475, 388);
            this.LinkedSearchFiltersListBox.TabIndex = 3;
            this.LinkedSearchFiltersListBox.DoubleClick +=
                new EventHandler(this.LinkedSearchFiltersListBox_DoubleClick);
            //
            // TitleLabel
            //
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Location = new Point(10, 5);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new Size(261, 16);
            this.TitleLabel.TabIndex = 4;
            this.TitleLabel.Text = "Double-click a search filter path to remove it";
            //
            // DeleteLinkedSearchFiltersForm
            //
            this.AcceptButton = this.OkayButton;
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CancelButtonField;
            this.ClientSize = new Size(494, 462);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.LinkedSearchFiltersListBox);
            this.Controls.Add(this.ButtonsPanel);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular,
                GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteLinkedSearchFiltersForm";
            this.Padding = new Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Delete linked search filters";
            this.ButtonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
