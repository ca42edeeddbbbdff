using System;

// 2019/10/18 #47337 対応 enum の値を独自計算から、[MessageID定義書_v00_00_02]の値に変更
namespace RalveBex
{
    public static class ErrorCodeDefinition
    {
        #region エラーコードを定義しています（LCMS004 [MessageID定義書_v00_00_02]）
        /// <summary>
        /// The high bits encode severity, matching the MSG_* masks below: for example 0x80048601
        /// carries MSG_ERROR (0x80040000) with the 0x8600 group, and 0x00448612 carries MSG_INFO |
        /// MSG_NORMAL (INFO_MSG_SET).
        /// </summary>
        public enum ErrorCode : uint
        {
            //--------------------
            // 成功
            //--------------------
            ///<summary>正常終了。<summary>
            SUCCEED = 0x00,

            //--------------------
            // ソフト
            //--------------------
            ///<summary><メッセージエラー<summary>
            E_MESSAGE = 0x80048601,
            ///<summary><パラメータサイズエラー<summary>
            E_PARAMSIZE = 0x80048602,
            ///<summary><パラメータ範囲エラー<summary>
            E_PARAM_OUTOFRANGE = 0x80048603,
            ///<summary><データサイズエラー<summary>
            E_DATASIZE = 0x80048604,
            ///<summary><ステータスエラー<summary>
            E_STATUS = 0x80048605,
            ///<summary><通信切断エラー<summary>
            E_DISCONNECT = 0x80048606,
            ///<summary><接続ユニット番号エラー<summary>
            E_UNITNO = 0x80048607,
            ///<summary><未定義エラー<summary>
            E_UNDEF = 0x80048608,
            ///<summary><コマンドエラー<summary>
            E_COMMAND = 0x80048609,
            ///<summary><ID対象機器エラー<summary>
            E_DEVID = 0x8004860A,

            ///<summary><リトライしても受信できなかった<summary>
            E_COMMAND_FAIL = 0x8004860B,

            //--------------------
            // UIとのインターフェイス
            //--------------------
            ///<summary><バックファン1回転異常<summary>
            INST_BACK_FAN1_ROTATION_ERROR = 0x8404860C,

            ///<summary><バックファン2回転異常<summary>
            INST_BACK_FAN2_ROTATION_ERROR = 0x8404860D,

            //--------------------
            // FW定義
            //--------------------
            ///<summary>RFical Fan1, 2回転異常, MessageID6018<summary>
            RF_COIL_FAN_ROTATION_ERROR = 0x0044860E,

            /// <summary>
            /// Values are taken from the message ID list as they stand, not computed, so the order
            /// of members is not sorted by value.
            /// </summary>
            INTERFACE_OPEN_ERROR = 0x80048611,
            PROBE_CONTROL_ERROR = 0x00448612,
            NEEDLE_CONTROL_ERROR = 0x00448613,

            // ＰＤ２４８
            ///<summary>脱溶媒用加熱ヒータ異常(MessageID6050 RDヒータ異常)<summary>
            HEATINGGAS_TEMP_HEATER_ERROR = 0x00448621,
            ///<summary>脱溶媒用ヒータ温度センサ短絡異常(MessageID6051 RDヒーター温度センサ短絡異常)<summary>
            HEATINGGAS_TEMP_TEMPSENSOR_SHORT_ERROR = 0x00448622,
            ///<summary>脱溶媒用ヒータ温度センサ断線異常(MessageID6052 RDヒーター温度センサ断線異常)<summary>
            HEATINGGAS_TEMP_TEMPSENSOR_DISCONNECTION_ERROR = 0x00448623,
            ///<summary><脱溶媒用ヒータ過昇温異常(MessageID6001 LCMS装置冷却水の供給不足)<summary>
            HEATINGGAS_TEMP_OVERHEAT_ERROR = 0x80048624,
            ///<summary>脱溶媒用ヒータ過昇温条件異常(MessageID6053 RD過昇温条件異常)<summary>
            HEATINGGAS_TEMP_OVERHEATING_CONDITION_ERROR = 0x00448625,
            ///<summary>脱溶媒用ヒータ過昇温保護回路異常(MessageID6054 RD過昇温保護回路異常)<summary>
            HEATINGGAS_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR = 0x00448626,
            ///<summary>脱溶媒ヒータ準備完了時間オーバー(MessageID6055 RD準備完了時間オーバー)<summary>
            HEATINGGAS_TEMP_HEATER_READY_TIMEOUT_ERROR = 0x00448616,

