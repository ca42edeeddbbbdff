using System;
using System.Collections.Generic;

namespace RalveBex.Device
{
    /// <summary>
    /// ファームウェアを制御するインターフェース
    /// </summary>
    public interface IFirmware : IDisposable
    {
        /// <summary>
        /// ポートオープンをおこない装置との通信経路を開通させる
        /// </summary>
        /// <param name="com">通信経路</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode OpenPort(ICommunication com);

        /// <summary>
        /// ポートクローズをおこない装置との通信を終了する
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode ClosePort();
        /// <summary>
        ///  通信パラメータ設定
        /// <para>ファームウェアが通信に使用している通信パラメータを設定</para>
        /// <para>設定したパラメータはNon LCMS - ROMデータ通信パラメータ設定(RESET)実行まで保持</para>
        /// <para>→パラメータ設定したのち、Non LCMS - ROMにへの書き込みをし、本体を再起動するのをこの関数は代替している。</para>
        /// <para>設定値は即座に反映される</para>
        /// </summary>
        /// <param name="communicationEthernetParameters">通信パラメータ</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetCommunicationParameter(EthernetParameter communicationEthernetParameters);
        /// <summary>
        ///  通信パラメータ取得
        /// <para>ファームウェアが通信に使用している通信パラメータを取得</para>
        /// </summary>
        /// <returns>エラーコードと通信パラメーター</returns>
        (ErrorCodeDefinition.ErrorCode, EthernetParameter) GetCommunicationParameter();
        /// <summary>
        /// アクイジションボルテージテーブル設定
        /// <para>ファームウェアが持っている各質量のアクイジションボルテージテーブルに設定</para>
        /// <para>設定値は即座に反映される</para>
        /// </summary>
        /// <param name="isPositive">true:ポジティブのアクイジションボルテージ、false:ネガティブのアクイジションボルテージ</param>
        /// <param name="voltageTableSet">ボルテージテーブルパラメータ</param>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode SetAcquisitionVoltageTable(bool isPositive, VoltageTable voltageTableSet);
        /// <summary>
        /// アクイジションボルテージテーブル取得
        /// </summary>
        /// <param name="isPositive">true:ポジティブのアクイジションボルテージ、false:ネガティブのアクイジションボルテージ</param>
        /// <returns>エラーコードとボルテージテーブルパラメータ</returns>
        (ErrorCodeDefinition.ErrorCode, VoltageTable) GetAcquisitionVoltageTable(bool isPositive);
        /// <summary>
        /// アクイジションボルテージテーブル出力
        /// <para>ファームウェアが現在保持している各質量のアクイジションボルテージテーブルを出力</para>
        /// <para>装置のアナログ出力端子から各値を出力する。(ボルテージテーブルが「V」に変わり、稼働している場合、RunningTimeのみ加算)</para>
        /// <para>この関数を実行しても、値を直接保持して出力するだけで、
        /// 「アクイジションボルテージテーブル取得」では、直近の「アクイジションボルテージテーブル設定」または「アクイジションボルテージテーブルメモリからロード」
        /// で設定した値が取得される</para>
        /// </summary>
        /// <param name="isPositive">true:ポジティブのアクイジションボルテージ、false:ネガティブのアクイジションボルテージ</param>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode OutputAcquisitionVoltageTable(bool isPositive);
        /// <summary>
        /// アクイジションボルテージテーブルメモリからロード
        /// <para>ファームウェアが現在保持している各質量のアクイジションボルテージテーブルをNon LCMS - ROMから全て読み出し設定</para>
        /// <para>設定値は即座に反映される</para>
        /// </summary>
        /// <param name="isPositive">true:ポジティブのアクイジションボルテージ、false:ネガティブのアクイジションボルテージ</param>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode LoadAcquisitionVoltageTableFromMemory(bool isPositive);
        /// <summary>
        /// アクイジションボルテージテーブル初期化
        /// <para>値を初期化し、ボルテージのV設定と、アナログ出力。(RunningTime加算)</para>
        /// </summary>
        /// <param name="isPositive">true:ポジティブのアクイジションボルテージ、false:ネガティブのアクイジションボルテージ</param>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode InitializeAcquisitionVoltageTable(bool isPositive);
        /// <summary>
        /// アクイジションボルテージテーブルメモリセーブ
        /// <para>ファームウェアが現在保持している各アクイジションボルテージテーブルをNon LCMS - ROMに全て書き込み保存</para>
        /// </summary>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode SaveAcquisitionVoltageTableToMemory();
        /// <summary>
        /// アクイジションチューニングパラメータ設定
        /// <para>ファームウェアが現在保持しているアクイジションチューニングパラメータを設定</para>
        /// </summary>
        /// <param name="tuningParameter"></param>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode SetTuningParameter(TuningParameter_CoMS tuningParameter);
        /// <summary>
        /// 現在設定中のアクイジションチューニングパラメータを取得
        /// </summary>
        /// <returns>エラーコードと現在設定中のアクイジションチューニングパラメータ</returns>
        (ErrorCodeDefinition.ErrorCode, TuningParameter_CoMS) GetTuningParameter();
        /// <summary>
        /// アクイジションチューニングパラメータメモリからロード
        /// <para>ファームウェアが現在保持しているアクイジションチューニングパラメータをNon LCMS - ROMから読み出し設定</para>
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode LoadTuningParameterFromMemory();
        /// <summary>
        /// アクイジションチューニングパラメータ初期化
        /// <para>ファームウェアの現在保持しているアクイジションチューニングパラメータを初期化し、メモリにストア</para>
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode InitializeTuningParameter();
        /// <summary>
        /// アクイジションチューニングパラメータメモリセーブ
        /// <para>ファームウェアの現在保持しているアクイジションチューニングパラメータをNon LCMS - ROMに書き込みし保存</para>
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SaveTuningParameterToMemory();
        /// <summary>
        /// アクイジションパラメータ設定
        /// <para>ファームウェアが現在保持しアクイジションパラメータを設定</para>
        /// </summary>
        /// <param name="acquisitionParameter">アクイジションパラメータ</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetAcquisionParameters(AcquisitionParameter acquisitionParameter);
        /// <summary>
        /// ファームウェアが現在保持しているタイムプログラム設定
        /// </summary>
        /// <param name="timeProgram">タイムプログラム情報</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetTimeProgram(TimeProgram timeProgram);

