namespace RalveBex.Device
{
    /// <summary>
    /// USB通信をおこなうことが出来るインターフェース
    /// </summary>
    public interface ICommunicationUSB : ICommunication
    {
        /// <summary>
        /// シリアルナンバーを取得する
        /// </summary>
        /// <returns>シリアルナンバー</returns>
        string GetSerialNo();
    }
}