            ///<summary>DL熱用温度センサ短絡異常(MessageID6056  DL用温度センサ短絡異常)<summary>
            DL_TEMPSENSOR_SHORT_ERROR = 0x00448627,
            ///<summary>DL熱用温度センサ断線異常(MessageID6057  DL用温度センサ断線異常)<summary>
            DL_TEMPSENSOR_DISCONNECTION_ERROR = 0x00448628,
            ///<summary>DL過昇温異常(MessageID6004  CDL過昇温異常)<summary>
            DL_OVERHEAT_ERROR = 0x8004862A,
            ///<summary>DL熱異常(MessageID6005 DL熱異常)<summary>
            DL_HEATER_ERROR = 0x0044862B,
            ///<summary>DLヒータ準備完了時間オーバー(MessageID6059 CDL準備完了時間オーバー)<summary>
            DL_HEATER_READY_TIMEOUT_ERROR = 0x00448614,

            ///<summary>RF用温度センサ短絡異常(MessageID6060  RF用温度センサ短絡異常)<summary>
            RF_TEMPSENSOR_SHORT_ERROR = 0x0044862C,
            ///<summary>RF用温度センサ切断異常(MessageID6061  RF用温度センサ切断異常)<summary>
            RF_TEMPSENSOR_DISCONNECTION_ERROR = 0x0044862D,
            ///<summary>RF過昇温異常(MessageID6007  RF過昇温異常)<summary>
            RF_OVERHEAT_ERROR = 0x8004862E,
            ///<summary>RF熱異常(MessageID6008 RF熱異常)<summary>
            RF_HEATER_ERROR = 0x0044862F,
            ///<summary>RFヒータ準備完了時間オーバー(MessageID6062  RF準備完了時間オーバー)<summary>
            RF_HEATER_READY_TIMEOUT_ERROR = 0x00448615,

            ///<summary>GASCON基板過昇温異常(MessageID6000 LCMS用PC冷却用ファン異常)<summary>
            GASCON_BOARD_OVERHEAT_ERROR = 0x80048630,
            ///<summary>GASCON基板温度センサ断線異常(MessageID6063  Gasconセンサ１断線異常)<summary>
            GASCON_TEMPSENSOR_DISCONNECTION_ERROR = 0x00448631,
            ///<summary>GASCON基板温度センサ短絡異常(MessageID6064  Gasconセンサ１短絡異常)<summary>
            GASCON_TEMPSENSOR_SHORT_ERROR = 0x00448632,

            ///<summary>IF HV PROBE基板過昇温異常(MessageID6000 LCMS用PC冷却用ファン異常)<summary>
            IF_HV_PROBE_BOARD_OVERHEAT_ERROR = 0x80048633,
            ///<summary>IF HVプローブ基板温度センサ断線異常(MessageID6065  IFHVプローブセンサ１断線異常)<summary>
            IF_HV_PROVE_TEMPSENSOR_DISCONNECTION_ERROR = 0x00448634,
            ///<summary>IF HVプローブ基板温度センサ短絡異常(MessageID6066  IFHVプローブセンサ１短絡異常)<summary>
            IF_HV_PROVE_TEMPSENSOR_SHORT_ERROR = 0x00448635,

            ///<summary>IF HV NEEDLE基板過昇温異常(MessageID6000)<summary>
            IF_HV_NEEDLE_BOARD_OVERHEAT_ERROR = 0x80048636,
            ///<summary>IF HVニードル基板温度センサ断線異常(MessageID6067  IFHVネブライザーセンサ１断線異常)<summary>
            IF_HV_NEEDLE_TEMPSENSOR_DISCONNECTION_ERROR = 0x00448637,
            ///<summary>IF HVニードル基板温度センサ短絡異常(MessageID6068  IFHVネブライザーセンサ１短絡異常)<summary>
            IF_HV_NEEDLE_TEMPSENSOR_SHORT_ERROR = 0x00448638,

