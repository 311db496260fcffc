/*
 * Runs the main window against a local FTP server that is started once per test class. The form is
 * driven through reflection: private event handlers are invoked, designer fields are read and
 * internal resource strings are fetched. Each test gets a fresh temporary current folder. Tests
 * run one at a time because the current folder, SP3Download.HostNO and MailBox are shared by the
 * whole process.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SP3Gate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SP3Gate.Tests
{
    /// <summary>
    /// The FTP stand-in: Debian's pyftpdlib serving stubs/ on 127.0.0.1:2121, as App.config says.
    /// </summary>
    public class FtpServer : IDisposable
    {
        public readonly string Root;
        private readonly Process process;

        public FtpServer()
        {
            // Climbs from the test binary's folder until a stubs folder appears, so stubs must sit
            // in that folder or in one of its ancestors.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            Root = Path.Combine(dir, "stubs");
            ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 2121 -d \"" + Root + "\"");
            info.UseShellExecute = false;
            // Standard error is redirected and read asynchronously, so the server's log is drained
            // instead of being left to fill the pipe.
            info.RedirectStandardError = true;
            process = Process.Start(info);
            process.BeginErrorReadLine();
            // Polls the port up to 100 times, 100 ms apart, which is about 10 s in all; if the
            // port never answers, the constructor still returns without error.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", 2121).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            // xUnit disposes the class fixture once, after the class's last test, so the server
            // lives for all of them.
            process.Kill();
        }
    }

    public class FormTests : IClassFixture<FtpServer>
    {
        private readonly FtpServer server;

        public FormTests(FtpServer server)
        {
            this.server = server;
            // xUnit creates a new FormTests for each test, so each test gets its own empty current
            // folder, and Settings.txt and downloaded files land there.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        private static void Call(frmMain form, string handler)
        {
            // Invokes a private event handler as a click would, with a null sender and
            // EventArgs.Empty.
            typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static T Get<T>(frmMain form, string field)
        {
            // Reads a private field such as a designer control; the cast throws if T does not
            // match the field's type.
            return (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static string Str(string name)
        {
            // Resources is internal, so its property is read by reflection; with Culture unset,
            // the lookup follows the current UI culture, so Str reflects the language the program
            // has switched to.
            Type resources = typeof(frmMain).Assembly.GetType("SP3Gate.Properties.Resources");
            return (string)resources.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        /// <summary>
        /// Runs Program.Main; check sees the window once it is up, then it is closed.
        /// Under Mono, Settings.txt is read and written in the current folder.
        /// </summary>
        private static void RunProgram(Action<frmMain> check)
        {
            Exception error = null;
            EventHandler idle = null;
            // Runs after the message loop first goes idle, once the window is up; it unsubscribes
            // first so that later idle events do not call check again.
            idle = (s, e) =>
            {
                Application.Idle -= idle;
                // The most recently opened form is taken as the main window.
                frmMain form = (frmMain)Application.OpenForms[Application.OpenForms.Count - 1];
                try
                {
                    check(form);
                }
                catch (Exception ex)
                {
                    // Exceptions are kept instead of being thrown inside the message loop; the
                    // form is closed in either case, and the error is rethrown after Main has
                    // returned.
                    error = ex;
                }
                form.Close();
            };
            Application.Idle += idle;
            // Main may switch the UI culture to the saved language; restoring it afterwards keeps
            // Str and later tests on the original culture.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                typeof(frmMain).Assembly.GetType("SP3Gate.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            if (error != null)
                throw error;
        }

        private static frmMain NewForm(DateTime start, DateTime end, string product)
        {
            frmMain form = new frmMain();
            // Showing the form creates its controls before the date pickers and the product radio
            // button, such as rbigu, are set.
            form.Show();
            Get<DateTimePicker>(form, "dateTimePicker1").Value = start;
            Get<DateTimePicker>(form, "dateTimePicker2").Value = end;
            Get<RadioButton>(form, product).Checked = true;
            return form;
        }

        [Fact]
        public void ProgramOpensWindowWithHostsAndLanguages()
        {
            System.Windows.Forms.Timer timer = null;
            RunProgram(form =>
            {
                // Kept outside the lambda so that it can be checked after the window has closed.
                timer = Get<System.Windows.Forms.Timer>(form, "timer2");
                ComboBox hosts = Get<ComboBox>(form, "cbHostNo");
                // There are three hosts, one for each entry in BrdcDownload's folder table, and
                // host 0 is selected.
                Assert.Equal(3, hosts.Items.Count);
                Assert.Equal(0, hosts.SelectedIndex);
                Assert.Equal(new object[] { "中文", "English", "Русский", "Português", "Español" }, Get<ComboBox>(form, "cbLanguage").Items.Cast<object>());
                // With no Settings.txt in the fresh folder, the Chinese strings are in effect.
                Assert.Equal("开始", Str("strGo"));
                Assert.Equal(Str("strGo"), Get<Button>(form, "btStartDownloadThreads").Text);
            });
            // Closing the window disposes its timers.
            Assert.False(timer.Enabled);
        }

        [Fact]
        public void SavedLanguageIsUsedAtStartAndSavedAgain()
        {
            // lang=2 selects the third entry in cbLanguage, Russian.
            File.WriteAllText("Settings.txt", "lang=2\n");
            RunProgram(form =>
            {
                Assert.Equal(2, Get<ComboBox>(form, "cbLanguage").SelectedIndex);
                Assert.Equal("Открыть папку", Get<Button>(form, "btViewFiles").Text);
                Assert.Equal("Пуск", Str("strGo"));
                Assert.Equal("Стоп", Str("strStop"));
            });
            // On close, the program writes the setting back unchanged.
            Assert.Equal("lang=2", File.ReadAllText("Settings.txt").Trim());
        }

        [Fact]
        public void UrlListCoversEachDayAcrossYearEnd()
        {
            // 2019-12-31 is GPS week 2086 day 2 and day of year 365, while 2020-01-01 is week 2086
            // day 3 and day 001. The year folder and the two-digit year change, but the week does
            // not.
            frmMain form = NewForm(new DateTime(2019, 12, 31), new DateTime(2020, 1, 1), "rbigu");
            Call(form, "btDoURL_Click");
            string[] lines = Get<TextBox>(form, "tbUrl").Text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Each day yields four igu files, for hours 00, 06, 12 and 18, followed by its brdc
            // file; the host prefix is stripped before comparing.
            Assert.Equal(new[]
            {
                "gnss/products/2086/igu20862_00.sp3.Z", "gnss/products/2086/igu20862_06.sp3.Z",
                "gnss/products/2086/igu20862_12.sp3.Z", "gnss/products/2086/igu20862_18.sp3.Z",
                "gnss/data/daily/2019/365/19n/brdc3650.19n.Z",
                "gnss/products/2086/igu20863_00.sp3.Z", "gnss/products/2086/igu20863_06.sp3.Z",
                "gnss/products/2086/igu20863_12.sp3.Z", "gnss/products/2086/igu20863_18.sp3.Z",
                "gnss/data/daily/2020/001/20n/brdc0010.20n.Z",
            }, lines.Select(l => l.Replace("ftp://127.0.0.1:2121/", "")));
            Assert.Equal(8, form.listSP3Download.Count);
            Assert.Equal(2, form.listBrdcDownload.Count);

            // An end date before the start adds nothing.
            form.listSP3Download.Clear();
            // The lists are emptied by hand so that the checks below see only what the second
            // click adds.
            form.listBrdcDownload.Clear();
            Get<DateTimePicker>(form, "dateTimePicker2").Value = new DateTime(2019, 12, 30);
            Call(form, "btDoURL_Click");
            Assert.Equal("", Get<TextBox>(form, "tbUrl").Text);
            Assert.Empty(form.listSP3Download);
            Assert.Empty(form.listBrdcDownload);
            form.Close();
        }

        [Fact]
        public void EachHostHasItsOwnFolders()
        {
            // An empty sp3time gives the plain igs file name, with no hour suffix.
            SP3Download sp3 = new SP3Download { week = 2086, day = 3, sp3Type = "igs", sp3time = "" };
            BrdcDownload brdc = new BrdcDownload { year = 2020, doy = 1 };
            try
            {
                // HostNO is static; every host resolves to the local server here, so only the
                // folders differ between hosts.
                SP3Download.HostNO = 1;
                Assert.Equal("ftp://127.0.0.1:2121/pub/igs/products/2086/igs20863.sp3.Z", sp3.GetUrl());
                // Host 1's data folder has no two-digit-year subfolder.
                Assert.Equal("ftp://127.0.0.1:2121/pub/igs/data/2020/001/brdc0010.20n.Z", brdc.GetUrl());
                SP3Download.HostNO = 2;
                Assert.Equal("ftp://127.0.0.1:2121/pub/gps/products/2086/igs20863.sp3.Z", sp3.GetUrl());
                Assert.Equal("ftp://127.0.0.1:2121/pub/gps/data/daily/2020/001/20n/brdc0010.20n.Z", brdc.GetUrl());
            }
            finally
            {
                // Reset so that other tests use host 0 again.
                SP3Download.HostNO = 0;
            }
        }

        [Fact]
        public void TimeRules()
        {
            Func<int, int, int, JDtime> jd = (y, m, d) => TimeTrans.CMTime2JDTime(new UTCtime { Y = y, M = m, D = d });
            JDtime j2000 = jd(2000, 1, 1);
            // J2000 midnight is JD 2451544.5, split between N and sn.
            Assert.Equal(2451544.5, j2000.N + j2000.sn);

            // Week and day of week: Saturday ends week 2086, Sunday starts 2087; a leap day.
            GPStime sat = TimeTrans.JDTime2GPSTime(jd(2020, 1, 4));
            GPStime sun = TimeTrans.JDTime2GPSTime(jd(2020, 1, 5));
            GPStime leap = TimeTrans.JDTime2GPSTime(jd(2020, 2, 29));
            // 2020-02-29 is 56 days, eight weeks, after 2020-01-04, so it falls in week 2094 and
            // is day 6 again.
            Assert.Equal(new[] { 2086, 6, 2087, 0, 2094, 6 }, new[] { sat.wn, sat.GetDayofWeek(), sun.wn, sun.GetDayofWeek(), leap.wn, leap.GetDayofWeek() });

            // Day of year in a leap year.
            Assert.Equal(60, new UTCtime { Y = 2020, M = 2, D = 29 }.GetDOY());
            // Day of year: 31 + 29 = 60, and a leap year has 366 days.
            Assert.Equal(366, new UTCtime { Y = 2020, M = 12, D = 31 }.GetDOY());

            // Back to the calendar, one whole day after the leap day.
            JDtime next = jd(2020, 2, 29);
            // Raising N by one moves a whole day past the leap day.
            next.N += 1;
            UTCtime utc = TimeTrans.JDTime2CMTime(next);
            Assert.Equal(new double[] { 2020, 3, 1 }, new[] { utc.Y, utc.M, utc.D });
        }

        [Fact]
        public void DownloadPostsOneMessagePerFileAndStops()
        {
            // The three days from 2020-01-01 to 2020-01-03 are GPS week 2086, days 3 to 5: three
            // igs files plus three brdc files.
            frmMain form = NewForm(new DateTime(2020, 1, 1), new DateTime(2020, 1, 3), "rbigs");
            string outDir = Environment.CurrentDirectory;
            Get<TextBox>(form, "tbOutFilepath").Text = outDir;
            // A file already in the output folder is expected to stay untouched and to get a
            // message other than OK.
            File.WriteAllText("igs20865.sp3.Z", "kept");
            Call(form, "btStartDownloadThreads_Click");
            // The total is set at the click, before any thread has finished.
            Assert.Equal(6, MailBox.TotalMsgCount);
            // Downloads run on background threads, so this waits up to 30 s for all six messages.
            for (int i = 0; i < 300 && MailBox.listMessages.Count < 6; i++)
                Thread.Sleep(100);
            // timer2_Tick moves the queued messages into tbmessagebox.
            Call(form, "timer2_Tick");

            string[] lines = Get<TextBox>(form, "tbmessagebox").Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(6, lines.Length);
            // Each line starts with a six-character prefix, the first being "006 : ". Substring(6)
            // drops it, and ordinal sorting removes any dependence on the order in which threads
            // finish.
            Assert.StartsWith("006 : ", lines[0]);
            Assert.Equal(new[] { "brdc0010.20n.Z OK", "brdc0020.20n.Z OK", "igs20863.sp3.Z OK", "igs20864.sp3.Z OK" },
                lines.Select(l => l.Substring(6)).Where(l => l.EndsWith(" OK")).OrderBy(l => l, StringComparer.Ordinal));
            // The existing file and the third day's brdc file each get a message with a reason
            // instead of OK.
            Assert.Contains(lines, l => l.Contains("igs20865.sp3.Z : "));
            Assert.Contains(lines, l => l.Contains("brdc0030.20n.Z : "));
            Assert.Equal("kept", File.ReadAllText("igs20865.sp3.Z"));
            // Downloaded files must match the stub files byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(server.Root, "gnss/products/2086/igs20864.sp3.Z")), File.ReadAllBytes(Path.Combine(outDir, "igs20864.sp3.Z")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(server.Root, "gnss/data/daily/2020/001/20n/brdc0010.20n.Z")), File.ReadAllBytes(Path.Combine(outDir, "brdc0010.20n.Z")));

            // The second click stops and clears.
            Call(form, "btStartDownloadThreads_Click");
            Assert.Empty(form.listSP3Download);
            Assert.Empty(form.listBrdcDownload);
            Assert.Equal(Str("strGo"), Get<Button>(form, "btStartDownloadThreads").Text);
            form.Close();
        }
    }
}
