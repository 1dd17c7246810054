/*
 * Orders JinxEventInfo items ascending by event_type, and uses event_type_count only to break
 * ties.
 */
using System;
using System.Collections.Generic;

public class JinxEventInfoEventTypeAndEventTypeCountComparer : IComparer<JinxEventInfo>
{
    public JinxEventInfoEventTypeAndEventTypeCountComparer()
    {
    }

    public int Compare(JinxEventInfo x, JinxEventInfo y)
    {
        int value = x.event_type.CompareTo(y.event_type);

        // For example, types 2 and 2 with counts 5 and 3 give a positive result.
        if (value == 0 )
        {
            value = x.event_type_count.CompareTo(y.event_type_count);
        }

        return value;
    }
}