            ///<summary>QARF基板過昇温異常(MessageID6000)<summary>
            QARF_BOARD_OVERHEAT_ERROR = 0x80048639,

            ///<summary>QAMP基板温度センサ断線異常(MessageID6069 QAMPセンサ１断線異常)<summary>
            QAMP_BOARD_TEMPSENSOR_DISCONNECTION_ERROR = 0x0044863A,
            ///<summary>QAMP基板温度センサ短絡異常(MessageID6070 QAMPセンサ１短絡異常)<summary>
            QAMP_BOARD_TEMPSENSOR_SHORT_ERROR = 0x0044863B,

            ///<summary>QPRF基板過昇温異常(MessageID6000)<summary>
            QPRF_BOARD_OVERHEAT_ERROR = 0x8004863C,
            ///<summary>QPRF基板温度センサ断線異常(MessageID6071  QPRFセンサ１断線異常)<summary>
            QPRF_BOARD_TEMPSENSOR_DISCONNECTION_ERROR = 0x0044863D,
            ///<summary>QPRF基板温度センサ短絡異常(MessageID6072  QPRFセンサ１短絡異常)<summary>
            QPRF_BOARD_TEMPSENSOR_SHORT_ERROR = 0x0044863E,

            ///<summary>SIGHV基板過昇温異常(MessageID6000)<summary>
            SIG_HV_BOARD_OVERHEAT_ERROR = 0x8004863F,
            ///<summary>SIGHV基板温度センサ断線異常(MessageID6073  SigHVセンサ１断線異常)<summary>
            SIG_HV_BOARD_TEMPSENSOR_DISCONNECTION_ERROR = 0x00448640,
            ///<summary>SIGHV基板温度センサ短絡異常(MessageID6074  SigHVセンサ１短絡異常)<summary>
            SIG_HV_BOARD_TEMPSENSOR_SHORT_ERROR = 0x00448641,

            ///<summary>IG用基板過昇温異常(MessageID6000)<summary>
            IG_BOARD_OVERHEAT_ERROR = 0x80048642,
            ///<summary>IG用温度センサ断線異常(MessageID6075  IGセンサ１断線異常)<summary>
            IG_BOARD_TEMPSENSOR_DISCONNECTION_ERROR = 0x00448643,
            ///<summary>IG用温度センサ短絡異常(MessageID6076  IGセンサ１短絡異常)<summary>
            IG_BOARD_TEMPSENSOR_SHORT_ERROR = 0x00448644,
            ///<summary>ROOMTEMセンサ短絡異常(MessageID6007  RF過昇温異常)<summary>
            ROOMTEM_SENSOR_SHORT_ERROR = 0x00448645,
            ///<summary>ROOMTEMセンサ断線異常(MessageID6008 RF熱異常)<summary>
            ROOMTEMP_SENSOR_DISCONNECTION_ERROR = 0x00448646,

            ///<summary>リーク異常(MessageID5058 窒素リーク異常)<summary>
            LEAK_ERROR = 0x80048647,
            ///<summary>リークセンサ雰囲気温度側短絡異常(MessageID6077  リークセンサ１（左／雰囲気温度側）短絡異常)<summary>
            LEAK_SENSOR_ROOM_TEMP_SIDE_SHORT_ERROR = 0x00448648,
            ///<summary>リークセンサ雰囲気温度側断線異常(MessageID6078  リークセンサ１（左／雰囲気温度側）断線異常)<summary>
            LEAK_SENSOR_ROOM_TEMP_SIDE_DISCONNECTION_ERROR = 0x00448649,
            ///<summary>リークセンサ発熱部側短絡異常(MessageID6079  リークセンサ２（右／発熱部側）短絡異常)<summary>
            LEAK_SENSOR_HEAT_GENERATION_SIDE_SHORT_ERROR = 0x0044864A,
            ///<summary>リークセンサ発熱部側断線異常(MessageID6080  リークセンサ２（右／発熱部側）断線異常)<summary>
            LEAK_SENSOR_HEAT_GENERATION_SIDE_DISCONNECTION_ERROR = 0x0044864B,