        /// <summary>
        /// ファームウェアにピークモニタパラメータを設定する
        /// </summary>
        /// <param name="peakMonitorParameters">ピークモニタパラメータ</param>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode SetPeakMonitorParameters(PeakMonitorParametersEx peakMonitorParameters);

        /// <summary>
        /// ピークモニタイベントパラメータを1つ設定する
        /// </summary>
        /// <param name="eventNo">ピークモニタイベント番号 1～4</param>
        /// <param name="peakMonitorEvent">ピークモニタイベント パラメータ</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetPeakMonitorSingleEventParameter(int eventNo, PeakMonitorEvent peakMonitorEvent);

        /// <summary>
        /// マニュアルアクイジションメソッド設定
        /// </summary>
        /// <param name="measureParameter">マニュアルアクイジションパラメータ</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetManualAcquisitionMethod(MeasureParameter measureParameter);
        /// <summary>
        /// アクイジション開始
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode StartAcquisition();

        /// <summary>
        /// アクイジション停止
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode StopAcquisition();
        /// <summary>
        /// アクイジション関連パラメータ強制更新
        /// </summary>
        /// <param name="aquisionExtend">アクイジション関連パラメータ構造体</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode ExtendAcquisition(AcquisitionExtend aquisionExtend);
        /// <summary>
        /// アクイジションデータ取得試行
        /// </summary>
        /// <returns>エラーコードと、データ</returns>
        (ErrorCodeDefinition.ErrorCode, AcquisitionData) TryGetAcquisitionData();

        /// <summary>
        /// アクイジションステータス取得
        /// </summary>
        /// <returns>エラーコードと、データ</returns>
        (ErrorCodeDefinition.ErrorCode, IEnumerable<CoMSAcquisitionStatus>) GetAcquisitionStatus();

        /// <summary>
        /// ピークモニタデータ取得
        /// </summary>
        /// <param name="baseLevel">オフセット。
        /// <para>波形を描画するのに必要な生値。</para>
        /// <para>取得値の初期化のために用いる。</para></param>
        /// <param name="isDecchiage"></param>
        /// <returns>エラーコードと、データ</returns>
        (ErrorCodeDefinition.ErrorCode, PeakMonitorDataWrapper) GetPeakMonitorData(float baseLevel = 0f, bool isDecchiage = false);

