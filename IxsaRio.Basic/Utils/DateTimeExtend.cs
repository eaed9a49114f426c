using System;

namespace IxsaRio.Basic.Utils
{
    public static class DateTimeExtend
    {
        /// <summary>
        /// Unix 时间戳，秒或毫秒
        /// </summary>
        public static long GetTimestamp(DateTime time, bool withMilliseconds)
        {
            var offset = new DateTimeOffset(time.ToUniversalTime());
            return withMilliseconds ? offset.ToUnixTimeMilliseconds() : offset.ToUnixTimeSeconds();
        }
    }
}
