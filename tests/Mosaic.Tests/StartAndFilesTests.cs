using System.Drawing;
using System.IO;
using Got.Libraries;
using Got.Mosaic;
using Xunit;

public class StartAndFilesTests
{
    [Fact]
    public void StartOpensTheMosaicGivenOnTheCommandLine()
    {
        using (Harness harness = new Harness())
        {
            string picture = harness.Picture("red.png", Color.Red);
            string mosaic = harness.Mosaic("start.mos", 1, Harness.Cell(1, 0, picture));

            MainForm form = harness.Start(mosaic);

            Assert.Equal(3, harness.Settings.MosaicColumns);
            Assert.Single(harness.Settings.CellDescriptors);
            Assert.Contains("\"start\"", form.Text);
            Assert.Equal(Color.Red.ToArgb(), harness.CellColor(1, 0).ToArgb());
        }
    }
}
