/*
 * Holds the latest InstrumentStatus pushed by an observable for other threads to read: OnNext and
 * the State setter store value.Clone() under one lock, and the getter returns _state.Clone(), so
 * the stored object is never handed out directly.
 */
using System;
using RalveBex.Device;

namespace RalveBex
{

    /// <summary>
    /// InstrumentStatusを使って、受け渡しする側と受け取る側でのスレッドセーフ問題を回避するクラス
    /// </summary>
    public class SynchronizedInstrumentState : IObserver<InstrumentStatus>
    {
        InstrumentStatus _state = new InstrumentStatus();
        readonly object _lock = new object();

        /// <summary>
        /// thread safe な InstrumentStatus
        /// </summary>
        public InstrumentStatus State
        {
            get
            {
                // Clone runs inside the lock, so a concurrent OnNext cannot replace _state partway
                // through the call.
                lock (_lock)
                {
                    return _state.Clone();
                }
            }
            set
            {
                lock (_lock)
                {
                    // The setter stores a clone, like OnNext.
                    _state = value.Clone();
                }
            }
        }

        #region IObserver<InstrumentStatus>

        void IObserver<InstrumentStatus>.OnCompleted()
        {
        }

        void IObserver<InstrumentStatus>.OnError(Exception error)
        {
            // Rethrows the sequence's error on whichever thread calls OnError, so the publisher
            // receives it.
            throw error;
        }

        void IObserver<InstrumentStatus>.OnNext(InstrumentStatus value)
        {
            lock (_lock)
            {
                _state = value.Clone();
            }
        }
        #endregion
    }
}