        /// <summary>
        /// マニュアルアクイジションデータ取得
        /// </summary>
        /// <returns>エラーコードと、データ</returns>
        (ErrorCodeDefinition.ErrorCode, MeasureDataList) GetManualAcquisitionData();
        /// <summary>
        /// ベースレベルデータ取得コマンド実行
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode StartBaseLevel();
        /// <summary>
        /// ベースレベルデータ取得
        /// </summary>
        /// <returns>エラーコードと、データ</returns>
        (ErrorCodeDefinition.ErrorCode, BaseLevel) GetBaseLevelData();
        /// <summary>
        /// 面振り実行
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode StartStandardSampleInjection();
        /// <summary>
        /// 面振り停止
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode StopStandardSampleInjection();

        /// <summary>
        /// インスツルメンコンフィギュレーション設定
        /// </summary>
        /// <param name="instConfiguration">インスツルメンコンフィギュレーション</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetConfiguration(InstrumentConfiguration instConfiguration);
        /// <summary>
        /// 現在設定中のインスツルメンコンフィギュレーションを取得
        /// </summary>
        /// <returns>エラーコードと、現在設定中のインスツルメンコンフィギュレーション</returns>
        (ErrorCodeDefinition.ErrorCode, InstrumentConfiguration) GetConfiguration();
        /// <summary>
        /// インスツルメンコンフィギュレーションリセット
        /// </summary>
        /// <param name="dataID">対象のコンフィギュレーション</param>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode ResetConfiguration(InstrumentConfigID dataID);
        /// <summary>
        /// 現在設定中のインスツルメンコンフィギュレーションをインスツルメンコンフィギュレーションで初期化した場合の設定パラメータを取得
        /// </summary>
        /// <returns></returns>
        (ErrorCodeDefinition.ErrorCode, InstrumentConfiguration) GetInitializeConfigration();
        /// <summary>
        /// シリアル番号設定
        /// </summary>
        /// <param name="serialNumber">本体のシリアル番号</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetSerialNumber(string serialNumber);
        /// <summary>
        /// お客様が任意に設定出来る装置名を設置
        /// </summary>
        /// <param name="instrumentName">装置名</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetInstrumentName(string instrumentName);
        /// <summary>
        /// 本体の製造日を記録
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetManufacturingDate();
        /// <summary>
        /// 本体の種類を記録
        /// </summary>
        /// <param name="deviceType">本体の種類</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetInstrumentType(DeviceType deviceType);
        /// <summary>
        /// メンテナンスチェック判定設定
        /// </summary>
        /// <param name="safetyCheckParameters">安全性チェック判定構造体</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetSafetyCheckParameters(SafetyCheckParameters safetyCheckParameters);
        /// <summary>
        /// 設置日を記録
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetInstallationDate();

        /// <summary>
        /// 安全性チェック警告通知クリア
        /// </summary>
        /// <param name="isClear">通知クリア設定(true:クリアしない false:クリアする)</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode ClearSafetyCheckNotification(bool isClear);

        /// <summary>
        /// Land設定
        /// </summary>
        /// <param name="isOn">点灯(true:点灯,false:消灯)</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetSafetyMessage(bool isOn);
        /// <summary>
        /// ランニングタイム設定
        /// </summary>
        /// <param name="RunningTime">ランニングタイム</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetRunningTime(RunningTime RunningTime);
        /// <summary>
        /// 時刻設定
        /// </summary>
        /// <param name="DateFW">FWから取得した時刻データ</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetDateTime(DateFW DateFW);
        /// <summary>
        /// ピークモニタデータエリア消去
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode ClearPeakMonitorData();
        /// <summary>
        /// システム立ち上げ
        /// </summary>
        /// <param name="onUnit">起動指定</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetSystemOnUnitOnce(SystemOnUnit onUnit);
        /// <summary>
        /// インスツルメントのステータスを取得する
        /// </summary>
        /// <returns>エラーコードと、装置のステータス</returns>
        (ErrorCodeDefinition.ErrorCode, InstrumentStatus) GetInstrumentStatus();
        /// <summary>
        /// デバイスインフォメーションを取得
        /// </summary>
        /// <returns>エラーコードと、DeviceInformation</returns>
        (ErrorCodeDefinition.ErrorCode, DeviceInformation) GetDeviceInformation();
        /// <summary>
        /// インストーレーションインフォメーションを取得
        /// </summary>
        /// <returns>エラーコードと、InstrumentInformationCoMS</returns>
        (ErrorCodeDefinition.ErrorCode, InstrumentInformationCoMS) GetInstallationInformation();
        /// <summary>
        /// メンテナンスチェック基準値を取得
        /// </summary>
        /// <returns>エラーコードと、SafetyCheckParameters</returns>
        (ErrorCodeDefinition.ErrorCode, SafetyCheckParameters) GetSafetyCheckParameters();
        /// <summary>
        /// 安全性チェック警報 通知日設定
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetSafetyCheckDate();
        /// <summary>
        /// ステータスログクリア
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode ClearStatusLog();
        /// <summary>
        /// エラーログ取得
        /// </summary>
        /// <returns>エラーコードと、エラーログ情報構造体</returns>
        (ErrorCodeDefinition.ErrorCode, ErrorLog) GetErrorLog();
        /// <summary>
        /// エラーログクリア
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode ClearErrorLog();

