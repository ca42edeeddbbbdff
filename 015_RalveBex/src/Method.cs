using System.Linq;

namespace RalveBex
{
    /// <summary>
    /// 分析メソッド
    /// </summary>
    public partial class Method
    {
        /// <summary>
        /// 指定した種類 (Method.EventType) のイベントがあるか
        /// </summary>
        public bool IsExistEvent(short eventType)
        {
            return EventList.Any(x => x.EventType == eventType);
        }
    }
}
