namespace RalveBex
{
    /// <summary>
    /// アプリケーションログの出力先
    /// </summary>
    public class OutputStyle
    {
        /// <summary>メッセージボックス</summary>
        public bool IsOutputBox { get; set; }

        /// <summary>ログファイル</summary>
        public bool IsOutputLogfile { get; set; }

        /// <summary>ログウインドウ</summary>
        public bool IsOutputWindow { get; set; }
    }
}
