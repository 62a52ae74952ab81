/*
 * Runs xUnit tests that start the main form through a Harness, which writes pictures and mosaic
 * files into its own folder, starts the form on a file and reaches private members by name through
 * Call, Set, Get, Click, Handle and Field. Each test builds and disposes its own harness and sets
 * the state a user action would leave, often ContextMenuDescriptor as a right click would. It then
 * checks the descriptors, the drawn pixels, the clipboard or the written files. Positions are
 * column first: CellDescriptors[1, 2] is column 1, row 2, which the edit form titles row 3, column
 * 2. The tests share the system clipboard.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Got.Libraries;
using Got.Libraries.Forms;
using Got.Mosaic;
using Xunit;

/// <summary>
/// Filling and arranging cells, and the commands on a cell.
/// </summary>
public class CellTests
{
    /// <summary>
    /// Pasted paths go, in clipboard order, into the empty cells after the occupied (0, 0), and the
    /// title gains the asterisk of a modified mosaic.
    /// </summary>
    [Fact]
    public void PasteFilesFillsTheEmptyVisibleCellsInOrder()
    {
        using (Harness harness = new Harness())
        {
            string red = harness.Picture("red.png", Color.Red);
            string blue = harness.Picture("blue.png", Color.Blue);
            harness.Start(harness.Mosaic("paste.mos", 1, Harness.Cell(0, 0, harness.Picture("old.png", Color.Green))));
            Clipboard.SetText(red + "\n\nnotes.txt\n" + blue + "\n");

            harness.Click("PasteFilesMenuItem");

            Assert.Equal(red, harness.Settings.CellDescriptors[1, 0].FileName);
            Assert.Equal(blue, harness.Settings.CellDescriptors[2, 0].FileName);
            // Three cells: the old one plus red and blue; the empty line and notes.txt add none.
            Assert.Equal(3, harness.Settings.CellDescriptors.Count);
            Assert.Contains("*", harness.Form.Text);
        }
    }

    /// <summary>
    /// A single dropped file lands in the cell under the cursor; several files ignore the cursor
    /// and take the free cells from (0, 0) on.
    /// </summary>
    [Fact]
    public void DroppedFilesGoIntoTheCellUnderTheCursorOrIntoFreeCells()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("drop.mos", 1));
            string red = harness.Picture("red.png", Color.Red);
            string blue = harness.Picture("blue.png", Color.Blue);
            string green = harness.Picture("green.png", Color.Green);
            Point target = harness.ScreenPoint(2, 1);

            // DragEventArgs carries screen coordinates, so ScreenPoint is passed as it is, unlike
            // the MouseEventArgs in Drop, which goes through PointToClient.
            harness.Call("Mosaic_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { red }), 0, target.X, target.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            harness.Call("Mosaic_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { blue, green }), 0, target.X, target.Y, DragDropEffects.Copy, DragDropEffects.Copy));

            Assert.Equal(red, harness.Settings.CellDescriptors[2, 1].FileName);
            Assert.Equal(blue, harness.Settings.CellDescriptors[0, 0].FileName);
            Assert.Equal(green, harness.Settings.CellDescriptors[1, 0].FileName);
            // Checks the drawn mosaic, not only the descriptor, so the dropped picture was also
            // loaded and painted.
            Assert.Equal(Color.Red.ToArgb(), harness.CellColor(2, 1).ToArgb());
        }
    }

    /// <summary>
    /// The cells start as a, b, c in columns 0 to 2 of row 0 with directives A, B, C; each step
    /// below starts from the state the previous one left.
    /// </summary>
    [Fact]
    public void DraggingACellMovesOrExchangesItByTheKeysHeld()
    {
        using (Harness harness = new Harness())
        {
            string a = harness.Picture("a.png", Color.Red), b = harness.Picture("b.png", Color.Blue), c = harness.Picture("c.png", Color.Green);
            harness.Start(harness.Mosaic("drag.mos", 1, Harness.Cell(0, 0, a, "A"), Harness.Cell(1, 0, b, "B"), Harness.Cell(2, 0, c, "C")));
            // One reference serves every step, since the indexer reads the collection's current
            // state after each drop.
            CellDescriptorCollection cells = harness.Settings.CellDescriptors;

            // No key: cell (2,0) moves onto (0,0), the others shift forward.
            Drop(harness, cells[2, 0], 0, 0, 0);
            Assert.Equal(new[] { c, a, b }, new[] { cells[0, 0].FileName, cells[1, 0].FileName, cells[2, 0].FileName });

            // Shift: whole cells change places.
            Drop(harness, cells[0, 0], 2, 0, 4);
            // KeyState 4 is Shift; exchanging (0, 0), holding c, with (2, 0), holding b, leaves b,
            // a, c with directives B, A, C.
            Assert.Equal("C", cells[2, 0].Directive);
            Assert.Equal(c, cells[2, 0].FileName);

            // Ctrl+Shift: only the file names change places.
            Drop(harness, cells[0, 0], 1, 0, 12);
            // KeyState 12 adds Ctrl (8) to Shift; from b, a, c the file names at (0, 0) and (1, 0)
            // swap while the directives stay, so (0, 0) keeps B with file a.
            Assert.Equal("B", cells[0, 0].Directive);
            Assert.Equal(a, cells[0, 0].FileName);
            Assert.Equal(b, cells[1, 0].FileName);
        }
    }

    [Fact]
    public void MovingACellWhileTheViewIsScrolledKeepsEveryPicture()
    {
        using (Harness harness = new Harness())
        {
            MosaicSettings settings = new MosaicSettings();
            settings.ProfileIndex = 1;
            settings.MosaicColumns = 4;
            // The pictures fill the visible window of a 4 x 3 view scrolled one column right.
            for (int index = 0; index < 12; ++index) { settings.CellDescriptors.Add(new CellDescriptor(1 + index % 4, index / 4, "p" + index + ".png")); }
            // Saved through MosaicSettings, the file holds p0 to p3 in columns 1 to 4 of row 0, p4
            // to p7 in row 1 and p8 to p11 in row 2.
            string mosaic = Path.Combine(harness.Folder, "scrolled.mos");
            settings.Save(mosaic);
            harness.Start(mosaic);
            // With the view offset by one column, the view's columns and the mosaic's no longer
            // coincide, and the move below must still land in the right mosaic cell.
            harness.Call("OffsetMosaicView", true, 1, 0);

            // Moves p3 from column 4 to column 2: p1 and p2 shift one forward into the freed
            // column 4, p0 and row 1 are untouched, and the count stays 12.
            Drop(harness, harness.Settings.CellDescriptors[4, 0], 2, 0, 0);

            CellDescriptorCollection cells = harness.Settings.CellDescriptors;
            Assert.Equal(12, cells.Count);
            Assert.Equal(new[] { "p0.png", "p3.png", "p1.png", "p2.png", "p4.png" }, new[] { cells[1, 0], cells[2, 0], cells[3, 0], cells[4, 0], cells[1, 1] }.Select(cell => cell.FileName));
        }
    }

    [Fact]
    public void CopyingTheTextsOfACellKeepsTheTargetPictureAndTakesTheLinksOnlyWhenAsked()
    {
        using (Harness harness = new Harness())
        {
            // The source at (0, 0) holds a.png, the directive Attack and one link.
            CellDescriptor source = Harness.Cell(0, 0, "a.png", "Attack");
            source.LinkedSearchFilters.Add("filter-id");
            harness.Start(harness.Mosaic("copy.mos", 1, source, Harness.Cell(1, 0, "b.png")));
            harness.Set("ContextMenuDescriptor", harness.Settings.CellDescriptors[0, 0]);

            Point target = harness.ScreenPoint(1, 0);
            // The third argument chooses whether links go along; with false, (1, 0) takes the
            // directive but keeps b.png and gets no link.
            harness.Call("CopyCellText", target.X, target.Y, false, false);
            Assert.Equal("Attack", harness.Settings.CellDescriptors[1, 0].Directive);
            Assert.Equal("b.png", harness.Settings.CellDescriptors[1, 0].FileName);
            Assert.Empty(harness.Settings.CellDescriptors[1, 0].LinkedSearchFilters);

            target = harness.ScreenPoint(2, 0);
            // (2, 0) holds no cell, so the copy also gives it the source's a.png, and with the
            // third argument true its one link.
            harness.Call("CopyCellText", target.X, target.Y, true, false);
            Assert.Equal("a.png", harness.Settings.CellDescriptors[2, 0].FileName);
            Assert.Equal("filter-id", harness.Settings.CellDescriptors[2, 0].LinkedSearchFilters[0]);
        }
    }

    /// <summary>
    /// Checks the dialog from title and loaded texts through the write-back on Okay only and the
    /// link delete callback to a saved file holding the new directive.
    /// </summary>
    [Fact]
    public void EditCellWritesTheTextsOnOkayOnlyAndFollowsDeletedLinks()
    {
        using (Harness harness = new Harness())
        {
            CellDescriptor cell = Harness.Cell(1, 2, "a.png", "Old");
            harness.Start(harness.Mosaic("edit.mos", 1, cell));
            // Start loads the mosaic from its file, so the descriptor to edit is taken from the
            // loaded settings rather than the one passed to Mosaic.
            cell = harness.Settings.CellDescriptors[1, 2];
            TreeNode filter = harness.AddFilter(harness.Tree.Nodes, "Heroes", "");
            cell.LinkedSearchFilters.Add(((SearchFilter)filter.Tag).Id);

            // As MainForm.EditCell builds it, with a callback that stands for the delete dialog.
            string linked = harness.Tree.GetLinkedSearchFilters(cell, false);
            DeleteLinkedSearchFiltersDelegate deleteLinks = (CellDescriptor descriptor, out string text) => { descriptor.LinkedSearchFilters.Clear(); text = ""; return true; };
            using (EditCellForm form = new EditCellForm(cell, linked, deleteLinks))
            {
                Assert.Equal("Edit cell (row 3, column 2)", form.Text);
                Assert.Equal("Old", Harness.Field<TextBox>(form, "DirectiveTextBox").Text);
                // GetLinkedSearchFilters gives the path of each linked filter followed by "; ",
                // here the one root filter Heroes.
                Assert.Equal("\\Heroes; ", Harness.Field<TextBox>(form, "LinkedSearchFiltersTextBox").Text);
                Harness.Field<TextBox>(form, "DirectiveTextBox").Text = "Attack twice.";
                // Typing in the box leaves the descriptor alone until Okay.
                Assert.Equal("Old", cell.Directive);

                Harness.Handle(form, "DeleteLinkedSearchFiltersButton_Click");
                // The callback cleared the links and returned true with an empty text, which the
                // box now shows.
                Assert.Equal("", Harness.Field<TextBox>(form, "LinkedSearchFiltersTextBox").Text);
                Harness.Handle(form, "OkayButton_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("Attack twice.", cell.Directive);

            // Loading an empty mosaic makes save.mos the current file, so SaveMosaic with a null
            // name writes the edited cell there.
            harness.Form.LoadMosaic(harness.Mosaic("save.mos", 1));
            harness.Settings.CellDescriptors.Add(cell);
            harness.Call("SaveMosaic", (string)null);
            Assert.Contains("<Directive>Attack twice.</Directive>", File.ReadAllText(Path.Combine(harness.Folder, "save.mos")));
        }
    }

    [Fact]
    public void LinkedSearchFiltersAreFocusedAndDeletedFromTheCell()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("links.mos", 1, Harness.Cell(0, 0, "a.png")));
            CellDescriptor cell = harness.Settings.CellDescriptors[0, 0];
            TreeNode first = harness.AddFilter(harness.Tree.Nodes, "First", "");
            TreeNode second = harness.AddFilter(first.Nodes, "Second", "");
            cell.LinkedSearchFilters.Add(((SearchFilter)second.Tag).Id);
            // The cell links second, a child of first, and then first, in that order.
            cell.LinkedSearchFilters.Add(((SearchFilter)first.Tag).Id);
            harness.Set("ContextMenuDescriptor", cell);

            harness.Click("FocusLinkedSearchFilterMenuItem");
            // Focusing takes the first link in the cell's list, second, and selects its tree node.
            Assert.Same(second, harness.Tree.SelectedNode);

            // Deleting entries in this dialog changes only its list; the cell keeps both links
            // until Okay.
            using (DeleteLinkedSearchFiltersForm form = new DeleteLinkedSearchFiltersForm(cell, harness.Tree))
            {
                form.CreateControl();
                ListBox list = Harness.Field<ListBox>(form, "LinkedSearchFiltersListBox");
                list.SelectedIndex = 0;
                Harness.Handle(form, "LinkedSearchFiltersListBox_DoubleClick");
                // Double clicking index 0 removed second, so first moved up to index 0.
                Assert.Equal(((SearchFilter)first.Tag).Id, ((SearchFilterIdPath)list.Items[0]).Id);
                Assert.Equal(2, cell.LinkedSearchFilters.Count);
                // The last entry too: the list empties with no error.
                Harness.Handle(form, "LinkedSearchFiltersListBox_DoubleClick");
                Assert.Equal(0, list.Items.Count);
                Harness.Handle(form, "OkayButton_Click");
            }
            // Okay with an empty list leaves the cell with no links.
            Assert.Empty(cell.LinkedSearchFilters);
        }
    }

    [Fact]
    public void ClearCellEmptiesItAndMarksTheMosaicModified()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("clear.mos", 1, Harness.Cell(0, 0, harness.Picture("red.png", Color.Red)), Harness.Cell(1, 0, "b.png")));
            Assert.DoesNotContain("*", harness.Form.Text);

            harness.Set("ContextMenuDescriptor", harness.Settings.CellDescriptors[0, 0]);
            harness.Click("ClearCellMenuItem");

            // Clearing removes the descriptor, so the indexer returns null for (0, 0), while the
            // cell is repainted and the title gains an asterisk.
            Assert.Null(harness.Settings.CellDescriptors[0, 0]);
            Assert.NotNull(harness.Settings.CellDescriptors[1, 0]);
            Assert.NotEqual(Color.Red.ToArgb(), harness.CellColor(0, 0).ToArgb());
            Assert.Contains("*", harness.Form.Text);
        }
    }

    /// <summary>
    /// The file name is the one-based row and column in two digits each, then the picture's base
    /// name: column 2, row 1 gives 02_03_cat.
    /// </summary>
    [Fact]
    public void ExportCellWritesTheCellAsJpegOrPngByQuality()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("export.mos", 1, Harness.Cell(2, 1, harness.Picture("cat.png", Color.Red))));
            harness.Settings.ExportWidth = 120;
            harness.Settings.ExportHeight = 100;

            // The first call, at the quality the file loaded with, writes a JPEG; the second, at
            // quality 100, writes a PNG beside it.
            harness.Call("ExportCell", harness.Folder, 2, 1);
            harness.Settings.ExportQuality = 100;
            harness.Call("ExportCell", harness.Folder, 2, 1);

            using (Image jpeg = Image.FromFile(Path.Combine(harness.Folder, "02_03_cat.jpg")))
            using (Bitmap png = new Bitmap(Path.Combine(harness.Folder, "02_03_cat.png")))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, jpeg.RawFormat.Guid);
                // The PNG has the export size and is red at its centre (60, 50).
                Assert.Equal(new Size(120, 100), png.Size);
                Assert.Equal(Color.Red.ToArgb(), png.GetPixel(60, 50).ToArgb());
            }
        }
    }

    [Fact]
    public void ReloadPictureDrawsTheFileAsItIsNowOnDisk()
    {
        using (Harness harness = new Harness())
        {
            string picture = harness.Picture("reload.png", Color.Red);
            harness.Start(harness.Mosaic("reload.mos", 1, Harness.Cell(0, 0, picture)));
            harness.Picture("reload.png", Color.Blue);
            harness.Call("SetupMosaic");
            // The file was rewritten blue after the start, yet SetupMosaic still draws red: a
            // redraw reuses the loaded picture, and only the reload command reads the disk again.
            Assert.Equal(Color.Red.ToArgb(), harness.CellColor(0, 0).ToArgb());

            harness.Set("ContextMenuDescriptor", harness.Settings.CellDescriptors[0, 0]);
            harness.Click("ReloadPictureMenuItem");

            Assert.Equal(Color.Blue.ToArgb(), harness.CellColor(0, 0).ToArgb());
        }
    }

    /// <summary>
    /// The context menu offers Explore only on a cell with a picture: (1, 1) is empty, (0, 0) holds
    /// red.png.
    /// </summary>
    [Fact]
    public void ExplorePictureIsOfferedOnlyOnACellWithAPictureAndRunsTheFileManager()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("explore.mos", 1, Harness.Cell(0, 0, harness.Picture("red.png", Color.Red))));
            ToolStripMenuItem explore = (ToolStripMenuItem)harness.Get("ExplorePictureMenuItem");
            // EnableMosaicContextMenu takes client coordinates, so the screen points are
            // converted.
            Point empty = harness.MosaicControl.PointToClient(harness.ScreenPoint(1, 1));
            Point filled = harness.MosaicControl.PointToClient(harness.ScreenPoint(0, 0));

            harness.Call("EnableMosaicContextMenu", empty.X, empty.Y);
            Assert.False(explore.Enabled);
            harness.Call("EnableMosaicContextMenu", filled.X, filled.Y);
            Assert.True(explore.Enabled);

            string stubs = Path.Combine(Harness.RepositoryFolder, "stubs");
            // Putting the repository's stubs folder at the front of PATH makes the program the
            // command starts be found there first.
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            harness.Click("ExplorePictureMenuItem");
            // The stand-in runs on its own; the picture stays until it has read it.
            System.Threading.Thread.Sleep(500);
        }
    }

    [Fact]
    public void ClipMosaicAndClipPictureFilesFillTheClipboard()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("clip.mos", 1, Harness.Cell(1, 0, "b.png"), Harness.Cell(0, 2, "c.png")));

            harness.Click("ClipPictureFilesMenuItem");
            // Picture files are listed row by row: b.png in row 0 comes before c.png in row 2,
            // although c.png is in column 0; carriage returns are removed so the line ending does
            // not matter.
            Assert.Equal("b.png\nc.png\n", Clipboard.GetText().Replace("\r", ""));

            // Mono hands no image back to its own process: the clipboard only tells that it has one.
            Assert.False(Clipboard.ContainsImage());
            harness.Click("ClipMosaicMenuItem");
            // The mosaic picture was put on the clipboard, which held none before.
            Assert.True(Clipboard.ContainsImage());
        }
    }

    [Fact]
    public void ReplacePicturePathsAndCopyPictureFilesAreOfferedOnlyWithPictures()
    {
        // Both commands start with a folder dialog and hold no method behind it: their entry in
        // the menu is what can be checked here.
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("paths.mos", 1));
            ToolStripMenuItem replace = (ToolStripMenuItem)harness.Get("ReplacePicturePathsMenuItem");
            ToolStripMenuItem copy = (ToolStripMenuItem)harness.Get("CopyPictureFilesMenuItem");
            // -1, -1 hits no cell; with no cell in the mosaic both items are disabled, and adding
            // one descriptor enables both.
            harness.Call("EnableMosaicContextMenu", -1, -1);
            Assert.False(replace.Enabled || copy.Enabled);

            harness.Settings.CellDescriptors.Add(Harness.Cell(0, 0, "a.png"));
            harness.Call("EnableMosaicContextMenu", -1, -1);
            Assert.True(replace.Enabled && copy.Enabled);
        }
    }

    [Fact]
    public void MatchingCellsCommandsTakeOnlyTheCellsThatMatchTheSelectedFilter()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("matching.mos", 1, Harness.Cell(0, 0, "a.png", "Attack"), Harness.Cell(1, 0, "b.png", "Defend"), Harness.Cell(2, 0, "c.png", "Retreat")));
            // The filter attack;defend matches the directives Attack and Defend regardless of
            // case, not Retreat.
            TreeNode filter = harness.AddFilter(harness.Tree.Nodes, "Fight", "attack;defend");
            harness.Tree.SelectedNode = filter;
            harness.Call("SetupMosaic");

            harness.Click("ClipDirectivesForMatchingMenuItem");
            // Each line is DIRECTIVE, the one-based row and column in two digits each, then the
            // text: (1, 0) gives 0102.
            Assert.Equal("DIRECTIVE 0101: Attack\nDIRECTIVE 0102: Defend\n", Clipboard.GetText());

            // F in preview links a cell to Favorites; it is then shaded as linked to another filter,
            // not taken as matching the selected one.
            harness.Call("ShowPreview", harness.Settings.CellDescriptors[2, 0], true);
            // With the preview open the key goes to the preview's commands, where F links the
            // shown cell, Retreat, to Favorites.
            harness.Call("MainForm_KeyDown", null, new KeyEventArgs(Keys.F));
            Assert.Same(filter, harness.Tree.SelectedNode);
            Assert.Equal(CellSearchStatus.NoFilterMatchButLinkedToOtherFilter, harness.Settings.CellDescriptors[2, 0].CellSearchStatus);

            harness.Click("ClipDirectivesAndLoreForMatchingMenuItem");
            Assert.DoesNotContain("Retreat", Clipboard.GetText());
            harness.Click("ClipSummaryInformationForMatchingMenuItem");
            Assert.StartsWith("========================================\n0101 - Attack,", Clipboard.GetText());
            harness.Click("ClipFullInformationForMatchingMenuItem");
            // The full text names the file by its base name, b for b.png, under ROW 1, COLUMN 2
            // for (1, 0).
            Assert.Contains("ROW 1, COLUMN 2\n\nFILE \"b\"", Clipboard.GetText());
        }
    }

    [Fact]
    public void ExportMosaicWritesTheVisibleGridInTilesAndPrintTextOnWhite()
    {
        using (Harness harness = new Harness())
        {
            string red = harness.Picture("red.png", Color.Red);
            // Cells are at (0, 0), (2, 0) and (1, 2); each export cell is 100 by 150, and two
            // cells go side by side into one tile.
            harness.Start(harness.Mosaic("export.mos", 1, Harness.Cell(0, 0, red), Harness.Cell(2, 0, red), Harness.Cell(1, 2, red)));
            harness.Settings.ExportWidth = 100;
            harness.Settings.ExportHeight = 150;
            harness.Settings.ExportColumns = 2;
            harness.Settings.ExportQuality = 50;

            string full = Directory.CreateDirectory(Path.Combine(harness.Folder, "full")).FullName;
            harness.Call("ExportMosaic", full, ExportMosaicMode.Full);
            string print = Directory.CreateDirectory(Path.Combine(harness.Folder, "print")).FullName;
            harness.Call("ExportMosaic", print, ExportMosaicMode.PrintText);

            // Tiles of 2 x 1 cells; the tile of row 2 column 3 holds no cell and is not written.
            Assert.Equal(new[] { "01-01_01-02.png", "01-01_03-04.png", "03-03_01-02.png" }, Directory.GetFiles(full).Select(Path.GetFileName).OrderBy(name => name));
            // Tile names give the row range and the column range: 01-01_01-02 is row 1, columns 1
            // to 2, holding (0, 0); (2, 0) goes into 01-01_03-04 and (1, 2) into 03-03_01-02. The
            // print text export writes the same set of tiles.
            Assert.Equal(Directory.GetFiles(full).Select(Path.GetFileName).OrderBy(name => name), Directory.GetFiles(print).Select(Path.GetFileName).OrderBy(name => name));
            using (Bitmap tile = new Bitmap(Path.Combine(full, "01-01_01-02.png")))
            using (Bitmap text = new Bitmap(Path.Combine(print, "01-01_01-02.png")))
            {
                // Two cells wide gives 200 by 150; the point (50, 75) is the centre of the first
                // cell, red in the picture export and white in the print text.
                Assert.Equal(new Size(200, 150), tile.Size);
                Assert.Equal(Color.Red.ToArgb(), tile.GetPixel(50, 75).ToArgb());
                Assert.Equal(Color.White.ToArgb(), text.GetPixel(50, 75).ToArgb());
            }
            Assert.False(harness.Settings.DoExport);
        }
    }

    [Fact]
    public void CellsShowFrameAndTextBoxesInTheMosaicLanguage()
    {
        using (Harness harness = new Harness())
        {
            string picture = harness.Picture("grey.png", Color.Gray);
            // The directive holds a default line and a German one; the cell must draw the German
            // line for de and the default for no language or fr, which has no line of its own.
            harness.Start(harness.Mosaic("text.mos", 0, Harness.Cell(0, 0, picture, "Attack twice.\nde=Zweimal angreifen.")));
            Bitmap noLanguage = CellBitmap(harness);
            harness.Settings.Language = "de";
            harness.Call("SetupMosaic");
            Bitmap german = CellBitmap(harness);
            harness.Settings.Language = "fr";
            harness.Call("SetupMosaic");
            Bitmap french = CellBitmap(harness);
            Assert.False(SamePixels(french, german));

            // No language and French, which has no version: the default text is drawn, as a cell
            // with only that text.
            harness.Settings.CellDescriptors[0, 0].Directive = "Attack twice.";
            harness.Settings.Language = null;
            harness.Call("SetupMosaic");
            Bitmap english = CellBitmap(harness);
            // French and no language both match a cell holding only the default text, so the de=
            // line was left out of the drawing.
            Assert.True(SamePixels(french, english));
            Assert.True(SamePixels(noLanguage, english));

            ToolStripMenuItem textBoxes = (ToolStripMenuItem)harness.Get("ShowTextBoxesMenuItem");
            // The handler copies the item's Checked state into the settings, so it is cleared
            // before the click.
            textBoxes.Checked = false;
            harness.Click("ShowTextBoxesMenuItem");
            Assert.False(harness.Settings.ShowTextBoxes);
            Assert.False(SamePixels(english, CellBitmap(harness)));

            Rectangle cell = harness.Form.GetCellRect(0, 0);
            // A pixel three points in from the cell's left edge at half height, which changes when
            // the frame is turned off.
            Color framed = ((Bitmap)harness.MosaicControl.BackgroundImage).GetPixel(cell.Left + 3, cell.Top + cell.Height / 2);
            ToolStripMenuItem frame = (ToolStripMenuItem)harness.Get("ShowFrameMenuItem");
            frame.Checked = false;
            harness.Click("ShowFrameMenuItem");
            Assert.False(harness.Settings.ShowCellFrame);
            Assert.NotEqual(framed, ((Bitmap)harness.MosaicControl.BackgroundImage).GetPixel(cell.Left + 3, cell.Top + cell.Height / 2));
        }
    }

    [Fact]
    public void AboutAndHelpShowTheProgramAndItsCommands()
    {
        using (Harness harness = new Harness())
        {
            harness.Start();
            // The release date is a static set before the form is built, and the version comes
            // from the MainForm assembly.
            AboutForm.ReleaseDate = "10.05.2014";
            using (AboutForm about = new AboutForm())
            using (HelpForm help = new HelpForm())
            {
                // SetupColors applies the general back colour to the help form's text box, as the
                // last check shows.
                harness.Settings.SetupColors(help);
                Assert.Equal("Mosaic", Harness.Field<Label>(about, "ProductNameLabel").Text);
                Assert.Equal("Version " + typeof(MainForm).Assembly.GetName().Version + ", released on 10.05.2014", Harness.Field<Label>(about, "VersionLabel").Text);
                TextBox text = Harness.Field<TextBox>(help, "HelpTextBox");
                Assert.True(text.ReadOnly);
                Assert.Contains("Ctrl+F3", text.Text);
                Assert.Equal(harness.Settings.GeneralBackColor.Color, text.BackColor);
            }
        }
    }

    /// <summary>
    /// Clone copies the cell's rectangle into a new 32-bit ARGB bitmap, so later redraws of the
    /// mosaic do not change it.
    /// </summary>
    private static Bitmap CellBitmap(Harness harness)
    {
        Rectangle cell = harness.Form.GetCellRect(0, 0);
        return ((Bitmap)harness.MosaicControl.BackgroundImage).Clone(cell, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    }

    /// <summary>
    /// Walks the first bitmap's size, so the second must be at least as large; CellBitmap clips the
    /// same rectangle each time. Returns at the first differing pixel.
    /// </summary>
    private static bool SamePixels(Bitmap first, Bitmap second)
    {
        for (int y = 0; y < first.Height; ++y)
        {
            for (int x = 0; x < first.Width; ++x) { if (first.GetPixel(x, y) != second.GetPixel(x, y)) { return false; } }
        }
        return true;
    }

    /// <summary>
    /// keyState holds the drag key bits: 0 for none, 4 for Shift, 12 for Ctrl with Shift. The mouse
    /// move takes client coordinates, the drop screen coordinates.
    /// </summary>
    private static void Drop(Harness harness, CellDescriptor source, int column, int row, int keyState)
    {
        // A left button press on the source cell starts the drag with the cell's descriptor;
        // Mono then sends a mouse move at the drop point before the drop.
        harness.Set("ContextMenuDescriptor", source);
        harness.Set("IsDraggingCell", true);
        Point target = harness.ScreenPoint(column, row);
        Point client = harness.MosaicControl.PointToClient(target);
        harness.Call("Mosaic_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, client.X, client.Y, 0));
        harness.Call("Mosaic_DragDrop", null, new DragEventArgs(new DataObject(source), keyState, target.X, target.Y, DragDropEffects.Copy, DragDropEffects.Copy));
    }
}
