/*
 * Builds the Adv Settings dialog around one AdvanceSettings control and one BatesNumbering helper
 * that shares it. The control is created with this form as its argument. The helper keeps the
 * control and, on StoreInfo, hands it the prefix, start number and suffix entered in its panel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace RalteVik
{
    /// <summary>
    /// The Adv Settings dialog: hosts the AdvanceSettings control and owns its Bates numbering part.
    /// </summary>
    public class Advance_Settings : Form
    {
        internal BatesNumbering objBatesNumbering;
        private AdvanceSettings m_objAdvanceSettings;

        public Advance_Settings()
        {
            m_objAdvanceSettings = new AdvanceSettings(this);
            // Created after the control because the helper keeps this instance and sends its data
            // to it.
            objBatesNumbering = new BatesNumbering(m_objAdvanceSettings);
            m_objAdvanceSettings.Dock = DockStyle.Fill;
            // The control has not been added yet, so its Size is still its own, and the dialog
            // opens sized to fit it.
            this.ClientSize = m_objAdvanceSettings.Size;
            this.Controls.Add(m_objAdvanceSettings);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Advance Settings";
        }
    }

    /// <summary>
    /// The Bates number panel: prefix, start number and suffix, handed to AdvanceSettings on Save.
    /// </summary>
    internal class BatesNumbering
    {
        internal Panel pnl_BatesNumber;
        private AdvanceSettings m_objAdvanceSettings;
        private TextBox txt_Prefix;
        private NumericUpDown numericUpDown_Start;
        private TextBox txt_Suffix;

        internal BatesNumbering(AdvanceSettings p_objAdvanceSettings)
        {
            m_objAdvanceSettings = p_objAdvanceSettings;
            pnl_BatesNumber = new Panel();
            pnl_BatesNumber.Dock = DockStyle.Fill;
            txt_Prefix = new TextBox();
            numericUpDown_Start = new NumericUpDown();
            // With the default Minimum of 0 and no decimal places, start numbers run from 0 to
            // 999999999, and the box starts at 1.
            numericUpDown_Start.Maximum = 999999999;
            numericUpDown_Start.Value = 1;
            txt_Suffix = new TextBox();
            AddRow("Prefix :", txt_Prefix, 12);
            AddRow("Start Number :", numericUpDown_Start, 42);
            AddRow("Suffix :", txt_Suffix, 72);
        }

        /// <summary>
        /// Rows are 30 pixels apart (tops 12, 42 and 72), and each label sits 3 pixels below its
        /// control's top so that their text lines up.
        /// </summary>
        private void AddRow(string p_strLabel, Control p_control, int p_iTop)
        {
            pnl_BatesNumber.Controls.Add(new Label { Text = p_strLabel, Location = new Point(12, p_iTop + 3), Size = new Size(90, 18) });
            p_control.Location = new Point(110, p_iTop);
            p_control.Size = new Size(150, 20);
            pnl_BatesNumber.Controls.Add(p_control);
        }

        internal void StoreInfo()
        {
            // The list order is the prefix string, then the start number as a decimal, then the
            // suffix string.
            m_objAdvanceSettings.getData(new ArrayList { txt_Prefix.Text, numericUpDown_Start.Value, txt_Suffix.Text });
        }
    }
}
