/*
 * Converts between the current local time and a count of seconds, minutes, hours or days since
 * 1970-01-01. Both methods measure from the same epoch converted to local time, so one method's
 * output can be passed back to the other.
 */
using System;
using UnityEngine;
using XLua;

public class TimeTransform
{
    public enum _TimeType
    {
        Second = 0,
        Minute = 1,
        hour = 2,
        Day = 3
    }

    public static double GetTimeSpanWithTimeNow( _TimeType timeType = _TimeType.Second )
    {
        // The epoch is converted to local time so that subtracting it from the local DateTime.Now
        // gives the elapsed span.
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime( new DateTime( 1970, 1, 1 ) );
        TimeSpan dateTimeSpan = DateTime.Now - dateTimeStart;
        switch( timeType ) {
            case _TimeType.Second:
                // Math.Round with zero digits rounds halves to even, so 2.5 becomes 2 and 3.5
                // becomes 4.
                return Math.Round( dateTimeSpan.TotalSeconds, 0 );
            case _TimeType.Minute:
                return Math.Round( dateTimeSpan.TotalMinutes, 0 );
            case _TimeType.hour:
                return Math.Round( dateTimeSpan.TotalHours, 0 );
            case _TimeType.Day:
                return Math.Round( dateTimeSpan.TotalDays, 0 );
            default:
                // Only reached for an enum value outside the four defined ones.
                return 0;
        }
    }

    /// <summary>
    /// Adds timeDif units to the local epoch, so passing 60 with Minute gives one hour after it.
    /// </summary>
    public static DateTime GetTimeWithTimeSpan( double timeDif, _TimeType timeType = _TimeType.Second )
    {
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime( new DateTime( 1970, 1, 1 ) );
        switch( timeType ) {
            case _TimeType.Second:
                return dateTimeStart.AddSeconds( timeDif );
            case _TimeType.Minute:
                return dateTimeStart.AddMinutes( timeDif );
            case _TimeType.hour:
                return dateTimeStart.AddHours( timeDif );
            case _TimeType.Day:
                return dateTimeStart.AddDays( timeDif );
            default:
                // An undefined enum value returns DateTime.MinValue.
                return new DateTime();
        }
    }
}
