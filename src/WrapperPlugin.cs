/*
 * Adds a "G-Code Wrapper" entry to the CamBam Plugins menu that opens a modal wrapper form placed
 * at the screen position stored in Params. Params holds process-wide static settings: wrap ranges,
 * diameter, axis choice, output precision and lists of G-code words.
 */
using CamBam.CAD;
using CamBam.Geom;
using CamBam.UI;
using CamBam.Values;
using CamBam.Util;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WrapperPlugin
{
    internal class Params
    {
        public static string Version = "2.2.0";
        public static string inputFileName = "";
        public static string outputFileName = "";

        public Params()
        {
        }

        /// <summary>
        /// Screen coordinates where the dialog is placed each time it opens.
        /// </summary>
        public static int formXpos = 100;
        public static int formYpos = 100;


        public static double minX = 0f;
        public static double maxX = 10f;
        public static double minY = 0f;
        public static double maxY = 10f;
        public static double minA = 0f;
        public static double maxA = 360f;
        public static double AngleAutoMax = 0f;
        public static double AngleAutoMin = 0f;
        public static double zBase = 0f;

        public static bool wrapX = false;
        public static double wrapDiameter = 20.0f;
        public static bool revAngle = false;

        public static bool wrap2A = true;
        public static char wrap2 = 'A';

        public static bool addcomments = false;
        public static int precision = 3;

        /// <summary>
        /// Arc moves (G2/G3) and the canned cycles G81 to G89, with both the short and zero-padded
        /// spellings of the arc codes.
        /// </summary>
        public static string[] invalidCodes = new string[] { "G2", "G3", "G02", "G03",
                                                             "G81", "G82", "G83", "G84", "G85", "G86", "G87", "G88", "G89" };

        /// <summary>
        /// G53 selects machine coordinates.
        /// </summary>
        public static string[] doNotTransformCodes = new string[] { "G53" };
    }

    public class WrapperPlugin
    {
        public WrapperPlugin()
        {
        }
        
        /// <summary>
        /// Each call adds one more menu item, so repeated calls give duplicate entries.
        /// </summary>
        public static void InitPlugin(CamBamUI ui)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Text = TextTranslation.Translate("G-Code Wrapper");
            menuItem.Click += WrapperPlugin_Click;
            ui.Menus.mnuPlugins.DropDownItems.Add(menuItem);
        }

        public static void WrapperPlugin_Click(object source, EventArgs ev)
        {
            WrapperUIForm wrapForm = new WrapperUIForm();
            wrapForm.DesktopLocation = new Point(Params.formXpos, Params.formYpos);
            // ShowDialog blocks until the form closes, and then the using block disposes it.
            using (wrapForm) wrapForm.ShowDialog();
        }
    }
}
