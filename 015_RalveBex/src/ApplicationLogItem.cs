namespace RalveBex
{
    /// <summary>
    /// アプリケーションログの 1 項目
    /// </summary>
    public class ApplicationLogItem
    {
        public uint ErrorCode { get; set; }

        public string Message { get; set; }

        public string SubMessage { get; set; }

        /// <summary>出力先 (未設定は null)</summary>
        public OutputStyle OutputStyle { get; set; }

        /// <summary>メッセージボックスの形 (未設定は null)</summary>
        public DisplayStyle DisplayStyle { get; set; }
    }
}
