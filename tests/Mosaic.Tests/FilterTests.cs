/*
 * Tests the search filter tree. Selecting a filter runs a text search over each cell's fields and
 * shades the cells that do not match, and links between filters and cells change a cell's search
 * status. Most tests build the real main window through Harness on a mosaic saved in a temporary
 * folder. They add filter nodes whose Tag holds a SearchFilter, drive private handlers by
 * reflection, and then read back cell flags, tree order, the window title or the clipboard. Two
 * tests work on CellDescriptorCollection and SearchFilterTreeView directly, without a window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Got.Mosaic;
using Xunit;

/// <summary>
/// The search filter tree, its search rules and its links to cells.
/// </summary>
public class FilterTests
{
    [Fact]
    public void SelectingAFilterShadesTheCellsThatDoNotMatchIt()
    {
        using (Harness harness = new Harness())
        {
            string picture = harness.Picture("white.png", Color.White);
            // All three cells use the same white picture, so a cell that the filter shades shows
            // as a non-white pixel at its middle. Their text is held only in the directive, which
            // is the field the later settings change switches off.
            harness.Start(harness.Mosaic("search.mos", 1, Harness.Cell(0, 0, picture, "Hero attacks"), Harness.Cell(1, 0, picture, "Villain"), Harness.Cell(2, 0, picture, "Strong villain")));
            TreeNode heroes = harness.AddFilter(harness.Tree.Nodes, "Heroes", "hero");
            TreeNode strong = harness.AddFilter(heroes.Nodes, "Strong", "strong");

            harness.Tree.SelectedNode = heroes;
            Assert.Equal(new[] { true, false, false }, Matching(harness));
            Assert.Equal(Color.White.ToArgb(), harness.CellColor(0, 0).ToArgb());
            Assert.NotEqual(Color.White.ToArgb(), harness.CellColor(1, 0).ToArgb());
            // The window title names the selected filter by its path from the root, which is why a
            // backslash leads the name.
            Assert.Contains("Filter \"\\Heroes\"", harness.Form.Text);

            // An additive child also takes in what its parent matches.
            harness.Tree.SelectedNode = strong;
            // Strong's own term "strong" matches cell 2 and its parent's term "hero" matches cell
            // 0, giving true, false, true. "Hero" matching "hero" shows that plain terms ignore
            // case.
            Assert.Equal(new[] { true, false, true }, Matching(harness));
            ((SearchFilter)strong.Tag).AddParentFilter = false;
            // SetupMosaic is called again so that the search is rerun with the changed flag before
            // the cells are read.
            harness.Call("SetupMosaic");
            Assert.Equal(new[] { false, false, true }, Matching(harness));

            // Fields switched off in the settings are not searched.
            harness.Settings.SearchFilterIncludeDirective = false;
            harness.Call("SetupMosaic");
            Assert.Equal(new[] { false, false, false }, Matching(harness));
        }
    }

    [Fact]
    public void SearchTermsMatchAnyTermExcludeAndFindEmptyFields()
    {
        CellDescriptorCollection cells = new CellDescriptorCollection();
        CellDescriptor red = new CellDescriptor(0, 0, "red.png") { Attributes = "Red, Big", Lore = "Old" };
        CellDescriptor blue = new CellDescriptor(1, 0, "blue.png") { Attributes = "Blue" };
        CellDescriptor none = new CellDescriptor(2, 0, "none.png");
        cells.Add(red); cells.Add(blue); cells.Add(none);
        // Each call clears the previous result first, so every assertion sees only its own search.
        // The seventh flag is searchLore and the tenth is passed false.
        Func<string, bool, bool[]> search = (filters, searchLore) =>
        {
            cells.ClearSearchResult(false);
            cells.SearchText(filters, true, true, true, true, true, searchLore, true, true, false, true, true);
            return new[] { red.HasFilterMatch, blue.HasFilterMatch, none.HasFilterMatch };
        };

        // Semicolon-separated terms match when any one of them matches, and "BIG" finding "Big"
        // shows that case is ignored.
        Assert.Equal(new[] { true, true, false }, search("BIG;blue", true));
        // An excluding term also matches the cell that has no fields at all.
        Assert.Equal(new[] { false, true, true }, search("!red", true));
        // Red fails on "!red" and the cell without fields fails on the excluded empty-attributes
        // token, so only blue is left.
        Assert.Equal(new[] { false, true, false }, search("!red;!%Empty attributes%", true));
        Assert.Equal(new[] { false, false, true }, search("%Empty attributes%", true));
        // Blue and the cell without fields have no lore, so both match, while red, whose lore is
        // "Old", does not.
        Assert.Equal(new[] { false, true, true }, search("%Empty lore%", true));
        // In lower case the token is not recognised, and as plain text it is found in no cell.
        Assert.Equal(new[] { false, false, false }, search("%empty lore%", true));
        // "old" appears only in red's lore, so with lore searching off nothing matches.
        Assert.Equal(new[] { false, false, false }, search("old", false));
        // Text made only of separators holds no terms and matches nothing.
        Assert.Equal(new[] { false, false, false }, search(";;", true));
        // The file name is not searched when switched off.
        Assert.Equal(new[] { false, false, false }, search("png", true));

        // A root filter without text matches every cell; a child's empty filter changes nothing.
        cells.ClearSearchResult(false);
        cells.SearchText("", true, true, true, true, true, true, true, true, true, true, false);
        Assert.False(red.HasFilterMatch);
        // This overload takes a single cell first and null as the text. The assertion reads
        // HasNonFadedFilterMatch, the same flag that Matching reads in the window tests.
        cells.SearchText(none, null, true, true, true, true, true, true, true, true, true, true, true);
        Assert.True(none.HasNonFadedFilterMatch);
    }

    [Fact]
    public void CellsLinkedToAnotherFilterGetTheirOwnShade()
    {
        SearchFilterTreeView tree = new SearchFilterTreeView();
        // The fifth constructor argument is true for every filter here; the tooltip test shows it
        // as DISTINGUISH LINKED.
        TreeNode focused = new TreeNode("Focused") { Tag = new SearchFilter(null, "Focused", "x", true, true, null) };
        TreeNode child = new TreeNode("Child") { Tag = new SearchFilter(null, "Child", "", true, true, null) };
        TreeNode other = new TreeNode("Other") { Tag = new SearchFilter(null, "Other", "", true, true, null) };
        focused.Nodes.Add(child);
        tree.Nodes.Add(focused);
        tree.Nodes.Add(other);
        // Builds a fresh cell with the given status, links it to the node's filter id when a node
        // is given, and returns the status that ProcessLinkedSearchStatus leaves for Focused.
        Func<CellSearchStatus, TreeNode, CellSearchStatus> process = (status, linked) =>
        {
            CellDescriptor cell = new CellDescriptor(0, 0) { CellSearchStatus = status };
            if (linked != null) { cell.LinkedSearchFilters.Add(((SearchFilter)linked.Tag).Id); }
            tree.ProcessLinkedSearchStatus(focused, cell);
            return cell.CellSearchStatus;
        };

        // A link to a filter outside Focused's subtree keeps the match state but marks the cell as
        // linked to another filter.
        Assert.Equal(CellSearchStatus.NoFilterMatchButLinkedToOtherFilter, process(CellSearchStatus.NoFilterMatchAndNotLinked, other));
        Assert.Equal(CellSearchStatus.HasFilterMatchButLinkedToOtherFilter, process(CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter, other));
        Assert.Equal(CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter, process(CellSearchStatus.NoFilterMatchAndNotLinked, focused));
        // A link to a child of the focused filter counts the same as a link to the focused filter
        // itself.
        Assert.Equal(CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter, process(CellSearchStatus.NoFilterMatchAndNotLinked, child));
        Assert.Equal(CellSearchStatus.NoFilterMatchAndNotLinked, process(CellSearchStatus.NoFilterMatchAndNotLinked, null));
        ((SearchFilter)focused.Tag).DistinguishCellsLinkedToOther = false;
        // With distinguishing switched off, a link to another filter leaves the status unchanged.
        Assert.Equal(CellSearchStatus.NoFilterMatchAndNotLinked, process(CellSearchStatus.NoFilterMatchAndNotLinked, other));
    }

    [Fact]
    public void FiltersAreEditedOnOkayAndDeleted()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("filters.mos", 1, Harness.Cell(0, 0, "a.png", "Hero")));
            TreeNode first = harness.AddFilter(harness.Tree.Nodes, "First", "");
            TreeNode second = harness.AddFilter(harness.Tree.Nodes, "Second", "");
            SearchFilter filter = (SearchFilter)second.Tag;

            using (EditSearchFilterForm form = new EditSearchFilterForm(filter, true))
            {
                Harness.Field<TextBox>(form, "NameTextBox").Text = "Heroes";
                Harness.Field<ComboBox>(form, "FilterComboBox").Text = "hero";
                // The dialog writes its controls back to the filter only in the Okay handler, so
                // the name is still unchanged here.
                Assert.Equal("Second", filter.Name);
                Harness.Handle(form, "OkayButton_Click");
            }
            Assert.Equal("Heroes", filter.Name);
            Assert.Equal("hero", filter.Filters);

            // The second argument is the node that the later assertion finds selected after the
            // deletion. Deleting Child empties First's nodes.
            harness.Call("DeleteSearchFilter", harness.AddFilter(first.Nodes, "Child", ""), first, true);
            Assert.Empty(first.Nodes);
            harness.Call("DeleteSearchFilter", first, second, true);
            Assert.Equal(new[] { "Second" }, harness.Tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
            Assert.Same(second, harness.Tree.SelectedNode);
            // The asterisk in the title marks the mosaic as changed.
            Assert.Contains("*", harness.Form.Text);
        }
    }

    [Fact]
    public void DraggingLinksFiltersAndCellsAndMovesFilters()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("drag.mos", 1, Harness.Cell(0, 0, "a.png"), Harness.Cell(1, 0, "b.png")));
            // The filter text "none" matches neither cell, so only links can change a cell's
            // status.
            TreeNode first = harness.AddFilter(harness.Tree.Nodes, "First", "none");
            TreeNode second = harness.AddFilter(harness.Tree.Nodes, "Second", "none");
            TreeNode third = harness.AddFilter(harness.Tree.Nodes, "Third", "none");
            harness.Tree.SelectedNode = first;
            CellDescriptor a = harness.Settings.CellDescriptors[0, 0];

            // A filter dropped on a cell, then a cell dropped on a filter.
            Point cellPoint = harness.ScreenPoint(0, 0);
            // A DataObject holding the Second node is dropped on the middle of cell a while First
            // is selected, so a becomes linked to another filter.
            harness.Call("Mosaic_DragDrop", null, new DragEventArgs(new DataObject(second), 0, cellPoint.X, cellPoint.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Equal(CellSearchStatus.NoFilterMatchButLinkedToOtherFilter, a.CellSearchStatus);
            // Dropping the cell on Third appends Third's id after Second's, selects Third, and so
            // makes a count as matching.
            TreeDrop(harness, new DataObject(a), third, 0);
            Assert.Equal(new[] { Id(second), Id(third) }, a.LinkedSearchFilters.Cast<string>());
            Assert.Same(third, harness.Tree.SelectedNode);
            Assert.True(a.HasNonFadedFilterMatch);
            // Cell b took part in no drop and keeps the unlinked status.
            Assert.Equal(CellSearchStatus.NoFilterMatchAndNotLinked, harness.Settings.CellDescriptors[1, 0].CellSearchStatus);

            // A filter dropped on a filter takes its place, or becomes its child with Ctrl.
            TreeDrop(harness, new DataObject(third), first, 0);
            Assert.Equal(new[] { "Third", "First", "Second" }, harness.Tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
            // Eight is the Ctrl bit of DragEventArgs.KeyState.
            TreeDrop(harness, new DataObject(second), third, 8);
            Assert.Same(third, second.Parent);
            Assert.Contains("*", harness.Form.Text);
        }
    }

    [Fact]
    public void ClipFindAndTheNamedRootFilters()
    {
        using (Harness harness = new Harness())
        {
            harness.Start();
            TreeNode heroes = harness.AddFilter(harness.Tree.Nodes, "Heroes", "");
            TreeNode strong = harness.AddFilter(heroes.Nodes, "Strong heroes", "");
            TreeNode weak = harness.AddFilter(harness.Tree.Nodes, "Weak heroes", "");
            harness.Call("EnableSearchFilterContextMenu");

            harness.Click("ClipSearchFiltersMenuItem");
            // Each filter is put on its own line in tree order, with one tab for each level of
            // depth; carriage returns are removed so that the line ending does not matter.
            Assert.Equal("Heroes\n\tStrong heroes\nWeak heroes\n", Clipboard.GetText().Replace("\r", ""));

            harness.Tree.SelectedNode = heroes;
            // The search starts after the selected Heroes node and goes into its children first,
            // so it lands on Strong heroes before Weak heroes.
            harness.Call("FindSearchFilter", "heroes");
            Assert.Same(strong, harness.Tree.SelectedNode);
            // F3 repeats the last search from the new selection.
            harness.Call("MainForm_KeyDown", null, new KeyEventArgs(Keys.F3));
            Assert.Same(weak, harness.Tree.SelectedNode);
            // A null text leaves the selection where it was.
            harness.Call("FindSearchFilter", (string)null);
            Assert.Same(weak, harness.Tree.SelectedNode);

            TreeNode temporary = (TreeNode)harness.Call("AddEditNamedSearchFilter", "Temporary", null, false);
            // A second call with the same name returns the existing node instead of adding
            // another.
            Assert.Same(temporary, harness.Call("AddEditNamedSearchFilter", "Temporary", null, false));
            TreeNode favorites = (TreeNode)harness.Call("AddEditNamedSearchFilter", "Favorites", "Filter to avoid matching", false);
            // Named root filters are appended at the end of the root level, in the order they were
            // first asked for.
            Assert.Equal(new[] { "Heroes", "Weak heroes", "Temporary", "Favorites" }, harness.Tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
            Assert.Equal("Filter to avoid matching", ((SearchFilter)favorites.Tag).Filters);
        }
    }

    [Fact]
    public void HoveringAFilterShowsItsTextFlagsAndComment()
    {
        using (Harness harness = new Harness())
        {
            harness.Start();
            // Passing false for the additive flag is what the tooltip reports as ADDITIVE PARENT
            // no.
            TreeNode node = harness.AddFilter(harness.Tree.Nodes, "Heroes", "hero;!villain", false);
            ((SearchFilter)node.Tag).Comment = "The good ones";
            TooltipPanel tooltip = (TooltipPanel)harness.Get("TooltipPanel");

            Rectangle bounds = node.Bounds;
            // OnMouseMove is protected, so it is reached by reflection with a point two pixels
            // inside the node's bounds, where the hit test finds that node.
            typeof(SearchFilterTreeView).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(harness.Tree, new object[] { new MouseEventArgs(MouseButtons.None, 0, bounds.Left + 2, bounds.Top + 2, 0) });

            Assert.True(tooltip.Visible);
            string text = Harness.Field<Control>(tooltip, "TextLabel").Text;
            // The tooltip lists the filter text, both flags and the comment, with a blank line
            // between sections.
            Assert.Equal("FILTER \"hero;!villain\"\n\nADDITIVE PARENT no\n\nDISTINGUISH LINKED yes\n\nCOMMENT\nThe good ones", text);
        }
    }

    private static bool[] Matching(Harness harness)
    {
        // Reads the first three columns of row 0, in the same order as the cells the window tests
        // create.
        return Enumerable.Range(0, 3).Select(column => harness.Settings.CellDescriptors[column, 0].HasNonFadedFilterMatch).ToArray();
    }

    private static string Id(TreeNode node)
    {
        return ((SearchFilter)node.Tag).Id;
    }

    private static void TreeDrop(Harness harness, DataObject data, TreeNode dropNode, int keyState)
    {
        // The node's position is converted to screen coordinates because drag events carry screen
        // points, as the ScreenPoint helper also gives for cells.
        Point point = harness.Tree.PointToScreen(new Point(dropNode.Bounds.Left + 2, dropNode.Bounds.Top + 2));
        typeof(SearchFilterTreeView).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(harness.Tree, new object[] { new DragEventArgs(data, keyState, point.X, point.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
    }
}
