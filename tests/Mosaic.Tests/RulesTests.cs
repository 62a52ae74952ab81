/*
 * Checks the pieces the commands build on without opening a form: CellDescriptorCollection's Move,
 * Exchange and CopyText, Drawing's cell rectangles and frame, Localization.GetLocalizedText, and
 * the error path. That path runs from Program's thread-exception handler through ExceptionManager
 * into the log file. Most tests construct the objects directly. The error test reaches the private
 * handler by reflection and subscribes to ShowExceptionEvent, removing the handler in finally so
 * that later tests do not get its message capture.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Got.Libraries.Instrumentation;
using Got.Mosaic;
using Xunit;

/// <summary>
/// The rules that the commands rest on: the cell collection's moves, the drawing's grid, the
/// localized texts and the error path.
/// </summary>
public class RulesTests
{
    [Fact]
    public void MoveShiftsTheCellsBetweenAndExchangeAndCopyTextKeepPositionsUnique()
    {
        CellDescriptorCollection cells = new CellDescriptorCollection();
        // Five cells fill a 3-column grid in reading order: row 0 holds p0, p1 and p2, row 1 holds
        // p3 and p4, and (2,1) is empty.
        for (int index = 0; index < 5; ++index) { cells.Add(new CellDescriptor(index % 3, index / 3, "p" + index)); }
        // Lists the six slots of the 3 by 2 grid in reading order, writing "-" for an empty slot.
        Func<string> order = () => string.Join(",", Enumerable.Range(0, 6).Select(index => cells[index % 3, index / 3] == null ? "-" : cells[index % 3, index / 3].FileName));

        // Moving (1,1) to (0,0) puts p4 first and shifts each cell in between one slot forward,
        // while the empty slot stays last.
        cells.Move(1, 1, 0, 0, 3, 2);
        Assert.Equal("p4,p0,p1,p2,p3,-", order());
        // Moving slot 0 to slot 5 takes p4 to the end and shifts slots 1 to 5, including the empty
        // one, back by one.
        cells.Move(0, 0, 2, 1, 3, 2);
        Assert.Equal("p0,p1,p2,p3,-,p4", order());

        // In both calls the two slots swap places, whether the flag is false or true, and also
        // when one of the slots is empty.
        cells.Exchange(0, 0, 1, 1, false);
        Assert.Equal("-,p1,p2,p3,p0,p4", order());
        cells.Exchange(1, 0, 2, 0, true);
        Assert.Equal("-,p2,p1,p3,p0,p4", order());

        cells[1, 0].Lore = "Lore";
        // Copying onto the empty (0,0) creates a cell there that carries the file name p2. Copying
        // onto the filled (2,0) keeps its file name p1 but takes the Lore text. The count of 6
        // confirms that a new cell was added.
        cells.CopyText(1, 0, 0, 0, false);
        cells.CopyText(1, 0, 2, 0, false);
        Assert.Equal("p2,p2,p1,p3,p0,p4", order());
        Assert.Equal("Lore", cells[2, 0].Lore);
        Assert.Equal(6, cells.Count);
    }

    [Fact]
    public void CellRectanglesFollowTheGridAndATooSmallAreaIsRefused()
    {
        MosaicSettings settings = new MosaicSettings();
        settings.ProfileIndex = 1;
        // Profile index 1 is a 3 by 3 grid, so the 300 by 150 bitmap gives cells of 100 by 50. For
        // column 2 with offset 1, x is 100 plus 2 pixels of spacing, 102, and the width is 100 −
        // 2×2 = 96. For row 2 with offset 1, y is 50 + 2 = 52 and the height is 50 − 4 = 46.
        Drawing drawing = new Drawing(settings);
        using (Bitmap bitmap = new Bitmap(300, 150))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            drawing.SetupGraphics(graphics, bitmap.Size);
            // Cells of 100 x 50 with a spacing of 4% of 50, shifted by the view offsets.
            Assert.Equal(new Rectangle(102, 52, 96, 46), drawing.GetCellRect(bitmap.Size, 2, 2, 1, 1));
            Assert.False(drawing.InvalidGui(bitmap.Size));
            // A 60-pixel height gives rows of 20 pixels, which counts as too small; GetCellRect
            // then throws instead of returning a rectangle.
            Assert.True(drawing.InvalidGui(new Size(300, 60)));
            Assert.Throws<ArgumentNullException>(() => drawing.GetCellRect(new Size(300, 60), 0, 0, 0, 0));
        }
    }

    [Fact]
    public void ASquareOnePixelFrameStaysInsideThePicture()
    {
        MosaicSettings settings = new MosaicSettings();
        settings.ProfileIndex = 1;
        // Roundness 0 draws a square frame; in the 90 by 90 bitmap with a 3 by 3 grid, each cell
        // is 30 pixels.
        settings.CellFrameRoundnessFraction = 0;
        settings.CellFrameColor = new Got.Libraries.SerializableColor(Color.Red);
        settings.GeneralBackColor = new Got.Libraries.SerializableColor(Color.Blue);
        Drawing drawing = new Drawing(settings);
        using (Bitmap bitmap = new Bitmap(90, 90))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.Clear(Color.Green);
            drawing.SetupGraphics(graphics, bitmap.Size);
            Rectangle cell = drawing.GetCellRect(bitmap.Size, 0, 0, 0, 0);
            drawing.DrawCell(graphics, cell, null, false, false);

            // The right and bottom edges of the frame fall on the last pixel column and row inside
            // the rectangle, and the pixels just outside keep the green fill.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(cell.Right - 1, cell.Top + 5).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(cell.Left + 5, cell.Bottom - 1).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(cell.Right, cell.Top + 5).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(cell.Left + 5, cell.Bottom).ToArgb());
        }
    }

    [Fact]
    public void LocalizedTextPicksTheVersionOfTheLanguage()
    {
        string text = "Attack twice.\nde=Zweimal angreifen.\nNoch einmal.\r\nfr=Attaquer deux fois.";

        // The text before the first tagged line is the default version, returned for a null or
        // empty language.
        Assert.Equal("Attack twice.", Localization.GetLocalizedText(text, null));
        Assert.Equal("Attack twice.", Localization.GetLocalizedText(text, ""));
        // The tag matches without regard to case, and the German version runs up to the next
        // tagged line, keeping its inner line break but dropping the "\r" before "fr=".
        Assert.Equal("Zweimal angreifen.\nNoch einmal.", Localization.GetLocalizedText(text, "DE"));
        Assert.Equal("Attaquer deux fois.", Localization.GetLocalizedText(text, "fr"));
        // A language with no version falls back to the default.
        Assert.Equal("Attack twice.", Localization.GetLocalizedText(text, "it"));
        // Text with no tag at the start of a line is returned whole, even though "de =" appears
        // inside it.
        Assert.Equal("x=1; de = 2", Localization.GetLocalizedText("x=1; de = 2", "de"));
        // When the text opens with a tag and the language is not found, the default is empty.
        Assert.Equal("", Localization.GetLocalizedText("de=Nur Deutsch.", "en"));
    }

    [Fact]
    public void AnErrorInACommandIsShownAndLoggedAndTheProgramGoesOn()
    {
        string shown = null;
        // The handler records the message and returns true, so no dialog appears during the test.
        ExceptionManager.ShowExceptionDelegate handler = (message, exception, allowCancelThrow) => { shown = message; return true; };
        ExceptionManager.ShowExceptionEvent += handler;
        try
        {
            // Program.Main routes the UI thread's exceptions to this handler.
            MethodInfo onError = typeof(MainForm).Assembly.GetType("Got.Mosaic.Program").GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic);
            Exception error = new ApplicationException("Failed to explore file \"x.png\".", new InvalidOperationException("No such program."));
            // The handler is static, so Invoke gets a null target.
            onError.Invoke(null, new object[] { null, new System.Threading.ThreadExceptionEventArgs(error) });

            // The shown message joins the outer and inner messages with a blank line.
            Assert.Equal("Failed to explore file \"x.png\".\n\nNo such program.", shown);
            string log = File.ReadAllText(LogManager.CurrentLogFileName);
            // The log holds the inner exception's message and the outer exception's type.
            Assert.Contains("<Message>No such program.</Message>", log);
            Assert.Contains("<Type>System.ApplicationException</Type>", log);

            // With a title and the cancel option, the title comes first and the cancel hint is
            // appended.
            ExceptionManager.Show("Export", error, true);
            Assert.Equal("Export\n\nFailed to explore file \"x.png\".\n\nNo such program.\n\n(Press \"Cancel\" to ignore the error)", shown);

            // Each entry is well-formed XML, also for a message with angle brackets and an ampersand.
            ExceptionManager.Show(null, new ArgumentException("Width must be < 10 & > 0."));
            log = File.ReadAllText(LogManager.CurrentLogFileName);
            XmlDocument item = new XmlDocument();
            // Parses only the last LogItem; a top-level exception carries imbrication 0, and
            // InnerText gives the message back unescaped.
            item.LoadXml(log.Substring(log.LastIndexOf("<LogItem>")));
            Assert.Equal("0", item.SelectSingleNode("//Exception/@imbrication").Value);
            Assert.Equal("Width must be < 10 & > 0.", item.SelectSingleNode("//Exception/Message").InnerText);
        }
        finally
        {
            // Removing the handler keeps the captured delegate from affecting other tests.
            ExceptionManager.ShowExceptionEvent -= handler;
        }
    }
}
