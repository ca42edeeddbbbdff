/*
 * Writes log lines through System.Diagnostics.Trace, each stamped with local time to the
 * millisecond, a level tag and the calling member's name, which the compiler fills in through
 * CallerMemberName. The five Output methods differ only in their tag. The two conditional methods
 * return at once when the condition holds; otherwise they write an ERROR line first and then
 * assert or throw. HasConfig is not read anywhere in this class.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace RalveBex.Debugger
{
    /// <summary>
    /// デバッグログ出力 (System.Diagnostics.Trace に、レベルと呼び出し元メンバー名を付けて書き出す)
    /// </summary>
    public static class DebugLog
    {
        /// <summary>
        /// 設定ファイルがあるか (CommunicationEngine.InitializeDevice が設定する)
        /// </summary>
        public static bool HasConfig { get; set; }

        /// <summary>
        /// 単体テストモード: true の間は Assert を出さない (ログ出力のみ)
        /// </summary>
        public static bool IsLoggerTestMode { get; set; }

        public static void OutputInfo(string message, [CallerMemberName] string memberName = "")
        {
            Write("INFO", message, memberName);
        }

        public static void OutputWarning(string message, [CallerMemberName] string memberName = "")
        {
            Write("WARN", message, memberName);
        }

        public static void OutputError(string message, [CallerMemberName] string memberName = "")
        {
            Write("ERROR", message, memberName);
        }

        public static void OutputDebug(string message, [CallerMemberName] string memberName = "")
        {
            Write("DEBUG", message, memberName);
        }

        public static void OutputTiming(string message, [CallerMemberName] string memberName = "")
        {
            Write("TIMING", message, memberName);
        }

        /// <summary>
        /// 条件が false の時にエラーを出力し、Assert する
        /// </summary>
        public static void OutputErrorAndAssertIfFalse(bool condition, string message, [CallerMemberName] string memberName = "")
        {
            if (condition)
            {
                return;
            }
            Write("ERROR", message, memberName);
            // The ERROR line is written before this check, so the message is kept even in test
            // mode, where the assert is skipped.
            if (!IsLoggerTestMode)
            {
                Trace.Assert(false, message);
            }
        }

        /// <summary>
        /// 条件が false の時にエラーを出力し、例外を投げる
        /// </summary>
        public static void OutputErrorAndThrowExIfFalse(bool condition, string message, Exception exception, [CallerMemberName] string memberName = "")
        {
            if (condition)
            {
                return;
            }
            // The caller builds the exception even when the condition holds. On failure it is
            // thrown exactly as given, after the ERROR line.
            Write("ERROR", message, memberName);
            throw exception;
        }

        private static void Write(string level, string message, string memberName)
        {
            // For example, a warning from a member named Connect ends in "[WARN] Connect: "
            // followed by the message, after the timestamp.
            Trace.WriteLine($"{DateTime.Now:yyyy/MM/dd HH:mm:ss.fff} [{level}] {memberName}: {message}");
        }
    }
}