        /// <summary>
        /// Non LCMS - ROM設定データ書き込み
        /// <para>Non LCMS - ROMに設定データを即時反映する。</para>
        /// <para>装置状態をファームウェアがチェックするため、設定で変更推奨しない条件(スタンバイ時のみ可能な操作等)でも
        /// エラーとなりますことに注意する</para>
        /// </summary>
        /// <param name="memory">Non LCMS - ROM設定データ</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetNonVolatileMemory(NonVolatileMemory memory);

        /// <summary>
        /// Non LCMS - ROM設定データ取得
        /// </summary>
        /// <returns>エラーコードと、Non LCMS - ROM設定データ</returns>
        (ErrorCodeDefinition.ErrorCode, NonVolatileMemory) GetNonVolatileMemory();

        /// <summary>
        /// Non LCMS - ROM設定データ更新
        /// <para>Non LCMS-ROM設定値更新</para>
        /// <para>設定のみで、Non LCMS - ROMへ反映しない(Non LCMS-ROM設定「書き出し(WRITE)」の初手で実行し、作業用のROMにコピーする)</para>
        /// <para>設定変更自体は、「Non LCMS-ROM設定データ書きり込み(WRITE)で反映」「Non LCMS-ROM設定値リセット(RESET)で反映」ができるが、電源起動では初期化されるか、0が入る。(デモモードの一時取り消しや、AOUT出力*出し)</para>
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode UpdateNonVolatileMemory();

        /// <summary>
        /// ファームウェアリセットの実行
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode ResetFirmware();

        /// <summary>
        ///  Flash-ROM更新(状態取得)
        /// </summary>
        /// <returns>エラーコードと、Flashの状態</returns>
        (ErrorCodeDefinition.ErrorCode, FlashROMStatus) UpdateFirmware_GetStatus();

