/*
 * Drives the main form through a Harness, calling its private handlers such as MainForm_KeyDown by
 * name and reading private fields back by name. The tests cover profile switching, view offsets,
 * the picture preview and the cell tooltip. Each test writes a .mos file into the harness, starts
 * the form on it, sends keys or mouse positions, and then asserts on the settings, the fields and
 * the window title. The using block disposes the harness at the end of each test.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Got.Mosaic;
using Xunit;

/// <summary>
/// Profiles, the view, the preview and the cell tooltip.
/// </summary>
public class MovingTests
{
    [Fact]
    public void ProfileKeysSwitchTheGridAndTheKeypadMovesTheView()
    {
        using (Harness harness = new Harness())
        {
            // Profile index 0 with cells at columns and rows (0,0), (1,1) and (2,1); the later
            // view moves are judged against these positions.
            harness.Start(harness.Mosaic("view.mos", 0, Harness.Cell(0, 0, "a.png"), Harness.Cell(1, 1, "b.png"), Harness.Cell(2, 1, "c.png")));

            // D3 selects the profile whose grid has 6 columns, and D1 returns to the profile with
            // a single column.
            harness.Call("MainForm_KeyDown", null, new KeyEventArgs(Keys.D3));
            Assert.Equal(6, harness.Settings.MosaicColumns);
            harness.Call("MainForm_KeyDown", null, new KeyEventArgs(Keys.D1));
            Assert.Equal(1, harness.Settings.MosaicColumns);

            // A move is refused when it would show no picture or go below zero.
            harness.Call("MainForm_KeyDown", null, new KeyEventArgs(Keys.NumPad6));
            Assert.Equal(0, (int)harness.Get("ColumnViewOffset"));
            // NumPad3 followed by Shift+Right ends at column offset 2 and row offset 1, which
            // keeps the cell at (2,1) in view.
            harness.Call("MainForm_KeyDown", null, new KeyEventArgs(Keys.NumPad3));
            harness.Call("MainForm_KeyDown", null, new KeyEventArgs(Keys.Right | Keys.Shift));
            Assert.Equal(2, (int)harness.Get("ColumnViewOffset"));
            Assert.Equal(1, (int)harness.Get("RowViewOffset"));
            // The title lists the row offset before the column offset.
            Assert.Contains("Offset 1, 2", harness.Form.Text);

            // NumPad5 sets both offsets back to zero.
            harness.Call("MainForm_KeyDown", null, new KeyEventArgs(Keys.NumPad5));
            Assert.Equal(0, (int)harness.Get("ColumnViewOffset"));
            Assert.Equal(0, (int)harness.Get("RowViewOffset"));
        }
    }

    [Fact]
    public void PreviewStepsThroughTheCellsAndActsOnThePreviewedOne()
    {
        using (Harness harness = new Harness())
        {
            string red = harness.Picture("red.png", Color.Red);
            // Profile index 1 gives a 3 by 3 grid: red at (0,0), blue at (2,0), and gone.png at
            // (1,2) given as a bare name with no picture made for it.
            harness.Start(harness.Mosaic("preview.mos", 1, Harness.Cell(0, 0, red), Harness.Cell(2, 0, harness.Picture("blue.png", Color.Blue)), Harness.Cell(1, 2, "gone.png")));
            Control preview = (Control)harness.Get("PicturePreviewControl");

            // Space opens the preview on the cell at (0,0), so the centre pixel of the preview
            // image is red.
            Key(harness, Keys.Space);
            Assert.True(preview.Visible);
            Bitmap shown = (Bitmap)preview.BackgroundImage;
            Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(shown.Width / 2, shown.Height / 2).ToArgb());

            // Right skips the empty (1,0) and lands on (2,0); the next Right reaches (1,2), the
            // only cell in row 2. Stepping therefore goes over filled cells in reading order, and
            // two Lefts lead back to (0,0).
            Key(harness, Keys.Right);
            Assert.Equal(2, (int)harness.Get("LastPicturePreviewColumn"));
            Key(harness, Keys.Right);
            Assert.Equal(2, (int)harness.Get("LastPicturePreviewRow"));
            Key(harness, Keys.Left);
            Key(harness, Keys.Left);
            Assert.Equal(0, (int)harness.Get("LastPicturePreviewColumn"));

            // F2 puts the previewed cell's file path on the clipboard.
            Key(harness, Keys.F2);
            Assert.Equal(red, Clipboard.GetText());
            // Ctrl+K with no filter selected unlinks nothing.
            Key(harness, Keys.Control | Keys.K);
            Assert.Empty(harness.Settings.CellDescriptors[0, 0].LinkedSearchFilters);

            // Delete empties the previewed cell, and the preview stays open and moves on to the
            // next filled cell, (2,0).
            Key(harness, Keys.Delete);
            Assert.Null(harness.Settings.CellDescriptors[0, 0]);
            Assert.Equal(2, (int)harness.Get("LastPicturePreviewColumn"));
            Assert.True(preview.Visible);

            Key(harness, Keys.Escape);
            Assert.False(preview.Visible);
        }
    }

    [Fact]
    public void RestingOnTheHotSpotOfACellShowsItsInformation()
    {
        using (Harness harness = new Harness())
        {
            // A single cell at (1,1) with the directive "Attack" and a 150-character comment, so
            // the tooltip has to shorten it.
            CellDescriptor cell = Harness.Cell(1, 1, "hero.png", "Attack");
            cell.Comment = new string('c', 150);
            harness.Start(harness.Mosaic("tooltip.mos", 1, cell));
            TooltipPanel tooltip = (TooltipPanel)harness.Get("TooltipPanel");
            Rectangle rectangle = harness.Form.GetCellRect(1, 1);

            // Two calls 400 ms apart at the centre of the cell leave the tooltip hidden, because
            // the centre is not the hot spot.
            harness.Call("ShowMosaicCellTooltip", rectangle.Left + rectangle.Width / 2, rectangle.Top + rectangle.Height / 2);
            Thread.Sleep(400);
            harness.Call("ShowMosaicCellTooltip", rectangle.Left + rectangle.Width / 2, rectangle.Top + rectangle.Height / 2);
            Assert.False(tooltip.Visible);

            // Near the top-left corner, the first call only starts the wait; the second call after
            // the pause shows the tooltip.
            harness.Call("ShowMosaicCellTooltip", rectangle.Left + 2, rectangle.Top + 2);
            Assert.False(tooltip.Visible);
            Thread.Sleep(400);
            harness.Call("ShowMosaicCellTooltip", rectangle.Left + 2, rectangle.Top + 2);
            Assert.True(tooltip.Visible);
            string text = Harness.Field<Control>(tooltip, "TextLabel").Text;
            // Row and column are shown one-based, and the file name is shown without its
            // extension.
            Assert.StartsWith("ROW 2, COLUMN 2\n\nFILE \"hero\"", text);
            // The 150-character comment is cut to its first 100 characters.
            Assert.Contains("COMMENT\n" + new string('c', 100) + "\n\n", text);
        }
    }

    /// <summary>
    /// Sends the keys to the form's KeyDown handler with a null sender, as each test above does.
    /// </summary>
    private static void Key(Harness harness, Keys keys)
    {
        harness.Call("MainForm_KeyDown", null, new KeyEventArgs(keys));
    }
}
