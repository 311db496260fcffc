using System;

namespace SP3Gate
{
    /// <summary>
    /// Calendar date; a fraction of D is the time of day.
    /// </summary>
    public class UTCtime
    {
        public double Y;
        public double M;
        public double D;

        /// <summary>
        /// Day of the year, 1 to 365, or 366 in a leap year.
        /// </summary>
        public int GetDOY()
        {
            return new DateTime((int)Y, (int)M, (int)D).DayOfYear;
        }
    }

    /// <summary>
    /// Julian date N + sn: N whole days, sn the rest of the day (0 to 1).
    /// </summary>
    public class JDtime
    {
        public int N;
        public double sn;
    }

    /// <summary>
    /// GPS week since 1980-01-06 and the seconds into that week.
    /// </summary>
    public class GPStime
    {
        public int wn;
        public double tow;

        /// <summary>
        /// 0 for Sunday to 6 for Saturday.
        /// </summary>
        public int GetDayofWeek()
        {
            return (int)(tow / 86400);
        }
    }

    public static class TimeTrans
    {
        //GPS时起点1980-01-06 0h的JD
        private const double GPSEpochJD = 2444244.5;

        /// <summary>
        /// Valid from 1900-03 to 2100-02; 2000-01-01 0h gives 2451544.5.
        /// </summary>
        public static JDtime CMTime2JDTime(UTCtime utc)
        {
            double y = utc.Y;
            double m = utc.M;
            if (m <= 2)
            {
                y -= 1;
                m += 12;
            }
            double jd = Math.Floor(365.25 * y) + Math.Floor(30.6001 * (m + 1)) + utc.D + 1720981.5;
            JDtime result = new JDtime();
            result.N = (int)Math.Floor(jd);
            result.sn = jd - result.N;
            return result;
        }

        public static GPStime JDTime2GPSTime(JDtime jd)
        {
            double days = (jd.N - GPSEpochJD) + jd.sn;
            GPStime result = new GPStime();
            result.wn = (int)Math.Floor(days / 7);
            result.tow = (days - result.wn * 7) * 86400;
            return result;
        }

        public static UTCtime JDTime2CMTime(JDtime jd)
        {
            double whole = Math.Floor(jd.sn + 0.5);
            int a = jd.N + (int)whole;
            int b = a + 1537;
            int c = (int)((b - 122.1) / 365.25);
            int d = (int)(365.25 * c);
            int e = (int)((b - d) / 30.6001);
            UTCtime result = new UTCtime();
            result.D = b - d - (int)(30.6001 * e) + (jd.sn + 0.5 - whole);
            result.M = e - 1 - 12 * (e / 14);
            result.Y = c - 4715 - (int)((7 + result.M) / 10);
            return result;
        }
    }
}