            //--------------------IDX > 255--------------------

            //•Tuning Fails – excessive signal intensity at initial sensitivity（チューニング失敗- 初期化計測でピーク強度エラー）
            //•Tuning Fails – Sensitivity too low（チューニング失敗- 感度チェック計測でピーク強度エラー）
            //•Tuning Fails – resolution peak too low（チューニング失敗- 分解能計測でピーク強度エラー）
            //•Tuning Fails – impaired resolution（チューニング失敗- 分解能計測で分解能エラー）
            //•Tuning Fails – mass calibration output too low（チューニング失敗- 質量校正計測でピーク強度エラー）
            //•Tuning Fails – sweep calibration output too low（チューニング失敗- 校正試料計測でピーク強度エラー）
            //•Tuning Fails – Mass Cal Check Error（チューニング失敗- 質量校正計測でピーク強度エラー）
            //•Tuning Fails – calibration Spectra Retrieval Error（チューニング失敗- 校正試料計測でピーク強度エラー）
            ///<summary>init設定で0x01=>初期化チューニング, 0x02=>簡易チューニングを行う、JudgeType=初期化エラー<summary>
            TUNE_INIT_PEAK_ERR_AUTOTUNING_ERROR = 0x80048650,

            ///<summary>init設定で0x02=>簡易チューニングを行う
            ///<para>JudgeType=感度チェックエラー（Calibration Math Failed)<para>
            ///<para>JudgeType=検出器電圧（Detector Gain is outside limits)<para>
            ///<summary>
            TUNE_SENS_PEAK_ERR_AUTOTUNING_ERROR = 0x80048651,

            ///<summary>JudgeType=分解能エラー<summary>
            TUNE_RES_PEAK_ERR_AUTOTUNING_ERROR = 0x80048652,

            ///<summary>JudgeType=分解能エラー<summary>
            TUNE_RES_WIDTH_ERR_AUTOTUNING_ERROR = 0x80048653,

            ///<summary>JudgeType=質量校正計測時のピーク検出エラー<summary>
            TUNE_MZCAL_PEAK_ERR_AUTOTUNING_ERROR = 0x80048654,

            ///<summary>JudgeType=校正試料計測時のピーク検出エラー<summary>
            TUNE_SPCAL_PEAK_ERR_AUTOTUNING_ERROR = 0x80048655,

            ///<summary>JudgeType=質量精度エラー・外部校正<summary>
            TUNE_MZCAL_ERR_AUTOTUNING_ERROR = 0x80048656,

            ///<summary>JudgeType=校正試料のIniaction失敗<summary>
            TUNE_STDSMP_INJ_ERR_AUTOTUNING_ERROR = 0x80048657,

            ///<summary>GRPインスツルエラー<summary>
            SYSCHK_INST_ERROR = 0x80048658,

            // Auto Tuning との結果差し替え問題#47542 修正時、Autotuningのエラーコードをremoveした処理が入っているので、Enable
            //※RF & Detector Tuning Log Exchange (Converter追加した変更のAutoTuningターグ不要)のみに差し替える事
            ///<summary>AutoTuning Error（ひとまずこのマスターのコードを採用, #41863 で導入した方法はオペレーションを阻害する為、導入しない）<summary>
            AT_ERROR = 0x80048859,

            // 装置プロトコル
            ///<summary>窒素ガス圧力空異常, MessageID6081  窒素圧センサ圧力不十分(0.3MPa未満)異常<summary>
            NEB_GAS_EMPTY_ERROR = 0x00448617,
            ///<summary>窒素ガス圧制御異常, MessageID6082 窒素圧センサ異常<summary>
            NEB_GAS_PRESS_SENSOR_ERROR = 0x00448618,
            ///<summary>窒素ガス圧制御異常<summary>
            NEB_GAS_CTRL_ERROR = 0x00448619,

