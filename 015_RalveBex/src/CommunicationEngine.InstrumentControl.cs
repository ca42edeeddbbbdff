/*
 * Drives the instrument through the `_firmware` object. It prepares and starts data acquisition,
 * starts and stops auto-tuning, checks for and performs a main firmware update followed by
 * reconnection, and forwards manual commands for gases, heaters, pumps, RF and high voltage. Most
 * commands pass the device's error code through ProcessSWError and return it, and their state
 * checks read `_ceState` and change it through SetState. The firmware update depends on call
 * order: IsRequireFirmwareUpdate fills `_romHeader` from the ROM file, and UpdateMainFirmware then
 * walks that same `_romHeader`. After a successful update the port is closed and ReconnectFirmware
 * polls until the device can be reopened.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Calvetix.Converter.MassSpectrumConverters;
using RalveBex.Device;
using RalveBex.Debugger;
using RalveBex.ErrorMessageResource;
using System.Reactive;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.IO;
using Microsoft.Win32;
using System.Reactive.Disposables;

namespace RalveBex
{
	public partial class CommunicationEngine : IDisposable
	{
		#region Acquisition

		/// <summary>
		/// データ取り込みの開始準備をします。
		/// </summary>
		/// <param name="methodStream"></param>
		public void StandbyPlot(MethodStream methodStream)
		{
			// The whole stop, download, table read and parameter set sequence runs under
			// `_syncObject`, so other locked calls such as StartPlot cannot run between these
			// steps.
			lock (_syncObject)
			{
				// A method with no acquisition event is rejected before any command reaches the
				// device.
				if (!methodStream.Method.IsExistEvent((Int16)Method.EventType.Acquisition))
				{
					throw new CommunicationEngineInvalidArgumentException("An Empty Event.");
				}

				// Checked after the argument, so an empty method reports an argument error even
				// when the state is also wrong.
				if (!_ceState.Value.CanStandbyPlot())
				{
					throw new CommunicationEngineInvalidStateException();
				}

				//データ取り込みの終了
				if (ErrorCodeDefinition.IsFailed(ProcessSWError(_firmware.StopAcquisition())))
				{
					// Each step below throws on failure, and SetState runs only at the end, so a
					// failed preparation never leaves the engine in ACQUISITION_READY.
					throw new CommunicationEngineException("Failed to Stop Acquisition.");
				}

				//メソッドの適用
				if (!DownloadMethod(methodStream))
				{
					throw new CommunicationEngineException("Failed to Download Parameters.");
				}

				//電圧テーブルの取得
				var (acqVoltagePositiveError, acqVoltageTablePositive) = GetAcquisitionVoltageTable(true);
				// Both polarity tables are read before the conversion because the converter takes
				// the positive and negative tables together; the true argument gives the table
				// reported as positive.
				if (ErrorCodeDefinition.IsFailed(acqVoltagePositiveError))
				{
					throw new CommunicationEngineException("Failed to Get a Positive Acquisition Voltage Table");
				}

				// The false argument reads the negative table, with the same throw-on-failure rule
				// as the positive one.
				var (acqVoltageNegativeError, acqVoltageTableNegative) = GetAcquisitionVoltageTable(false);
				if (ErrorCodeDefinition.IsFailed(acqVoltageNegativeError))
				{
					throw new CommunicationEngineException("Failed to Get a Negative Acquisition Voltage Table");
				}

				//取り込みパラメータの作成
				var parameter = AcquisitionMethodConverter.ConvertToDeviceAcquisitionParameters(methodStream, acqVoltageTablePositive,
					acqVoltageTableNegative, _instConfig.Acquisition.IsAnalogOutUse, _settlingTimeMsec);

				//取り込みパラメータの適用
				if (ErrorCodeDefinition.IsFailed(ProcessSWError(_firmware.SetAcquisionParameters(parameter))))
				{
					throw new CommunicationEngineException("Failed to Set Acquisition Parameters.");
				}

				//取り込み準備状態への遷移
				SetState(CommunicationEngineState.ACQUISITION_READY);
				return;
			}
		}

		/// <summary>
		/// データ取り込みを開始します。
		/// </summary>
		public ErrorCodeDefinition.ErrorCode StartPlot()
		{
			lock (_syncObject)
			{
				// Unlike StandbyPlot, a wrong state throws here, but a device failure is returned
				// as an error code rather than thrown.
				if (!_ceState.Value.CanStartPlot())
				{
					throw new CommunicationEngineInvalidStateException();
				}

				// No state change is made here; the state stays as it was set by StandbyPlot.
				return ProcessSWError(_firmware.StartAcquisition());
			}
		}

		/// <summary>
		/// Sends a manual acquisition method without any state check. The state moves to
		/// MANUAL_ACQUISITION_READY only when the device accepts the method; otherwise the method
		/// is logged and the state is left unchanged.
		/// </summary>
		public ErrorCodeDefinition.ErrorCode StartManualAcquisition(MeasureParameter method)
		{
			lock (_syncObject)
			{
				//メソッド送信
				var errorCode = ProcessSWError(_firmware.SetManualAcquisitionMethod(method));
				if (errorCode.IsSucceeded())
				{
					SetState(CommunicationEngineState.MANUAL_ACQUISITION_READY);
				} else
				{
					DebugLog.OutputInfo("Failed to send method. : " + method.ToString());
				}
				return errorCode;
			}
		}

		/// <summary>
		/// Runs without taking `_syncObject`. It moves to MANUAL_ACQUISITION_EXECUTING only when
		/// the start command succeeds; on failure the error code is reported through ProcessSWError
		/// and not returned.
		/// </summary>
		private void SendStartManualAcquisition()
		{
			if (ErrorCodeDefinition.IsSucceeded(ProcessSWError(_firmware.StartAcquisition())))
			{
				SetState(CommunicationEngineState.MANUAL_ACQUISITION_EXECUTING);
			}
		}
		#endregion Acquisition

		/// <summary>
		/// オートチューニング処理開始
		/// </summary>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode StartAutoTuning(TuningRequestItem requestItem = null, IAutoTuningLogger logger = null)
		{
			//・ステータスチェック
			if (_ceState.Value == CommunicationEngineState.UNINITIALIZED || CommunicationEngineState.MOVING_ONLINE == _ceState.Value)
			{
				// Auto-tuning is refused with E_STATUS before initialization or while going
				// online. This check does not take the lock, unlike the acquisition methods.
				return ErrorCodeDefinition.ErrorCode.E_STATUS;
			}

			//待機状態への遷移
			var errorCode = _autoTuning.StandbyAutoTuning();
			// If standby fails, the method returns before starting tuning and before any
			// subscription is made; when no logger is given, a DummyAutoTuningLogger is passed
			// instead.
			if (errorCode != ErrorCodeDefinition.ErrorCode.SUCCEED)
			{
				//失敗の場合
				return errorCode;
			}

			//オートチューニング処理の開始
			ErrorCodeDefinition.ErrorCode startResult = _autoTuning.StartAutoTuning
				(requestItem, logger ?? new DummyAutoTuningLogger());
			// A fresh CompositeDisposable is assigned on every start and holds the peak monitor
			// subscription. Peaks are forwarded to `_peakMonitorDataStream`, and this subscription
			// is made whatever startResult is.
			_autoTuningDisposable = new CompositeDisposable();
			//オートチューニングのピーク値を通知
			_autoTuning.PeakMonitor.Subscribe(_peakMonitorDataStream).AddTo(_autoTuningDisposable);
			return startResult;
		}

		/// <summary>
		/// オートチューニング処理キャンセル
		/// </summary>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode StopAutoTuning()
		{
			//成功・失敗をイベント結果に格納
			ErrorCodeDefinition.ErrorCode stopResult = _autoTuning.StopAutoTuning();
			//結果返却
			return stopResult;
		}

		private void SendAbortAutoTuning()
		{
		}

		/// <summary>
		///   通信エンジンのファームウェアアップデートを行います。
		/// </summary>
		/// <param name="port">通信ポート</param>
		public void UpdateFirmware(ConfigInformation configInfo, ICommunicationPort port)
		{
			// The FirmwareUpdate state is set before the check. If no update is needed, the state
			// becomes MOVING_ONLINE even when the check itself failed.
			SetState(CommunicationEngineState.FirmwareUpdate);
			(ErrorCodeDefinition.ErrorCode errorCode, bool isRequire) updaterequiredresult = IsRequireFirmwareUpdate();
			if (!updaterequiredresult.isRequire)
			{
				SetState(CommunicationEngineState.MOVING_ONLINE);
			}
			// On a failed check the error is reported and the method returns. The state is then
			// MOVING_ONLINE if isRequire came back false, as after a ROM read failure, or stays
			// FirmwareUpdate if it came back true, as after a failed device header query.
			if (updaterequiredresult.errorCode.IsFailed())
			{
				ProcessSWError(updaterequiredresult.errorCode);
				return;
			}
			if (updaterequiredresult.errorCode.IsSucceeded() && updaterequiredresult.isRequire == true)
			{
				//firmwareUpdate 以降は必ず更新終了処理に
				ErrorCodeDefinition.ErrorCode updateResult;
				// UpdateMainFirmware signals failed device commands by throwing
				// InvalidOperationException, which this catch turns into the same error code as a
				// returned failure.
				try
				{
					updateResult = UpdateMainFirmware();
				}
				catch (InvalidOperationException)
				{
					updateResult = ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR;
				}
				if (updateResult.IsFailed())
				{
					// Any failure is reported as FIRMWARE_UPDATE_ERROR whatever code came back.
					// The device is reset and reconnection is skipped, which also covers the paths
					// where UpdateMainFirmware returns without resetting.
					ProcessSWError(ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR);
					ResetFirmware();
					return;
				}

				//再接続処理
				ReconnectFirmware(configInfo, port);
			}
		}

		/// <summary>
		/// ファームウェアアップデート要否判定
		/// </summary>
		/// <returns></returns>
		/// <b>Details</b><br>
		/// ・デモ・実機判定<br>
		/// ・Romヘッダ情報取得<br>
		/// ・実機現在情報取得<br>
		/// ・Romヘッダ情報と実機現在情報の比較 バージョン情報比較<br>
		/// ・Romヘッダ情報と実機現在情報の比較 プログラム名情報比較<br>
		/// <br>
		/// <br>
		[ExcludeFromCodeCoverage]
		public (ErrorCodeDefinition.ErrorCode errorCode, bool isRequire) IsRequireFirmwareUpdate()
		{
			//・デモ・実機判定
			if (_firmware.IsDemo())
			{
				// A demo device never needs an update and reports success.
				return (ErrorCodeDefinition.ErrorCode.SUCCEED, false);
			}

			//実機Romヘッダ情報取得
			try
			{
				// The ROM path is a program folder read from a LocalMachine registry value with
				// CMS_MAIN.rom appended. A missing key or value, or a missing file, throws and is
				// caught below.
				var key = (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CALVETIX\LabSolutions\LabSolutions2\CurrentVersion\Path").GetValue("Prog Path")) + "\\CMS_MAIN.rom";
				var stream = new FileStream(key, FileMode.Open, FileAccess.Read);
				// Only the first 512 bytes are read as the header. RomInfoConverter parses them
				// into `_romHeader`, which UpdateMainFirmware later depends on.
				var fileHeader = new byte[512];
				stream.Read(fileHeader, 0, 512);
				stream.Close();
				_romHeader = RomInfoConverter.ConvertRomInfo(fileHeader);
			} catch
			{
				DebugLog.OutputError("ROMファイルの読みこみに失敗しました。");
				// A ROM read failure returns false for isRequire, so UpdateFirmware moves to
				// MOVING_ONLINE before reporting the error.
				return (ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR, false);
			}

			// 実機にあるファイルのヘッダ情報取得取得 
			var currentMainFileHeader = _firmware.UpdateFirmware_RomImageInfo(0x60000u, 0u);

			// If the device's own header cannot be read, the failure code is returned with
			// isRequire set to true.
			if (currentMainFileHeader.Item1.IsFailed())
			{
				return (currentMainFileHeader.Item1, true);
			}
			// A version mismatch between the file and the device means an update is needed. Item1
			// has succeeded at this point, so the code returned is a success code.
			if (_romHeader.ImageHeader.Comment != currentMainFileHeader.Item2.VersionNumber)
			{
				return (currentMainFileHeader.Item1, true);
			}
			// A program name mismatch is treated the same way as a version mismatch.
			if (_romHeader.ImageHeader.DeviceName != currentMainFileHeader.Item2.ProgramName)
			{
				return (currentMainFileHeader.Item1, true);
			}

			//実機側のファイル情報と更新ファイルの比較
			bool isRequireUpdate = false;
			bool timeOutError = false;
			// Each image after the first is confirmed on the device and then polled. An
			// ImageIdentical result sets isRequireUpdate, and after a timeout the remaining images
			// are skipped. The loop runs on a task that is waited on synchronously, so any
			// exception from WaitFirmwareUpdateStatus comes out of task.Wait wrapped in an
			// AggregateException.
			var task = Task.Factory.StartNew(() =>
			{
				foreach (var tempInfo in _romHeader.ImageInfoList)
				{
					// IndexOf returns the first equal element, so any entry equal to the first
					// entry is also skipped.
					if (!timeOutError && _romHeader.ImageInfoList.IndexOf(tempInfo) != 0)
					{
						_firmware.UpdateFirmware_ComfirmImage((int)tempInfo.WriteStart);
						(bool isRequire, bool isTimeOut) checkResult = WaitFirmwareUpdateStatus();
						if (checkResult.isRequire)
						{
							isRequireUpdate = true;
						}
						if (checkResult.isTimeOut)
						{
							timeOutError = true;
						}
					}
				}
			});

			task.Wait();
			// A timeout is reported as COMMUNICATION_ERROR, but isRequireUpdate still carries
			// whatever the images checked before the timeout found.
			return (timeOutError ? ErrorCodeDefinition.ErrorCode.COMMUNICATION_ERROR : ErrorCodeDefinition.ErrorCode.SUCCEED, isRequireUpdate);
		}

		/// <summary>
		///  メインfirmwareのアップデートを行う
		/// </summary>
		[ExcludeFromCodeCoverage]
		public ErrorCodeDefinition.ErrorCode UpdateMainFirmware()
		{
			// The state is set here as well, so it holds when this method is called directly
			// rather than from UpdateFirmware.
			SetState(CommunicationEngineState.FirmwareUpdate);
			// 更新準備
			if (_firmware.UpdateFirmware_SetTarget(1).IsFailed())
			{
				// Every failed device command in this method throws InvalidOperationException,
				// which UpdateFirmware maps to FIRMWARE_UPDATE_ERROR.
				throw new InvalidOperationException();
			}

			// 更新準備
			if (_firmware.UpdateFirmware_StartUpdate().IsFailed())
			{
				throw new InvalidOperationException();
			}

			// 状態取得
			var romStatus = _firmware.UpdateFirmware_GetStatus();
			if (romStatus.Item1.IsFailed())
			{
				throw new InvalidOperationException();
			}
			// The device must report InFirmwareUpdate before anything is erased. The
			// PacketSizeByte from this same status sets the chunk size for every write below.
			if (romStatus.Item2.AccessStatus != FlashROMAccessStatus.InFirmwareUpdate)
			{
				throw new InvalidOperationException();
			}


			// `_romHeader` must have been filled by IsRequireFirmwareUpdate; the first image is
			// skipped here just as in the check.
			foreach (var tempInfo in _romHeader.ImageInfoList)
			{
				//// 対象ヘッダ取得
				if (tempInfo != _romHeader.ImageInfoList[0])
				{
					DebugLog.OutputInfo(string.Format("{0}", tempInfo));
					_firmware.UpdateFirmware_RomImageInfo(tempInfo.WriteStart, 0);

					// 対象消去
					if (_firmware.UpdateFirmware_Erase((int)tempInfo.RomStart, (int)tempInfo.RomSize).IsFailed())
					{
						throw new InvalidOperationException();
					}

					//// 状態確認
					(bool isRequire, bool isTimeOut) checkResult = WaitFirmwareUpdateStatus();
					if (checkResult.isTimeOut == true)
					{
						// A timeout after erasing resets the device and returns an error, so no
						// data is written.
						ResetFirmware();
						return ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR;
					}

					//// Romファイルを開く
					try
					{
						// The ROM file is reopened for each image, and each image is read from its
						// own Offset within the file.
						var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CALVETIX\LabSolutions\LabSolutions2\CurrentVersion\Path").GetValue("Prog Path") + "\\CMS_MAIN.rom";
						var stream = new FileStream((String)(key), FileMode.Open, FileAccess.Read);
						//// 対象ヘッダ情報取得
						uint position = 0;
						// The image's WriteSize bytes are copied from file position Offset plus
						// position to device address RomStart plus position.
						uint maxsize = (uint)tempInfo.WriteSize;

						//// 対象データ送信(1パケットサイズ＞今回送信サイズの場合)
						while (position < maxsize)
						{
							// A new full-size packet is allocated for each chunk. With WriteSize
							// 2500 and PacketSizeByte 1024, the chunks are 1024, 1024 and 452, and
							// the last packet is still sent as 1024 bytes with 572 zero bytes
							// after the data.
							var packet = new byte[(int)romStatus.Item2.PacketSizeByte];
							int sendsize = (int)Math.Min((maxsize - position), (uint)romStatus.Item2.PacketSizeByte);
							stream.Seek(position + tempInfo.Offset, SeekOrigin.Begin);
							stream.Read(packet, 0, sendsize);
							
							if (_firmware.UpdateFirmware_Write((int)tempInfo.RomStart + (int)position, packet).IsFailed())
							{
								throw new InvalidOperationException();
							}
							// position advances by the chunk size, so the loop ends exactly at
							// maxsize.
							position += (uint)sendsize;
							Trace.TraceInformation(string.Format("ImageHeaderIndex = {0} process = {1}",
								_romHeader.ImageInfoList.IndexOf(tempInfo), position) + "/" + string.Format("{0}", maxsize));

							//// 状態確認
							checkResult = WaitFirmwareUpdateStatus();
							// Each write is followed by a status poll, and a timeout resets the
							// device before returning.
							if (checkResult.isTimeOut == true)
							{
								ResetFirmware();
								return ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR;
							}
						}

						// 対象ヘッダ確認
						if (_firmware.UpdateFirmware_ComfirmImage((int)tempInfo.WriteStart).IsFailed())
						{
							throw new InvalidOperationException();
						}

						//// 状態確認
						checkResult = WaitFirmwareUpdateStatus();
						// A timeout here returns without calling ResetFirmware. UpdateFirmware
						// then resets the device because the result is a failure.
						if (checkResult.isTimeOut == true)
						{
							return ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR;
						}
						else if (checkResult.isRequire == true)
						{
							// After the image is written, an ImageIdentical result from the
							// confirm step closes the port and fails the update.
							ClosePort();
							return ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR;
						}

						//  Romファイルを閉じる
						stream.Close();

					} catch
					{
						// This catch-all also catches the InvalidOperationException thrown by the
						// write and confirm steps and by WaitFirmwareUpdateStatus, so failures
						// inside this block come back as a returned FIRMWARE_UPDATE_ERROR rather
						// than a thrown exception.
						DebugLog.OutputError("ROMファイルの読みこみに失敗しました。");
						return ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR;
					}
				}
			}

			// メインCPUの切り替え
			var ret = _firmware.UpdateFirmware_FinishUpdate();
			// The finish command is sent only after every image has been written and confirmed.
			if (ret.IsFailed())
			{
				throw new InvalidOperationException();
			}

			// アプリに「Firmwareアップデートが完了しました」と表示させる。
			ApplicationLogItem log = new ApplicationLogItem();
			// The completion message goes to the log file and the output window only: IsOutputBox
			// is false and no message box flags are set. Nothing is logged when `_applicationLog`
			// is null.
			log.ErrorCode = 0x4486AAU;
			log.Message = ErrorResource.IDS_MSG_SMZSQCL_FIRMWARE_UPDATE_COMPLETE;
			log.OutputStyle = new OutputStyle
			{
				IsOutputBox = false,
				IsOutputLogfile = true,
				IsOutputWindow = true
			};
			log.DisplayStyle = new DisplayStyle()
			{
				MBHELP = false,
				MBICONINFORMATION = false,
				MBICONERROR = false,
				MBICONWARNING = false,
				MBOK = false
			};
			_applicationLog?.AddApplicationLogItem(log);

			//通信ポート切断
			this._firmware.ClosePort();
			// The port is closed before the state change, so the engine cannot talk to the device
			// until ReconnectFirmware reopens it.
			SetState(CommunicationEngineState.POST_FIRMWARE_UPDATE);
			DebugLog.OutputInfo(" FirmwareUpdate Port Closed.");

			//fpgaボードが未接続のタイミング対策のため5秒スリープ
			Task.Delay(5000).Wait();

			// Returns the finish command's code, which is a success at this point.
			return ret;

		}

		/// <summary>
		/// ファームウェアアップデート中のステータス確認
		/// </summary>
		[ExcludeFromCodeCoverage]
		private (bool isRequire, bool isTimeOut) WaitFirmwareUpdateStatus()
		{
			// Polls the flash status until it reports COMPLETE or ImageIdentical, waiting
			// RomStatusUpdateInterval between BUSY replies. A failed status query or any other
			// result throws.
			var wait = true;
			var isRequire = false;
			var isTimeOut = false;
			TimeSpan counter = new TimeSpan();

			while (wait)
			{
				//状態確認
				(ErrorCodeDefinition.ErrorCode errorCode, FlashROMStatus romstatus) result = _firmware.UpdateFirmware_GetStatus();
				if (result.errorCode.IsFailed())
				{
					throw new InvalidOperationException();
				}

				switch (result.romstatus.Result)
				{
					case FlashROMResult.ImageIdentical:

						// isRequire is set only for ImageIdentical, and a timeout leaves it false.
						isRequire = true;
						wait = false;
						return (isRequire, isTimeOut);

					case FlashROMResult.COMPLETE:

						wait = false;
						return (isRequire, isTimeOut);

					case FlashROMResult.BUSY:

						break;

					default:
						throw new InvalidOperationException();

				}

				//待機
				Task.Delay(CommunicationConstants.RomStatusUpdateInterval).Wait();

				// counter grows by one interval per BUSY poll. Because the check comes after the
				// delay, the total wait is a whole number of intervals, the first that reaches
				// RomStatusUpdateTimeOut.
				counter = counter.Add(CommunicationConstants.RomStatusUpdateInterval);

				if (counter.TotalSeconds >= (CommunicationConstants.RomStatusUpdateTimeOut.TotalSeconds))
				{
					//タイムアウトのため強制リセット
					DebugLog.OutputDebug("TimeOut: UpdateFirmware_GetStatus");
					// On timeout the loop ends with isTimeOut set and no reset; each caller
					// decides what happens next.
					isTimeOut = true;
					wait = false;
				}
			}

			return (isRequire, isTimeOut);
		}

		/// <summary>
		/// 再接続
		/// </summary>
		[ExcludeFromCodeCoverage]
		public ErrorCodeDefinition.ErrorCode ReconnectFirmware(ConfigInformation configInfo, ICommunicationPort communicationPort)
		{
			DebugLog.OutputInfo("ReconnectFirmware");

			// Tries to reopen the port every RebootInterval_ms for up to 600000 ms (ten minutes)
			// while the state is WAITING_RECONNECTION.
			SetState(CommunicationEngineState.WAITING_RECONNECTION);
			Stopwatch sw = new Stopwatch();
			sw.Start();
			while (sw.ElapsedMilliseconds < 600000)
			{
				DebugLog.OutputInfo("IpAdress:" + communicationPort.GetIPAddress());
				DebugLog.OutputInfo(String.Format("PortNo:{0}", communicationPort.GetPortNo()));
				DebugLog.OutputInfo("Status:" + communicationPort.GetPortInformationDetail().Status.ToString());
				// Port details are logged before each attempt; on the first successful open the
				// state becomes MOVING_ONLINE and the device is reinitialized with the final
				// argument true.
				if (ErrorCodeDefinition.IsSucceeded(this._firmware.OpenPort(communicationPort)))
				{
					DebugLog.OutputInfo("OpenPort is succeed");
					SetState(CommunicationEngineState.MOVING_ONLINE);
					InitializeDevice(configInfo, _applicationLog, communicationPort, true);
					sw.Stop();
					return ErrorCodeDefinition.ErrorCode.SUCCEED;
				}
				DebugLog.OutputInfo("OpenPort is failed");
				Task.Delay(CommunicationConstants.RebootInterval_ms).Wait();
			}
			// If every attempt fails, the state stays WAITING_RECONNECTION and COMMUNICATION_ERROR
			// is returned.
			sw.Stop();
			return ErrorCodeDefinition.ErrorCode.COMMUNICATION_ERROR;
		}

		/// <summary>
		/// Throws CommunicationEngineInvalidStateException based on the current state and the
		/// requested level; the default level is High.
		/// </summary>
		private void ThrowExceptionIfInvalidState(CommandCheckLevel level = CommandCheckLevel.High)
		{
			switch (this._ceState.Value)
			{
				// UNINITIALIZED blocks a command at every level.
				case CommunicationEngineState.UNINITIALIZED:
					throw new CommunicationEngineInvalidStateException(this._ceState.Value, "Invalid state for sending a manual command.");
				case CommunicationEngineState.AUTO_TUNING_EXECUTE:
				// During auto-tuning or calibration, Middle and High commands are refused. For
				// example, SwitchRotaryPumpPower (Middle) throws here, while
				// SwitchStartUpInstrument (Low) passes.
				case CommunicationEngineState.CALIBRATION_EXECUTE:
					if (level == CommandCheckLevel.Middle || level == CommandCheckLevel.High)
					{
						throw new CommunicationEngineInvalidStateException(this._ceState.Value, "Invalid state for sending a manual command.");
					}
					break;
				case CommunicationEngineState.MOVING_MAINTENANCE:
					// MOVING_MAINTENANCE refuses only High commands, so the Middle setters still
					// work during maintenance.
					if (level == CommandCheckLevel.High)
					{
						throw new CommunicationEngineInvalidStateException(this._ceState.Value, "Invalid state for sending a manual command.");
					}
					break;
				// Every other state lets all levels through.
				default:
					break;
			}
		}

		/// <summary>
		/// 流路切り替え
		/// </summary>
		/// <param name="controlMode">O:Open 、C:Close</param>
		/// <returns>成否</returns>
		public ErrorCodeDefinition.ErrorCode SwitchNebulizingGasFlow(Control controlMode)
		{
			// This gas flow switch and SwitchNebulizingGasLine take `_syncObject`; the other
			// manual commands below do not.
			lock (_syncObject)
			{
				ThrowExceptionIfInvalidState();

				return ProcessSWError(_firmware.SwitchNebulizingGasFlow(controlMode));
			}
		}

		/// <summary>
		/// ネブライジングガス Lineの切替え
		/// </summary>
		public ErrorCodeDefinition.ErrorCode SwitchNebulizingGasLine(NebulizingGasFlowDirection direction)
		{
			lock (_syncObject)
			{
				ThrowExceptionIfInvalidState();

				return ProcessSWError(_firmware.SwitchNebulizingGasLine(direction));
			}
		}



		/// <summary>
		/// 流路切り替え
		/// </summary>
		/// <param name="controlMode">O:Open 、C:Close</param>
		/// <returns>成否</returns>
		public ErrorCodeDefinition.ErrorCode SwitchHeatingGasFlow(Control controlMode)
		{
			// Uses the default High level, so it is refused during maintenance as well as during
			// tuning or calibration.
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchHeatingGasFlow(controlMode));
		}

		/// <summary>
		/// 流路切り替え
		/// </summary>
		/// <param name="controlMode">O:Open 、C:Close</param>
		/// <returns>成否</returns>
		public ErrorCodeDefinition.ErrorCode SwitchDryingGasFlow(Control controlMode)
		{
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchDryingGasFlow(controlMode));
		}

		/// <summary>
		/// デソルベーション電源切り替え
		/// </summary>
		/// <param name="controlMode"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchDesolvationPower(Control controlMode)
		{
			ThrowExceptionIfInvalidState();

			// Desolvation power is sent to the device as the heating gas heater power command.
			return ProcessSWError(_firmware.SwitchHeatingGasHeaterPower(controlMode));
		}

		/// <summary>
		/// デソルベーションライン電源切り替え
		/// </summary>
		/// <param name="controlMode"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchDLHeaterPower(Control controlMode)
		{
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchDLHeaterPower(controlMode));
		}

		/// <summary>
		/// Q1ロッド温調電源切り替え
		/// </summary>
		/// <param name="controlMode"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchQ1RFCHeaterPower(Control controlMode)
		{
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchQ1RFCHeaterPower(controlMode));
		}

		/// <summary>
		/// メカニカルポンプ電源切り替え
		/// </summary>
		/// <param name="isON"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchRotaryPumpPower(bool isON)
		{
			// Checked at Middle, so the rotary pump can still be switched during maintenance.
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);
			
			return ProcessSWError(_firmware.SwitchRotaryPumpPower(isON));
		}

		/// <summary>
		/// ターボモレキュラーポンプ電源切り替え
		/// </summary>
		/// <param name="isON"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchTurboMolecularPumpPower(bool isON)
		{
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchTurboMolecularPumpPower(isON));
		}

		/// <summary>
		/// ゲージ電源切り替え
		/// </summary>
		/// <param name="isON"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchIonGaugePower(bool isON)
		{
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchIonGaugePower(isON));
		}

		/// <summary>
		/// リークバルブ電源切り替え
		/// </summary>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchLeakValve(bool isClose)
		{
			// Middle level, like the rotary pump, so it stays available during maintenance.
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SwitchLeakValve(isClose));
		}

		/// <summary>
		/// Qarray電源切り替え
		/// </summary>
		/// <param name="isON"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchQarrayRadioFrequencyPower(bool isON)
		{
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchQarrayRadioFrequencyPower(isON));
		}

		/// <summary>
		/// MP電源切り替え
		/// </summary>
		/// <param name="isON"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchMultipoleRadioFrequency(bool isON)
		{
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchMultipoleRadioFrequency(isON));
		}

		/// <summary>
		/// Q1電源切り替え
		/// </summary>
		/// <param name="isControl"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchQ1RadioFrequency(bool isControl)
		{
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchQ1RadioFrequency(isControl));
		}

		/// <summary>
		/// Startup制御開始
		/// </summary>
		/// <param name="vacuumStatus"></param>
		public ErrorCodeDefinition.ErrorCode SetVacuumStartUpOrShutDownCommandToInstrument(StartupVacuumStatus vacuumStatus)
		{
			// Returns the firmware's own error code; ProcessSWError is still called, but its
			// result is not used, unlike the other commands.
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			var ret = this._firmware.SetVacuumStartUpOrShutDownCommandToInstrument(vacuumStatus);
			ProcessSWError(ret);
			return ret;
		}

		/// <summary>
		/// MainProve HV電源切り替え
		/// </summary>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchMainProveHVPower(bool isON)
		{
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchMainProbeHVPower(isON));
		}

		/// <summary>
		/// 検出器HV電源切り替え
		/// </summary>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchDetectorHVPower(bool isON)
		{
			ThrowExceptionIfInvalidState();

			return ProcessSWError(_firmware.SwitchDetectorHVPower(isON));
		}

		/// <summary>
		/// 装置起動切り替え
		/// </summary>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SwitchStartUpInstrument(PowerSwitchControl powerSwitchControl)
		{
			// Checked at Low, so it is refused only before initialization.
			ThrowExceptionIfInvalidState(CommandCheckLevel.Low);

			return ProcessSWError(_firmware.SwitchStartUpInstrument(powerSwitchControl));
		}

		/// <summary>
		/// ネブライジングガス流量設定
		/// </summary>
		/// <param name="flow_Lpmin"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetNebulizingGas_TargetFlow_Lpmin(float flow_Lpmin)
		{
			// This setter and the other target and tuning setters below use Middle, so they are
			// refused before initialization and during auto-tuning or calibration.
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetNebulizingGas_TargetFlow_Lpmin(flow_Lpmin));
		}

		/// <summary>
		/// 加熱ガス流量設定
		/// </summary>
		/// <param name="flow_Lpmin"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetHeatingGas_TargetFlow_Lpermin(float flow_Lpmin)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetHeatingGas_TargetFlow_Lpmin(flow_Lpmin));
		}

		/// <summary>
		/// 乾燥ガス流量設定
		/// </summary>
		/// <param name="flow_Lpmin"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetDryingGas_TargetFlow_Lpmin(float flow_Lpmin)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetDryingGas_TargetFlow_Lpmin(flow_Lpmin));
		}

		/// <summary>
		/// DL温度設定
		/// </summary>
		/// <param name="temperature_C"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetDLHeater_TargetTemperature_C(float temperature_C)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetDL_TargetTemperature_C(temperature_C));
		}

		/// <summary>
		/// Q1フロント温度設定
		/// </summary>
		/// <param name="temperature_C"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetQ1RF_TargetTemperature_C(float temperature_C)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetRF_TargetTemperature_C(temperature_C));
		}

		/// <summary>
		/// デソルベーション温度設定
		/// </summary>
		/// <param name="temperature_C"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetDesolvation_TargetTemperature_C(float temperature_C)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			// The desolvation temperature is sent as the heating gas heater target temperature.
			return ProcessSWError(_firmware.SetHeatingGasHeater_TargetTemperature_C(temperature_C));
		}

		/// <summary>
		/// Qarray RF周波数設定
		/// </summary>
		/// <param name="frequency_MHz"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetQarrayRF_Frequency_MHz(float frequency_MHz)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetQarrayRF_Frequency_MHz(frequency_MHz));
		}
		/// <summary>
		/// マルチポールRF周波数
		/// </summary>
		/// <param name="frequency_MHz"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetMultipoleRF_Frequency_MHz(float frequency_MHz)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetMultipoleRF_Frequency_MHz(frequency_MHz));
		}
		/// <summary>
		/// Q1RF周波数設定
		/// </summary>
		/// <param name="frequency_MHz"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetQ1RF_Frequency_MHz(float frequency_MHz)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetQ1RF_Frequency_MHz(frequency_MHz));
		}

		/// <summary>
		/// Qarray RF電圧設定
		/// </summary>
		/// <param name="setting_V"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetQarrayRF_TuningV(float setting_V)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetQarrayRF_TuningV(setting_V));
		}
		/// <summary>
		/// マルチポ－ルRF電圧設定
		/// </summary>
		/// <param name="setting_V"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetMultipoleRF_TuningV(float setting_V)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetMultipoleRF_TuningV(setting_V));
		}
		/// <summary>
		/// Q1RF電圧設定
		/// </summary>
		/// <param name="setting_Digit"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetQ1RF_TuningDigit(uint setting_Digit)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			// Unlike the float setters, the Q1 RF tuning value is an unsigned digit count.
			return ProcessSWError(_firmware.SetQ1RF_TuningDigit(setting_Digit));
		}


		/// <summary>
		/// MainProveHV設定値設定
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetMainProveVoltage_kV(float value)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetMainProveVoltage_kV(value));
		}

		/// <summary>
		/// 検出器HV設定値設定
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetDetectorHV_kV(float value)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetDetectorVoltage_kV(value));
		}

		/// <summary>
		/// Q1ゲイン抵抗(微調整)
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceGainTweak(uint value)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetQ1VariableResistanceGain(value));
		}
		/// <summary>
		/// Q1ゲイン抵抗(粗調整)
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceGainCoarse(uint value)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetQ1VariableResistanceGainCoarse(value));
		}
		/// <summary>
		/// Q1MS軸オフセット抵抗(微調整)
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceMSaxisTweak(uint value)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetQ1VariableResistanceMSaxis(value));
		}
		/// <summary>
		/// Q1MS軸オフセット抵抗(粗調整)
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceMSaxisCoarse(uint value)
		{
			ThrowExceptionIfInvalidState(CommandCheckLevel.Middle);

			return ProcessSWError(_firmware.SetQ1VariableResistanceMSaxisCoarse(value));
		}


		/// <summary>
		/// RFメンテナンスパラメータを保存
		/// </summary>
		/// <returns></returns>
		public ErrorCodeDefinition.ErrorCode SaveRFMaintenanceParameter()
		{
			// Checked at Low, so the parameters can be saved in every state except UNINITIALIZED.
			ThrowExceptionIfInvalidState(CommandCheckLevel.Low);
			return ProcessSWError(_firmware.SaveRFMaintenanceParameter());
		}
	}
}