        /// <summary>
        /// Flash-ROM更新対象機器処理
        /// </summary>
        /// <param name="unitNo">更新対象機器番号</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode UpdateFirmware_SetTarget(int unitNo);
        /// <summary>
        /// Flash-ROM更新(処理開始)
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode UpdateFirmware_StartUpdate();
        /// <summary>
        /// Flash-ROM更新(ROM読み取り)
        /// </summary>
        /// <param name="offset">オフセットアドレス</param>
        /// <param name="size">読み取りサイズ</param>
        /// <returns>エラーコードと、ROMデータ</returns>
        (ErrorCodeDefinition.ErrorCode, byte[]) UpdateFirmware_Read(int offset, int size);
        /// <summary>
        /// Flash-ROM更新(ROM消去)
        /// FWの値を消去して初期化する。
        /// </summary>
        /// <param name="offset">オフセットアドレス</param>
        /// <param name="size">消去サイズ</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode UpdateFirmware_Erase(int offset, int size);
        /// <summary>
        /// Flash-ROM更新(ROM書き込み)
        /// </summary>
        /// <param name="offset">オフセットアドレス</param>
        /// <param name="romData">書き込みデータ</param>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode UpdateFirmware_Write(int offset, byte[] romData);
        /// <summary>
        /// Flash-ROM更新(イメージ確認)
        /// </summary>
        /// <param name="offset">オフセットアドレス</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode UpdateFirmware_ComfirmImage(int offset);
        /// <summary>
        /// Flash-ROM更新(処理終了)
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode UpdateFirmware_FinishUpdate();
        /// <summary>
        /// FlashROM-イメージ情報読み込み
        /// </summary>
        /// <param name="address">指定サイズ</param>
        /// <param name="checkMode">指定対象</param>
        /// <returns>エラーコードと、FlashROMImageInfo</returns>
        (ErrorCodeDefinition.ErrorCode, FlashROMImageInfo) UpdateFirmware_RomImageInfo(uint address, uint checkMode);
        /// <summary>
        /// Qアレー前置型アンプオフセット設定
        /// </summary>
        /// <param name="offset">１往復のSweep時間(調整値 0～50 [us])</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetPreamplifierOffset(uint offset);
        /// <summary>
        /// Qアレー前置型アンプオフセット保存
        /// </summary>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SavePreamplifierOffset();
        /// <summary>
        /// RF メンテナンスの ON・OFF 切替
        /// </summary>
        /// <param name="isON">true:メンテナンスモードを ON/false:OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchRFMentenanceMode(bool isON);
        /// <summary>
        /// RFメンテナンスパラメータ保存
        /// </summary>
        ErrorCodeDefinition.ErrorCode SaveRFMaintenanceParameter();
        /// <summary>
        /// QID-Tune 加工結果
        ///  設定が「制御 OFF」の場合は１点出力(Const.Output)として SettingValue の QID-Tune 値に応じた RF 出力(V)
        ///  設定が「制御 ON」の場合は SettingValue に設定した QID-Tune 値で実際に RF 出力(V)を制御
        /// <para>※QA-Array Tune と連動しているため、どちらかを設定すればよい</para>
        /// <para>→QID-TuneをQA-Arrayの条件により自動設定するので連動して強制設定できない</para>
        /// </summary>
        /// <param name="isON">true:ON false:OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchQ1RadioFrequency(bool isON);
        /// <summary>
        /// 全高圧電源の ON・OFF 切り替え
        /// </summary>
        /// <param name="isOK">ON/OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchAllHVPower(bool isOK);
        /// <summary>
        /// 検出器への高圧電源の ON・OFF 切替
        /// </summary>
        /// <param name="isON">ON/OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchDetectorHVPower(bool isON);
        /// <summary>
        /// インターフェース部のプローブへの高圧電源の ON・OFF 切替え
        /// </summary>
        /// <param name="isON">ON/OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchMainProbeHVPower(bool isON);
        /// <summary>
        /// QA Array RF電源の ON・OFF 切替
        /// </summary>
        /// <param name="isON">ON/OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchQarrayRadioFrequencyPower(bool isON);
        /// <summary>
        /// CoMSマルチポール出力の ON・OFF 切替
        /// </summary>
        /// <param name="isON">ON/OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchMultipoleRadioFrequency(bool isON);
        /// <summary>
        /// QAarrayRF周波数設定
        /// <para>正弦波</para>
        /// <para>0.8～2.7MHz（2700kHz）の範囲で設定</para>
        /// </summary>
        /// <param name="frequency_MHz">周波数 MHz</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetQarrayRF_Frequency_MHz(float frequency_MHz);
        /// <summary>
        /// QAarrayRF出力設定
        /// </summary>
        /// <param name="setting_V">設定値[V](Vp-p)</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetQarrayRF_TuningV(float setting_V);
        /// <summary>
        /// Qアレー電圧設定
        /// </summary>
        /// <param name="qarrayBias_V">Qアレー電圧[ｖ]</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetQarrayBiasVoltage_V(float qarrayBias_V);
        /// <summary>
        /// Q1RF周波数設定
        /// <para>正弦波　0.8～2.7[MHz](2700[kHz]) の範囲で設定</para>
        /// </summary>
        /// <param name="frequency_MHz">周波数[MHz]</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetQ1RF_Frequency_MHz(float frequency_MHz);
        /// <summary>
        /// Q1RFチューニングデジタル値設定
        /// <para>正弦波　(D/A コンバータの値)</para>
        /// </summary>
        /// <param name="setting_Digit">Q1RFチューニングデジタル値</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetQ1RF_TuningDigit(uint setting_Digit);
        /// <summary>
        /// Q1レゾリューション電圧設定
        /// </summary>
        /// <param name="resolution">Q1レゾリューション電圧 0.0V～4.400V</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetQ1ResolutionVoltage_V(float resolution);
        /// <summary>
        /// Q1プレロッドバイアス設定
        /// </summary>
        /// <param name="preRodBias_V">Q1プレロッドバイアス</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetQ1PreRodBiasVoltage_V(float preRodBias_V);
        /// <summary>
        /// Ｑ１メインロッドバイアス設定
        /// </summary>
        /// <param name="mainRodBias_V">Q1メインロッドバイアス</param>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode SetQ1MainRodBiasVoltage_V(float mainRodBias_V);
        /// <summary>
        /// Q１可変抵抗調整値（GAIN）設定
        /// </summary>
        /// <param name="value">GAIN 0 ～ 100</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceGain(uint value);
        /// <summary>
        /// Q1可変抵抗調整値（MSaxis）設定
        /// </summary>
        ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceMSaxis(uint value);
        /// <summary>
        /// Q1可変抵抗調整値（Coarse）設定
        /// </summary>
        /// <param name="value">Coarse 0 ～ 100</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceGainCoarse(uint value);
        /// <summary>
        /// Q1可変抵抗調整値（Coarse MSaxis）設定
        /// </summary>
        ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceMSaxisCoarse(uint value);
        /// <summary>
        /// CoMSマルチポール RF周波数設定
        /// <para>正弦波　0.1～2.0[MHz](2000[kHz]) の範囲で設定</para>
        /// </summary>
        /// <param name="frequency_MHz">周波数[MHz]</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetMultipoleRF_Frequency_MHz(float frequency_MHz);
        /// <summary>
        /// CoMSマルチポール RF出力設定
        /// </summary>
        /// <param name="setting_V">設定値[V](Vp-p)</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetMultipoleRF_TuningV(float setting_V);
        /// <summary>
        /// マルチポール電圧設定
        /// </summary>
        /// <param name="multipoleBias_V">マルチポール電圧[V]</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetMultipoleBiasVoltage_V(float multipoleBias_V);
        /// <summary>
        /// 極性切り替え
        /// </summary>
        /// <param name="polarity">極性の設定</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchPolarity(Polarity polarity);
        /// <summary>
        /// 強制出力切り替え
        /// <para>ONにしたとき、データ送信タスク情報設定待ち以外の場合エラーで返す</para>
        /// </summary>
        /// <param name="isForceOutput">true:ON false:OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchForceOutput(bool isForceOutput);
        /// <summary>
        /// 変換電極電圧設定
        /// </summary>
        /// <param name="ConversionDynodeVoltage_kV">変換電極電圧 kV 変換電極電圧[kV](50～-20.0)</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetConversionDynodeVoltage_kV(float ConversionDynodeVoltage_kV);
        /// <summary>
        /// 検出器電圧設定
        /// </summary>
        /// <param name="DetectorVoltage_kV">検出器電圧 kV 変換電極電圧[kV](0～-6.0)</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetDetectorVoltage_kV(float DetectorVoltage_kV);
        /// <summary>
        /// インターフェースオプティックス電圧設定
        /// </summary>
        /// <param name="dlVoltage_kV">インターフェースオプティックス電圧(DL) 0.0～±5.0kV</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetDLVoltage_kV(float dlVoltage_kV);
        /// <summary>
        ///エンターレンズ電圧設定
        /// </summary>
        /// <param name="enterLensVoltage_V">エンターレンズ電圧 V	エンターレンズ電圧 50～-20.0V</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetEnterLensVoltage_V(float enterLensVoltage_V);
        /// <summary>
        /// プローブ電圧設定
        /// </summary>
        /// <param name="mainProveVoltage_kV">プローブ電圧  0.0～5.5kV</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetMainProveVoltage_kV(float mainProveVoltage_kV);
        /// <summary>
        /// プローブコロナ電流設定
        /// </summary>
        /// <param name="mainProveCurrent_mA">プローブ電流 0.0～5.0mA </param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetMainProveCurrent_mA(float mainProveCurrent_mA);