            ///<summary>脱溶媒用ガス圧力空異常, MessageID6083 窒素／加熱圧力センサ１圧力不十分(0.3MPa未満, 窒素側)異常<summary>
            DRY_GAS_EMPTY_ERROR = 0x0044861A,
            ///<summary>脱溶媒用ガス圧センサ異常, MessageID6084 窒素／加熱圧力センサ１異常(窒素側)<summary>
            DRY_GAS_PRESS_SENSOR_ERROR = 0x0044861B,
            ///<summary>脱溶媒用ガス圧制御異常<summary>
            DRY_GAS_CTRL_ERROR = 0x0044861C,

            ///<summary>加熱ガス圧力空異常, MessageID6087 窒素／加熱圧力センサ２圧力不十分(0.3MPa未満、加熱側)異常<summary>
            HEAT_GAS_EMPTY_ERROR = 0x0044861D,
            ///<summary>加熱ガス圧センサ異常<summary>
            HEAT_GAS_PRESS_SENSOR_ERROR = 0x0044861E,
            ///<summary>加熱ガス圧制御異常<summary>
            HEAT_GAS_CTRL_ERROR = 0x0044861F,

            //--------------------
            // LCIF FW
            //--------------------
            ///<summary>M76<summary>
            PC_CONNECTION_ERROR = 0x00448670,

