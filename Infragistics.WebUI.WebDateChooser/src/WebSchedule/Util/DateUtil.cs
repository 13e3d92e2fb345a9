/*
 * Splits a DateTime into year, month and day, either as ints or as strings, through two static
 * helpers.
 */
using System;

namespace Infragistics.WebUI.WebSchedule.Util
{
    public class DateUtil
    {
        public DateUtil()
        {

        }

        public static int[] ConvertDateToIntArray(DateTime date)
        {
            int[] parts = new int[3];
            parts[0] = date.Year;
            parts[1] = date.Month;
            parts[2] = date.Day;
            return parts;
        }

        /// <summary>
        /// Parts are not zero padded, so month 3 gives "3" rather than "03".
        /// </summary>
        public static string[] ConvertDateToStringArray(DateTime date)
        {
            string[] parts = new string[3];
            parts[0] = date.Year.ToString();
            parts[1] = date.Month.ToString();
            parts[2] = date.Day.ToString();
            return parts;
        }
    }
}
