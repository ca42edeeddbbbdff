namespace RalveBex
{
    public partial class Method
    {
        /// <summary>
        /// メソッドのイベントの種類 (Method.Types.Event.EventType の値)
        /// </summary>
        public enum EventType : short
        {
            Acquisition = 1,
        }
    }
}