            ///<summary>M80 CPUタスク間通信異常，CPUタスク間通信異常<summary>
            CPU_CONNECTION_ERROR = 0x80048671,
            ///<summary>M81 CPU-CPLD間通信異常，CPU-CPLD間通信異常<summary>
            CPUPLD_CONNECTION_ERROR = 0x80048672,
            ///<summary>M82 CPU-GASCON受信異常，CPU-GASCON受信異常<summary>
            GASCON_BOARD_REC_ERROR = 0x80048673,
            ///<summary>M83 CPU-IF HV PROBE受信異常，CPU-IF HV PROBE受信異常<summary>
            IF_HV_PROBE_BOARD_REC_ERROR = 0x80048674,
            ///<summary>M85 CPU-QARF受信異常，CPU-QARF受信異常<summary>
            QARF_BOARD_REC_ERROR = 0x80048675,
            ///<summary>M86 CPU-QPRF受信異常，CPU-QPRF受信異常<summary>
            QPRF_BOARD_REC_ERROR = 0x80048676,
            ///<summary>M87 CPU-SIGHV受信異常，CPU-SIGHV受信異常<summary>
            SIG_HV_BOARD_REC_ERROR = 0x80048677,
            ///<summary>M88 CPU-IG受信異常，CPU-IG受信異常<summary>
            IG_BOARD_REC_ERROR = 0x80048678,
            ///<summary>M89 GASCON-CPU間通信異常，GASCON-CPU間通信異常<summary>
            GASCON_CPU_CONNECTION_ERROR = 0x80048679,
            ///<summary>M90 IF HV PROVE-CPU間通信異常，IF HV PROVE-CPU間通信異常<summary>
            IF_HV_PROVE_CPU_CONNECTION_ERROR = 0x8004867A,
            ///<summary>M91 IF HV NEEDLE-CPU間通信異常，IF HV NEEDLE-CPU間通信異常<summary>
            IF_HV_NEEDLE_CPU_CONNECTION_ERROR = 0x8004867B,
            ///<summary>M92 QAMP-CPU間通信異常，QAMP-CPU間通信異常<summary>
            QAMP_BOARD_CPU_CONNECTION_ERROR = 0x8004867C,
            ///<summary>M93 QPRF-CPU間通信異常，QPRF-CPU間通信異常<summary>
            QPRF_BOARD_CPU_CONNECTION_ERROR = 0x8004867D,
            ///<summary>M94 HV基板-PLD間タイムアウト，HV基板-PLD間タイムアウト<summary>
            HV_BOARD_PLD_TIMEOUT_ERROR = 0x8004867E,
            ///<summary>※LCMS_ERRORでなし,LCIFのWDT有効化時,LCIFマネージャ<summary>
            WDT_RESET_ERROR = 0x0044867F,
            ///<summary>M95 IFHVプローブ-PLD間通信異常，IFHVプローブ-PLD間通信異常<summary>
            IF_HV_PROVE_CPUPLD_CONNECTION_ERROR = 0x80048680,
            ///<summary>M96 IFHVネブ-PLD間通信異常，IFHVネブ-PLD間通信異常<summary>
            IF_HV_NEEDLE_CPUPLD_CONNECTION_ERROR = 0x80048681,
            ///<summary>M97 QAMP-PLD間通信異常，QAMP-PLD間通異常<summary>
            QAMP_BOARD_CPUPLD_CONNECTION_ERROR = 0x80048682,
            ///<summary>M98 QPRF-PLD間通信異常，QPRF-PLD間通信異常<summary>
            QPRF_BOARD_CPUPLD_CONNECTION_ERROR = 0x80048683,
            ///<summary>M99 SigHV-PLD間通信異常，SigHV-PLD間通信異常<summary>
            SIG_HV_BOARD_CPUPLD_CONNECTION_ERROR = 0x80048684,
            ///<summary>M100 SigHV-CPU間通信異常，SigHV-CPU間通信異常<summary>
            SIG_HV_BOARD_CPU_CONNECTION_ERROR = 0x80048685,
            ///<summary>M101 IG-CPU間通信異常，IG-CPU間通信異常<summary>
            IG_BOARD_CPU_CONNECTION_ERROR = 0x80048686,
            ///<summary>M102 IFHVプローブ-PLD間通信異常，IFHVプローブ-PLD間通信異常<summary>
            IF_HV_PROVE_PLD_CONNECTION_ERROR = 0x80048687,
            ///<summary>M103 IFHVネブ-PLD間通信異常，IFHVネブ-PLD間通信異常<summary>
            IF_HV_NEEDLE_PLD_CONNECTION_ERROR = 0x80048688,
            ///<summary>M104 QAMP-PLD間通信異常，QAMP-PLD間通信異常<summary>
            QAMP_BOARD_PLD_CONNECTION_ERROR = 0x80048689,
            ///<summary>M105 QPRF-PLD間通信異常，QPRF-PLD間通信異常<summary>
            QPRF_BOARD_PLD_CONNECTION_ERROR = 0x8004868A,
            ///<summary>M106 SigHV-PLD間通信異常，SigHV-PLD間通信異常<summary>
            SIG_HV_BOARD_PLD_CONNECTION_ERROR = 0x8004868B,
            ///<summary>検出器制御異常, MessageID6028 QPrim DAC コントロールエラー<summary>
            DETECTOR_CONTROL_ERROR = 0x00448691,
            ///<summary>イオン検出飽和異常, MessageID6029 OPAMP 飽和検出エラー<summary>
            SATURATION_SIGNAL_ERROR = 0x00448692,
            ///<summary>コンバージョンダイノード制御異常, MessageID6030 QCD Out コントロールエラー<summary>
            CONVERSIONDYNODE_CONTROL_ERROR = 0x00448693,
            ///<summary>FCV_ERROR入力異常, MessageID6031 FCV-ERROR 入力エラー<summary>
            FCV_ERROR_INPUT_ERROR = 0x00448694,
            ///<summary>ERROR入力異常, MessageID6032 ERROR 入力エラー<summary>
            ERROR_INPUT_ERROR = 0x00448695,
            ///<summary>Acquisition Stop通信タイムアウト, MessageID6033 分析終止命令の通信タイムオーバーエラー<summary>
            ACQ_STOP_TIMEOUT_ERROR = 0x00448696,
            ///<summary>QARRAY制御異常, MessageID6034 QArray コントロールエラー<summary>
            QARRAY_CONTROL_ERROR = 0x00448697,
            ///<summary>マルチポール制御異常, MessageID6035 マルチポール コントロールエラー<summary>
            MULTIPOLE_CONTROL_ERROR = 0x00448698,
            ///<summary>QPRF制御異常, MessageID6036  QPrim コントロールエラー<summary>
            QPRF_CONTROL_ERROR = 0x0044869A,
            ///<summary>ACQ解析データ無し, MessageID6010  解析データ無し<summary>
            ACQDATA_MISSING_ERROR = 0x800486B0,
            ///<summary>チューニングファイルが見つからない，チューニングファイルが見つからない<summary>
            TUNING_FILE_NOT_EXIST_ERROR = 0x800486B1,
            ///<summary>＊＊異常原因不明を報告<summary>
            INTERFACE_UNKNOWN_ERROR = 0x800486B3,
            ///<summary>検量線試料未実行異常<summary>
            STANDARD_SAMPLE_INJECTION_UNEXECUTE_STATUS_ERROR = 0x800486B6,

