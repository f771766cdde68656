// Stand-in for CamBam, the CAD/CAM host: the members the plug-in uses, and a start that loads it.
using System.Windows.Forms;

namespace CamBam.CAD { }
namespace CamBam.Geom { }
namespace CamBam.Values { }
namespace CamBam.Util { }

namespace CamBam.UI
{
    public static class TextTranslation
    {
        public static string Translate(string text) { return text; }
    }

    public class Menus
    {
        public ToolStripMenuItem mnuPlugins = new ToolStripMenuItem("Plugins");
    }

    public class CamBamUI : Form
    {
        public Menus Menus = new Menus();

        static void Main()
        {
            CamBamUI ui = new CamBamUI();
            ui.Controls.Add(new MenuStrip { Items = { ui.Menus.mnuPlugins } });
            WrapperPlugin.WrapperPlugin.InitPlugin(ui);
            Application.Run(ui);
        }
    }
}
