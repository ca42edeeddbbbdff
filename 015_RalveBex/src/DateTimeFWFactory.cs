/*
 * Builds a DateTimeFW from the local clock. DateTime.Now is read once, so year through second all
 * come from the same instant. Milliseconds are dropped.
 */
using System;

namespace RalveBex
{
    /// <summary>
    /// DateTimeFW の生成
    /// </summary>
    public static class DateTimeFWFactory
    {
        /// <summary>
        /// 現在時刻 (ローカル時刻) の DateTimeFW を作る
        /// </summary>
        public static DateTimeFW InitializeDataTimeFWWithCurrentTime()
        {
            var now = DateTime.Now;
            return new DateTimeFW
            {
                Year = now.Year,
                Month = now.Month,
                Day = now.Day,
                Hour = now.Hour,
                Minute = now.Minute,
                Second = now.Second,
            };
        }
    }
}
