/*
 * Flags choosing the buttons and icons a message box shows; each is an independent bool, so
 * several can be true.
 */
namespace RalveBex
{
    /// <summary>
    /// メッセージボックスのボタンとアイコン
    /// </summary>
    public class DisplayStyle
    {
        public bool MBOK { get; set; }

        public bool MBHELP { get; set; }

        public bool MBICONERROR { get; set; }

        public bool MBICONWARNING { get; set; }

        public bool MBICONINFORMATION { get; set; }
    }
}
