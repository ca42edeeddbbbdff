/*
 * Defines the exception types raised by the communication engine, a base type with two
 * specialisations for invalid state and invalid arguments. Only some constructors write to
 * DebugLog: the base with an inner exception logs the message, the invalid-state constructor logs
 * the actual state, and the invalid-argument constructor logs the message.
 */
using System;
using System.Diagnostics;
using RalveBex.Debugger;

namespace RalveBex
{
    public class CommunicationEngineException : Exception
    {
        public CommunicationEngineException() : base()
        {
        }

        /// <summary>
        /// Unlike the invalid-argument subclass, this message-only constructor writes nothing to
        /// the debug log.
        /// </summary>
        public CommunicationEngineException(string message) : base(message)
        {
        }

        public CommunicationEngineException(string message, Exception innerException) : base(message, innerException)
        {
            // innerExceptionで発生している可能性が高い、断定はできない
            DebugLog.OutputError(message);
        }
    }

    public class CommunicationEngineInvalidStateException : CommunicationEngineException
    {
        public object ActualState { get; private set; }

        public CommunicationEngineInvalidStateException() : base()
        {
        }

        /// <summary>
        /// The actual state is kept on the exception for handlers and is also logged using its
        /// ToString form.
        /// </summary>
        public CommunicationEngineInvalidStateException(object actualState, string message) : base(message)
        {
            this.ActualState = actualState;
            DebugLog.OutputError($"actualState : {actualState}");
            DebugLog.OutputInfo(this.StackTrace);
        }
    }

    public class CommunicationEngineInvalidArgumentException : CommunicationEngineException
    {
        public object ActualState { get; private set; }

        public CommunicationEngineInvalidArgumentException() : base()
        {
        }

        public CommunicationEngineInvalidArgumentException(string message) : base(message)
        {
            DebugLog.OutputError(message);
        }
    }
}
