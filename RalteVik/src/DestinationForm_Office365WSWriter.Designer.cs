namespace RalteVik
{
    partial class DestinationForm_Office365WSWriter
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox_Login = new System.Windows.Forms.GroupBox();
            this.txt_password = new System.Windows.Forms.TextBox();
            this.txt_userName = new System.Windows.Forms.TextBox();
            this.lbl_password = new System.Windows.Forms.Label();
            this.lbl_userName = new System.Windows.Forms.Label();
            this.groupBox_Filter = new System.Windows.Forms.GroupBox();
            this.CB_DateFilter = new System.Windows.Forms.CheckBox();
            this.dateTimePicker_To = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_From = new System.Windows.Forms.DateTimePicker();
            this.lbl_to = new System.Windows.Forms.Label();
            this.lbl_from = new System.Windows.Forms.Label();
            this.panel_dest_Office365Writer = new System.Windows.Forms.Panel();
            this.chk_AllDoc = new System.Windows.Forms.CheckBox();
            this.groupBox_Login.SuspendLayout();
            this.groupBox_Filter.SuspendLayout();
            this.panel_dest_Office365Writer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Login
            // 
            this.groupBox_Login.Controls.Add(this.txt_password);
            this.groupBox_Login.Controls.Add(this.txt_userName);
            this.groupBox_Login.Controls.Add(this.lbl_password);
            this.groupBox_Login.Controls.Add(this.lbl_userName);
            this.groupBox_Login.Location = new System.Drawing.Point(9, 3);
            this.groupBox_Login.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_Login.Name = "groupBox_Login";
            this.groupBox_Login.Size = new System.Drawing.Size(531, 91);
            this.groupBox_Login.TabIndex = 10;
            this.groupBox_Login.TabStop = false;
            this.groupBox_Login.Text = "Login";
            // 
            // txt_password
            // 
            this.txt_password.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_password.Location = new System.Drawing.Point(108, 51);
            this.txt_password.Margin = new System.Windows.Forms.Padding(0);
            this.txt_password.Name = "txt_password";
            this.txt_password.Size = new System.Drawing.Size(417, 20);
            this.txt_password.TabIndex = 3;
            this.txt_password.UseSystemPasswordChar = true;
            // 
            // txt_userName
            // 
            this.txt_userName.BackColor = System.Drawing.SystemColors.Window;
            this.txt_userName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_userName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txt_userName.Location = new System.Drawing.Point(108, 25);
            this.txt_userName.Margin = new System.Windows.Forms.Padding(0);
            this.txt_userName.Name = "txt_userName";
            this.txt_userName.Size = new System.Drawing.Size(417, 20);
            this.txt_userName.TabIndex = 0;
            this.txt_userName.Tag = "";
            this.txt_userName.Click += new System.EventHandler(this.txt_userName_Click);
            this.txt_userName.Enter += new System.EventHandler(this.txt_userName_Enter);
            this.txt_userName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_userName_KeyDown);
            this.txt_userName.Leave += new System.EventHandler(this.txt_userName_Leave);
            this.txt_userName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txt_userName_MouseDown);
            // 
            // lbl_password
            // 
            this.lbl_password.AutoSize = true;
            this.lbl_password.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_password.Location = new System.Drawing.Point(22, 51);
            this.lbl_password.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_password.Name = "lbl_password";
            this.lbl_password.Size = new System.Drawing.Size(85, 15);
            this.lbl_password.TabIndex = 1;
            this.lbl_password.Text = "Password   :";
            // 
            // lbl_userName
            // 
            this.lbl_userName.AutoSize = true;
            this.lbl_userName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_userName.Location = new System.Drawing.Point(21, 27);
            this.lbl_userName.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_userName.Name = "lbl_userName";
            this.lbl_userName.Size = new System.Drawing.Size(87, 15);
            this.lbl_userName.TabIndex = 0;
            this.lbl_userName.Text = "User Name :";
            // 
            // groupBox_Filter
            // 
            this.groupBox_Filter.Controls.Add(this.CB_DateFilter);
            this.groupBox_Filter.Controls.Add(this.dateTimePicker_To);
            this.groupBox_Filter.Controls.Add(this.dateTimePicker_From);
            this.groupBox_Filter.Controls.Add(this.lbl_to);
            this.groupBox_Filter.Controls.Add(this.lbl_from);
            this.groupBox_Filter.Location = new System.Drawing.Point(9, 94);
            this.groupBox_Filter.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_Filter.Name = "groupBox_Filter";
            this.groupBox_Filter.Size = new System.Drawing.Size(531, 66);
            this.groupBox_Filter.TabIndex = 14;
            this.groupBox_Filter.TabStop = false;
            this.groupBox_Filter.Text = "     Filter";
            // 
            // CB_DateFilter
            // 
            this.CB_DateFilter.AutoSize = true;
            this.CB_DateFilter.Location = new System.Drawing.Point(6, 0);
            this.CB_DateFilter.Margin = new System.Windows.Forms.Padding(0);
            this.CB_DateFilter.Name = "CB_DateFilter";
            this.CB_DateFilter.Size = new System.Drawing.Size(15, 14);
            this.CB_DateFilter.TabIndex = 6;
            this.CB_DateFilter.UseVisualStyleBackColor = true;
            this.CB_DateFilter.Click += new System.EventHandler(this.CB_DateFilter_Click);
            // 
            // dateTimePicker_To
            // 
            this.dateTimePicker_To.Enabled = false;
            this.dateTimePicker_To.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_To.Location = new System.Drawing.Point(316, 28);
            this.dateTimePicker_To.Margin = new System.Windows.Forms.Padding(0);
            this.dateTimePicker_To.Name = "dateTimePicker_To";
            this.dateTimePicker_To.Size = new System.Drawing.Size(120, 20);
            this.dateTimePicker_To.TabIndex = 5;
            this.dateTimePicker_To.Value = new System.DateTime(2017, 7, 11, 14, 11, 51, 0);
            // 
            // dateTimePicker_From
            // 
            this.dateTimePicker_From.Enabled = false;
            this.dateTimePicker_From.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_From.Location = new System.Drawing.Point(108, 28);
            this.dateTimePicker_From.Margin = new System.Windows.Forms.Padding(0);
            this.dateTimePicker_From.Name = "dateTimePicker_From";
            this.dateTimePicker_From.Size = new System.Drawing.Size(120, 20);
            this.dateTimePicker_From.TabIndex = 4;
            // 
            // lbl_to
            // 
            this.lbl_to.AutoSize = true;
            this.lbl_to.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_to.Location = new System.Drawing.Point(254, 30);
            this.lbl_to.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_to.Name = "lbl_to";
            this.lbl_to.Size = new System.Drawing.Size(31, 15);
            this.lbl_to.TabIndex = 3;
            this.lbl_to.Text = "To :";
            // 
            // lbl_from
            // 
            this.lbl_from.AutoSize = true;
            this.lbl_from.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_from.Location = new System.Drawing.Point(22, 30);
            this.lbl_from.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_from.Name = "lbl_from";
            this.lbl_from.Size = new System.Drawing.Size(48, 15);
            this.lbl_from.TabIndex = 2;
            this.lbl_from.Text = "From :";
            // 
            // panel_dest_Office365Writer
            // 
            this.panel_dest_Office365Writer.Controls.Add(this.groupBox_Login);
            this.panel_dest_Office365Writer.Controls.Add(this.groupBox_Filter);
            this.panel_dest_Office365Writer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_dest_Office365Writer.Location = new System.Drawing.Point(0, 0);
            this.panel_dest_Office365Writer.Margin = new System.Windows.Forms.Padding(0);
            this.panel_dest_Office365Writer.Name = "panel_dest_Office365Writer";
            this.panel_dest_Office365Writer.Size = new System.Drawing.Size(553, 198);
            this.panel_dest_Office365Writer.TabIndex = 15;
            // 
            // chk_AllDoc
            // 
            this.chk_AllDoc.AutoSize = true;
            this.chk_AllDoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_AllDoc.Location = new System.Drawing.Point(15, 171);
            this.chk_AllDoc.Name = "chk_AllDoc";
            this.chk_AllDoc.Size = new System.Drawing.Size(192, 17);
            this.chk_AllDoc.TabIndex = 15;
            this.chk_AllDoc.Text = "Include All Documents Folder";
            this.chk_AllDoc.UseVisualStyleBackColor = true;
            this.chk_AllDoc.Visible = false;
            // 
            // DestinationForm_Office365WSWriter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chk_AllDoc);
            this.Controls.Add(this.panel_dest_Office365Writer);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DestinationForm_Office365WSWriter";
            this.Size = new System.Drawing.Size(553, 198);
            this.groupBox_Login.ResumeLayout(false);
            this.groupBox_Login.PerformLayout();
            this.groupBox_Filter.ResumeLayout(false);
            this.groupBox_Filter.PerformLayout();
            this.panel_dest_Office365Writer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Login;
        private System.Windows.Forms.Label lbl_password;
        private System.Windows.Forms.Label lbl_userName;
        private System.Windows.Forms.GroupBox groupBox_Filter;
        private System.Windows.Forms.Label lbl_to;
        private System.Windows.Forms.Label lbl_from;
        private System.Windows.Forms.Panel panel_dest_Office365Writer;
        public System.Windows.Forms.TextBox txt_password;
        public System.Windows.Forms.TextBox txt_userName;
        public System.Windows.Forms.DateTimePicker dateTimePicker_To;
        public System.Windows.Forms.DateTimePicker dateTimePicker_From;
        public System.Windows.Forms.CheckBox CB_DateFilter;
        public System.Windows.Forms.CheckBox chk_AllDoc;
    }
}