            ///<summary>USB通信エラー , MessageID6119 , Interface.retryError<summary>
            PROT_TIMEOUT_ERROR = 0x800486B2,
            ///<summary>解析終了時の冷却中の中断エラー, MessageID6086<summary>
            PROT_NOTENOUCH_SPEED_ERROR = 0x800486BA,
            ///<summary><xxx<summary>
            PROT_NO_TARGET_ERROR = 0x800486B4,
            ///<summary>通信リトライオーバ, MessageID6119 , retryError<summary>
            PROT_RETRY_EXCEEDED_ERROR = 0x800486BC,
            ///<summary><xxx, MessageID6086<summary>
            PROT_BUSY_ERROR = 0x800486BB,
            ///<summary><FW側で未定義なエラー<summary>
            PROT_UNEXPECTED_ERROR = 0x800486C0,
            ///<summary>LCIF通信失敗<summary>
            COMMUNICATION_ERROR = 0x800486C2,

            // -------- PCPプロトコルISG詳細エラー -------
            ///<summary><xxx 粗引き磁気ポンプ異常, MessageID6039  粗引き磁気ポンプ異常<summary>
            VAC_TMP_ERROR = 0x004486D0,
            ///<summary><xxx 手動真空排気異常, MessageID6041  粗引き弁　大気側　２ 開／閉 異常<summary>
            MAN_TMP_ERROR = 0x800486D1,
            ///<summary>VAC_DL_BLOCKED_ERROR, MessageID6014 詰まり異常<summary>
            VAC_DL_BLOCKED_ERROR = 0x004486D2,
            ///<summary>VAC_IG_DET_OFF_ERROR, MessageID6016 イオンゲージ検出部圧力測定値異常<summary>
            VAC_IG_DET_OFF_ERROR = 0x004486D6,
            ///<summary>IG_CONNECTION_ERROR, MessageID6063  Gasconセンサ１断線異常<summary>
            IG_CONNECTION_ERROR = 0x004486D4,
            ///<summary>IG_CONTROL_ERROR, MessageID6063  Gasconセンサ１断線異常<summary>
            IG_CONTROL_ERROR = 0x004486D3,
            ///<summary>IG_PRESSURE_ERROR, MessageID6003 加熱ガス不足検知<summary>
            IG_PRESSURE_ERROR = 0x004486D5,
            ///<summary>真空度が思わしくないです, MessageID6120 <summary>
            VAC_PG_CONNECTION_ERROR = 0x8C0486D7,
            ///<summary>自動真空排気異常, MessageID6042  粗引き弁　バルブ　開／閉 異常<summary>
            AUTO_TMP_ERROR = 0x800486D8,
            ///<summary>TMPが設定時間内に立ち上がりません<summary>
            TURBO_MOLECULAR_PUMP_TIMEOVER_ERROR = 0x8C0486F1,
            ///<summary>油回転ポンプが設定時間内に立ち上がりません<summary>
            ROTARY_PUMP_OIL_TIMEOVER_ERROR = 0x8C0486F2,
            ///<summary>回転ポンプが設定時間内に立ち上がりません<summary>
            ROTARY_PUMP_TIMEOVER_ERROR = 0x8C0486F3,
            ///<summary>DETが設定時間内に立ち上がりません<summary>
            DETECTOR_TIMEOVER_ERROR = 0x8C0486FA,

