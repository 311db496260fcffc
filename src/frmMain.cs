/*
 * Builds one set of orbit (SP3) and broadcast download jobs for each day between the two date
 * pickers, starts each job's worker thread, and reports progress. btStartDownloadThreads_Click
 * works as a toggle. With no jobs queued, it calls btDoURL_Click to turn each day into a GPS week
 * and day for SP3 and a year and day-of-year for broadcast files, then starts the threads. With
 * jobs present, it aborts them all and empties both lists. Two 500 ms timers poll shared state:
 * timer1 counts running worker threads, and timer2 reprints MailBox messages when new ones have
 * arrived. The language index is read from Settings.txt on load and written back on close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using SP3Gate.Properties;


namespace SP3Gate
{
    public partial class frmMain : Form
    {  
        #region 各种变量及数据    
        /// <summary>
        /// It is changed only by cbLanguage_SelectedIndexChanged, and on close it is saved to
        /// Settings.txt as "lang=&lt;n&gt;".
        /// </summary>
        public int lang=0;//中0英1俄2葡3西4
        /// <summary>
        /// True while frmMain_Load sets cbLanguage from the settings file, so the restart prompt in
        /// cbLanguage_SelectedIndexChanged is not shown at startup.
        /// </summary>
        private bool Formloading;

        public struct Url
        {
            public string dir;
            public string fileName;

            public Url(string idir, string ifilename)
            {
                dir = idir;
                fileName = ifilename;
            }
        }

        /// <summary>
        /// A non-empty job list is what makes the start button take its stop path. The lists are
        /// cleared only there, so once every job has finished, the next click still aborts and
        /// clears, and a further click starts a new run.
        /// </summary>
        public List<SP3Download> listSP3Download = new List<SP3Download>();
        public List<BrdcDownload> listBrdcDownload = new List<BrdcDownload>();

        public List<Url> listtablesNames = new List<Url>();
        #endregion

        #region 时间转换辅助的变量
        /// <summary>
        /// These hold the start date's conversions, and the "2" set holds the end date's.
        /// btDoURL_Click overwrites all six on every call.
        /// </summary>
        public UTCtime utc = new UTCtime();
        public JDtime jd = new JDtime();
        public GPStime gps = new GPStime();

        public UTCtime utc2 = new UTCtime();
        public JDtime jd2 = new JDtime();
        public GPStime gps2 = new GPStime();
        #endregion

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the message text with the newest message first, numbered from 1. For example,
        /// with three messages it prints "1 : " plus message [2] down to "3 : " plus message [0].
        /// </summary>
        private void mailbox_OnMsg()
        {
            tbmessagebox.Text = "";
            string tmp = "";
            for (int i = MailBox.listMessages.Count - 1; i >= 0; i--)
            {
                tmp += (MailBox.listMessages.Count - i) + " : " + MailBox.listMessages[i] + Environment.NewLine;
            }
            tbmessagebox.Text = tmp;
        }

        /// <summary>
        /// The radio buttons pick the product. The early returns mean only one branch runs per day.
        /// Each job's URL is appended to tbUrl, and each job copies tbOutFilepath as it stands when
        /// the job is created.
        /// </summary>
        private void AddSP3Downloads(int week, int dayofweek)
        {           
            if (rbigs.Checked)
            {
                SP3Download sp3 = new SP3Download();
                sp3.week = week;
                sp3.day = dayofweek;
                sp3.sp3Type = "igs";
                sp3.sp3time = "";
                tbUrl.Text += sp3.GetUrl() + "\r\n";
                sp3.filePath = tbOutFilepath.Text;

                listSP3Download.Add(sp3);
                return;
            }
            if (rbigr.Checked)
            {
                SP3Download sp3 = new SP3Download();
                sp3.week = week;
                sp3.day = dayofweek;
                sp3.sp3Type = "igr";
                sp3.sp3time = "";
                tbUrl.Text += sp3.GetUrl() + "\r\n";
                sp3.filePath = tbOutFilepath.Text;

                listSP3Download.Add(sp3);
                return;
            }
            {
                SP3Download sp3 = new SP3Download();
                sp3.week = week;
                sp3.day = dayofweek;
                sp3.sp3Type = "igu";
                sp3.sp3time = "_00";
                tbUrl.Text += sp3.GetUrl() + "\r\n";
                sp3.filePath = tbOutFilepath.Text;
                listSP3Download.Add(sp3);
                SP3Download sp3_1 = new SP3Download();
                sp3_1.week = week;
                sp3_1.day = dayofweek;
                sp3_1.sp3Type = "igu";
                sp3_1.sp3time = "_06";
                tbUrl.Text += sp3_1.GetUrl() + "\r\n";
                sp3_1.filePath = tbOutFilepath.Text;
                listSP3Download.Add(sp3_1);
                SP3Download sp3_2 = new SP3Download();
                sp3_2.week = week;
                sp3_2.day = dayofweek;
                sp3_2.sp3Type = "igu";
                sp3_2.sp3time = "_12";
                tbUrl.Text += sp3_2.GetUrl() + "\r\n";
                sp3_2.filePath = tbOutFilepath.Text;
                listSP3Download.Add(sp3_2);
                SP3Download sp3_3 = new SP3Download();
                sp3_3.week = week;
                sp3_3.day = dayofweek;
                sp3_3.sp3Type = "igu";
                sp3_3.sp3time = "_18";
                tbUrl.Text += sp3_3.GetUrl() + "\r\n";
                sp3_3.filePath = tbOutFilepath.Text;
                listSP3Download.Add(sp3_3);
            }
        }

        /// <summary>
        /// Formloading stays true while cbLanguage is set, so the change handler skips its restart
        /// prompt. cbHostNo is set before the file check, so it gets SP3Download.HostNO even when
        /// there is no settings file.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            Formloading = true;

            cbHostNo.SelectedIndex = SP3Download.HostNO;

            string str = Application.ExecutablePath;
            // This keeps the directory with its trailing backslash, so "C:\app\SP3Gate.exe"
            // becomes "C:\app\". With no backslash in the path, LastIndexOf gives -1 and str
            // becomes empty, so the file name is relative to the current directory.
            str = str.Substring(0, str.LastIndexOf(@"\") + 1);
            if (!File.Exists(str + "Settings.txt"))
            {
                Formloading = false;
                return;
            }

            StreamReader stream = new StreamReader(str + "Settings.txt");
            try
            {
                // The first line is expected to be "lang=<n>". Any error is swallowed. Because
                // lang is assigned before SelectedIndex, a number the combo box rejects still
                // stays in lang. Setting SelectedIndex fires cbLanguage_SelectedIndexChanged,
                // which assigns lang again.
                string lang_str = stream.ReadLine().Split('=')[1];
                lang=int.Parse(lang_str);
                cbLanguage.SelectedIndex = lang;
                

            }
            catch
            {
            }
            finally
            {
                stream.Close();
            }
            Formloading = false;
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string str = Application.ExecutablePath;
                str = str.Substring(0, str.LastIndexOf(@"\") + 1);
                // This overwrites Settings.txt with the single lang line. Any I/O error is
                // ignored, so closing the form still proceeds.
                StreamWriter streamWriter = new StreamWriter(str + "Settings.txt");
                streamWriter.WriteLine("lang="+lang);
                streamWriter.Close();
            }
            catch
            {
            }
        }
        //开始
        private void btStartDownloadThreads_Click(object sender, EventArgs e)
        {
            // HostNO is read before the toggle, so it is updated even on the stop path.
            SP3Download.HostNO = cbHostNo.SelectedIndex;
            if (listSP3Download.Count > 0 || listBrdcDownload.Count > 0)//如果正在下载中
            {
                for (int i = 0; i < listSP3Download.Count; i++)
                {
                    // Every job's thread is aborted, whether it is running or already finished.
                    listSP3Download[i].workerThread.Abort();
                }
                for (int i = 0; i < listBrdcDownload.Count; i++)
                {
                    listBrdcDownload[i].workerThread.Abort();
                }
                listSP3Download.Clear();
                listBrdcDownload.Clear();
                btStartDownloadThreads.Text = Resources.strGo;
            }
            else
            {
                // btDoURL_Click appends to both lists without clearing them. This branch runs only
                // when both lists are empty, so the lists hold exactly the current date range.
                btDoURL_Click(sender, e);//先自动转换网址
                tbmessagebox.Text = "";
                // Index 1 is tabPage2, which holds tbmessagebox.
                tabControl1.SelectedIndex = 1;

                MailBox.Init();
                // This is set after btDoURL_Click, so it equals the number of jobs just queued.
                MailBox.TotalMsgCount = listSP3Download.Count+listBrdcDownload.Count;

                for (int i = 0; i < listSP3Download.Count; i++)
                {
                    // StartDownload is called only when the thread's state equals none of Stopped,
                    // Running or Aborted. A thread that has run or is running is therefore not
                    // started a second time.
                    if (listSP3Download[i].workerThread.ThreadState != System.Threading.ThreadState.Stopped &&
                        listSP3Download[i].workerThread.ThreadState != System.Threading.ThreadState.Running &&
                        listSP3Download[i].workerThread.ThreadState != System.Threading.ThreadState.Aborted)
                        listSP3Download[i].StartDownload();
                }
                for (int i = 0; i < listBrdcDownload.Count; i++)
                {
                    if (listBrdcDownload[i].workerThread.ThreadState != System.Threading.ThreadState.Stopped &&
                        listBrdcDownload[i].workerThread.ThreadState != System.Threading.ThreadState.Running &&
                        listBrdcDownload[i].workerThread.ThreadState != System.Threading.ThreadState.Aborted)
                        listBrdcDownload[i].StartDownload();
                }
                btStartDownloadThreads.Text = Resources.strStop;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            int nThreadsrunning = 0;
            // The label shows "running/total". For example, 3 of 10 threads running gives "3/10".
            // Only a state exactly equal to Running is counted.
            int nTotalThreads = listSP3Download.Count + listBrdcDownload.Count;
            for (int i = 0; i < listSP3Download.Count; i++)
            {
                if (listSP3Download[i].workerThread.ThreadState == System.Threading.ThreadState.Running)
                    nThreadsrunning++;
            }
            for (int i = 0; i < listBrdcDownload.Count; i++)
            {
                if (listBrdcDownload[i].workerThread.ThreadState == System.Threading.ThreadState.Running)
                    nThreadsrunning++;
            }
            lbThreadsrunning.Text = nThreadsrunning.ToString() + "/" + nTotalThreads.ToString();
        }

        private void btViewFiles_Click(object sender, EventArgs e)
        {
            // If the text box is empty or the folder is missing, nothing is opened.
            if (Directory.Exists(tbOutFilepath.Text))
            {
                // Mono's shell-execute of a folder fails on Linux; xdg-open opens it there.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", "\"" + tbOutFilepath.Text + "\"");
                else
                    Process.Start(tbOutFilepath.Text);
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The text is rebuilt only when messages were added since the last redraw.
            // showedMsgCount is then raised to the current count, so the next tick returns early
            // until more arrive.
            if (MailBox.showedMsgCount >= MailBox.listMessages.Count)
                return;
            else
            {
                string tmp = "";
                // Messages are listed newest first, each numbered by its position from 1 and
                // padded to three digits. For example, three messages print "003", "002", "001".
                // Positions above 999 print more digits.
                for (int i = MailBox.listMessages.Count; i > 0; i--)
                {
                    tmp += i.ToString("d3") + " : " + MailBox.listMessages[i - 1] + Environment.NewLine;
                }
                tbmessagebox.Text = tmp;
                MailBox.showedMsgCount = MailBox.listMessages.Count;
            }
        }

        /// <summary>
        /// Only the year, month and day of each picker are used; their time of day is dropped.
        /// </summary>
        private void btDoURL_Click(object sender, EventArgs e)
        {
            tbUrl.Text = "";
            tabControl1.SelectedIndex = 0;

            try
            {
                int sdate_y,sdate_m,sdate_d;
                sdate_y = this.dateTimePicker1.Value.Year;
                sdate_m = this.dateTimePicker1.Value.Month;
                sdate_d = this.dateTimePicker1.Value.Day;
                int edate_y, edate_m, edate_d;
                edate_y = this.dateTimePicker2.Value.Year;
                edate_m = this.dateTimePicker2.Value.Month;
                edate_d = this.dateTimePicker2.Value.Day;

                //算出开始JD值
                utc.Y = sdate_y;
                utc.M = sdate_m;
                utc.D = sdate_d;
                jd = TimeTrans.CMTime2JDTime(utc);//公历转JD时
                gps = TimeTrans.JDTime2GPSTime(jd);//JD时转GPS周

                //算出终止JD值
                utc2.Y = edate_y;
                utc2.M = edate_m;
                utc2.D = edate_d;
                jd2 = TimeTrans.CMTime2JDTime(utc2);//公历转JD时
                gps2 = TimeTrans.JDTime2GPSTime(jd2);//JD时转GPS周

                // The day count is inclusive: a start on the 1st and an end on the 3rd give n = 3.
                // An end before the start gives n ≤ 0, and no jobs are added. Any exception is
                // swallowed, and jobs added before it stay queued.
                int n = jd2.N - jd.N + 1;
                ///每一天
                for (int i = 0; i < n; i++)
                {
                    JDtime tmpjd = new JDtime();
                    // Only N advances; sn is copied from the start date, so the days differ only
                    // in their day number.
                    tmpjd.N= jd.N+i;
                    tmpjd.sn=jd.sn;
                    GPStime tmpgps = TimeTrans.JDTime2GPSTime(tmpjd);
                    UTCtime tmputc = TimeTrans.JDTime2CMTime(tmpjd);
                    // SP3 jobs are keyed by GPS week and day of week, while broadcast jobs are
                    // keyed by calendar year and day of year.
                    AddSP3Downloads(tmpgps.wn, tmpgps.GetDayofWeek());
                    AddBrdcDownload((int)tmputc.Y, tmputc.GetDOY());
                }
                
            }
            catch
            {
            }
        }

        /// <summary>
        /// Jobs copy the path when they are created, so a folder chosen after a run starts does not
        /// affect that run's jobs.
        /// </summary>
        private void view_Click(object sender, EventArgs e)
        {
            if (folderBD.ShowDialog() == DialogResult.OK)
            {
                tbOutFilepath.Text = folderBD.SelectedPath;
            }            
        }

        /// <summary>
        /// This adds one broadcast job per day, regardless of which SP3 radio button is checked.
        /// </summary>
        private void AddBrdcDownload(int year,int doy)
        {           
                BrdcDownload brdc = new BrdcDownload();
                brdc.year = year;
                brdc.doy=doy;
                tbUrl.Text += brdc.GetUrl() + "\r\n";
                brdc.filePath = tbOutFilepath.Text;
                listBrdcDownload.Add(brdc);
        }

        /// <summary>
        /// Each index from 0 to 4 sets lang and, outside form loading, shows the restart notice in
        /// that language. Any other index, such as -1, leaves lang unchanged. The new value reaches
        /// Settings.txt only when the form closes.
        /// </summary>
        private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbLanguage.SelectedIndex == 0)
            {
                lang = 0;
                //目前改语言还要重启所有控件
                if (!Formloading)
                {
                    MessageBox.Show("请重新启动本软件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);                 
                }
                return;
            }
            if (cbLanguage.SelectedIndex == 1)
            {
                lang = 1;
                if (!Formloading)
                {
                    MessageBox.Show("Please restart this software .", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }
            if (cbLanguage.SelectedIndex == 2)
            {
                lang = 2;
                if (!Formloading)
                {
                    MessageBox.Show("Пожалуйста, перезапустите программу.", "подсказывать", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }
            if (cbLanguage.SelectedIndex == 3)
            {
                lang = 3;
                if (!Formloading)
                {
                    MessageBox.Show("Por favor, re-iniciar o software.", "incitar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }
            if (cbLanguage.SelectedIndex == 4)
            {
                lang = 4;
                if (!Formloading)
                {
                    MessageBox.Show("Favor reiniciar el software", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

        }
    }
}
