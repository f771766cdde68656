/*
 * Shows a form for editing a fixed set of static Params fields through reflection, and converts a
 * G-code file by turning each coordinate word on the chosen linear axis into a rotary-axis angle.
 * The Wrap button copies the text boxes into Params before calling Wrap, which reads its settings
 * only from Params.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WrapperPlugin
{
    public class WrapperUIForm : Form
    {
        /// <summary>
        /// Fields are looked up by name on Params, and a missing name leaves a null entry that
        /// fails when the form is built. This order also sets the layout that Wrap_Click relies on.
        /// </summary>
        static readonly FieldInfo[] Fields = new[] { "inputFileName", "outputFileName", "wrapDiameter", "wrapX", "wrap2", "revAngle", "precision", "addcomments" }
            .Select(typeof(Params).GetField).ToArray();
        readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };

        public WrapperUIForm()
        {
            Text = "G-Code Wrapper " + Params.Version;
            StartPosition = FormStartPosition.Manual;
            Width = 350;
            for (int i = 0; i < Fields.Length; i++)
            {
                // Each field adds a label and then a text box, so field i's box is at panel index
                // 2*i+1, and the button comes after all the pairs.
                panel.Controls.Add(new Label { Text = Fields[i].Name });
                panel.Controls.Add(new TextBox { Text = Fields[i].GetValue(null).ToString(), Width = 200 });
            }
            Button wrap = new Button { Text = "Wrap" };
            wrap.Click += Wrap_Click;
            panel.Controls.Add(wrap);
            Controls.Add(panel);
            FormClosed += delegate { Params.formXpos = DesktopLocation.X; Params.formYpos = DesktopLocation.Y; };
        }

        void Wrap_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < Fields.Length; i++)
                    Fields[i].SetValue(null, Convert.ChangeType(panel.Controls[2 * i + 1].Text, Fields[i].FieldType));
                int[] bad = Wrap();
                MessageBox.Show(bad.Length == 0 ? "Written: " + Params.outputFileName : "Unconvertible codes on lines " + string.Join(", ", bad));
            }
            catch (Exception ex)
            {
                // Conversion, parse and file errors all end up here as a message.
                MessageBox.Show(ex.Message);
            }
        }

        public static int[] Wrap()
        {
            string[][] lines = File.ReadAllLines(Params.inputFileName).Select(line => line.Split(' ')).ToArray();
            // These are the 1-based numbers of lines that hold any word equal to an entry in
            // invalidCodes, and any such line blocks all output.
            int[] bad = Enumerable.Range(1, lines.Length).Where(n => lines[n - 1].Intersect(Params.invalidCodes).Any()).ToArray();
            string axis = Params.wrapX ? "X" : "Y";
            // Lines containing a doNotTransformCodes word pass through unchanged. Otherwise each
            // word starting with the axis letter becomes wrap2 plus its value times 360 over the
            // circumference. With wrapDiameter 20, precision 3 and wrap2 A, Y5 gives 5*360/(π*20)
            // ≈ 28.648, written as A28.648, and revAngle flips the sign.
            var output = lines.Select(words => string.Join(" ", words.Intersect(Params.doNotTransformCodes).Any() ? words : words.Select(word => !word.StartsWith(axis) ? word :
                Params.wrap2 + Math.Round(double.Parse(word.Substring(1), CultureInfo.InvariantCulture) * (Params.revAngle ? -360 : 360) / (Math.PI * Params.wrapDiameter), Params.precision).ToString(CultureInfo.InvariantCulture))));
            if (bad.Length == 0)
                File.WriteAllLines(Params.outputFileName, Params.addcomments ? output.Prepend("(Wrapped " + axis + " onto " + Params.wrap2 + ")") : output);
            return bad;
        }
    }
}
