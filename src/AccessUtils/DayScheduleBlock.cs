using System;
using System.Collections;

namespace AccessUtils
{
    public class DayScheduleBlock
    {
        public TimeSpan StartTime { get; set; }

        public TimeSpan EndTime { get; set; }

        // The terminal's time zone string: start and end as "HHmmHHmm" for each day from Sunday to Saturday;
        // a day the week lacks has no access.
        public string GetTZStringZK(Hashtable week)
        {
            string tzString = string.Empty;

            for (DayOfWeek day = DayOfWeek.Sunday; day <= DayOfWeek.Saturday; day++)
            {
                DayScheduleBlock block = week[day] as DayScheduleBlock;

                if (block == null)
                {
                    tzString += "00000000";
                }
                else
                {
                    tzString += block.StartTime.ToString("hhmm") + block.EndTime.ToString("hhmm");
                }
            }

            return tzString;
        }
    }
}
