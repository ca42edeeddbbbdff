using RalveBex.Device;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalveBex
{
    /// <summary>
    /// 通信ポートのリストを取得する機能を提供するインターフェース。
    /// </summary>
    public interface ICommunicationPortList
    {
        /// <summary>
        /// 検索結果を取得する。
        /// </summary>
        IList<ICommunicationPort> ResultList { get; }

        /// <summary>
        /// 接続情報を取得する。
        /// </summary>
        /// <param name="timeout">探索時間</param>
        /// <returns>通信ポート</returns>
        Task<ICommunicationPort> GetConnectionInfoAsync(TimeSpan timeout);

        /// <summary>
        /// 検索を開始する。
        /// </summary>
        /// <returns>成功したかどうか</returns>
        Task<bool> RequestBroadcastAsync();

        /// <summary>
        /// 内部環境による装置の探索を開始する。
        /// </summary>
        /// <param name="timeout">探索時間</param>
        /// <returns>探索に成功したか</returns>
        bool StartInternalBroadcast(TimeSpan timeout);

        /// <summary>
        /// デモ装置のポート情報を通信ポートリストに追加する。
        /// </summary>
        void AddDemoConnectionList();
    }
}