        /// <summary>
        /// プローブ極性固定設定
        /// </summary>
        /// <param name="polaritySetting">極性固定設定</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetPolarityProbeFixed(PolarityFixSetting polaritySetting);
        /// <summary>
        /// ニードル極性固定設定
        /// </summary>
        /// <param name="polaritySetting">極性固定設定</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetPolarityNeedleFixed(PolarityFixSetting polaritySetting);
        /// <summary>
        /// 変換電極極性固定設定
        /// </summary>
        /// <param name="polaritySetting">極性固定設定</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetPolarityConversionDynodeFixed(PolarityFixSetting polaritySetting);

        /// <summary>
        /// メッセージ抑制
        /// <para>Q-Array/Q1/MSヒーターのヒーター電源のON/OFF切替を行う。</para>
        /// <para>Q-Array/Q1/MSヒータのON OFF切替を行うと、RF側のメッセージが抑制される。</para>
        /// </summary>
        /// <param name="controlMode">制御方法</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchQ1RFCHeaterPower(Control controlMode);

        /// <summary>
        /// QアレーRFターゲット温度設定
        /// <para>Q-Array/Q1/MSヒーターのターゲット温度設定を行う。</para>
        /// </summary>
        /// <param name="temperature_C">ターゲット温度</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetRF_TargetTemperature_C(float temperature_C);
        /// <summary>
        /// Ｑ１ＲＦ定電圧設定
        /// <para>Q-Array/Q1/MSヒーターの定電圧出力設定を行う。</para>
        /// </summary>
        /// <param name="q1RFConstantOutput_Pct">定電圧</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetQ1RF_ConstantOutput_Pct(float q1RFConstantOutput_Pct);

