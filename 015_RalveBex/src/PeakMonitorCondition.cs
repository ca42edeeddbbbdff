/*
 * Stores one monitoring condition, either narrow with a Q1Mz10Mu list or wide with a start and
 * end; each setter overwrites mode, polarity and scan speed together, and before any call the
 * properties read false, zero and null.
 */
namespace RalveBex
{
    public class PeakMonitorCondition
    {
        private bool _isNarrow;
        private bool _isPositive;
        private uint _scanSpeed;
        private System.Collections.Generic.IEnumerable<uint> _q1Mz10MuList;
        private uint _wideStartMz10Mu;
        private uint _wideEndMz10Mu;
        public bool IsNarrow
        {
            get {
 return _isNarrow; 
}
        }

        public bool IsPositive
        {
            get {
 return _isPositive; 
}
        }

        public uint ScanSpeed
        {
            get {
 return _scanSpeed; 
}
        }

        /// <summary>
        /// Only SetNarrowCondition assigns this, so after SetWideCondition it still holds any
        /// earlier list.
        /// </summary>
        public System.Collections.Generic.IEnumerable<uint> Q1Mz10MuList {
            get {
 return _q1Mz10MuList; 
}
        }

        /// <summary>
        /// Only SetWideCondition sets the start and end, so read IsNarrow first; nothing checks
        /// their order.
        /// </summary>
        public uint WideStartMz10Mu {
            get {
 return _wideStartMz10Mu; 
}
        }

        public uint WideEndMz10Mu {
            get {
 return _wideEndMz10Mu; 
}
        }

        public void SetNarrowCondition(bool isPositive, uint scanSpeed, System.Collections.Generic.IEnumerable<uint> q1Mz10MuList)
        {
            _isNarrow = true;
            _isPositive = isPositive;
            _scanSpeed = scanSpeed;
            _q1Mz10MuList = q1Mz10MuList;
        }

        public void SetWideCondition(bool isPositive, uint scanSpeed, uint startMz10Mu, uint endMz10Mu)
        {
            _isNarrow = false;
            _isPositive = isPositive;
            _scanSpeed = scanSpeed;
            _wideStartMz10Mu = startMz10Mu;
            _wideEndMz10Mu = endMz10Mu;
        }
    }
}
