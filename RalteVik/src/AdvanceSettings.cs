/*
 * Collects advanced settings from two tabs and hands them to an AdvSettings instance as positional
 * ArrayLists. Save picks its branch from the selected tab's caption and, on the PDF tab, from
 * whether pnl_pagelayout is visible. The Bates Number and Page Layout buttons set that visibility
 * while swapping the owner's Bates panel in and out of tableLayoutPanel_main. On the Office365
 * tab, the date pickers are enabled only while the filter box is checked, and only then are their
 * dates saved.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using RalteVik.Models;
namespace RalteVik
{
    public partial class AdvanceSettings : UserControl
    {
        /// <summary>
        /// Owner whose objBatesNumbering supplies the Bates panel and stores Bates data on Save;
        /// also the form Cancel closes when set.
        /// </summary>
        private Advance_Settings m_objAdv_Settings;
        private AdvSettings m_objAdvSettings = null;
        ArrayList m_PageLayout = null;

        /// <summary>
        /// The owner may default to null: Cancel then closes the form hosting the control, but Save
        /// on the Bates view and the Bates button dereference it.
        /// </summary>
        public AdvanceSettings(Advance_Settings p_objAdv_Settings = null)
        {
            
            InitializeComponent();
            m_objAdv_Settings = p_objAdv_Settings;
            m_objAdvSettings = new AdvSettings();
            m_PageLayout = new ArrayList();
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Matches the tab captions set in InitializeComponent exactly; if a caption
                // changes, no branch runs and Save does nothing.
                if (tabControl_Setting.SelectedTab.Text == "PDF Settings")
                {
                    // Visibility is the only record of which PDF view is showing;
                    // btn_BatesNumber_Click clears it.
                    if (pnl_pagelayout.Visible)
                    {
                        // Order is positional: top, bottom, left, right, page size, orientation.
                        // With untouched controls this gives 1.0, 1.0, 1.0, 1.0, "A4", then the
                        // chosen orientation; each margin is limited to 1.0–10.0 in steps of 0.1.
                        ArrayList objArrayListPageData = new ArrayList();
                        objArrayListPageData.Add(this.numericUpDown_top.Value);
                        objArrayListPageData.Add(this.numericUpDown_bottom.Value);
                        objArrayListPageData.Add(this.numericUpDown_left.Value);
                        objArrayListPageData.Add(this.numericUpDown_right.Value);
                        objArrayListPageData.Add(this.comboBox_PageSize.Text);
                        // Neither radio button starts checked, so the user must choose; the label
                        // caption ("Landscape" or "Portrait") is what gets stored.
                        if (radioButton_LandScape.Checked)
                        {
                            objArrayListPageData.Add(this.lbl_Landscape.Text);
                        }
                        else if (radioButton_Portrait.Checked)
                        {
                            objArrayListPageData.Add(this.lbl_Portrait.Text);
                        }
                        else
                        {
                            Prompt_Messages p1 = new Prompt_Messages("Advance Settings");
                            p1.ShowPrompt("Please select page orientation.", null);
                            p1 = null;
                            return;
                        }
                        this.m_objAdvSettings.PageLayoutData(objArrayListPageData);
                    }
                    else
                    {
                        this.m_objAdv_Settings.objBatesNumbering.StoreInfo();
                    }
                }
                else if(tabControl_Setting.SelectedTab.Text == "Office365 Settings")
                {
                    // Holds two entries (email, password), or four when the date filter is
                    // checked.
                    ArrayList objOfficeData = new ArrayList();
                    objOfficeData.Add(txt_adminEmail.Text);
                    objOfficeData.Add(txt_adminpwd.Text);
                    if (chk_dateFilter.Checked)
                    {
                        objOfficeData.Add(dateTimePicker_from.Value);
                        objOfficeData.Add(dateTimePicker_to.Value);
                    }
                    this.m_objAdvSettings.office365Data(objOfficeData);
                }
            }
            catch (Exception)
            {
                // Any exception from either branch ends here and is reported with this one
                // message.
                Prompt_Messages p1 = new Prompt_Messages("Advance Settings");
                p1.ShowPrompt("Settings could not be saved.", null);
            }
        }

        private void btn_BatesNumber_Click(object sender, EventArgs e)
        {
            pnl_pagelayout.Visible = false;
            // Takes cell (1,0), the cell pnl_pagelayout was placed in; the page layout panel is
            // hidden, not removed.
            this.tableLayoutPanel_main.Controls.Add(this.m_objAdv_Settings.objBatesNumbering.pnl_BatesNumber, 1, 0);
            tableLayoutPanel_main.Refresh();
        }

        private void btn_PageLayout_Click(object sender, EventArgs e)
        {
            pnl_pagelayout.Visible = true;
            // Removing the Bates panel leaves pnl_pagelayout in cell (1,0) again.
            this.tableLayoutPanel_main.Controls.Remove(this.m_objAdv_Settings.objBatesNumbering.pnl_BatesNumber);
        }

        public void getData(ArrayList p_objArrList)
        {
            // Forwards the list unchanged.
            this.m_objAdvSettings.BatesNumberData(p_objArrList);
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            (m_objAdv_Settings ?? this.ParentForm).Close();
        }

        private void chk_dateFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Both pickers start disabled in the designer and toggle together, matching Save's
            // rule of adding dates only when checked.
            if (chk_dateFilter.Checked)
            {
                dateTimePicker_from.Enabled = true;
                dateTimePicker_to.Enabled = true;
            }
            else
            {
                dateTimePicker_from.Enabled = false;
                dateTimePicker_to.Enabled = false;
            }
        }

        private void numericUpDown_top_ValueChanged(object sender, EventArgs e)
        {

        }
        

    }
}