            ///<summary>内部FWアップデート失敗<summary>
            FIRMWARE_UPDATE_ERROR = 0x800486FB,

            ///<summary>FW定義されていないエラーコード<summary>
            FIRMWARE_UNDIFINITION_ERROR = 0x800486D9,

            // -------- ドライバプロトコルエラー -------
            ///<summary>PROT ドライバエラー MessageID6092 , ProtocolError = Driver<summary>
            PROT_DRIVER_ERROR = 0x800407D1,
            ///<summary>PROT 無効なコマンド, MessageID6103 , Protocolerror = InvalidCommand<summary>
            PROT_INVALID_CMD_ERROR = 0x80040001,
            ///<summary>PROT 無効なパラメータ MessageID6104 , ProtocolError = InvalidParameter<summary>
            PROT_INVALID_PARAMETER_ERROR = 0x80070057,
            ///<summary>PROT  ドライバ内部のメモリ確保失敗, MessageID6105 , ProtocolError = NoMemory <summary>
            PROT_NO_MEMORY_ERROR = 0x8007000E,
            ///<summary>PROT 内部エラー, MessageID6106 , ProtocolError = Hard<summary>
            PROT_HARDWARE_ERROR = 0x80040039,

            //--------------------
            // LCMS_EEPROMアクセスエラー
            //--------------------
            EEPROM_LOAD_MAIN_ERROR = 0x800486A2,
            EEPROM_LOAD_GASCON_ERROR = 0x800486A3,
            EEPROM_LOAD_PROBE_ERROR = 0x800486A4,
            EEPROM_LOAD_NEEDLE_ERROR = 0x800486A5,
            EEPROM_LOAD_QARF_ERROR = 0x800486A6,
            EEPROM_LOAD_QPRF_ERROR = 0x800486A7,
            EEPROM_LOAD_SIGHV_ERROR = 0x800486A8,
            EEPROM_LOAD_IG_ERROR = 0x800486A9,
        }

        /// <summary>
        /// These masks are the building blocks of the ErrorCode values; for example WARNING_MSG_SET
        /// is 0x8C040000, the high part of the 0x8C04.... codes.
        /// </summary>
        private const UInt32 MSG_ERROR = 0x80040000;
        private const UInt32 MSG_WARNING = 0x04000000;
        private const UInt32 MSG_INFO = 0x00400000;

        private const UInt32 MSG_SMZSQCL_1 = 0x00008600;
        private const UInt32 MSG_SMZSQCL_2 = 0x00008700;
        private const UInt32 MSG_SMZSQCL_3 = 0x00008800;
        private const UInt32 MSG_NORMAL = 0x00040000;
        private const UInt32 MSG_LOGINOUT = 0x02000000;
        private const UInt32 RES_GUMCOMMON = 0x00010000;
        private const UInt32 SENDMAIL = 0x08000000;
        /// <summary>
        /// ERROR_MSG_SET is 0x88040000.
        /// </summary>
        private const UInt32 ERROR_MSG_SET = MSG_ERROR | SENDMAIL;
        private const UInt32 INFO_MSG_SET = MSG_INFO | MSG_NORMAL;
        private const UInt32 WARNING_MSG_SET = MSG_ERROR | MSG_WARNING | SENDMAIL;


        #endregion

        /// <summary>
        /// Only SUCCEED counts as success; every other value, including undefined ones, is a
        /// failure.
        /// </summary>
        public static bool IsSucceeded(this ErrorCode code)
        {
            if (code == ErrorCode.SUCCEED)
            {
                return true;
            }

            return false;
        }

        public static bool IsFailed(this ErrorCode code)
        {
            return !code.IsSucceeded();
        }

        public static ErrorCode GetErrorCode(UInt32 swErrorCode)
        {
            // Any UInt32 is accepted; a value with no matching member still becomes an ErrorCode
            // and counts as failed.
            return (ErrorCode)ErrorCode.ToObject(typeof(ErrorCode), swErrorCode);
        }

    }
}