        /// <summary>
        /// 予熱ガスヒーター電源の制御方法設定
        /// <para>ヒータ温度上昇時にFW内部で動作を切り替える。</para>
        /// </summary>
        /// <param name="controlMode">制御方法</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchHeatingGasHeaterPower(Control controlMode);

        /// <summary>
        /// 温度設定
        /// </summary>
        /// <param name="temperature_C">ターゲット温度</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetHeatingGasHeater_TargetTemperature_C(float temperature_C);

        /// <summary>
        /// 定電圧設定
        /// </summary>
        /// <param name="heatingGasHeaterConstantOutput_Pct">定電圧</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetHeatingGasHeater_ConstantOutput_Pct(float heatingGasHeaterConstantOutput_Pct);


        /// <summary>
        /// DL電源の制御方法
        /// </summary>
        /// <param name="controlMode">制御方法</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchDLHeaterPower(Control controlMode);

        /// <summary>
        ///ターゲット温度
        /// </summary>
        /// <param name="temperature_C">ターゲット温度</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetDL_TargetTemperature_C(float temperature_C);
        /// <summary>
        ///定電圧出力
        /// </summary>
        /// <param name="dlHeaterConstantOutput_Pct">定電圧出力</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetDLHeater_ConstantOutput_Pct(float dlHeaterConstantOutput_Pct);
        /// <summary>
        /// リアルタイムクロック
        /// </summary>
        /// <param name="utcNow">時刻データ. 当日日付から3年分。[aayymmddhhmmsswww]の形式</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetRealTimeClock(DateTime utcNow);
        /// <summary>
        ///  ネブライシングガス流量制御
        /// </summary>
        /// <param name="controlMode">制御方法</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchNebulizingGasFlow(Control controlMode);

        /// <summary>
        ///ターゲット流量
        /// </summary>
        /// <param name="flow_Lpmin">ターゲット流量[L/min]</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetNebulizingGas_TargetFlow_Lpmin(float flow_Lpmin);
        /// <summary>
        ///定電圧出力
        /// </summary>
        /// <param name="nebulizingGas_ConstantOutput_Pct">定電圧出力</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetNebulizingGas_ConstantOutput_Pct(float nebulizingGas_ConstantOutput_Pct);
        /// <summary>
        /// バイパス差圧制御
        /// </summary>
        /// <param name="pressure_kPa">差圧[kPa]</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetNebulizingGas_TargetPressure_kPa(float pressure_kPa);
        /// <summary>
        /// 経路切り替え
        /// </summary>
        /// <param name="direction">流量経路</param>
        /// <returns></returns>
        ErrorCodeDefinition.ErrorCode SwitchNebulizingGasLine(NebulizingGasFlowDirection direction);

        /// <summary>
        /// 予熱ガス流量制御
        /// </summary>
        /// <param name="controlMode">制御方法</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchHeatingGasFlow(Control controlMode);

