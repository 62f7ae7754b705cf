/*
 * Asks for a folder, either typed or browsed. The caller reads the path from the internal
 * txt_LotusNotesPath after the OK button returns DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalteVik
{
    /// <summary>
    /// Asks for the folder of the Lotus Notes installation.
    /// </summary>
    public class LotusNotesPath : Form
    {
        internal TextBox txt_LotusNotesPath;
        private Label lbl_Path;
        private Button btn_Browse;
        private Button btn_OK;

        public LotusNotesPath()
        {
            InitializeComponent();
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog objFolderDialog = new FolderBrowserDialog();
            objFolderDialog.Description = "Select the Lotus Notes folder";
            // A cancelled browse keeps whatever text is already in the box; only OK replaces it
            // with the selected path.
            if (objFolderDialog.ShowDialog(this) == DialogResult.OK)
                txt_LotusNotesPath.Text = objFolderDialog.SelectedPath;
        }

        private void InitializeComponent()
        {
            this.lbl_Path = new Label();
            this.txt_LotusNotesPath = new TextBox();
            this.btn_Browse = new Button();
            this.btn_OK = new Button();
            this.SuspendLayout();
            this.lbl_Path.Location = new Point(12, 14);
            this.lbl_Path.Name = "lbl_Path";
            this.lbl_Path.Size = new Size(360, 18);
            this.lbl_Path.Text = "Lotus Notes installation folder :";
            this.txt_LotusNotesPath.Location = new Point(12, 38);
            this.txt_LotusNotesPath.Name = "txt_LotusNotesPath";
            this.txt_LotusNotesPath.Size = new Size(280, 20);
            this.btn_Browse.Location = new Point(300, 36);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new Size(72, 24);
            this.btn_Browse.Text = "Browse";
            this.btn_Browse.Click += new EventHandler(this.btn_Browse_Click);
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.Location = new Point(150, 72);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(84, 26);
            this.btn_OK.Text = "OK";
            this.AcceptButton = this.btn_OK;
            this.ClientSize = new Size(384, 110);
            this.Controls.Add(this.lbl_Path);
            this.Controls.Add(this.txt_LotusNotesPath);
            this.Controls.Add(this.btn_Browse);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LotusNotesPath";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Lotus Notes Path";
            this.ResumeLayout(false);
        }
    }
}
