/*
 * Turns TOF windows given in microseconds into index ranges on a TOF axis and merges them.
 * AddTofRange validates each window and converts it to point indexes. It widens them by one point
 * on each side, clamps them to the axis and stores the result. GetMergeRanges sorts the stored
 * ranges by start and joins overlapping or adjacent ones, so gaps separate the entries it returns.
 */
using SOLLEVEL.File;

//*************************************************************************
// クラス：TOFのインデックス範囲をマージする。
//*************************************************************************

using System;
using System.Collections.Generic;

namespace SOLLEVEL.File
{
    public class TofRangeMerger
    {
        private TofAxisInfo m_tofAxisInfo;
        private List<IndexRange> m_rangeList = new List<IndexRange>();

        public TofRangeMerger(TofAxisInfo i_tofAxisInfo)
        {
            m_tofAxisInfo = i_tofAxisInfo;
        }

        //------------------------------------
        // TOFレンジを追加する。
        //------------------------------------
        public bool AddTofRange(double i_minTofUsec, double i_maxTofUsec, ref string o_errSt)
        {
            if (i_minTofUsec > i_maxTofUsec)
            {
                o_errSt = string.Format("Error 12121433, i_minTofUsec[{0}] > i_maxTofUsec[{1}]", i_minTofUsec, i_maxTofUsec);
                return false;
            }

            if (!m_tofAxisInfo.InRange(i_minTofUsec))
            {
                o_errSt = string.Format("Error 12121434, i_minTofUsec [{0}] is out of range", i_minTofUsec);
                return false;
            }

            if (!m_tofAxisInfo.InRange(i_maxTofUsec))
            {
                o_errSt = string.Format("Error 12121435, i_maxTofUsec [{0}] is out of range", i_maxTofUsec);
                return false;
            }

            // The start rounds down and the end rounds up so partly covered points are included,
            // then both widen by one: fractional indexes 10.4 and 20.2 give 10 and 21, then 9 and
            // 22.
            int minIndex = (int)Math.Truncate(m_tofAxisInfo.IndexDoubleFromTofUsec(i_minTofUsec));
            int maxIndex = (int)Math.Ceiling(m_tofAxisInfo.IndexDoubleFromTofUsec(i_maxTofUsec));

            minIndex--;
            maxIndex++;
            // Clamping keeps the widened range on the axis, e.g. 0.3 becomes 0, then -1, then 0
            // again.
            if (minIndex < 0) minIndex = 0;
            if (maxIndex >= m_tofAxisInfo.NumPoints) maxIndex = m_tofAxisInfo.NumPoints - 1;

            IndexRange indexRange = new IndexRange(minIndex, maxIndex);
            m_rangeList.Add(indexRange);
            return true;
        }

        //------------------------------------
        // マージする。
        //------------------------------------
        public List<IndexRange> GetMergeRanges()
        {
            int rangeNum = m_rangeList.Count;
            // No stored ranges yields null rather than an empty list.
            if (rangeNum <= 0) return null;

            List<IndexRange> resultRangeList = new List<IndexRange>(rangeNum);

            if (rangeNum <= 1)
            {
                resultRangeList.Add(m_rangeList[0]);
                return resultRangeList;
            }

            SollevelComparer comparer = new SollevelComparer();
            // Sorting reorders m_rangeList itself.
            m_rangeList.Sort(comparer);

            IndexRange wk = m_rangeList[0];
            for (int i = 1; i < rangeNum; i++)
            {
                IndexRange next = m_rangeList[i];

                // A new entry starts only when at least one index separates the ranges. Touching
                // ranges merge, e.g. 0–5, 6–9 and 12–15 give 0–9 and 12–15. A range that lies
                // inside the current one changes nothing.
                if ((wk.EndIndex + 1) < next.StartIndex)
                {
                    resultRangeList.Add(wk);
                    wk = next;
                }
                else if (wk.EndIndex < next.EndIndex)
                {
                    wk.EndIndex = next.EndIndex;
                }
            }
            // The range still being built is appended after the loop.
            resultRangeList.Add(wk);

            return resultRangeList;
        }

        //*************************************************************************
        // クラス：SollevelRangeの比較クラス
        //*************************************************************************
        private sealed class SollevelComparer : IComparer<IndexRange>
        {
            public int Compare(IndexRange i_x, IndexRange i_y)
            {
                // Ranges equal by IsEqualTo compare 0; others are ordered by their start.
                if (i_x.IsEqualTo(i_y)) return 0;
                else return i_x.StartIndex.CompareTo(i_y.StartIndex);
            }
        }
    }
}
