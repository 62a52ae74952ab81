/*
 * Covers the ways a mosaic enters and leaves the main form: a start with and without a file,
 * LoadMosaic, SaveMosaic, the settings dialog, copying file names from another mosaic, and
 * SettingsFile loading in lenient and strict mode. The form tests use Harness to write pictures
 * and .mos files into its folder, start MainForm, and reach private members by name. The window
 * title is the visible record of which mosaic is open, its counts, and whether it has unsaved
 * changes. The last test works on MosaicSettings alone: grid sizes kept per profile, Clone, and
 * argument checks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Got.Libraries;
using Got.Libraries.Forms;
using Got.Mosaic;
using Xunit;

/// <summary>
/// The start, the .mos files and the mosaic settings.
/// </summary>
public class StartAndFilesTests
{
    [Fact]
    public void StartOpensTheMosaicGivenOnTheCommandLine()
    {
        using (Harness harness = new Harness())
        {
            string picture = harness.Picture("red.png", Color.Red);
            // The second argument is the profile index; index 1 appears in the title as "Profile
            // 2" and has 3 columns by default.
            string mosaic = harness.Mosaic("start.mos", 1, Harness.Cell(1, 0, picture));

            MainForm form = harness.Start(mosaic);

            Assert.Equal(3, harness.Settings.MosaicColumns);
            Assert.Single(harness.Settings.CellDescriptors);
            Assert.StartsWith("Mosaic \"start\"  | Pictures 1 | Profile 2 | Rows 3, Columns 3", form.Text);
            // CellColor samples the drawn cell at column 1, row 0, which must show the red
            // picture.
            Assert.Equal(Color.Red.ToArgb(), harness.CellColor(1, 0).ToArgb());
        }
    }

    [Fact]
    public void StartWithoutAFileShowsAnEmptyTwelveByTwelveGridAndKeepsTheWindowLayout()
    {
        using (Harness harness = new Harness())
        {
            // Without a file the grid is 12 by 12 and empty, and the last cell, (11,11), still
            // gets a rectangle.
            MainForm form = harness.Start();
            Assert.Equal(12, harness.Settings.MosaicColumns);
            Assert.Equal(12, harness.Settings.MosaicRows);
            Assert.Empty(harness.Settings.CellDescriptors);
            Assert.NotNull(form.GetCellRect(11, 11));

            // At exit the layout goes into the settings file, and the next start places the window
            // from it.
            form.Location = new Point(40, 30);
            // Lets the form process the move before the layout is read from it.
            Application.DoEvents();
            AppSettings settings = Harness.AppSettings;
            // Saving the layout copies the window position into the settings. The file is then
            // written and reloaded in strict mode, so any load error fails the test.
            settings.MainFormLayout.Save();
            string fileName = Path.Combine(harness.Folder, AppSettings.FileNameDef);
            settings.Save(fileName);
            AppSettings loaded = (AppSettings)SettingsFile.Load(fileName, typeof(AppSettings), false);
            Assert.Equal(settings.MainFormLayout.FormLeft, loaded.MainFormLayout.FormLeft);
            Assert.Equal(settings.MainFormLayout.FormBottom, loaded.MainFormLayout.FormBottom);
        }
    }

    [Fact]
    public void LoadMosaicReplacesTheMosaicAndIgnoresOtherFiles()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("first.mos", 1, Harness.Cell(0, 0, "a.png")));
            // Sets the view offsets before the reload, so the reload starts from a moved view.
            harness.Call("OffsetMosaicView", true, 0, 0);

            // The upper-case extension is accepted, and profile index 2 gives 6 columns. Both
            // cells replace the single cell from first.mos.
            harness.Form.LoadMosaic(harness.Mosaic("second.MOS", 2, Harness.Cell(5, 5, "b.png"), Harness.Cell(4, 4, "c.png")));
            Assert.Equal(6, harness.Settings.MosaicColumns);
            Assert.Equal(2, harness.Settings.CellDescriptors.Count);
            Assert.Contains("\"second\"", harness.Form.Text);

            // A .xml copy of a valid mosaic is not loaded, so the two cells from second.mos
            // remain.
            File.Copy(Path.Combine(harness.Folder, "first.mos"), Path.Combine(harness.Folder, "first.xml"));
            harness.Form.LoadMosaic(Path.Combine(harness.Folder, "first.xml"));
            Assert.Equal(2, harness.Settings.CellDescriptors.Count);
        }
    }

    [Fact]
    public void SaveMosaicWritesCellsFiltersAndSettingsAndClearsTheModifiedMark()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("save.mos", 1, Harness.Cell(2, 1, "a.png", "Attack")));
            TreeNode parent = harness.AddFilter(harness.Tree.Nodes, "Heroes", "attack");
            // The nested filter is added with false, which the saved file later shows as
            // AddParentFilter being false.
            harness.AddFilter(parent.Nodes, "Villains", "!attack", false);
            harness.Settings.Language = "de";
            // The language change marks the mosaic as modified, and SetMosaicInfo writes the "*"
            // after the name in the title.
            harness.Call("SetMosaicInfo");
            Assert.Contains("\"save\" *", harness.Form.Text);

            string copy = Path.Combine(harness.Folder, "copy.mos");
            // Saving under a new name renames the title and clears the modified mark.
            harness.Call("SaveMosaic", copy);
            Assert.DoesNotContain("*", harness.Form.Text);
            Assert.Contains("\"copy\"", harness.Form.Text);

            // The saved file keeps the cell directive, the language, and the filter tree with its
            // child.
            MosaicSettings loaded = MosaicSettings.Load(copy);
            Assert.Equal("Attack", loaded.CellDescriptors[2, 1].Directive);
            Assert.Equal("de", loaded.Language);
            StoredSearchFilter heroes = loaded.SearchFilters[0];
            Assert.Equal("Heroes", heroes.Name);
            Assert.Equal("!attack", heroes.Children[0].Filters);
            Assert.False(heroes.Children[0].AddParentFilter);

            // Loading rebuilds the filter tree and selects its first root node.
            harness.Form.LoadMosaic(copy);
            Assert.Equal("Villains", harness.Tree.Nodes[0].Nodes[0].Text);
            Assert.Same(harness.Tree.Nodes[0], harness.Tree.SelectedNode);
        }
    }

    [Fact]
    public void EditMosaicSettingsAppliesTheEditedCopyOnOkayOnly()
    {
        using (Harness harness = new Harness())
        {
            harness.Start(harness.Mosaic("settings.mos", 1, Harness.Cell(0, 0, "a.png")));
            MosaicSettings settings = harness.Settings;

            // The dialog edits a clone, so until OK nothing reaches the live settings.
            using (SettingsForm form = new SettingsForm(MainForm.MosaicSettingsFormWidth, MainForm.MosaicSettingsFormHeight, true, settings.Clone()))
            {
                MosaicSettings edited = (MosaicSettings)form.Settings;
                // OnBeginEdit is called before the changes are made to the copy.
                edited.OnBeginEdit();
                edited.MosaicColumns = 5;
                edited.ShowTextBoxes = false;
                // Cancel drops the copy: the mosaic keeps its settings.
                Assert.Equal(3, settings.MosaicColumns);
                Assert.True(settings.ShowTextBoxes);

                // Calls the private OK handler; the changed column count sets ResetMosaic on the
                // copy.
                Harness.Handle(form, "OkayButton_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.True(edited.ResetMosaic);

                // What EditMosaicSettingsMenuItem_Click does on OK.
                harness.Set("MosaicSettingsField", edited);
                harness.Set("Drawing", new Drawing(edited));
                harness.Call("ApplyMosaicSettings");
                harness.Call("SetupMosaic");
            }
            Assert.Contains("Columns 5", harness.Form.Text);
            Assert.False(((ToolStripMenuItem)harness.Get("ShowTextBoxesMenuItem")).Checked);
        }
    }

    [Fact]
    public void CopyFileNamesFromMosaicTakesThePicturesOfCellsFilledInBoth()
    {
        using (Harness harness = new Harness())
        {
            string other = harness.Mosaic("other.mos", 1, Harness.Cell(0, 0, "new-a.png"), Harness.Cell(1, 0, "new-b.png"));
            harness.Start(harness.Mosaic("mine.mos", 1, Harness.Cell(0, 0, "a.png", "Kept"), Harness.Cell(2, 2, "c.png")));

            // Only (0,0) is filled in both mosaics. It takes new-a.png and keeps its own
            // directive. (1,0), which is empty here, stays empty, and (2,2), absent from the other
            // mosaic, keeps c.png. The change marks the mosaic as modified.
            harness.Form.CopyFileNamesFromMosaic(other);

            Assert.Equal("new-a.png", harness.Settings.CellDescriptors[0, 0].FileName);
            Assert.Equal("Kept", harness.Settings.CellDescriptors[0, 0].Directive);
            Assert.Null(harness.Settings.CellDescriptors[1, 0]);
            Assert.Equal("c.png", harness.Settings.CellDescriptors[2, 2].FileName);
            Assert.Contains("*", harness.Form.Text);
        }
    }

    [Fact]
    public void SettingsFileLoadIsLenientOrStrictAsAsked()
    {
        using (Harness harness = new Harness())
        {
            string missing = Path.Combine(harness.Folder, "missing.mos");
            string broken = Path.Combine(harness.Folder, "broken.mos");
            // Writes XML that is cut off inside CellDescriptors, so reading it fails.
            File.WriteAllText(broken, "<MosaicSettings><CellDescriptors>");

            string log = Got.Libraries.Instrumentation.LogManager.CurrentLogFileName;
            // Records the current log length so that only entries written by this load are
            // searched.
            long logged = File.Exists(log) ? new FileInfo(log).Length : 0;
            // Lenient mode returns blank settings that carry the file name and are not marked as
            // modified.
            MosaicSettings blank = (MosaicSettings)SettingsFile.Load(broken, typeof(MosaicSettings), true);
            Assert.Empty(blank.CellDescriptors);
            Assert.Equal(broken, blank.FileName);
            Assert.False(blank.IsModified);
            // Lenient mode logs the cause before it hands back the blank settings.
            Assert.Contains("<Type>System.InvalidOperationException</Type>", File.ReadAllText(log).Substring((int)logged));
            Assert.NotNull(SettingsFile.Load(missing, typeof(MosaicSettings), true));

            // Strict mode passes both errors on, and saving into a folder that does not exist
            // raises an ApplicationException.
            Assert.Throws<FileNotFoundException>(() => SettingsFile.Load(missing, typeof(MosaicSettings), false));
            Assert.Throws<InvalidOperationException>(() => SettingsFile.Load(broken, typeof(MosaicSettings), false));
            Assert.Throws<ApplicationException>(() => blank.Save(Path.Combine(harness.Folder, "no-such-folder", "x.mos")));
        }
    }

    [Fact]
    public void ProfilesAreKeptApartAndTheEditedCopyOwnsItsProfiles()
    {
        MosaicSettings settings = new MosaicSettings();
        Assert.False(settings.IsModified);
        settings.ProfileIndex = 1;
        // With profile index 1, the column count goes into slot 1 of ProfilesColumns, 3 becoming
        // 4, while the defaults keep 3. ResetMosaic is set as a result.
        settings.MosaicColumns = 4;
        Assert.Equal(new[] { 1, 4, 6, 12 }, settings.ProfilesColumns);
        Assert.Equal(new[] { 1, 3, 6, 12 }, MosaicSettings.ProfilesColumnsDef);
        Assert.True(settings.ResetMosaic);

        // The clone's row change leaves the original's 3 rows in place, yet both share the same
        // cell collection.
        MosaicSettings copy = (MosaicSettings)settings.Clone();
        copy.MosaicRows = 2;
        Assert.Equal(3, settings.MosaicRows);
        Assert.Same(settings.CellDescriptors, copy.CellDescriptors);

        // A profile index equal to ProfilesCount and a column count of 0 are both rejected, and
        // the earlier 4 columns stay.
        Assert.Throws<ArgumentException>(() => settings.ProfileIndex = MosaicSettings.ProfilesCount);
        Assert.Throws<ArgumentException>(() => settings.MosaicColumns = 0);
        Assert.Equal(4, settings.MosaicColumns);
    }
}
