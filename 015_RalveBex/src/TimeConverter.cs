namespace RalveBex
{
    /// <summary>
    /// 時間変換機能を提供する。
    /// </summary>
    public static class TimeConverter
    {
        /// <summary>
        /// 分から時に変換する。
        /// 結果は切り捨てされる。
        /// </summary>
        /// <param name="minute">分</param>
        /// <returns>時</returns>
        public static int MinuteToHour(int minute)
        {
            // Integer division truncates toward zero. For example, 119 becomes 1, and -90 becomes
            // -1.
            return minute / 60;
        }

        /// <summary>
        /// 分から時に変換する。
        /// 結果は切り捨てされる。
        /// </summary>
        /// <param name="minute">分</param>
        /// <returns>時</returns>
        public static uint MinuteToHour(uint minute)
        {
            return minute / 60;
        }

        /// <summary>
        /// 時から分に変換する。
        /// </summary>
        /// <param name="hour">時</param>
        /// <returns>分</returns>
        public static int HourToMinute(int hour)
        {
            // Overflow is not checked; very large inputs wrap.
            return hour * 60;
        }

        /// <summary>
        /// 時から分に変換する。
        /// </summary>
        /// <param name="hour">時</param>
        /// <returns>分</returns>
        public static uint HourToMinute(uint hour)
        {
            // The unsigned product also wraps once the hour value exceeds uint.MaxValue / 60.
            return hour * 60;
        }
    }
}
