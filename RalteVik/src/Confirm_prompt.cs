/*
 * Shows a fixed Yes/No dialog titled with the company and product. ShowPrompt sets the message,
 * then passes the form and its owner to Prompt_Messages.ShowModal. The answer comes back as
 * DialogResult, with Enter giving Yes and Esc giving No.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalteVik
{
    /// <summary>
    /// The program's modal question: Yes or No, answered through DialogResult.
    /// </summary>
    public class Confirm_prompt : Form
    {
        private Label lbl_Message;
        private Button btn_Yes;
        private Button btn_No;

        public Confirm_prompt()
        {
            InitializeComponent();
            this.Text = ApplicationSettingInfo.Company + " " + ApplicationSettingInfo.Product;
        }

        public void ShowPrompt(string p_strMessage, Form p_objOwner)
        {
            lbl_Message.Text = p_strMessage;
            Prompt_Messages.ShowModal(this, p_objOwner);
        }

        private void InitializeComponent()
        {
            this.lbl_Message = new Label();
            this.btn_Yes = new Button();
            this.btn_No = new Button();
            this.SuspendLayout();
            this.lbl_Message.Location = new Point(12, 12);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new Size(360, 60);
            this.btn_Yes.DialogResult = DialogResult.Yes;
            this.btn_Yes.Location = new Point(100, 80);
            this.btn_Yes.Name = "btn_Yes";
            this.btn_Yes.Size = new Size(84, 26);
            this.btn_Yes.Text = "Yes";
            this.btn_No.DialogResult = DialogResult.No;
            this.btn_No.Location = new Point(200, 80);
            this.btn_No.Name = "btn_No";
            this.btn_No.Size = new Size(84, 26);
            this.btn_No.Text = "No";
            this.AcceptButton = this.btn_Yes;
            this.CancelButton = this.btn_No;
            this.ClientSize = new Size(384, 118);
            this.Controls.Add(this.lbl_Message);
            this.Controls.Add(this.btn_Yes);
            this.Controls.Add(this.btn_No);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Confirm_prompt";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
