/*
 * A mutable, inclusive start/end index pair that starts at -1/-1, with copy and value-equality
 * helpers.
 */
namespace SOLLEVEL.File
{
  public class IndexRange
  {
    private int m_startIndex = -1; // 範囲外
    private int m_endIndex = -1; // 範囲外

    public int StartIndex
    {
      get { return m_startIndex; }
      set { m_startIndex = value; }
    }

    public int EndIndex
    {
      get { return m_endIndex; }
      set { m_endIndex = value; }
    }

    public int NumPoints
    {
      // An inclusive count: 10..14 gives 5. The default -1..-1 gives 1, so this property does not
      // reveal an unset range.
      get { return m_endIndex - m_startIndex + 1; }
    }

    public IndexRange()
    {
    }

    public IndexRange(int i_startIndex, int i_endIndex)
    {
      m_startIndex = i_startIndex;
      m_endIndex = i_endIndex;
    }

    public void CopyFrom(IndexRange i_src)
    {
      if (this == i_src)
      {
        return;
      }

      m_startIndex = i_src.m_startIndex;
      m_endIndex = i_src.m_endIndex;
    }

    public bool IsEqualTo(IndexRange i_range)
    {
      // Compares values only, so separate instances with the same bounds are equal; a null
      // argument throws.
      if (m_startIndex == i_range.m_startIndex &&
          m_endIndex == i_range.m_endIndex)
      {
        return true; // 同じアドレス or 等しい
      }

      return false;
    }
  }
}
