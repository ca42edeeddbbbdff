using System.Windows.Forms;

namespace RalveBex
{
    /// <summary>
    /// オートチューニングログ出力クラスのインターフェイス。
    /// </summary>
    public interface IAutoTuningLogger
    {
        /// <summary>
        /// コメントを出力する。
        /// </summary>
        /// <param name="comment">コメント</param>
        void WriteComment(string comment);
        /// <summary>
        /// エラーが発生した場合のコメントを出力する。
        /// </summary>
        /// <param name="comment">エラーに関するコメント</param>
        void WriteErrorComment(string comment);
        /// <summary>
        /// ログを保存し終了する。
        /// </summary>
        void Close();
        /// <summary>
        /// 記録先のログファイルのパスを取得する。
        /// </summary>
        /// <returns>記録先のログファイルのパス</returns>
        string GetFilePath();
    }
}