        /// <summary>
        ///ターゲット流量
        /// </summary>
        /// <param name="flow_Lpmin">ターゲット流量[L/min]</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetHeatingGas_TargetFlow_Lpmin(float flow_Lpmin);
        /// <summary>
        ///定電圧出力
        /// </summary>
        /// <param name="heatingGas_ConstantOutput_Pct">定電圧出力</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetHeatingGas_ConstantOutput_Pct(float heatingGas_ConstantOutput_Pct);
        /// <summary>
        /// バイパス差圧制御
        /// </summary>
        /// <param name="pressure_kPa">差圧[kPa]</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetHeatingGas_TargetPressure_kPa(float pressure_kPa);

        /// <summary>
        ///  DryGas流量制御
        /// </summary>
        /// <param name="controlMode">制御方法</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchDryingGasFlow(Control controlMode);
        /// <summary>
        /// ターゲット流量
        /// </summary>
        /// <param name="flow_Lpmin">ターゲット流量 0.00～3.00 L/min</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetDryingGas_TargetFlow_Lpmin(float flow_Lpmin);

        /// <summary>
        /// 定電圧出力
        /// </summary>
        /// <param name="dryingGas_ConstantOutput_Pct">定電圧出力</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetDryGas_ConstantOutput_Pct(float dryingGas_ConstantOutput_Pct);
        /// <summary>
        /// バイパス差圧制御
        /// </summary>
        /// <param name="pressure_kPa">差圧[kPa]</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetDryGas_TargetPressure_kPa(float pressure_kPa);
        /// <summary>
        ///  バック窒素供給ロック制御
        /// </summary>
        /// <param name="direction">流量経路</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchDryGasLine(DryingGasFlowDirection direction);

        /// <summary>
        /// システム始動状態設定
        /// </summary>
        /// <param name="startupVacuumStatus">システム始動状態設定</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetVacuumStartUpOrShutDownCommandToInstrument(StartupVacuumStatus startupVacuumStatus);
        /// <summary>
        /// リークバルブ制御
        /// </summary>
        /// <param name="isClose">true:閉 false:開</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchLeakValve(bool isClose);
        /// <summary>
        /// RP電源制御
        /// </summary>
        /// <param name="isON">電源制御ON/OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchRotaryPumpPower(bool isON);
        /// <summary>
        /// TMP電源制御
        /// </summary>
        /// <param name="isON">電源制御ON/OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchTurboMolecularPumpPower(bool isON);
        /// <summary>
        /// IG電源制御
        /// </summary>
        /// <param name="isON">電源制御ON/OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchIonGaugePower(bool isON);
        /// <summary>
        /// 装置立ち上げ制御
        /// </summary>
        /// <param name="powerSwitchControl">電源制御 ON/OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchStartUpInstrument(PowerSwitchControl powerSwitchControl);
        /// <summary>
        /// ステータスログ取得
        /// </summary>
        /// <returns>成功、失敗、ステータスログ </returns>
        (ErrorCodeDefinition.ErrorCode, StatusLog) GetStatusLog();
        /// <summary>
        /// 本体システムON・OFF
        /// </summary>
        /// <param name="isOn">ON/OFF</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchInstrumentSystem(bool isOn);
        /// <summary>
        /// FCVポジション
        /// </summary>
        /// <param name="valvePosition">FCVポジション設定</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SwitchFCVPosition(uint valvePosition);
        /// <summary>
        /// アナログ出力1-4Vの出力設定
        /// </summary>
        /// <param name="analogOutput1Voltage">アナログ出力1設定値</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetAnalogOutput1Voltage_V(float analogOutput1Voltage);
        /// <summary>
        /// アナログ出力1-4Vの出力設定
        /// </summary>
        /// <param name="analogOutput2Voltage">アナログ出力2設定値</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetAnalogOutput2Voltage_V(float analogOutput2Voltage);
        /// <summary>
        /// アナログ出力1-4Vの出力設定
        /// </summary>
        /// <param name="analogOutput3Voltage">アナログ出力3設定値</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetAnalogOutput3Voltage_V(float analogOutput3Voltage);
        /// <summary>
        /// アナログ出力1-4Vの出力設定
        /// </summary>
        /// <param name="analogOutput4Voltage">アナログ出力4設定値</param>
        /// <returns>エラーコード</returns>
        ErrorCodeDefinition.ErrorCode SetAnalogOutput4Voltage_V(float analogOutput4Voltage);
        /// <summary>
        /// デモモードか否か取得
        /// </summary>
        /// <returns>true:デモモード false:通常モード</returns>
        bool IsDemo();

    }
}
