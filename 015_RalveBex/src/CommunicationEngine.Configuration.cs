/*
 * Reads and writes instrument configuration and switches instrument power for the communication
 * engine, mostly by passing firmware calls through ProcessSWError. AutoConfig, ClosePort and
 * SetState take the shared _syncObject lock, so state checks and state changes do not interleave.
 * The engine state lives in the reactive _ceState. ClosePort tears down the subscriptions and
 * streams, closes the firmware port and ends in Undefined. StartUp powers the instrument on, polls
 * _ceState until a method can be downloaded, then downloads it. GetConfiguration and
 * SetConfigurationParameter refresh the _instConfig cache that GetCurrentConfiguration hands out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Linq;
using Reactive.Bindings;
using Calvetix.Converter.MassSpectrumConverters;

using RalveBex.Device;
using RalveBex.Debugger;

namespace RalveBex
{
	#region CommunicationEngineクラス
	/// <summary>
	/// 通信エンジンです。
	/// </summary>
	public partial class CommunicationEngine : IDisposable
	{
		#region public method
		/// <summary>
		/// Auto Configでの情報取得
		/// </summary>
		/// <param name="configInfo"></param>
		public void AutoConfig( ref ConfigInformation configInfo )
		{
			// Holding the lock keeps the state check and the three firmware reads from
			// interleaving with ClosePort or SetState on another thread.
			lock ( _syncObject )
			{
				// Undefined is the state ClosePort leaves behind, so AutoConfig needs an opened
				// engine.
				if ( CommunicationEngineState.Undefined == _ceState.Value )
				{
					throw new CommunicationEngineInvalidStateException( _ceState.Value, "Auto Config : InvalidCastException CE State" );
				}

				// 機器情報の取得
				var (err, instStatus) = ProcessSWError( _firmware.GetInstrumentStatus() );
				// A failure here throws before configInfo has been touched.
				if ( ErrorCodeDefinition.IsFailed( err ) )
				{
					throw new CommunicationEngineException( $"Failed to get instrument status." );
				}

				// メインインターフェース
				switch ( instStatus.Interface.MainInterfaceType )
				{
					// Only these four interface types are copied into configInfo. Any other value,
					// APCI and APPI included, is logged and raises ArgumentException.
					case InterfaceType.Unknown:
					case InterfaceType.ESI:
					case InterfaceType.UltrasonicInterface:
					case InterfaceType.MALDI:
						configInfo.MainInterfaceType = instStatus.Interface.MainInterfaceType;
						break;
					default:
						DebugLog.OutputError( "Invalid Interface Type" );
						throw new System.ArgumentException( "Invalid Interface Type" );
				}

				// 不揮発メモリの取得
				var (err_nvm, nonVolatileMemory) = GetNonVolatileMemory();
				if ( ErrorCodeDefinition.IsFailed( err_nvm ) )
				{
					throw new CommunicationEngineException( $"Failed to get non volatile memory." );
				}

				// configInfo is passed by ref, so this write is already visible to the caller even
				// if the safety-parameter read below then throws.
				configInfo.NonVolatileMemory = nonVolatileMemory;

				// 安全機能の取得
				var (err_sfp, safetyCheckParam) = GetSafetyCheckParameters();
				if ( ErrorCodeDefinition.IsFailed( err_sfp ) )
				{
					throw new CommunicationEngineException( $"Failed to get non volatile memory." );
				}

				// The safety parameters go into the shared reactive _safetyCheckParam rather than
				// into configInfo.
				_safetyCheckParam.Value = safetyCheckParam;

			}
		}
		/// <summary>
		/// Returns the firmware ClosePort result when the port was closed. It returns E_UNDEF when
		/// the state needed no close, and E_COMMAND_FAIL when anything inside the try threw, which
		/// includes the invalid-state ArgumentException. The early E_COMMAND_FAIL return skips the
		/// delay and the transition to Undefined.
		/// </summary>
		public ErrorCodeDefinition.ErrorCode ClosePort()
		{
			var err = ErrorCodeDefinition.ErrorCode.E_UNDEF;

			lock ( _syncObject )
			{
				try
				{
					switch ( _ceState.Value )
					{
						// Acquisition中の処理中断
						case CommunicationEngineState.DataAcquisition:
						case CommunicationEngineState.Waiting:
						case CommunicationEngineState.AcquisitionS1:
							// The abort result is logged through ProcessSWError but ignored, so
							// the close goes ahead even if the abort fails.
							ProcessSWError( AbortAcquisition( false ) );

							// Jumps into the Connected branch so that acquisition states share the
							// same teardown and port close.
							goto case CommunicationEngineState.Connected;

						case CommunicationEngineState.SystemCheckPeakMonitor:
						case CommunicationEngineState.SystemCheckCalibration:
							// Stops the peak monitor and the standard sample injection before the
							// common teardown. As with the abort, their results do not stop the
							// close.
							ProcessSWError( StopPeakMonitor() );
							ProcessSWError( StopStandardSampleInjection() );

							goto case CommunicationEngineState.Connected;

						case CommunicationEngineState.Connected:

							// The subscriptions and streams are disposed before the port is
							// closed, so nothing keeps reading from the firmware while it shuts.
							_disposablesForSubscriber.Dispose();
							this._instStatusStreamDisposable?.Dispose();
							this._streamsDisposable?.Dispose();
							this._peakMonitorDataStream?.Dispose();
							this._systemCheckEngine = null;

							err = ProcessSWError( _firmware.ClosePort() );

							// ACTION[クラス : Debug][Log出力] ポートを閉じた旨を標準出力
							DebugLog.OutputInfo( $" Port Closed." );

							// SetState sets IsInitialized back to true only when the state reaches
							// Standby.
							IsInitialized = false;

							break;

						// Each of these states throws. The catch below turns that into
						// E_COMMAND_FAIL, and the engine state is left as it was.
						case CommunicationEngineState.DataAcquisitionHold:
						case CommunicationEngineState.DataAcquisitionWait:
						case CommunicationEngineState.Undefined:
						case CommunicationEngineState.TransitionToConnected:
						case CommunicationEngineState.TransitionToDataAcquisition:
						case CommunicationEngineState.TransitionToStandby:
						case CommunicationEngineState.TransitionToSCInjection:
						case CommunicationEngineState.TransitionToSCPeakMonitor:
						case CommunicationEngineState.SCInjection:
						case CommunicationEngineState.NonCommunicationTest:
						case CommunicationEngineState.WarmUp:
						case CommunicationEngineState.WarmingUp:
						case CommunicationEngineState.WarmedUp:
						case CommunicationEngineState.Shutdown:
						case CommunicationEngineState.ShuttingDown:
						case CommunicationEngineState.ShutdownComplete:
						{
							// ACTION[クラス : Debug][Log出力] CE状態不正な場合の処理で異常終了したことを標準出力
							DebugLog.OutputError( $"Invalid CE State." );
							throw new System.ArgumentException( "Invalid CE State." );
						}
						// A state that is not listed and has no opened port falls through with err
						// still E_UNDEF, yet the method still moves to Undefined.
						default:
							// Any other state of an opened port (a started engine: Standby, Ready,
							// peak monitor, ...) is closed like Connected.
							if ( _ceState.Value.IsPortOpened() )
							{
								goto case CommunicationEngineState.Connected;
							}
							break;
					}
				}
				catch( Exception e )
				{
					// The exception is logged at debug level and not rethrown. The caller sees
					// only the error code.
					DebugLog.OutputDebug( e.Message );
					return ErrorCodeDefinition.ErrorCode.E_COMMAND_FAIL;
				}
			}

			// CommunicationEngineState.UnInitialize に遷移
			Task.Delay( CommunicationConstants.StatusUpdateInterval ).Wait();
			this.SetState( CommunicationEngineState.Undefined );

			return err;
		}
		/// <summary>
		/// Each failing step throws CommunicationEngineException: power on, the wait for a
		/// downloadable state, and the method download.
		/// </summary>
		public void StartUp( MethodStream methodStream )
		{
			var err = this.SwitchStartUpInstrument( PowerSwitchControl.PowerOnSystemOn );
			if ( ErrorCodeDefinition.IsFailed( err ) )
			{
				throw new CommunicationEngineException( $"Failed to start up the instrument." );
			}

			// After 7 minutes the token is cancelled, and the Wait below throws
			// OperationCanceledException.
			var cts = new CancellationTokenSource( TimeSpan.FromMinutes( 7 ) );

			Task task = Task.Factory.StartNew( () =>
			{
				// Polls the engine state every 100 ms until CanDownloadMethod reports true, for
				// example after status updates have moved the state on from power-on.
				while ( !this._ceState.Value.CanDownloadMethod() )
				{
					Task.Delay( 100 ).Wait();
				}
			}, cts.Token );

			try
			{
				task.Wait( cts.Token );
			}
			catch ( System.OperationCanceledException )
			{
				// The timeout is reported as a CommunicationEngineException instead of the
				// cancellation exception.
				throw new CommunicationEngineException( $"Timeout for enable to download." );
			}

			if ( !this.DownloadMethod( methodStream ) )
			{
				throw new CommunicationEngineException( $"Failed to download instrument parameters." );
			}
		}
		/// <summary>
		/// Powering off takes precedence. Otherwise the two flags are handled independently, each
		/// turning heaters and HV off.
		/// </summary>
		public void ShutDown( ShutdownInfo shutdownInfo )
		{
			if ( shutdownInfo.IsInstPowerOff )
			{
				var err = this.SwitchStartUpInstrument( PowerSwitchControl.PowerOffSystemOff );
				if ( ErrorCodeDefinition.IsFailed( err ) )
				{
					throw new CommunicationEngineException( $"Failed to shut down the instrument." );
				}
			}
			else
			{
				// SwitchMsActivate(false, true) turns heaters and HV off while leaving the gas
				// flowing. If both flags are set, the second call then also turns the gas off.
				if ( shutdownInfo.IsHeaterHvOffGasOn && !this.SwitchMsActivate( false, true ) )
				{
					throw new CommunicationEngineException( $"Failed to activate the instrument." );
				}

				if ( shutdownInfo.IsHeaterHvGasOff && !this.SwitchMsActivate( false, false ) )
				{
					throw new CommunicationEngineException( $"Failed to activate the instrument." );
				}
			}
		}
		#endregion

		#region ストリームを停止・破棄する
		/// <summary>
		/// ストリームを停止・破棄する
		/// </summary>
		private void DisposeStreams()
		{
			// Disposes the shared _streamsDisposable, unlike ClosePort, which guards it with a
			// null check.
			_streamsDisposable.Dispose();
		}
		/// <summary>
		/// モニターストリームを停止・破棄する
		/// </summary>
		private void DisposePeakMonitorDataStream()
		{
			// 機器プロパティのモニターが有効な場合
			if ( this._peakMonitorDataStreamDisposable != null )
			{
				// モニターストリームを破棄する
				this._peakMonitorDataStreamDisposable.Dispose();

				// モニターストリーム情報をクリアする
				this._peakMonitorDataStreamDisposable = null;
			}
		}
		#endregion

		#region private method
		/// <summary>
		/// エラーログから、Pumpの流量を停止する必要があるか判定
		/// </summary>
		/// <param name="firmwareError"></param>
		/// <returns>エラーログから、Pumpの流量を停止する必要があるかをtrue/falseで返却する</returns>
		private bool RequiresStopLCPump( InstrumentErrorInfoList firmwareError )
		{
			// Each entry's software error code is converted to a firmware error before matching.
			// An empty list returns false.
			foreach ( var instError in firmwareError.InstrumentErrorInfo )
			{
				var errCode = ErrorLogConverter.ConvertSWHRCodeToFWErrorCode( (ErrorCodeDefinition.ErrorCode)instError.SwErrorCode );

				switch ( errCode )
				{
					case InstrumentError.FirmwareError.CPU_CONNECTION_ERROR:
					case InstrumentError.FirmwareError.CPUPLD_CONNECTION_ERROR:
					case InstrumentError.FirmwareError.MAN_TMP_ERROR:
					case InstrumentError.FirmwareError.VAC_TMP_ERROR:
					case InstrumentError.FirmwareError.QPRF_CONTROL_ERROR:
					case InstrumentError.FirmwareError.QARRAY_CONTROL_ERROR:
					case InstrumentError.FirmwareError.MULTIPOLE_CONTROL_ERROR:
					case InstrumentError.FirmwareError.RF_OVERHEAT_ERROR:
					case InstrumentError.FirmwareError.RF_TEMPSENSOR_DISCONNECTION_ERROR:
					case InstrumentError.FirmwareError.RF_TEMPSENSOR_SHORT_ERROR:
					case InstrumentError.FirmwareError.RF_HEATER_ERROR:
					case InstrumentError.FirmwareError.DL_OVERHEAT_ERROR:
					case InstrumentError.FirmwareError.DL_TEMPSENSOR_SHORT_ERROR:
					case InstrumentError.FirmwareError.DL_HEATER_ERROR:
					case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEAT_ERROR:
					case InstrumentError.FirmwareError.HEATINGGAS_TEMP_TEMPSENSOR_DISCONNECTION_ERROR:
					case InstrumentError.FirmwareError.HEATINGGAS_TEMP_TEMPSENSOR_SHORT_ERROR:
					case InstrumentError.FirmwareError.HEATINGGAS_TEMP_HEATER_ERROR:
					case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEATING_CONDITION_ERROR:
					case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR:
					case InstrumentError.FirmwareError.NEB_GAS_PRESS_SENSOR_ERROR:
					case InstrumentError.FirmwareError.NEB_GAS_CTRL_ERROR:
					case InstrumentError.FirmwareError.NEB_GAS_EMPTY_ERROR:
					case InstrumentError.FirmwareError.DRY_GAS_PRESS_SENSOR_ERROR:
					case InstrumentError.FirmwareError.DRY_GAS_CTRL_ERROR:
					case InstrumentError.FirmwareError.DRY_GAS_EMPTY_ERROR:
					case InstrumentError.FirmwareError.HEAT_GAS_PRESS_SENSOR_ERROR:
					case InstrumentError.FirmwareError.HEAT_GAS_CTRL_ERROR:
					case InstrumentError.FirmwareError.HEAT_GAS_EMPTY_ERROR:
					case InstrumentError.FirmwareError.LEAK_ERROR:
					case InstrumentError.FirmwareError.INST_BACK_FAN1_ROTATION_ERROR:
					case InstrumentError.FirmwareError.INST_BACK_FAN2_ROTATION_ERROR:
					case InstrumentError.FirmwareError.RF_COIL_FAN_ROTATION_ERROR:
					case InstrumentError.FirmwareError.GASCON_BOARD_OVERHEAT_ERROR:
					case InstrumentError.FirmwareError.IF_HV_PROBE_BOARD_OVERHEAT_ERROR:
					case InstrumentError.FirmwareError.IF_HV_NEEDLE_BOARD_OVERHEAT_ERROR:
					case InstrumentError.FirmwareError.QARF_BOARD_OVERHEAT_ERROR:
					case InstrumentError.FirmwareError.QPRF_BOARD_OVERHEAT_ERROR:
					case InstrumentError.FirmwareError.SIG_HV_BOARD_OVERHEAT_ERROR:
					case InstrumentError.FirmwareError.IG_BOARD_OVERHEAT_ERROR:
						// Returns on the first matching entry, so later entries are not examined.
						return true;
				}
			}
			return false;
		}

		#endregion

		#region public method

		/// <summary>
		/// Stamps the time from the device clock and splits Comment1 into 16-character pieces
		/// stored in Comment1 to Comment3. It then publishes the item through _operationItem.
		/// </summary>
		public void AddOperationLog( OperationLogItem operationLogItem )
		{
			// 機器のリアルタイムクロックから時刻を取得する	
			operationLogItem.Time = DateTimeFWFactory.InitializeDataTimeFWWithCurrentTime();

			// Comment1 must not be null, because its Length is read below.
			var comment1 = operationLogItem.Comment1;

			var list = new List<string>();

			// 1つのProtoBufで扱える文字数は16文字が限度
			int itemcount = 16;
			// Number of 16-character chunks, rounded up. For example, 40 characters gives
			// ceil(2.5) = 3 chunks of 16, 16 and 8, and an empty comment gives 0 chunks.
			int num = (int)Math.Ceiling( (double)comment1.Length / itemcount );

			for ( int i = 0; i < num; i++ )
			{
				// Listに１文字ずつ突っ込む（16文字以内なら１文字で終わる）
				for ( int j = 0; j < itemcount; j++ )
				{
					// This bound stops the last, shorter chunk at the end of the string instead of
					// indexing past it.
					if ( ( ( itemcount * i ) + j ) < comment1.Length )
					{
						// The first character of chunk i creates list entry i, so the appends for
						// j > 0 find list[i] already present.
						if ( j == 0 )
						{
							// Listを作成
							string strcomment = comment1[itemcount * i].ToString();
							list.Add( strcomment );
						}
						else
						{
							// Listに追加
							list[i] = list[i] + comment1[( itemcount * i ) + j].ToString();
						}
					}
				}
			}

			// With 50 characters, list holds 4 chunks, and the 4th (2 characters) is dropped by
			// the default case.
			for ( int i = 0; i < list.Count; i++ )
			{
				// あふれた分はカウントしない
				switch ( i )
				{
					case 0:
						// Comment1 is overwritten with its own first 16 characters. Comment2 and
						// Comment3 are assigned only when those chunks exist, so otherwise they
						// keep whatever the caller set.
						operationLogItem.Comment1 = list[0];
						break;
					case 1:
						operationLogItem.Comment2 = list[1];
						break;
					case 2:
						operationLogItem.Comment3 = list[2];
						break;
					default: break;
				}
			}

			//OPERATION_LOG_MSG
			this._operationItem.OnNext( operationLogItem );
		}


		/// <summary>
		/// イオン化電圧テーブル情報を取得する。
		/// </summary>
		/// <param name="isPositive">ポジティブフラグ</param>
		/// <returns>
		/// 第1成分：処理結果
		/// 第2成分：イオン化電圧テーブル情報
		/// </returns>
		public (ErrorCodeDefinition.ErrorCode, VoltageTable) GetAcquisitionVoltageTable( bool isPositive )
		{
			// Like the wrappers below, this only routes the firmware result through ProcessSWError
			// and returns it unchanged in shape.
			return ProcessSWError( _firmware.GetAcquisitionVoltageTable( isPositive ) );
		}

		/// <summary>
		/// イオン化電圧テーブル情報を設定する。
		/// </summary>
		/// <param name="isPositive">ポジティブフラグ</param>
		/// <param name="table">ポジティブ・ネガティブの装置のイオン化電圧テーブル</param>
		/// <returns>処理結果</returns>
		public ErrorCodeDefinition.ErrorCode SetAcquisitionVoltageTable( bool isPositive, VoltageTable table )
		{
			return ProcessSWError( _firmware.SetAcquisitionVoltageTable( isPositive, table ) );
		}

		/// <summary>
		/// イオン化電圧テーブル情報を不揮発メモリに保存する。
		/// </summary>
		/// <returns>処理結果</returns>
		public ErrorCodeDefinition.ErrorCode SaveAcquisitionVoltageTableToMemory()
		{
			return ProcessSWError( _firmware.SaveAcquisitionVoltageTableToMemory() );
		}

		/// <summary>
		/// Sends gas commands (nebulizing, drying, heating), then heater commands, then probe HV by
		/// interface type, then RF and detector HV. The method returns false at the first failed
		/// command. When anything was being switched on and the method leaves before the final
		/// success, the finally block switches everything off.
		/// </summary>
		public bool SwitchMsActivate( bool isHeaterHVON, bool isGasON )
		{
			// mute is true when something is being turned on. It stays true on any early return or
			// exception, which triggers the shutdown in the finally block. An all-off request
			// never triggers it.
			var mute = isHeaterHVON || isGasON;
			var err = ErrorCodeDefinition.ErrorCode.E_UNDEF;

			try
			{
				//--------------------------------------------
				// オン／オフ両用処理（命令の内容が同じでも入れる）
				//--------------------------------------------
				// ヒータ電源（ON/OFF）
				Control heaterHV = isHeaterHVON ? Control.ON : Control.OFF;
				// ガス流量電源（ON/OFF）
				Control gasFlow = isGasON ? Control.ON : Control.OFF;

				// --------------------------------------------
				// DCガス制御指令
				// --------------------------------------------
				err = _firmware.SwitchNebulizingGasFlow( gasFlow );
				if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
				{
					return false;
				}

				err = _firmware.SwitchDryingGasFlow( gasFlow );
				if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
				{
					return false;
				}

				err = _firmware.SwitchHeatingGasFlow( gasFlow );
				if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
				{
					return false;
				}

				// --------------------------------------------
				// ヒータ電源制御指令
				// --------------------------------------------
				err = _firmware.SwitchHeatingGasHeaterPower( heaterHV );
				if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
				{
					return false;
				}

				err = _firmware.SwitchDLHeaterPower( heaterHV );
				if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
				{
					return false;
				}

				// ===============================================================
				// イオン化インタフェース判定
				// ===============================================================
				var currentInterface = this._instStatus.Value.Interface.MainInterfaceType;
				// The interface comes from the cached _instStatus, not from configuration, so it
				// reflects the last status received.
				switch ( currentInterface )
				{
					case InterfaceType.ESI:                 // ESI
					case InterfaceType.UltrasonicInterface: // u-ESI
					case InterfaceType.MALDI:               // MALDI

						// For these interfaces the probe HV follows the heater/HV flag. It is not
						// tied to the gas flag.
						err = _firmware.SwitchMainProbeHVPower( isHeaterHVON );
						if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
						{
							return false;
						}

						break;

					case InterfaceType.Unknown:         // ユニット機器
						
						break;

					case InterfaceType.APCI:                // APCI
						
						break;

					case InterfaceType.APPI:                // APPI

						// プローブ高圧コントロール指令はなし（APCI、APPIはプローブ高圧を使用しない）
						break;

					default:
						// An unrecognised interface fails a Trace assertion, after which execution
						// continues without a probe HV command.
						Trace.Assert( false, "無効なイオン化インターフェイスの値です。" );
						break;
				}

				// ===============================================================
				// 排気 → 加熱
				// ===============================================================
				if ( isHeaterHVON )
				{
					// 真空度Indが「Vacuum」の場合
					if ( this._instStatus.Value.Vacuum.Status == ControlStatus.Vacuum )
					{
						// --------------------------------------------
						// RF関連
						// --------------------------------------------

						// QarrayRF電源をオンにする
						err = _firmware.SwitchQarrayRadioFrequencyPower( true );
						// RF and detector HV are switched on only when the vacuum status reads
						// Vacuum. Otherwise they are left untouched, and the method still
						// succeeds.
						if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
						{
							return false;
						}

						// マルチポールRFをオンにする
						err = _firmware.SwitchMultipoleRadioFrequency( true );
						if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
						{
							return false;
						}

						// Q1RFをオンにする
						err = _firmware.SwitchQ1RadioFrequency( true );
						if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
						{
							return false;
						}

						// --------------------------------------------
						// 電源関連
						// --------------------------------------------

						// 検出器高圧電源をオンにする
						err = _firmware.SwitchDetectorHVPower( true );
						if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
						{
							return false;
						}
					}
				}
				// ===============================================================
				// 測定不可
				// ===============================================================
				else
				{
					// --------------------------------------------
					// RF関連
					// --------------------------------------------

					// QarrayRF電源をオフにする
					err = _firmware.SwitchQarrayRadioFrequencyPower( false );
					// Switching off does not depend on the vacuum status. RF and detector HV are
					// always commanded off in this branch.
					if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
					{
						return false;
					}

					// マルチポールRFをオフにする
					err = _firmware.SwitchMultipoleRadioFrequency( false );
					if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
					{
						return false;
					}

					// Q1RFをオフにする
					err = _firmware.SwitchQ1RadioFrequency( false );
					if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
					{
						return false;
					}

					// --------------------------------------------
					// 電源関連
					// --------------------------------------------

					// 検出器高圧電源をオフにする
					err = _firmware.SwitchDetectorHVPower( false );
					if ( ErrorCodeDefinition.IsFailed( ProcessSWError( err ) ) )
					{
						return false;
					}
				}

				// Clearing mute here is what prevents the finally block from undoing a successful
				// sequence.
				mute = false;
				return true;
			}
			finally
			{
				// try内でmute=falseにならなかった場合
				if ( mute )
				{
					// d runs one command and swallows any exception, so a failing off command does
					// not skip the rest. Return codes are ignored here.
					Action<Action> d = (x) =>
					{
						try { x(); }
						catch ( Exception ) { }
					};

					// DCガス制御指令
					d( () => _firmware.SwitchNebulizingGasFlow( Control.OFF ) );
					d( () => _firmware.SwitchDryingGasFlow( Control.OFF ) );
					d( () => _firmware.SwitchHeatingGasFlow( Control.OFF ) );

					// Heatingガスヒーター電源制御指令
					d( () => _firmware.SwitchHeatingGasHeaterPower( Control.OFF ) );

					// DL加熱電源制御指令
					d( () => _firmware.SwitchDLHeaterPower( Control.OFF ) );

					// イオン化電源制御指令
					d( () => _firmware.SwitchMainProbeHVPower( false ) );

					// QarrayRF電源制御指令
					d( () => _firmware.SwitchQarrayRadioFrequencyPower( false ) );

					// マルチポールRF制御指令
					d( () => _firmware.SwitchMultipoleRadioFrequency( false ) );

					// Q1RF制御指令
					d( () => _firmware.SwitchQ1RadioFrequency( false ) );

					// 検出器高圧制御指令
					d( () => _firmware.SwitchDetectorHVPower( false ) );
				}
			}
		}
		/// <summary>
		/// シリアル番号をファームウェアにセットする。
		/// </summary>
		/// <param name="serialNumber">シリアル番号</param>
		/// <returns>処理結果</returns>
		public ErrorCodeDefinition.ErrorCode SetSerialNumber( string serialNumber )
		{
			return ProcessSWError( _firmware.SetSerialNumber( serialNumber ) );
		}

		public ErrorCodeDefinition.ErrorCode SetPreamplifierOffset( uint offset )
		{
			return ProcessSWError( _firmware.SetPreamplifierOffset( offset ) );
		}

		public ErrorCodeDefinition.ErrorCode SavePreamplifierOffset()
		{
			return ProcessSWError( _firmware.SavePreamplifierOffset() );
		}

		public ErrorCodeDefinition.ErrorCode SetTuningParameter(TuningParameter_CoMS value)
		{
			return ProcessSWError( _firmware.SetTuningParameter( value ) );
		}

		public ErrorCodeDefinition.ErrorCode SetProtectionMode( bool isON )
		{
			// Read-modify-write: the whole configuration is fetched, one flag is changed, and the
			// whole configuration is sent back. A failed read returns before anything is written.
			var (retcode, retvalue) = this.GetConfiguration();
			if ( ErrorCodeDefinition.IsFailed( retcode ) )
			{
				return retcode;
			}

			retvalue.DetectorProtection.IsDetProtectEnabled = isON;

			return ProcessSWError( _firmware.SetConfiguration( retvalue ) );
		}

		public void SetLinkageNebulizingGasAndPump( bool isON )
		{
			// Stores the flag locally without any firmware call, as does
			// SetContinuationBatchWhenDetectedSaturation.
			this.StopsPumpWhenNebulizingGasOff = isON;
		}

		public void SetContinuationBatchWhenDetectedSaturation( bool isON )
		{
			this.ContinuesBatchProcessWhenDetectedSaturation = isON;
		}

		/// <summary>
		/// 通信機能情報を取得する。
		/// </summary>
		/// <returns>
		/// 第1成分：処理結果
		/// 第2成分：通信機能情報
		/// </returns>
		public (ErrorCodeDefinition.ErrorCode, EthernetParameter) GetCommunicationParameter()
		{
			return ProcessSWError( _firmware.GetCommunicationParameter() );
		}

		/// <summary>
		/// 通信機能情報をファームウェアにセットする。
		/// </summary>
		/// <param name="value">通信機能情報</param>
		/// <returns>通信機能情報に対する処理結果</returns>
		public ErrorCodeDefinition.ErrorCode SetCommunicationParameter( EthernetParameter value )
		{
			return ProcessSWError( _firmware.SetCommunicationParameter( value ) );
		}

		/// <summary>
		/// 機器の不揮発性情報を設定する。
		/// </summary>
		/// <param name="memory">設定する不揮発性情報</param>
		/// <returns>処理結果</returns>
		public ErrorCodeDefinition.ErrorCode SetNonVolatileMemory( NonVolatileMemory memory )
		{
			return ProcessSWError( _firmware.SetNonVolatileMemory( memory ) );
		}

		/// <summary>
		/// NV情報を取得する。
		/// </summary>
		/// <returns>
		/// 第1成分：処理結果
		/// 第2成分：不揮発性情報
		/// </returns>
		public (ErrorCodeDefinition.ErrorCode, NonVolatileMemory) GetNonVolatileMemory()
		{
			return ProcessSWError( _firmware.GetNonVolatileMemory() );
		}

		/// <summary>
		/// 安全機能情報を取得する。
		/// </summary>
		/// <returns>
		/// 第1成分：処理結果
		/// 第2成分：安全機能情報
		/// </returns>
		public (ErrorCodeDefinition.ErrorCode, SafetyCheckParameters) GetSafetyCheckParameters()
		{
			return ProcessSWError( _firmware.GetSafetyCheckParameters() );
		}

		/// <summary>
		/// 機器情報を取得する。
		/// </summary>
		/// <returns>処理結果と機器情報</returns>
		public (ErrorCodeDefinition.ErrorCode, DeviceInformation) GetDeviceInformationData()
		{
			return ProcessSWError( _firmware.GetDeviceInformation() );
		}

		/// <summary>
		/// 機器構成を取得する（Phase3.0）
		/// </summary>
		/// <returns>処理結果と機器構成情報</returns>
		public (ErrorCodeDefinition.ErrorCode, InstrumentConfiguration) GetConfiguration()
		{
			// The cache is refreshed only on success. After a failed read, _instConfig keeps the
			// previous value.
			var result = ProcessSWError( _firmware.GetConfiguration() );
			if ( ErrorCodeDefinition.IsSucceeded( result.Item1 ) )
			{
				// 取得した機器構成情報をインスタンス変数に保持する
				_instConfig = result.Item2;
			}

			return result;
		}

		/// <summary>
		/// 機器構成をセットする（Phase3.0）
		/// </summary>
		/// <returns>処理結果</returns>
		public ErrorCodeDefinition.ErrorCode SetConfiguration( InstrumentConfiguration instConfiguration)
		{
			return ProcessSWError( _firmware.SetConfiguration( instConfiguration ) );
		}

		public ErrorCodeDefinition.ErrorCode ResetConfiguration( InstrumentConfigID dataID )
		{
			return ProcessSWError( _firmware.ResetConfiguration( dataID ) );
		}

		public (ErrorCodeDefinition.ErrorCode, InstrumentConfiguration) GetInitializeConfigration()
		{
			return ProcessSWError( _firmware.GetInitializeConfigration() );
		}

		public ErrorCodeDefinition.ErrorCode SetInstallationDate()
		{
			return ProcessSWError( _firmware.SetInstallationDate() );
		}

		public ErrorCodeDefinition.ErrorCode SetSafetyCheckParameters( SafetyCheckParameters safetyCheckParameters )
		{
			return ProcessSWError( _firmware.SetSafetyCheckParameters( safetyCheckParameters ) );
		}

		public ErrorCodeDefinition.ErrorCode SetSafetyMessage( bool isON )
		{
			return ProcessSWError( _firmware.SetSafetyMessage( isON ) );
		}

		public ErrorCodeDefinition.ErrorCode SetSafetyCheckDate()
		{
			return ProcessSWError( _firmware.SetSafetyCheckDate() );
		}

		public ErrorCodeDefinition.ErrorCode SetRunningTime( RunningTime runningTime )
		{
			return ProcessSWError( _firmware.SetRunningTime( runningTime ) );
		}
		#endregion

		#region CE状態設定

		/// <summary>
		/// CE自身の状態を設定します。
		/// </summary>
		/// <param name="state"></param>
		private void SetState( CommunicationEngineState state )
		{
			// Standby sets IsInitialized even when the state is already Standby. The property is
			// assigned and traced only when the value actually changes.
			lock ( _syncObject )
			{
				if ( CommunicationEngineState.Standby == state )
				{
					IsInitialized = true;
				}

				if ( _ceState.Value != state )
				{
					this._ceState.Value = state;
					Trace.TraceInformation( "CE:" + state.ToString() );
				}
			}
		}

		#endregion

		#region private method

		/// <summary>
		/// リアルタイムクロックを設定する
		/// </summary>
		private ErrorCodeDefinition.ErrorCode SetRealTimeClock()
		{
			// The instrument clock is set to the current UTC time, not local time.
			return ProcessSWError( this._firmware.SetRealTimeClock( System.DateTime.UtcNow ) );
		}
		#endregion

		#region ファームウェア復元データ設定
		/// <summary>
		/// Auto Config で取得した情報をセット
		/// </summary>
		/// <param name="configInfo"></param>
		private ErrorCodeDefinition.ErrorCode SetConfigurationParameter( ConfigInformation configInfo )
		{
			// Read-modify-write of the configuration using values from configInfo. Any other
			// fields keep what the firmware returned.
			var (retcode, retvalue) = this.GetConfiguration();
			if ( ErrorCodeDefinition.IsFailed( retcode ) )
			{
				return retcode;
			}

			retvalue.LCMSInterface.ValveType = configInfo.Valve;								// ValveType
			retvalue.Acquisition.IsAnalogOutUse = configInfo.AnalogOutput;						// AnalogOutput
			// InputTerminal
			var inTerm_lst = new FWInputTerminal[] { configInfo.InputTerminal1, configInfo.InputTerminal2, configInfo.InputTerminal3, configInfo.InputTerminal4, configInfo.InputTerminal5, configInfo.InputTerminal6 };
			for ( var i = 0; i < inTerm_lst.Length; i++ )
			{
				// The terminal lists are assigned by index, so they must already hold at least six
				// input and two output entries.
				retvalue.ContactIO.PortInFunctionList[i] = inTerm_lst[i];
			}
			// OutputTerminal
			var outTerm_lst = new OutputTerminal[] { configInfo.OutputTerminal1, configInfo.OutputTerminal2 };
			for ( var i = 0; i < outTerm_lst.Length; i++ )
			{
				retvalue.ContactIO.PortOutFunctionList[i] = outTerm_lst[i];
			}
			retvalue.Boot.IsAutoRecovery = configInfo.IsAutoRecovery;							// IsAutoRecovery
			retvalue.LCMSInterface.GasFlowMaxLMin = configInfo.TotalGasFlowMaxLmin;				// TotalGasFlowMaxLmin

			var result = this.SetConfiguration( retvalue );
			// The cache is updated only when the result equals SUCCEED exactly.
			switch ( result )
			{
				case ErrorCodeDefinition.ErrorCode.SUCCEED:
					// 取得した機器構成情報をインスタンス変数に保持する
					_instConfig = retvalue;
					break;
			}

			return result;
		}
		/// <summary>
		/// ファームウェア復元データを取得
		/// </summary>
		/// <param name="configInfo">Auto Configから取得した情報</param>
		/// <returns>復元データの取得に対する処理結果</returns>
		private ErrorCodeDefinition.ErrorCode GetConfigurationParameter( ref ConfigInformation configInfo )
		{
			// Inverse of SetConfigurationParameter. It also reads PolaritySwitchTimeMsec, which
			// SetConfigurationParameter does not write back.
			var (retcode, retvalue) = this.GetConfiguration();
			if ( ErrorCodeDefinition.IsFailed( retcode ) )
			{
				return retcode;
			}

			configInfo.Valve = retvalue.LCMSInterface.ValveType;					// ValveType
			configInfo.AnalogOutput = retvalue.Acquisition.IsAnalogOutUse;			// AnalogOutput
			// InputTerminal 変数に受けつつNullCheck。無い場合はFWInputTerminal.NoFunctionを入れる
			var inList = retvalue.ContactIO.PortInFunctionList;
			// Missing list entries become NoFunction. For example, a list of 4 inputs leaves
			// InputTerminal5 and InputTerminal6 as NoFunction.
			configInfo.InputTerminal1 = inList.Count > 0 ? inList[0] : FWInputTerminal.NoFunction;
			configInfo.InputTerminal2 = inList.Count > 1 ? inList[1] : FWInputTerminal.NoFunction;
			configInfo.InputTerminal3 = inList.Count > 2 ? inList[2] : FWInputTerminal.NoFunction;
			configInfo.InputTerminal4 = inList.Count > 3 ? inList[3] : FWInputTerminal.NoFunction;
			configInfo.InputTerminal5 = inList.Count > 4 ? inList[4] : FWInputTerminal.NoFunction;
			configInfo.InputTerminal6 = inList.Count > 5 ? inList[5] : FWInputTerminal.NoFunction;
			// OutputTerminal 変数に受けつつNullCheck。無い場合はOutputTerminal.NoFunctionを入れる
			var outList = retvalue.ContactIO.PortOutFunctionList;
			configInfo.OutputTerminal1 = outList.Count > 0 ? outList[0] : OutputTerminal.NoFunction;
			configInfo.OutputTerminal2 = outList.Count > 1 ? outList[1] : OutputTerminal.NoFunction;
			configInfo.IsAutoRecovery = retvalue.Boot.IsAutoRecovery;				// IsAutoRecovery
			configInfo.TotalGasFlowMaxLmin = retvalue.LCMSInterface.GasFlowMaxLMin;	// TotalGasFlowMaxLmin
			configInfo.PolaritySwitchTimeMsec = retvalue.Acquisition.PolaritySwitchTimeMsec;

			return retcode;
		}

		#endregion


		/// <summary>
		/// 現在の機器設定値情報を取得する
		/// </summary>
		/// <returns>機器設定値情報</returns>
		public InstrumentConfiguration GetCurrentConfiguration()
		{
			// Returns the Clone of the cache filled by GetConfiguration or
			// SetConfigurationParameter, not the cached object itself.
			return this._instConfig.Clone();
		}
		/// <summary>
		/// ステータスログ取得
		/// </summary>
		public (ErrorCodeDefinition.ErrorCode, StatusLog) GetStatusLog()
		{
			// The explicit type argument selects the ProcessSWError overload that returns the
			// error code paired with the StatusLog.
			return this.ProcessSWError<StatusLog>( this._firmware.GetStatusLog() );
		}
	}
	#endregion
}
