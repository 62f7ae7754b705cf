/*
 * Fills a fixed dialog with ApplicationSettingInfo's Product, Version and Company when it is
 * constructed; the OK button carries DialogResult.OK, and Enter presses it through AcceptButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Logger;

namespace RalteVik
{
    /// <summary>
    /// Help > About Us: company, product and version as the config file gives them.
    /// </summary>
    public class About_us : Form
    {
        private ExceptionLogger m_LogObj;
        private Label lbl_Product;
        private Label lbl_Version;
        private Label lbl_Company;
        private Button btn_OK;

        public About_us(ExceptionLogger p_LogObj)
        {
            m_LogObj = p_LogObj;
            // Must run first: the labels are null until InitializeComponent creates them, so
            // setting their text before this call would throw.
            InitializeComponent();
            this.Text = "About " + ApplicationSettingInfo.Product;
            lbl_Product.Text = ApplicationSettingInfo.Product;
            lbl_Version.Text = "Version " + ApplicationSettingInfo.Version;
            lbl_Company.Text = "\u00a9 " + ApplicationSettingInfo.Company;
        }

        private void InitializeComponent()
        {
            this.lbl_Product = new Label();
            this.lbl_Version = new Label();
            this.lbl_Company = new Label();
            this.btn_OK = new Button();
            this.SuspendLayout();
            this.lbl_Product.Font = new Font(this.Font, FontStyle.Bold);
            this.lbl_Product.Location = new Point(12, 12);
            this.lbl_Product.Name = "lbl_Product";
            this.lbl_Product.Size = new Size(300, 20);
            this.lbl_Version.Location = new Point(12, 38);
            this.lbl_Version.Name = "lbl_Version";
            this.lbl_Version.Size = new Size(300, 20);
            this.lbl_Company.Location = new Point(12, 64);
            this.lbl_Company.Name = "lbl_Company";
            this.lbl_Company.Size = new Size(300, 20);
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.Location = new Point(118, 96);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(84, 26);
            this.btn_OK.Text = "OK";
            this.AcceptButton = this.btn_OK;
            this.ClientSize = new Size(324, 134);
            this.Controls.Add(this.lbl_Product);
            this.Controls.Add(this.lbl_Version);
            this.Controls.Add(this.lbl_Company);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About_us";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
