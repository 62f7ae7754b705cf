/*
 * Provides a login and date-filter input control for a destination. The user-name box shows gray
 * placeholder text: a left or right mouse press clears it, and leaving the box empty restores it.
 * The date pickers are enabled only while the filter box is checked, and each check resets both to
 * today. The controls are public, so other code can read their values.
 */
using RalteVik;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace RalteVik
{
    public partial class DestinationForm_Office365WSWriter : UserControl
    {
        /// <summary>
        /// May be null because the constructor parameter defaults to null. Nothing in this file
        /// reads it.
        /// </summary>
        private DestinationForm m_objDestinationForm;

        public DestinationForm_Office365WSWriter(DestinationForm p_objDestinationForm = null)
        {
            InitializeComponent();
            m_objDestinationForm = p_objDestinationForm;
            // The gray colour together with this exact text is how MouseDown recognises the
            // placeholder.
            txt_userName.Text = "abc@yourtenant.example";
            txt_userName.ForeColor = Color.Gray;
            dateTimePicker_From.Value = DateTime.Now.Date;
            dateTimePicker_To.Value = DateTime.Now.Date;
        }

        //Date filter check box Click event.
        private void CB_DateFilter_Click(object sender, System.EventArgs e)
        {
            // Checking discards any earlier range by resetting both pickers to today. Unchecking
            // only disables them and keeps their values.
            if (CB_DateFilter.Checked)
            {
                dateTimePicker_From.Enabled = true;
                dateTimePicker_To.Enabled = true;
                dateTimePicker_From.Value = DateTime.Now.Date;
                dateTimePicker_To.Value = DateTime.Now.Date;
            }
            else
            {
                dateTimePicker_From.Enabled = false;
                dateTimePicker_To.Enabled = false;
            }
        }

        private void txt_userName_Click(object sender, EventArgs e)
        {
           
        }

        private void txt_userName_Leave(object sender, EventArgs e)
        {
            // Example: the user clears the box and tabs away, so the placeholder and gray colour
            // come back. Non-empty text keeps its current colour.
            if (txt_userName.Text == "")
            {
                txt_userName.Text = "abc@yourtenant.example";
                txt_userName.ForeColor = Color.Gray;
            }
        }

        private void txt_userName_Enter(object sender, EventArgs e)
        {
        }

        private void txt_userName_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Both tests must pass, so text that matches the placeholder but is shown in black
                // is not cleared.
                if (txt_userName.ForeColor == Color.Gray)
                {
                    if (txt_userName.Text == "abc@yourtenant.example")
                    {
                        txt_userName.Clear();
                        txt_userName.ForeColor = Color.Black;
                    }
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                if (txt_userName.ForeColor == Color.Gray)
                {
                    if (txt_userName.Text == "abc@yourtenant.example")
                    {
                        txt_userName.Clear();
                        txt_userName.ForeColor = Color.Black;
                    }
                }

                // After a clear just above, the text is empty and this is skipped. Any other real
                // text is forced to black.
                if (txt_userName.Text != "")
                {
                    if(txt_userName.Text != "abc@yourtenant.example")
                    {
                        txt_userName.ForeColor = Color.Black;
                    }
                }
            }
        }

        private void txt_userName_KeyDown(object sender, KeyEventArgs e)
        {
            // Space empties the whole box. Handled is not set, so the key still reaches the text
            // box after the clear.
            if (e.KeyCode == Keys.Space)
            {
                txt_userName.Text = "";
            }
        }
    }
}
