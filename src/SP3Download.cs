using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;

namespace SP3Gate
{
    /// <summary>
    /// One SP3 product file, e.g. igs20863.sp3.Z or igu20863_06.sp3.Z, fetched on its own thread.
    /// </summary>
    public class SP3Download
    {
        /// <summary>
        /// Index of the host in cbHostNo; its address is "host" + HostNO in App.config.
        /// </summary>
        public static int HostNO = 0;
        //各数据中心的产品目录，{0}为GPS周
        private static readonly string[] productDirs = { "gnss/products/{0}/", "pub/igs/products/{0}/", "pub/gps/products/{0}/" };

        public int week;
        public int day;
        public string sp3Type;
        public string sp3time;
        public string filePath;
        public Thread workerThread;

        public SP3Download()
        {
            workerThread = new Thread(() => Fetch(GetUrl(), filePath));
            workerThread.IsBackground = true;
        }

        public static string GetHost()
        {
            return ConfigurationManager.AppSettings["host" + HostNO];
        }

        public string GetUrl()
        {
            return GetHost() + string.Format(productDirs[HostNO], week) + sp3Type + week + day + sp3time + ".sp3.Z";
        }

        public void StartDownload()
        {
            workerThread.Start();
        }

        /// <summary>
        /// Saves url into the folder filePath under the file's own name and posts one message:
        /// the file and OK, or the file and why it failed.
        /// </summary>
        public static void Fetch(string url, string filePath)
        {
            string fileName = url.Substring(url.LastIndexOf('/') + 1);
            try
            {
                //失败时不覆盖已有文件
                using (WebClient client = new WebClient())
                {
                    File.WriteAllBytes(Path.Combine(filePath, fileName), client.DownloadData(url));
                }
                MailBox.AddMsg(fileName + " OK");
            }
            catch (Exception ex)
            {
                //一个文件一行
                MailBox.AddMsg(fileName + " : " + ex.Message.Split('\r', '\n')[0]);
            }
        }
    }
}
