/*
 * Converts between platform timestamps, counted in seconds from BaseTime, and DateTime values
 * shifted by 28800 seconds, which is eight hours.
 */
using System;

namespace Selrerex.WX.Framework
{
    /// <summary>
    /// Ticks转换为DateTime
    /// </summary>
    public static class DateTimeHelper
    {
        public static DateTime BaseTime= new DateTime(1970, 1, 1);

        public static DateTime GetDateTimeFromXml(long dateTimeFromXml)
        {
            // A value of 0 gives BaseTime plus eight hours, and 3600 gives nine hours past
            // BaseTime; Kind stays Unspecified.
            long time = dateTimeFromXml + 28800;//微信服务器和中国相差8个小时，28800秒            
            return BaseTime.AddTicks(time * TimeSpan.TicksPerSecond);
        }

        public static DateTime GetDateTimeFromXml(string dateTimeFromXml)
        {
            // Int64.Parse throws on empty or non-numeric text, and the exception surfaces from
            // MessageBase.Init.
            return GetDateTimeFromXml(Int64.Parse(dateTimeFromXml));
        }

        public static Int64 GetWeixinDateTime(DateTime dateTime)
        {
            //微信早8个小时，为28800
            //DatetimeNow针对0001/1/1，而微信是1970/1/1，相差为621355968000000000
            return ((dateTime.Ticks - BaseTime.Ticks) / TimeSpan.TicksPerSecond) - 28800;            
        }       
    }
}
