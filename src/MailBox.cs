using System.Collections.Generic;

namespace SP3Gate
{
    /// <summary>
    /// Messages of the download threads, newest last; the form shows them on timer2.
    /// </summary>
    public static class MailBox
    {
        public static List<string> listMessages = new List<string>();
        public static int TotalMsgCount;
        public static int showedMsgCount;

        public static void Init()
        {
            lock (listMessages)
            {
                listMessages.Clear();
                showedMsgCount = 0;
            }
        }

        //多个线程同时投递
        public static void AddMsg(string msg)
        {
            lock (listMessages)
            {
                listMessages.Add(msg);
            }
        }
    }
}
