namespace RalteVik
{
    partial class CyvaVexUIForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CyvaVexUIForm));
            this.CyvaVexUI = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // CyvaVexUI
            // 
            this.CyvaVexUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CyvaVexUI.Location = new System.Drawing.Point(0, 0);
            this.CyvaVexUI.Name = "CyvaVexUI";
            this.CyvaVexUI.Size = new System.Drawing.Size(797, 623);
            this.CyvaVexUI.TabIndex = 0;
            // 
            // CyvaVexUIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 623);
            this.Controls.Add(this.CyvaVexUI);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CyvaVexUIForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CyvaVexUIForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel CyvaVexUI;
    }
}
