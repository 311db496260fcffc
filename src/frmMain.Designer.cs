namespace SP3Gate
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.rbigr = new System.Windows.Forms.RadioButton();
            this.rbigu = new System.Windows.Forms.RadioButton();
            this.rbigs = new System.Windows.Forms.RadioButton();
            this.btStartDownloadThreads = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btViewFiles = new System.Windows.Forms.Button();
            this.tbmessagebox = new System.Windows.Forms.TextBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.view = new System.Windows.Forms.Button();
            this.tbOutFilepath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.folderBD = new System.Windows.Forms.FolderBrowserDialog();
            this.label7 = new System.Windows.Forms.Label();
            this.lbThreadsrunning = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbHostNo = new System.Windows.Forms.ComboBox();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbUrl
            // 
            resources.ApplyResources(this.tbUrl, "tbUrl");
            this.tbUrl.Name = "tbUrl";
            // 
            // rbigr
            // 
            resources.ApplyResources(this.rbigr, "rbigr");
            this.rbigr.Name = "rbigr";
            this.rbigr.UseVisualStyleBackColor = true;
            // 
            // rbigu
            // 
            resources.ApplyResources(this.rbigu, "rbigu");
            this.rbigu.Name = "rbigu";
            this.rbigu.UseVisualStyleBackColor = true;
            // 
            // rbigs
            // 
            resources.ApplyResources(this.rbigs, "rbigs");
            this.rbigs.Checked = true;
            this.rbigs.Name = "rbigs";
            this.rbigs.TabStop = true;
            this.rbigs.UseVisualStyleBackColor = true;
            // 
            // btStartDownloadThreads
            // 
            resources.ApplyResources(this.btStartDownloadThreads, "btStartDownloadThreads");
            this.btStartDownloadThreads.Name = "btStartDownloadThreads";
            this.btStartDownloadThreads.UseVisualStyleBackColor = true;
            this.btStartDownloadThreads.Click += new System.EventHandler(this.btStartDownloadThreads_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btViewFiles
            // 
            resources.ApplyResources(this.btViewFiles, "btViewFiles");
            this.btViewFiles.Name = "btViewFiles";
            this.btViewFiles.UseVisualStyleBackColor = true;
            this.btViewFiles.Click += new System.EventHandler(this.btViewFiles_Click);
            // 
            // tbmessagebox
            // 
            resources.ApplyResources(this.tbmessagebox, "tbmessagebox");
            this.tbmessagebox.Name = "tbmessagebox";
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tbUrl);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tbmessagebox);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // dateTimePicker2
            // 
            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.Name = "dateTimePicker2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // view
            // 
            resources.ApplyResources(this.view, "view");
            this.view.Name = "view";
            this.view.UseVisualStyleBackColor = true;
            this.view.Click += new System.EventHandler(this.view_Click);
            // 
            // tbOutFilepath
            // 
            resources.ApplyResources(this.tbOutFilepath, "tbOutFilepath");
            this.tbOutFilepath.Name = "tbOutFilepath";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // folderBD
            // 
            resources.ApplyResources(this.folderBD, "folderBD");
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lbThreadsrunning
            // 
            this.lbThreadsrunning.ForeColor = System.Drawing.Color.Teal;
            resources.ApplyResources(this.lbThreadsrunning, "lbThreadsrunning");
            this.lbThreadsrunning.Name = "lbThreadsrunning";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbigu);
            this.groupBox1.Controls.Add(this.rbigr);
            this.groupBox1.Controls.Add(this.rbigs);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbHostNo
            // 
            this.cbHostNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHostNo.FormattingEnabled = true;
            this.cbHostNo.Items.AddRange(new object[] {
            resources.GetString("cbHostNo.Items"),
            resources.GetString("cbHostNo.Items1"),
            resources.GetString("cbHostNo.Items2")});
            resources.ApplyResources(this.cbHostNo, "cbHostNo");
            this.cbHostNo.Name = "cbHostNo";
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Items.AddRange(new object[] {
            resources.GetString("cbLanguage.Items"),
            resources.GetString("cbLanguage.Items1"),
            resources.GetString("cbLanguage.Items2"),
            resources.GetString("cbLanguage.Items3"),
            resources.GetString("cbLanguage.Items4")});
            resources.ApplyResources(this.cbLanguage, "cbLanguage");
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
            // 
            // frmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.cbHostNo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbThreadsrunning);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btStartDownloadThreads);
            this.Controls.Add(this.view);
            this.Controls.Add(this.btViewFiles);
            this.Controls.Add(this.tbOutFilepath);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbUrl;
        private System.Windows.Forms.Button btStartDownloadThreads;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.RadioButton rbigs;
        private System.Windows.Forms.RadioButton rbigu;
        private System.Windows.Forms.Button btViewFiles;
        private System.Windows.Forms.TextBox tbmessagebox;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.RadioButton rbigr;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button view;
        private System.Windows.Forms.TextBox tbOutFilepath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FolderBrowserDialog folderBD;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbThreadsrunning;
        private System.Windows.Forms.GroupBox groupBox1;               
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbHostNo;
        private System.Windows.Forms.ComboBox cbLanguage;
    }
}
