namespace RalveBex.Device
{
    /// <summary>
    /// 駆動機能を提供するインターフェースです。
    /// </summary>
    public interface ICommunication
    {
        /// <summary>
        /// 駆動方式を取得します。
        /// </summary>
        ConnectionMode ConnectionMode { get; }
        /// <summary>
        /// オープンを行います。
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode Open();
        /// <summary>
        /// クローズを行います。
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode Close();
        /// <summary>
        /// データ送信を行います。
        /// </summary>
        /// <param name="data">送信データ</param>
        /// <param name="length">送信バイト数</param>
        /// <param name="written">書き込みバイト数</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode Write(byte[] data, uint length, out uint written);
        /// <summary>
        /// データ受信を行います。
        /// </summary>
        /// <param name="data">受信データ</param>
        /// <param name="actual">読み取りバイト数</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode Read(ref byte[] data, out uint actual);
    }

    /// <summary>
    /// 通信の駆動方式です。
    /// </summary>
    public enum ConnectionMode
    {
        /// <summary>駆動方式なし</summary>
        None = 0,
        /// <summary>イーサネット</summary>
        Ethernet = 1,
        /// <summary>USB</summary>
        USB,
    }
}
