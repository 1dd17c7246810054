/*
 * Orders JinxEventInfo items by date strings that are parsed again on every comparison: end_time
 * descending, then start_time, then show_time, then delet_time descending.
 */
using System;
using System.Collections.Generic;

public class JinxEventInfoTimeComparer : IComparer<JinxEventInfo>
{
    public JinxEventInfoTimeComparer()
    {
    }

    public int Compare(JinxEventInfo x, JinxEventInfo y)
    {
        // Comparing y to x makes the later end_time sort first; unparseable text makes
        // DateTime.Parse throw.
        int result = DateTime.Parse(y.end_time).CompareTo(DateTime.Parse(x.end_time));

        if (result == 0)
        {
            result = DateTime.Parse(x.start_time).CompareTo(DateTime.Parse(y.start_time));
        }
        if (result == 0)
        {
            result = DateTime.Parse(x.show_time).CompareTo(DateTime.Parse(y.show_time));
        }
        if (result == 0)
        {
            // The swapped operands again put the later delet_time first.
            result = DateTime.Parse(y.delet_time).CompareTo(DateTime.Parse(x.delet_time));
        }
        return result;
    }
}
