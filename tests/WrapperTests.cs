/*
 * xUnit tests that drive WrapperUIForm.Wrap through files in the working directory and check the
 * plug-in's menu entry. They set static Params fields, which stay set between tests.
 */
using System.IO;
using System.Windows.Forms;
using WrapperPlugin;
using Xunit;

public class WrapperTests
{
    /// <summary>
    /// Deletes any earlier output first, so a missing file afterwards means Wrap wrote nothing.
    /// </summary>
    static int[] Wrap(params string[] input)
    {
        File.WriteAllLines(Params.inputFileName = "in.nc", input);
        File.Delete(Params.outputFileName = "out.nc");
        return WrapperUIForm.Wrap();
    }

    [Fact]
    public void InitPluginAddsTheMenuEntry()
    {
        var ui = new CamBam.UI.CamBamUI();
        WrapperPlugin.WrapperPlugin.InitPlugin(ui);
        Assert.Equal("G-Code Wrapper", ((ToolStripItem)Assert.Single(ui.Menus.mnuPlugins.DropDownItems)).Text);
    }

    [Theory]
    [InlineData(false, 'A', 3, "G1 X1 A28.648 Z-1")]
    [InlineData(true, 'B', 1, "G1 B-5.7 Y5 Z-1")]
    public void WrapsAndLeavesG53(bool xReversed, char wrap2, int precision, string wrapped)
    {
        // With xReversed true, X1 maps to -360/(π*20), which is -5.7 at precision 1. The expected
        // lines contain no header, so addcomments must be false.
        Params.wrapX = Params.revAngle = xReversed;
        Params.wrap2 = wrap2;
        Params.precision = precision;
        Wrap("G1 X1 Y5 Z-1", "G53 Y5");
        Assert.Equal(new[] { wrapped, "G53 Y5" }, File.ReadAllLines(Params.outputFileName));
    }

    [Fact]
    public void ReportsArcLinesAndWritesNothing()
    {
        Assert.Equal(new[] { 2 }, Wrap("G0 Y1", "G2 X1 Y1 I1"));
        Assert.False(File.Exists(Params.outputFileName));
    }
}
