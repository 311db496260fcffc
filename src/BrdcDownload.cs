/*
 * Builds one day's broadcast ephemeris URL for the selected host and downloads it on a background
 * thread through SP3Download.Fetch. The thread reads year, doy and filePath only when it runs, so
 * set them before StartDownload.
 */
using System.Threading;

namespace SP3Gate
{
    /// <summary>
    /// One daily broadcast ephemeris file, e.g. brdc0010.20n.Z, from the host of SP3Download.HostNO.
    /// </summary>
    public class BrdcDownload
    {
        //各数据中心的每日数据目录，{0}年 {1}年积日 {2}两位年
        private static readonly string[] dataDirs = { "gnss/data/daily/{0}/{1:d3}/{2:d2}n/", "pub/igs/data/{0}/{1:d3}/", "pub/gps/data/daily/{0}/{1:d3}/{2:d2}n/" };

        public int year;
        public int doy;
        public string filePath;
        public Thread workerThread;

        public BrdcDownload()
        {
            workerThread = new Thread(() => SP3Download.Fetch(GetUrl(), filePath));
            workerThread.IsBackground = true;
        }

        public string GetUrl()
        {
            int yy = year % 100;
            // For example, year 2020 and doy 1 on host 0 give yy 20 and the path
            // gnss/data/daily/2020/001/20n/brdc0010.20n.Z after the host prefix.
            return SP3Download.GetHost() + string.Format(dataDirs[SP3Download.HostNO], year, doy, yy) + string.Format("brdc{0:d3}0.{1:d2}n.Z", doy, yy);
        }

        public void StartDownload()
        {
            workerThread.Start();
        }
    }
}
