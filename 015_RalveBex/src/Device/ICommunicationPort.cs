namespace RalveBex.Device
{
    /// <summary>
    /// 通信ポート情報にアクセスするためのインターフェース
    /// </summary>
    public interface ICommunicationPort : ICommunication
    {
        /// <summary>
        /// 詳細情報をバイト配列で取得する。
        /// </summary>
        /// <returns>詳細条件。</returns>
        byte[] GetPortInformationDetailByteArray();

        /// <summary>
        /// ポート情報便利メソッド
        /// </summary>
        /// <returns>ポートインフォメーション</returns>
        PortInformationDetail GetPortInformationDetail();

        /// <summary>
        /// IPアドレスを取得する
        /// </summary>
        /// <returns>IPアドレス</returns>
        string GetIPAddress();

        /// <summary>
        /// システム名を取得する
        /// </summary>
        /// <returns>システム名</returns>
        string GetSystemName();

        /// <summary>
        /// シリアルナンバーを取得する
        /// </summary>
        /// <returns>シリアルナンバー</returns>
        string GetSerialNo();

        /// <summary>
        /// ポート番号を取得する
        /// </summary>
        /// <returns>ポート番号</returns>
        uint GetPortNo();

        /// <summary>
        /// 接続しているポートの装置ステータスを取得する
        /// </summary>
        /// <returns>装置のステータス</returns>
        PortInstrumentStatus GetStatus();

        /// <summary>
        /// 接続しているポートの装置のログインステータスを取得する
        /// </summary>
        /// <returns>装置のログインステータス</returns>
        PortLoginStatus GetLoginStatus();
    }
}
