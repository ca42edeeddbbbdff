namespace RalveBex
{
    /// <summary>
    /// オペレーションログ出力クラスのインターフェイスです
    /// </summary>
    public interface IOperationLog
    {
        /// <summary>
        /// オペレーションログを記録します。
        /// </summary>
        /// <param name="item">ログの記録データ。</param>
        void AddLogItem(OperationLogItem item);
    }
}
