/*
 * Holds the shared properties for a system check command and turns failures into exceptions.
 * CheckError throws SystemCheckErrorExcepton carrying any code that ErrorCodeDefinition does not
 * count as succeeded, and CheckAbort throws SystemCheckAbortException once the cancellation token
 * is set.
 */
using System;

namespace RalveBex
{
    internal class SystemCheckCommandBase
    {
        /// <summary>
        /// コマンド実行時の固有値を持つオブジェクト。
        /// </summary>
        protected SystemCheckCommandProperties Prop { get; set; }

        protected SystemCheckCommandBase(SystemCheckCommandProperties prop)
        {
            Prop = prop;
        }

        protected bool IsAbort()
        {
            return Prop.CancelToken.IsCancellationRequested;
        }

        /// <summary>
        /// Lets each Execute chain device calls and return SUCCEED directly, leaving the caller to
        /// catch the exception that ends the step.
        /// </summary>
        protected void CheckError(ErrorCodeDefinition.ErrorCode errorCode)
        {
            if (!ErrorCodeDefinition.IsSucceeded(errorCode)) {
                throw new SystemCheckErrorExcepton(errorCode);
            }
        }

        protected void CheckAbort()
        {
            if (IsAbort()) {
                throw new SystemCheckAbortException();
            }
        }

        public class SystemCheckErrorExcepton : Exception
        {
            public SystemCheckErrorExcepton(ErrorCodeDefinition.ErrorCode errorCode)
            {
                ErrorCode = errorCode;
            }

            /// <summary>
            /// エラーコード
            /// </summary>
            public ErrorCodeDefinition.ErrorCode ErrorCode { get; set; }
        }

        public class SystemCheckAbortException : Exception
        {
            public SystemCheckAbortException():base() { }
        }
    }
}
