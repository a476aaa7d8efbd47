namespace SolriLix
{
    partial class SolriLixForm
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

        private void InitializeComponent()
        {
            this.button_Load = new System.Windows.Forms.Button();
            this.richTextFileBrowser = new System.Windows.Forms.RichTextBox();
            this.comboBoxDS = new System.Windows.Forms.ComboBox();
            this.buttonFileBrowser = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tb_Database = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buLogFolder = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tb_TotalNew = new System.Windows.Forms.TextBox();
            this.label104 = new System.Windows.Forms.Label();
            this.tb_TotalComplete = new System.Windows.Forms.TextBox();
            this.label103 = new System.Windows.Forms.Label();
            this.tb_TotalSuspend = new System.Windows.Forms.TextBox();
            this.label101 = new System.Windows.Forms.Label();
            this.tb_TotalActive = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbRecordDone = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.tbRecords = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbLogFolder = new System.Windows.Forms.TextBox();
            this.buLogin = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.buttonCreateDS = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.bu_Stop = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Load
            // 
            this.button_Load.Location = new System.Drawing.Point(260, 392);
            this.button_Load.Name = "button_Load";
            this.button_Load.Size = new System.Drawing.Size(75, 23);
            this.button_Load.TabIndex = 39;
            this.button_Load.Text = "Load";
            this.button_Load.UseVisualStyleBackColor = true;
            this.button_Load.Click += new System.EventHandler(this.button_Load_Click);
            // 
            // richTextFileBrowser
            // 
            this.richTextFileBrowser.Location = new System.Drawing.Point(66, 95);
            this.richTextFileBrowser.Multiline = false;
            this.richTextFileBrowser.Name = "richTextFileBrowser";
            this.richTextFileBrowser.Size = new System.Drawing.Size(353, 25);
            this.richTextFileBrowser.TabIndex = 24;
            this.richTextFileBrowser.Text = "";
            // 
            // comboBoxDS
            // 
            this.comboBoxDS.CausesValidation = false;
            this.comboBoxDS.FormattingEnabled = true;
            this.comboBoxDS.Location = new System.Drawing.Point(66, 57);
            this.comboBoxDS.Name = "comboBoxDS";
            this.comboBoxDS.Size = new System.Drawing.Size(211, 21);
            this.comboBoxDS.Sorted = true;
            this.comboBoxDS.TabIndex = 22;
            this.comboBoxDS.SelectedIndexChanged += new System.EventHandler(this.comboBoxDS_SelectedIndexChanged);
            // 
            // buttonFileBrowser
            // 
            this.buttonFileBrowser.Location = new System.Drawing.Point(434, 97);
            this.buttonFileBrowser.Name = "buttonFileBrowser";
            this.buttonFileBrowser.Size = new System.Drawing.Size(105, 23);
            this.buttonFileBrowser.TabIndex = 25;
            this.buttonFileBrowser.Text = "Data File selection ...";
            this.buttonFileBrowser.UseVisualStyleBackColor = true;
            this.buttonFileBrowser.Click += new System.EventHandler(this.buttonFileBrowser_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tb_Database);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.buLogFolder);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbLogFolder);
            this.groupBox1.Controls.Add(this.buLogin);
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Controls.Add(this.richTextFileBrowser);
            this.groupBox1.Controls.Add(this.comboBoxDS);
            this.groupBox1.Controls.Add(this.buttonFileBrowser);
            this.groupBox1.Controls.Add(this.buttonCreateDS);
            this.groupBox1.Location = new System.Drawing.Point(22, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(550, 369);
            this.groupBox1.TabIndex = 41;
            this.groupBox1.TabStop = false;
            // 
            // tb_Database
            // 
            this.tb_Database.Location = new System.Drawing.Point(66, 25);
            this.tb_Database.Name = "tb_Database";
            this.tb_Database.Size = new System.Drawing.Size(211, 20);
            this.tb_Database.TabIndex = 305;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.LightCoral;
            this.label6.Location = new System.Drawing.Point(6, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 304;
            this.label6.Text = "Database";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.LightCoral;
            this.label5.Location = new System.Drawing.Point(6, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 303;
            this.label5.Text = "Data File";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.LightCoral;
            this.label4.Location = new System.Drawing.Point(6, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 302;
            this.label4.Text = "Dataset";
            // 
            // buLogFolder
            // 
            this.buLogFolder.Location = new System.Drawing.Point(472, 311);
            this.buLogFolder.Name = "buLogFolder";
            this.buLogFolder.Size = new System.Drawing.Size(67, 23);
            this.buLogFolder.TabIndex = 301;
            this.buLogFolder.Text = "Select ...";
            this.buLogFolder.UseVisualStyleBackColor = true;
            this.buLogFolder.Click += new System.EventHandler(this.buLogFolder_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.tb_TotalNew);
            this.groupBox6.Controls.Add(this.label104);
            this.groupBox6.Controls.Add(this.tb_TotalComplete);
            this.groupBox6.Controls.Add(this.label103);
            this.groupBox6.Controls.Add(this.tb_TotalSuspend);
            this.groupBox6.Controls.Add(this.label101);
            this.groupBox6.Controls.Add(this.tb_TotalActive);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.tbRecordDone);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.label29);
            this.groupBox6.Controls.Add(this.tbRecords);
            this.groupBox6.Location = new System.Drawing.Point(9, 126);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox6.Size = new System.Drawing.Size(530, 154);
            this.groupBox6.TabIndex = 300;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Summary";
            // 
            // tb_TotalNew
            // 
            this.tb_TotalNew.Location = new System.Drawing.Point(349, 102);
            this.tb_TotalNew.Name = "tb_TotalNew";
            this.tb_TotalNew.ReadOnly = true;
            this.tb_TotalNew.Size = new System.Drawing.Size(61, 20);
            this.tb_TotalNew.TabIndex = 78;
            // 
            // label104
            // 
            this.label104.AutoSize = true;
            this.label104.Location = new System.Drawing.Point(292, 105);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(29, 13);
            this.label104.TabIndex = 298;
            this.label104.Text = "New";
            // 
            // tb_TotalComplete
            // 
            this.tb_TotalComplete.Location = new System.Drawing.Point(349, 27);
            this.tb_TotalComplete.Name = "tb_TotalComplete";
            this.tb_TotalComplete.ReadOnly = true;
            this.tb_TotalComplete.Size = new System.Drawing.Size(61, 20);
            this.tb_TotalComplete.TabIndex = 75;
            // 
            // label103
            // 
            this.label103.AutoSize = true;
            this.label103.Location = new System.Drawing.Point(290, 81);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(49, 13);
            this.label103.TabIndex = 297;
            this.label103.Text = "Suspend";
            // 
            // tb_TotalSuspend
            // 
            this.tb_TotalSuspend.Location = new System.Drawing.Point(349, 75);
            this.tb_TotalSuspend.Name = "tb_TotalSuspend";
            this.tb_TotalSuspend.ReadOnly = true;
            this.tb_TotalSuspend.Size = new System.Drawing.Size(61, 20);
            this.tb_TotalSuspend.TabIndex = 76;
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(290, 57);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(37, 13);
            this.label101.TabIndex = 296;
            this.label101.Text = "Active";
            // 
            // tb_TotalActive
            // 
            this.tb_TotalActive.Location = new System.Drawing.Point(349, 51);
            this.tb_TotalActive.Name = "tb_TotalActive";
            this.tb_TotalActive.ReadOnly = true;
            this.tb_TotalActive.Size = new System.Drawing.Size(61, 20);
            this.tb_TotalActive.TabIndex = 77;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Actual records processed:";
            // 
            // tbRecordDone
            // 
            this.tbRecordDone.Location = new System.Drawing.Point(180, 78);
            this.tbRecordDone.Name = "tbRecordDone";
            this.tbRecordDone.ReadOnly = true;
            this.tbRecordDone.Size = new System.Drawing.Size(69, 20);
            this.tbRecordDone.TabIndex = 46;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(64, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "Number Of Record:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(289, 33);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(51, 13);
            this.label29.TabIndex = 295;
            this.label29.Text = "Complete";
            // 
            // tbRecords
            // 
            this.tbRecords.Location = new System.Drawing.Point(180, 43);
            this.tbRecords.Name = "tbRecords";
            this.tbRecords.ReadOnly = true;
            this.tbRecords.Size = new System.Drawing.Size(69, 20);
            this.tbRecords.TabIndex = 43;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(6, 295);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(238, 13);
            this.label2.TabIndex = 49;
            this.label2.Text = "Directory For Logging Information During Loading";
            // 
            // tbLogFolder
            // 
            this.tbLogFolder.Location = new System.Drawing.Point(9, 311);
            this.tbLogFolder.Name = "tbLogFolder";
            this.tbLogFolder.Size = new System.Drawing.Size(456, 20);
            this.tbLogFolder.TabIndex = 48;
            // 
            // buLogin
            // 
            this.buLogin.Location = new System.Drawing.Point(434, 20);
            this.buLogin.Name = "buLogin";
            this.buLogin.Size = new System.Drawing.Size(105, 23);
            this.buLogin.TabIndex = 47;
            this.buLogin.Text = "Login...";
            this.buLogin.UseVisualStyleBackColor = true;
            this.buLogin.Click += new System.EventHandler(this.buLogin_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(9, 349);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(530, 10);
            this.progressBar1.TabIndex = 42;
            // 
            // buttonCreateDS
            // 
            this.buttonCreateDS.Location = new System.Drawing.Point(434, 57);
            this.buttonCreateDS.Name = "buttonCreateDS";
            this.buttonCreateDS.Size = new System.Drawing.Size(105, 23);
            this.buttonCreateDS.TabIndex = 26;
            this.buttonCreateDS.Text = "Create DS";
            this.buttonCreateDS.UseVisualStyleBackColor = true;
            this.buttonCreateDS.Click += new System.EventHandler(this.buttonCreateDS_Click);
            // 
            // bu_Stop
            // 
            this.bu_Stop.Location = new System.Drawing.Point(362, 392);
            this.bu_Stop.Name = "bu_Stop";
            this.bu_Stop.Size = new System.Drawing.Size(75, 23);
            this.bu_Stop.TabIndex = 42;
            this.bu_Stop.Text = "Stop";
            this.bu_Stop.UseVisualStyleBackColor = true;
            this.bu_Stop.Click += new System.EventHandler(this.bu_Stop_Click);
            // 
            // SolriLixForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 426);
            this.Controls.Add(this.bu_Stop);
            this.Controls.Add(this.button_Load);
            this.Controls.Add(this.groupBox1);
            this.Name = "SolriLixForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SolriLix Loader";
            this.Load += new System.EventHandler(this.SolriLixForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SolriLixForm_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button_Load;
        private System.Windows.Forms.RichTextBox richTextFileBrowser;
        private System.Windows.Forms.ComboBox comboBoxDS;
        private System.Windows.Forms.Button buttonFileBrowser;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonCreateDS;
        public System.Windows.Forms.TextBox tbRecordDone;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox tbRecords;
        public System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button buLogin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbLogFolder;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox tb_TotalNew;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.TextBox tb_TotalComplete;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.TextBox tb_TotalSuspend;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.TextBox tb_TotalActive;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button buLogFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_Database;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button bu_Stop;
    }
}
