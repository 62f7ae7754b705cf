/*
 * Builds a fixed-size dialog with one label and an OK button; ShowPrompt fills the label, then
 * blocks in ShowModal until the user dismisses it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalteVik
{
    /// <summary>
    /// The program's modal message box: a message under the given title, closed with OK.
    /// </summary>
    public class Prompt_Messages : Form
    {
        private Label lbl_Message;
        private Button btn_OK;

        public Prompt_Messages(string p_strTitle)
        {
            InitializeComponent();
            // A null title becomes an empty caption.
            this.Text = p_strTitle ?? string.Empty;
        }

        public void ShowPrompt(string p_strMessage, Form p_objOwner)
        {
            lbl_Message.Text = p_strMessage;
            ShowModal(this, p_objOwner);
        }

        /// <summary>
        /// Shows the dialog modally over the owner, or on its own when the owner is not on screen.
        /// </summary>
        internal static void ShowModal(Form p_objDialog, Form p_objOwner)
        {
            // The owner is used only when all three checks hold; a null, disposed or hidden owner
            // gives an ownerless dialog instead.
            if (p_objOwner != null && !p_objOwner.IsDisposed && p_objOwner.Visible)
                p_objDialog.ShowDialog(p_objOwner);
            else
                p_objDialog.ShowDialog();
        }

        /// <summary>
        /// OK carries DialogResult.OK and is the AcceptButton, so clicking it or pressing Enter
        /// closes the dialog and ShowDialog returns OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Message = new Label();
            this.btn_OK = new Button();
            this.SuspendLayout();
            this.lbl_Message.Location = new Point(12, 12);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new Size(360, 60);
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.Location = new Point(150, 80);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(84, 26);
            this.btn_OK.Text = "OK";
            this.AcceptButton = this.btn_OK;
            this.ClientSize = new Size(384, 118);
            this.Controls.Add(this.lbl_Message);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Prompt_Messages";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
