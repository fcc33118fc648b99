/*
 * Converts seconds or milliseconds counted from a fixed base instant into local DateTime values
 * and back, and formats a duration in seconds as a clock string.
 */
using System;

public static class CalendarUtil
{

    /// <summary>
    /// The base is a fixed UTC instant shifted to local time, so every value the conversions return
    /// is a local time.
    /// </summary>
    static readonly DateTime baseDateTime = new DateTime( 2013, 1, 1, 0, 0, 0, DateTimeKind.Utc ).ToLocalTime();

    public static DateTime timeToServer( int second )
    {
        return baseDateTime.AddSeconds( second );
    }

    public static DateTime timeToServerInMills( int mills )
    {
        return baseDateTime.AddMilliseconds( mills );
    }

    public static int diffTimeFromBase( DateTime time )
    {
        return (int)(time - baseDateTime).TotalSeconds;
    }

    /// <summary>
    /// Worked example: 3725 gives h=1, m=125/60=2 and s=5, so "01:02:05", while 125 gives "02:05".
    /// s keeps any fraction, so 5.5 seconds prints as "05.5".
    /// </summary>
    public static String timeToString( float time )
    {
        int h = (int)Math.Floor( time / 3600 );
        int m;
        if( h > 0 )
        {
            m  = (int)Math.Floor( time - h * 60 * 60 ) / 60;
        }
        else
        {
            m = (int)Math.Floor( time / 60 );
        }
        float s = (time % 60);

        if( h > 0 )
        {
            return string.Format( (h >= 10 ? "{0}" : "0{0}") + ":" + (m >= 10 ? "{1}" : "0{1}") + ":" + (s >= 10 ? "{2}" : "0{2}"), h, m, s );
        }
        else
        {
            return string.Format( (m >= 10 ? "{0}" : "0{0}") + ":" + (s >= 10 ? "{1}" : "0{1}"), m, s );
        }
    }
}
