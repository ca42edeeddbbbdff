/*
 * Maps instrument system-status notifications onto the engine's own state machine and drives
 * peak-monitor acquisition against the firmware. OnInstrumentSystemStatusUpdated sends each status
 * to one handler, and that handler reads the current _ceState value and moves it on through
 * SetState, sending an abort for a running system check or auto-tuning first. The peak-monitor
 * methods pass firmware results through ProcessSWError and feed spectra into
 * _peakMonitorDataStream. SendStartPeakMonitor starts acquisition and keeps a polling subscription
 * in _peakMonitorDataStreamDisposable, which StopPeakMonitor disposes. Each method shown except
 * SetPeakMonitorDecchiageMode and Get2DArray works under the shared _syncObject lock.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Collections.Generic;
using Reactive.Bindings;
using Calvetix.Converter.MassSpectrumConverters;
using RalveBex.Debugger;
using RalveBex.Device;
using RalveBex.ErrorMessageResource;

namespace RalveBex
{
	public partial class CommunicationEngine : IDisposable
	{
		/// <summary>
		/// Dispatches one status value to its handler; the handlers lock _syncObject again, which
		/// works because C# locks are re-entrant on the same thread. A value outside the five
		/// handled members is logged and rejected with ArgumentException.
		/// </summary>
		void OnInstrumentSystemStatusUpdated(SystemStatusContent instSystemStatus)
		{
			lock (_syncObject)
			{
				switch (instSystemStatus)
				{
					case SystemStatusContent.Off:
                        OnInstSystemStatus_Off();
                        break;
					case SystemStatusContent.Stop:
                        OnInstSystemStatus_Stop();
                        break;
					case SystemStatusContent.StartUpShutdown:
                        OnInstSystemStatus_StartupShutdown();
                        break;
					case SystemStatusContent.NotReady:
                        OnInstSystemStatus_NotReady();
                        break;
					case SystemStatusContent.Ready:
                        OnInstSystemStatus_Ready();
                        break;
					default:
						DebugLog.OutputError("Invalid SystemStatus");
						throw new ArgumentException("Invalid SystemStatus");
				}
			}
		}

		/// <summary>
		/// For every connected state listed, the instrument reporting Off ends in Stopped. A
		/// firmware update in progress is treated as finished instead. States not listed, such as
		/// Stopped itself, fall to the default and are left unchanged.
		/// </summary>
		void OnInstSystemStatus_Off()
		{
			lock (_syncObject)
			{
				switch (_ceState.Value)
				{
					case CommunicationEngineState.NotConnected:
						throw new CommunicationEngineInvalidStateException(_ceState.Value, "Need NotConnected or PortOpened");
					case CommunicationEngineState.Opened:
					case CommunicationEngineState.OpenedOpenComponent:
					case CommunicationEngineState.Stop:
					case CommunicationEngineState.StartingUp:
					case CommunicationEngineState.RebootWaitingToShutdownCompleted:
					case CommunicationEngineState.NotReady:
					case CommunicationEngineState.Ready:
					case CommunicationEngineState.NotReadyStartingRotaryPump:
					case CommunicationEngineState.NotReadyStartingTurboPump:
					case CommunicationEngineState.NotReadyIroningSyringePump:
					case CommunicationEngineState.NotReadyHeatingHeaters:
					case CommunicationEngineState.AutoFilling:
					case CommunicationEngineState.AutoFillingInProgress:
					case CommunicationEngineState.AutoFillingCompleted:
					case CommunicationEngineState.PeakMonitorStandby:
					case CommunicationEngineState.PeakMonitorScanning:
					case CommunicationEngineState.ReadyIroningSyringePump:
					case CommunicationEngineState.ReadyHeatingHeaters:
					case CommunicationEngineState.RetryingOpenComponent:
						SetState(CommunicationEngineState.Stopped);
						break;

					case CommunicationEngineState.InterfaceFirmwareVersionUpdating:
						SetState(CommunicationEngineState.InterfaceFirmwareVersionUpdated);
						break;

					case CommunicationEngineState.InterfaceFirmwareVersionUpdated:
						break;

					// The running system check is told to abort before the engine leaves
					// SystemChecking, so the instrument is not left running it after the engine
					// has moved to Stopped.
					case CommunicationEngineState.SystemChecking:
						SendAbortSystemCheck();
						SetState(CommunicationEngineState.Stopped);
						break;

					case CommunicationEngineState.AutoTuning:
						SendAbortAutoTuning();
						SetState(CommunicationEngineState.Stopped);
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Moves nearly every connected state, including Stopped, to Stop. NotConnected and Opened
		/// throw. A running system check or auto-tuning is aborted first, and a firmware update in
		/// progress is marked as finished.
		/// </summary>
		void OnInstSystemStatus_Stop()
		{
			lock (_syncObject)
			{
				switch (_ceState.Value)
				{
					case CommunicationEngineState.NotConnected:
					case CommunicationEngineState.Opened:
						throw new CommunicationEngineInvalidStateException(_ceState.Value, "");

					case CommunicationEngineState.OpenedOpenComponent:
					case CommunicationEngineState.StartingUp:
					case CommunicationEngineState.RebootWaitingToShutdownCompleted:
					case CommunicationEngineState.NotReady:
					case CommunicationEngineState.Ready:
					case CommunicationEngineState.NotReadyStartingRotaryPump:
					case CommunicationEngineState.NotReadyStartingTurboPump:
					case CommunicationEngineState.NotReadyIroningSyringePump:
					case CommunicationEngineState.NotReadyHeatingHeaters:
					case CommunicationEngineState.AutoFilling:
					case CommunicationEngineState.AutoFillingInProgress:
					case CommunicationEngineState.AutoFillingCompleted:
					case CommunicationEngineState.PeakMonitorStandby:
					case CommunicationEngineState.PeakMonitorScanning:
					case CommunicationEngineState.ReadyIroningSyringePump:
					case CommunicationEngineState.ReadyHeatingHeaters:
					case CommunicationEngineState.Stopped:
					case CommunicationEngineState.RetryingOpenComponent:
						SetState(CommunicationEngineState.Stop);
						break;

					case CommunicationEngineState.InterfaceFirmwareVersionUpdating:
						SetState(CommunicationEngineState.InterfaceFirmwareVersionUpdated);
						// Returning here has the same effect as break, since nothing follows the
						// switch inside the lock.
						return;

					case CommunicationEngineState.Stop:
					case CommunicationEngineState.InterfaceFirmwareVersionUpdated:
						return;
					
					case CommunicationEngineState.SystemChecking:
						SendAbortSystemCheck();
						SetState(CommunicationEngineState.Stop);
						break;

					case CommunicationEngineState.AutoTuning:
						SendAbortAutoTuning();
						SetState(CommunicationEngineState.Stop);
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Chooses the next state from the boot status and the pump statuses in _instStatus.
		/// NotConnected, firmware updating, system checking and auto-tuning are rejected with an
		/// exception.
		/// </summary>
		void OnInstSystemStatus_StartupShutdown()
		{
			lock (_syncObject)
			{
				switch (_ceState.Value)
				{
					case CommunicationEngineState.NotConnected:
					case CommunicationEngineState.InterfaceFirmwareVersionUpdating:
					case CommunicationEngineState.SystemChecking:
					case CommunicationEngineState.AutoTuning:
						throw new CommunicationEngineInvalidStateException();

					// Stays in RebootWaitingToShutdownCompleted until the boot status reads Boot;
					// any other boot status leaves the state as it is.
					case CommunicationEngineState.RebootWaitingToShutdownCompleted:
						if (_instStatus.Value.Boot.BootStatus_ == ControlStatus.Boot)
						{
							SetState(CommunicationEngineState.StartingUp);
						}
						break;

					case CommunicationEngineState.StartingUp:
						if (_instStatus.Value.Boot.BootStatus_ == ControlStatus.Error)
						{
							SetState(CommunicationEngineState.RebootWaitingToShutdownCompleted);
						}
						break;

					case CommunicationEngineState.OpenedOpenComponent:
					case CommunicationEngineState.Stop:
					case CommunicationEngineState.NotReady:
					case CommunicationEngineState.Ready:
					case CommunicationEngineState.Stopped:
						// The checks below are tried in order and the first match wins. Example
						// from Ready: Boot On, rotary RPMDown, turbo Off gives
						// RetryingOpenComponent. Boot On, rotary RPMDown, turbo On gives
						// StartingUp. Boot Boot gives StartingUp, and Boot Error gives
						// RebootWaitingToShutdownCompleted. Boot On with rotary Off matches none
						// of them and gives NotReady.
						if (_instStatus.Value.Boot.BootStatus_ == ControlStatus.On)
						{
							if ( _instStatus.Value.Vacuum.RotaryPump.Status == ControlStatus.RPMDown
								|| _instStatus.Value.Vacuum.RotaryPump.Status == ControlStatus.On
								)
							{
								if (_instStatus.Value.Vacuum.TurboMolecularPump.Status == ControlStatus.Off)
								{
									SetState(CommunicationEngineState.RetryingOpenComponent);
									// This break leaves the whole switch, so the later boot-status
									// checks are skipped for this case.
									break;
								}
							}
						}
						if (_instStatus.Value.Boot.BootStatus_ == ControlStatus.On
							&& _instStatus.Value.Vacuum.RotaryPump.Status == ControlStatus.RPMDown
							&& _instStatus.Value.Vacuum.TurboMolecularPump.Status == ControlStatus.On)
						{
							SetState(CommunicationEngineState.StartingUp);
							break;
						}
						if ( _instStatus.Value.Boot.BootStatus_ == ControlStatus.Boot)
						{
							SetState(CommunicationEngineState.StartingUp);
							break;
						}
						if (_instStatus.Value.Boot.BootStatus_ == ControlStatus.Error)
						{
							SetState(CommunicationEngineState.RebootWaitingToShutdownCompleted);
							break;
						}
						SetState(CommunicationEngineState.NotReady);
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Only the four listed states drop to NotReady. Substates such as the pump-starting,
		/// auto-filling and peak-monitor states keep their state when the instrument reports
		/// NotReady.
		/// </summary>
		void OnInstSystemStatus_NotReady()
		{
			lock (_syncObject)
			{
				switch (_ceState.Value)
				{
					case CommunicationEngineState.NotConnected:
					case CommunicationEngineState.Opened:
						throw new CommunicationEngineInvalidStateException();

					case CommunicationEngineState.OpenedOpenComponent:
					case CommunicationEngineState.Stop:
					case CommunicationEngineState.RebootWaitingToShutdownCompleted:
					case CommunicationEngineState.Ready:
						SetState( CommunicationEngineState.NotReady);
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Only the listed states become Ready. Auto-filling, peak-monitor and the Ready substates
		/// keep their own state when the instrument reports Ready.
		/// </summary>
		void OnInstSystemStatus_Ready()
		{
			lock (_syncObject)
			{
				switch (_ceState.Value)
				{
					case CommunicationEngineState.NotConnected:
					case CommunicationEngineState.Opened:
						throw new CommunicationEngineInvalidStateException();

					case CommunicationEngineState.OpenedOpenComponent:
					case CommunicationEngineState.Stop:
					case CommunicationEngineState.StartingUp:
					case CommunicationEngineState.RebootWaitingToShutdownCompleted:
					case CommunicationEngineState.NotReady:
					case CommunicationEngineState.RetryingOpenComponent:
						SetState(CommunicationEngineState.Ready);
						break;

					default:
						break;
				}
			}
		}




		/// <summary>
		/// ピークモニタを開始します。
		/// </summary>
		/// <param name="param">ピークモニタ開始パラメータ</param>
		/// <returns>実行結果のエラーコード</returns>
		public ErrorCodeDefinition.ErrorCode StartPeakMonitorScan( PeakMonitorParametersEx param )
		{
			lock (_syncObject)
			{
				// CanStandbyPeakMonitorScan decides which engine states may enter peak-monitor
				// standby. Any other state is logged and rejected with an exception.
				if (!_ceState.Value.CanStandbyPeakMonitorScan())
				{
					DebugLog.OutputError("Invalid CE State.");
					throw new CommunicationEngineInvalidStateException();
				}
				// Only the parameters are sent here and the engine goes to PeakMonitorStandby.
				// Acquisition and polling begin in SendStartPeakMonitor.
				var ret = ProcessSWError(_firmware.SetPeakMonitorParameters(param));

				SetState(CommunicationEngineState.PeakMonitorStandby);
				return ret;
			}
		}


		/// <summary>
		/// ピークモニタを停止します。
		/// </summary>
		/// <returns>実行結果のエラーコード</returns>
		public ErrorCodeDefinition.ErrorCode StopPeakMonitor()
		{
			// Makes no state check. It stops firmware acquisition, disposes the polling
			// subscription so no more spectra are pushed, and returns the engine to
			// OpenedOpenComponent.
			lock(_syncObject)
			{
				var ceState = _ceState.Value;
				var ret = ProcessSWError( _firmware.StopAcquisition() );

				DisposePeakMonitorDataStream();
				SetState( CommunicationEngineState.OpenedOpenComponent );
				return ret;
			}
		}

		/// <summary>
		/// ピークモニタパラメータの設定を行います。
		/// </summary>
		/// <param name="peakMonitorParameters">ピークモニタパラメータ</param>
		/// <returns>実行結果のエラーコード</returns>
		public ErrorCodeDefinition.ErrorCode SetPeakMonitorParameters( PeakMonitorParametersEx peakMonitorParameters )
		{
			lock (_syncObject)
			{
				var ceState = _ceState.Value;
				// Parameters can only be changed while scanning. For standby use
				// StartPeakMonitorScan.
				if (ceState != CommunicationEngineState.PeakMonitorScanning)
				{
					DebugLog.OutputError("Invalid CE State.");
					throw new CommunicationEngineInvalidStateException();
				}

				var ret = ProcessSWError( _firmware.SetPeakMonitorParameters(peakMonitorParameters) );
				if( ErrorCodeDefinition.IsFailed(ret) )
				{
					return ret;
				}

				// This calls the firmware clear directly, not the engine's ClearPeakMonitorData,
				// so no empty wrapper is pushed to _peakMonitorDataStream and the raw code is
				// returned without ProcessSWError.
				ret = _firmware.ClearPeakMonitorData();
				return ret;
			}
		}


		/// <summary>
		/// ピークモニタイベントパラメータの設定を行います。
		/// </summary>
		/// <param name="eventNo">イベント番号</param>
		/// <param name="peakMonitorEvent">ピークモニタイベント</param>
		/// <returns>実行結果のエラーコード</returns>
		public ErrorCodeDefinition.ErrorCode SetPeakMonitorSingleEventParameter( int eventNo, PeakMonitorEvent peakMonitorEvent )
		{
			lock( _syncObject )
			{
				// E_UNDEF is only a starting value and is replaced by the result of the firmware
				// call on the next line.
				var ret = ErrorCodeDefinition.ErrorCode.E_UNDEF;
				if( ErrorCodeDefinition.IsFailed(ret = ProcessSWError(_firmware.SetPeakMonitorSingleEventParameter(eventNo, peakMonitorEvent))) )
				{
					return ret;
				}

				// On success the engine's ClearPeakMonitorData runs, which clears the firmware
				// data and also pushes an empty wrapper to subscribers.
				ret = ClearPeakMonitorData();
				return ret;
			}
		}


		/// <summary>
		/// A failed StartAcquisition throws before any polling is set up. Disposing the previous
		/// subscription first keeps at most one polling loop alive when this is called repeatedly.
		/// </summary>
		void SendStartPeakMonitor()
		{
			lock (_syncObject)
			{
				// Start Acquisition 送信
				if (ErrorCodeDefinition.IsFailed(ProcessSWError(_firmware.StartAcquisition())))
				{
					throw new CommunicationEngineInvalidStateException();
				}

				DisposePeakMonitorDataStream();
				// Every PeakMonitorDataUpdateInterval the firmware is polled with the current
				// _baseLevel and decharge flag. Frames that fail or have no valid spectra become
				// null and are filtered out, so subscribers only see usable frames.
				this._peakMonitorDataStreamDisposable = Observable
					.Interval(CommunicationConstants.PeakMonitorDataUpdateInterval)
					.Select(_ =>
					{
						try
						{
							var ret = ProcessSWError(_firmware.GetPeakMonitorData(_baseLevel, _isDecchiageInPeakMonitor));
							var errorCode = ret.Item1;
							var data = ret.Item2;
							if (ErrorCodeDefinition.IsSucceeded(errorCode))
							{
								// Frames with HasAnyValidSpectra false become null and are removed
								// by the Where below.
								return data.HasAnyValidSpectra ? data : null;
							}
							else
							{
								return null;
							}
						} 
						catch
						{
							// A throwing poll is reported on _errorStream and yields null. The
							// exception never reaches the observable chain, so polling goes on at
							// the next tick.
							this._errorStream.OnNext( new CommunicationEngineException("Failed to get a peak monitor spectrum."));
							return null;
						}
					})
					.Where( data => data != null )
					.SubscribeOn(TaskPoolScheduler.Default)
					.Publish()
					.RefCount()
					.Subscribe(x =>
					{
						// Pushes take the engine lock so they are serialized with state changes
						// and with the other writers to _peakMonitorDataStream. A throwing
						// downstream observer is only logged, which keeps this subscription alive.
						lock (_syncObject)
						{
							try
							{
								this._peakMonitorDataStream.OnNext(x);
							} 
							catch(Exception ex )
							{
								DebugLog.OutputError("例外が発生:" + ex.Message);
								DebugLog.OutputError("例外が発生:" + ex.StackTrace);
							}
						}
					} );

				// 最初だけ同期通信しておく
				this._peakMonitorDataStream.OnNext(_firmware.GetPeakMonitorData(_baseLevel, _isDecchiageInPeakMonitor).Item2);
				Trace.TraceInformation( "SendStartPeakMonitor" );
			}
		}


		/// <summary>
		/// オートフィル標準試料注入を開始します。
		/// </summary>
		/// <returns>実行結果のエラーコード</returns>
		public ErrorCodeDefinition.ErrorCode StartStandardSampleInjection()
		{
			lock (_syncObject)
			{
				// When the standard-sample unit already reports Error, the firmware is not
				// contacted and a dedicated error code is returned through ProcessSWError.
				if( _instStatus.Value.StandardSample.Status == ControlStatus.Error )
				{
					return ProcessSWError(ErrorCodeDefinition.ErrorCode.STANDARD_SAMPLE_INJECTION_UNEXECUTE_STATUS_ERROR);
				}
				return ProcessSWError(_firmware.StartStandardSampleInjection());
			}
		}


		/// <summary>
		/// オートフィル標準試料注入を終了します。
		/// </summary>
		/// <returns>実行結果のエラーコード</returns>
		public ErrorCodeDefinition.ErrorCode StopStandardSampleInjection()
		{
			lock (_syncObject)
			{
				return ProcessSWError( _firmware.StopStandardSampleInjection() );
			}
		}


		/// <summary>
		/// ピークモニタのデータのクリアを行います。
		/// </summary>
		/// <returns>実行結果のエラーコード</returns>
		public ErrorCodeDefinition.ErrorCode ClearPeakMonitorData()
		{
			lock (_syncObject)
			{
				var returnCode = ProcessSWError(this._firmware.ClearPeakMonitorData());
				// ピークモニタ値をヌルにしておく
				this._peakMonitorDataStream.OnNext(new PeakMonitorDataWrapper());
				return returnCode;
			}
		}


		/// <summary>
		/// ピークモニタのデチャージ機能の予備設定をします。
		/// </summary>
		/// <param name="isDecchiage">デチャージ機能を有効にする場合は true、</param>
		public void SetPeakMonitorDecchiageMode(bool isDecchiage)
		{
			// Sets the flag without locking. Only later GetPeakMonitorData calls in the polling
			// loop read it, so a running scan uses the new value from its next tick.
			this._isDecchiageInPeakMonitor = isDecchiage;
		}


		static List<List<string>> Get2DArray(string str)
		{
			// CRLF is first changed to LF so it does not split into an extra empty line, and the
			// first line is dropped. Cells in each row are kept up to the first empty one, and
			// rows are kept until the first row with fewer than two cells. Example with _delimiter
			// ",": "v1\na, b\nc\nd,e" gives [["a","b"]], because the row "c" stops the scan and
			// "d,e" is never reached.
			var str2d = str.Replace("\r\n", "\n").Split(new char[] { '\n', '\r' }) // 改行コードで分割し
				.Skip(1) // バージョン表記を削除
				.Select(x => x.Split(_delimiter.ToCharArray()).Select(y => y.Trim()).TakeWhile(y=>y!="").ToList()) // 文字列を分割し
				.TakeWhile(x => 1 < x.Count) // 文字列が殆ど存在しない行は分割しない
				.ToList();

			return str2d;
		}

	}
}
