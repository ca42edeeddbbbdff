/*
 * Sends commands to one instrument's firmware over the ICommunication channel given to OpenPort
 * and turns the replies back into protocol objects. Most public methods build a byte body with
 * FirmwareDataConverter and then take one of two routes. ExecuteCommand puts a SendCommandHeader
 * (device id, command code, body length) in front of the body. ExecuteManualCommand frames a
 * 4-byte ManualCommand number and a 4-byte parameter under a MANUAL_COMMAND header. Both routes
 * end in ExecuteCommandBody, which writes the frame, reads an 8-byte answer header plus its
 * payload, checks the sizes and maps the answer code to an ErrorCode. Every call into
 * ExecuteCommandBody happens under one static lock, so request/reply pairs from any instance never
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Calvetix.Driver.CommunicationInterfaces;
using RalveBex.Debugger;
using static RalveBex.ErrorCodeDefinition;

namespace RalveBex.Device
{
    /// <summary>
    /// Dispose has an empty body, so disposing an instance leaves the channel as it was; ClosePort
    /// is the call that closes it.
    /// </summary>
    public class Firmware : IFirmware, IDisposable
    {
        /// <summary>
        /// Static, so every Firmware instance in the process shares it, and exchanges on different
        /// channels are serialised too. C# monitors are re-entrant, which lets SetSafetyMessage
        /// hold it while ExecuteCommand takes it again.
        /// </summary>
        static readonly object _lockObject = new object();

        /// <summary>
        /// Events per SET_ACQUISITION_PARAMETERS frame in SetAcquisionParameters; 600 events go out
        /// as three frames of 256, 256 and 88.
        /// </summary>
        private static readonly int _acquisitionMethodDivisionUnit = 256;
        /// <summary>
        /// Default receive buffer from GetBufferSize; a reply whose header plus payload does not
        /// fit is rejected with E_DATASIZE. TryGetAcquisitionData also sends this number as its
        /// request body.
        /// </summary>
        private static readonly int _receiveBufferSizeByte = 512000;   // length of acquisition data is 500KByte (+40byte header/trailer)

        /// <summary>
        /// GetBufferSize returns this size only for GET_STATUS_LOG, GET_NV_MEMORY and
        /// SET_NV_MEMORY.
        /// </summary>
        private static readonly int _receiveBufferSizeByteForEEPROM = 600000;   // length of acquisition data is 500KByte 
                                                                                // (+40byte header/trailer) * 8 = over 500KByte (16bit->128bit conversion)
                                                                                // It is necessary to read FW EEPROM by large buffer size.

        private static readonly int _headerSizeByte = 8;

        /// <summary>
        /// Body length of every manual command frame: 4 bytes of ManualCommand number followed by 4
        /// bytes of parameter.
        /// </summary>
        private static readonly int _manualCommandDataSizeByte = 8;

        /// <summary>
        /// Written into the DeviceId field of every send header built in this class.
        /// </summary>
        private static readonly uint _deviceID = 0x400D;

        /// <summary>
        /// GetAcquisitionStatus multiplies this by the record size to form the byte count it sends
        /// as the request body.
        /// </summary>
        private static readonly int _maxAcqStatusCount = 60;  // max count of acquisition status

        /// <summary>
        /// Serialises headers and most bodies to the firmware byte layout and parses replies back;
        /// it holds no per-command state used here.
        /// </summary>
        private FirmwareDataConverter _converter = new FirmwareDataConverter();
        /// <summary>
        /// Assigned by OpenPort before the channel is closed and reopened, so it stays set even if
        /// opening fails. ExecuteCommandBody uses it directly, so OpenPort must run before any
        /// command.
        /// </summary>
        private ICommunication _com;
        private const uint _packet_size = 512;

        /// <summary>
        /// The 0/1 values are sent as a 4-byte uint by SetSafetyMessage and SwitchRFMentenanceMode
        /// to turn a mode off or on.
        /// </summary>
        private enum MaintenanceMode : uint
        {
            OFF = 0x00,
            MaintenanceMode = 0x01
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Closes the channel before opening it, so calling this on an open channel restarts it. If
        /// Close fails, that code is returned and Open is not tried.
        /// </summary>
        public ErrorCode OpenPort(ICommunication com)
        {
            // A null argument throws before the assignment, so any earlier channel is left in
            // place.
            _com = com ?? throw new ArgumentNullException("com");
            DebugLog.OutputInfo($"{_com.ConnectionMode}");

            ErrorCode errCode = _com.Close();
            if (ErrorCodeDefinition.IsFailed(errCode))
            {
                return errCode;
            }

            return _com.Open();
        }

        /// <summary>
        /// Returns SUCCEED when OpenPort was never called; otherwise it returns whatever Close
        /// reports.
        /// </summary>
        public ErrorCode ClosePort()
        {
            if (_com == null)
            {
                // if instrument is LCMS-2020/2050, "ClosePort" is not needed.
                return ErrorCode.SUCCEED;
            }

            return _com.Close();
        }

        /// <summary>
        /// Sends the converted Ethernet settings and returns only the error code; any reply payload
        /// is dropped.
        /// </summary>
        public ErrorCode SetCommunicationParameter( EthernetParameter communicationEthernetParameters )
        {
            byte[] sendData = _converter.EthernetParameter_ConvertFromProto( communicationEthernetParameters );
            
            ErrorCode errCode = ExecuteCommand( CommandCode.SET_ETHERNET_PARAMETER, sendData ).Item1;
            
            return errCode;
        }
        public (ErrorCode, EthernetParameter) GetCommunicationParameter()
        {
            // The body is the 4-byte int 1. The reply is converted only on success; otherwise the
            // parameters come back null.
            byte[] sendData = BitConverter.GetBytes(1);

            var returnValue = ExecuteCommand(CommandCode.GET_ETHERNET_PARAMETER, sendData);

            ErrorCode errCode = returnValue.Item1;
            byte[] receiveData = returnValue.Item2;

            if (ErrorCodeDefinition.IsSucceeded(errCode))
            {
                EthernetParameter communicationParameters = _converter.EthernetParameter_ConvertToProto(receiveData);
                return (errCode, communicationParameters);
            }
           
            return (errCode, null);
        }

        /// <summary>
        /// Table number sent by the GET, OUTPUT, LOAD and INITIALIZE voltage-table commands:
        /// positive gives 1, negative gives 2.
        /// </summary>
        private UInt32 GetVoltageNumber(bool isPositive)
        {
            if (isPositive)
                return 1;

            return 2;
        }

        /// <summary>
        /// Unlike the other voltage-table commands, the table number travels inside the converted
        /// body as VoltageTableNumber.POSITIVE or NEGATIVE, not as the 1/2 value from
        /// GetVoltageNumber.
        /// </summary>
        public ErrorCode SetAcquisitionVoltageTable(bool isPositive, VoltageTable voltageTable)
        {
            // Only the slot that matches isPositive is filled, and only that table is converted
            // and sent.
            VoltageTableSetList voltageTableSet = new VoltageTableSetList();

            byte[] sendData;

            if (isPositive)
            {
                voltageTableSet.TablePositive = voltageTable;
                
                sendData = _converter.VoltageTableWithID_ConvertFromProto(voltageTableSet.TablePositive, VoltageTableNumber.POSITIVE);
            }
            else
            {
                voltageTableSet.TableNegative = voltageTable;

                sendData = _converter.VoltageTableWithID_ConvertFromProto(voltageTableSet.TableNegative, VoltageTableNumber.NEGATIVE);
            }
            var returnValue = ExecuteCommand(CommandCode.SET_CONTROL_VOLTAGE_TABLE, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Sends the table number as a 4-byte body; negative sends 2, as bytes 02 00 00 00 on a
        /// little-endian host. On success the reply is parsed as a table with id, and only its
        /// VoltageTable is returned.
        /// </summary>
        public (ErrorCode, VoltageTable) GetAcquisitionVoltageTable(bool isPositive)
        {
            UInt32 voltageNumber = GetVoltageNumber(isPositive);

            byte[] sendData = BitConverter.GetBytes(voltageNumber);

            var returnValue = ExecuteCommand(CommandCode.GET_CONTROL_VOLTAGE_TABLE, sendData);

            ErrorCode errCode = returnValue.Item1;
            byte[] outData = returnValue.Item2;

            if (ErrorCodeDefinition.IsSucceeded(errCode))
            {
                var tableSet = _converter.VoltageTableWithID_ConvertToProto(outData);
                var table = tableSet.VoltageTable;
                return (errCode, table);
            }

            return (errCode, null);
        }

        /// <summary>
        /// Uses the same 1/2 body as GetAcquisitionVoltageTable; only the reply's error code is
        /// used.
        /// </summary>
        public ErrorCode OutputAcquisitionVoltageTable(bool isPositive)
        {
            UInt32 voltageNumber = GetVoltageNumber(isPositive);

            byte[] sendData = BitConverter.GetBytes(voltageNumber);

            var returnValue = ExecuteCommand(CommandCode.OUTPUT_CONTROL_VOLTAGE_TABLE, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Same 1/2 table-number body, under the LOAD_CONTROL_VOLTAGE_TABLE_FROM_MEMORY code.
        /// </summary>
        public ErrorCode LoadAcquisitionVoltageTableFromMemory(bool isPositive)
        {
            UInt32 voltageNumber = GetVoltageNumber(isPositive);

            byte[] sendData = BitConverter.GetBytes(voltageNumber);

            var returnValue = ExecuteCommand(CommandCode.LOAD_CONTROL_VOLTAGE_TABLE_FROM_MEMORY, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Same framing as the load command; only the command code differs.
        /// </summary>
        public ErrorCode InitializeAcquisitionVoltageTable(bool isPositive)
        {
            UInt32 voltageNumber = GetVoltageNumber(isPositive);

            byte[] sendData = BitConverter.GetBytes(voltageNumber);

            var returnValue = ExecuteCommand(CommandCode.INITIALIZE_CONTROL_VOLTAGE_TABLE, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Header-only request: unlike load and initialize, no table number is sent.
        /// </summary>
        public ErrorCode SaveAcquisitionVoltageTableToMemory()
        {
            var returnValue = ExecuteCommand(CommandCode.SAVE_CONTROL_VOLTAGE_TABLE_TO_MEMORY);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Converts the tuning parameters to the firmware layout; the reply body is dropped.
        /// </summary>
        public ErrorCode SetTuningParameter(TuningParameter_CoMS tuningParameter)
        {
            byte[] sendData = _converter.TuningParameter_CoMS_ConvertFromProto(tuningParameter);

            var returnValue = ExecuteCommand(CommandCode.SET_TUNING_PARAMETER, sendData);

            ErrorCode errCode = returnValue.Item1;           

            return errCode;
        }

        public (ErrorCode, TuningParameter_CoMS) GetTuningParameter()
        {
            var returnValue = ExecuteCommand(CommandCode.GET_TUNING_PARAMETER);

            ErrorCode errCode = returnValue.Item1;
            byte[] receiveData = returnValue.Item2;

            if (ErrorCodeDefinition.IsSucceeded(errCode))
            {
                // A header-only request that succeeds with no payload leaves receiveData null,
                // because ExecuteCommandBody returns null for an empty payload. This assertion
                // reports that case before conversion.
                DebugLog.OutputErrorAndAssertIfFalse( receiveData!= null, "An empty received data.");

                TuningParameter_CoMS tuningParameter = _converter.TuningParameter_CoMS_ConvertToProto(receiveData);
                return (errCode, tuningParameter);
            }

            return (errCode, null);
        }

        /// <summary>
        /// Header-only request; the load, initialize and save tuning commands differ only in
        /// command code.
        /// </summary>
        public ErrorCode LoadTuningParameterFromMemory()
        {
            var returnValue = ExecuteCommand(CommandCode.LOAD_TUNING_PARAMETER_FROM_MEMORY);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode InitializeTuningParameter()
        {
            var returnValue = ExecuteCommand(CommandCode.INITIALIZE_TUNING_PARAMETER);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode SaveTuningParameterToMemory()
        {
            var returnValue = ExecuteCommand(CommandCode.SAVE_TUNING_PARAMETER_TO_MEMORY);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }
        
        public ErrorCode SetAcquisionParameters(AcquisitionParameter acquisitionParameters)
        {
            // total data size of AcquisitionParameter may be larger than 512KB.
            // we have to divide send data per 256 events.
            // send 1st-256th event data on 1st time
            // send 257th-512th event data on 2nd time, and so on

            if (acquisitionParameters.EventParameterList.Count == 0)
            {
                // An empty event list is refused before anything is written to the channel.
                return ErrorCode.E_PARAM_OUTOFRANGE;
            }

            // The chunk count is Count/256 rounded up. 600 events give divider 2 with remainder
            // 88, so maxIndex is 3; exactly 512 give 2; a single event gives divider 0 and
            // maxIndex 1.
            int divider = acquisitionParameters.EventParameterList.Count / _acquisitionMethodDivisionUnit;
            int maxIndex = acquisitionParameters.EventParameterList.Count % _acquisitionMethodDivisionUnit == 0 ?
                                                                            divider : divider + 1;

            for (int i = 0; i < maxIndex; i++)
            {
                // convert AcquisitionParameter without fragmentParameters list to byte[]
                int startIndex = _acquisitionMethodDivisionUnit * i;
                // endIndex is inclusive and capped at the last event; with 600 events the third
                // chunk runs from 512 to 599.
                int endIndex = Math.Min(_acquisitionMethodDivisionUnit * (i + 1), acquisitionParameters.EventParameterList.Count) - 1;

                DebugLog.OutputErrorAndAssertIfFalse(startIndex <= endIndex, "Invalid parameter index.");

                // The converter gets the whole parameter set plus the inclusive range, so each
                // frame carries only that slice of events.
                byte[] sendData = _converter.AcquisitionParameter_ConvertFromProto(acquisitionParameters, startIndex, endIndex);
                                            
                DebugLog.OutputErrorAndAssertIfFalse(sendData.Length != 0, "Unexpected Byte Array Created.");

                // Each chunk is a separate locked exchange, so another thread's command may run
                // between two chunks.
                var returnValue = ExecuteCommand(CommandCode.SET_ACQUISITION_PARAMETERS, sendData);

                ErrorCode errCode = returnValue.Item1;

                if (ErrorCodeDefinition.IsFailed(errCode))
                {
                    // The sent bytes are decoded back with the same range so the rejected slice
                    // can be logged. Chunks already accepted stay applied.
                    AcquisitionParameter param = _converter.AcquisitionParameter_ConvertToProto(sendData, startIndex, endIndex);

                    DebugLog.OutputInfo($"method:{param}");

                    return errCode;
                }
            }

            // Reached only when every chunk reported success.
            return ErrorCode.SUCCEED;
        }
        /// <summary>
        /// Sent as a single frame; unlike SetAcquisionParameters, there is no chunking.
        /// </summary>
        public ErrorCode SetTimeProgram(TimeProgram timeProgram)
        {
            byte[] sendData = _converter.TimeProgram_ConvertFromProto(timeProgram);

            ErrorCode errCode = ExecuteCommand(CommandCode.SET_TIME_PROGRAM_PARAMETERS, sendData).Item1;

            return errCode;
        }

        /// <summary>
        /// Only the inner PeakMonitorParameters of the extended wrapper is converted and sent.
        /// </summary>
        public ErrorCode SetPeakMonitorParameters(PeakMonitorParametersEx peakMonitorParameters)
        {
            PeakMonitorParameters peakMonitorParametersCoMS = peakMonitorParameters.PeakMonitorParameters;

            byte[] sendData = _converter.PeakMonitorParameters_ConvertFromProto( peakMonitorParametersCoMS );

            DebugLog.OutputErrorAndAssertIfFalse(sendData.Length != 0, "Unexpected Byte Array Created.");

            ErrorCode errCode = ExecuteCommand( CommandCode.SET_PEAKMONITOR_PARAMETERS, sendData ).Item1;
            
            return errCode;
        }

        public ErrorCode SetPeakMonitorSingleEventParameter(int eventNo, PeakMonitorEvent peakMonitorEvent)
        {
            // Builds a one-event set tagged Version.COM2 with the event number cast to UInt32, so
            // one event can be set on its own.
            PeakMonitorEventSet peakMonitorEventSet = new PeakMonitorEventSet()
            {
                Version = Version.COM2,
                EventNo = (UInt32)eventNo,
                EventParameter = peakMonitorEvent
            };
            
            byte[] sendData = _converter.PeakMonitorEventSet_ConvertFromProto(peakMonitorEventSet);
            
            ErrorCode errCode = ExecuteCommand(CommandCode.SET_PEAKMONITOR_EVENT_PARAMETERS, sendData).Item1;
            
            return errCode;
        }

        /// <summary>
        /// Converts the manual measure parameters and returns only the error code.
        /// </summary>
        public ErrorCode SetManualAcquisitionMethod( MeasureParameter measureParameter )
        {
            byte[] sendData = _converter.MeasureParameter_ConvertFromProto( measureParameter );

            ErrorCode errCode = ExecuteCommand( CommandCode.SET_MANUAL_ACQUISITION_METHOD, sendData ).Item1;
            
            return errCode;
        }

        /// <summary>
        /// Header-only request; acquisition data is fetched afterwards through
        /// TryGetAcquisitionData.
        /// </summary>
        public ErrorCode StartAcquisition()
        {
            var returnValue = ExecuteCommand(CommandCode.START_ACQ);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode StopAcquisition()
        {
            var returnValue = ExecuteCommand(CommandCode.STOP_ACQ);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Converts the extension request and returns only the reply's error code.
        /// </summary>
        public ErrorCode ExtendAcquisition(AcquisitionExtend aquisionExtend)
        {
            byte[] sendData = _converter.AcquisitionExtend_ConvertFromProto(aquisionExtend);

            var returnValue = ExecuteCommand(CommandCode.EXTEND_ACQ, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public (ErrorCode, AcquisitionData) TryGetAcquisitionData()
        {
            // The request body is the 4-byte value 512000. The reply must also fit GetBufferSize's
            // 512000-byte buffer, header included.
            byte[] sendData = BitConverter.GetBytes(_receiveBufferSizeByte);
            var returnValue = ExecuteCommand(CommandCode.TRY_GET_ACQUISITION_DATA, sendData);
            ErrorCode errCode = returnValue.Item1;
            byte[] receiveData = returnValue.Item2;

            if (ErrorCodeDefinition.IsSucceeded(errCode))
            {
                // Success with no payload is treated as an error here: the helper throws a
                // NullReferenceException rather than returning null data.
                DebugLog.OutputErrorAndThrowExIfFalse(receiveData != null, "An empty received data.", new NullReferenceException());

                AcquisitionData acqData = _converter.AcquisitionData_ConvertToProto(receiveData);
                return (errCode, acqData);
            }

            return (errCode, null);                                             
        }

        public (ErrorCode, IEnumerable<CoMSAcquisitionStatus>) GetAcquisitionStatus()
        {
			int sizeofAcqStatus = _converter.GetSizeOfAcqStatus(); // sizeof(AcqStatus) on FW-L
			// Asks for room for 60 records; with a record size of 20 bytes, for example, the body
			// carries 1200.
			var returnValue = ExecuteCommand(CommandCode.GET_ACQ_STATUS, BitConverter.GetBytes(sizeofAcqStatus * _maxAcqStatusCount));

			ErrorCode errCode = returnValue.Item1;
			byte[] receiveData = returnValue.Item2;

			// A successful reply with no payload skips this block and returns a null list together
			// with the success code.
			if (ErrorCodeDefinition.IsSucceeded(errCode) && (receiveData != null))
			{
				// The reply must hold at least one whole record and a whole number of records.
				// With 20-byte records a 60-byte reply passes, while a 50-byte reply throws
				// InvalidOperationException.
				DebugLog.OutputErrorAndThrowExIfFalse(sizeofAcqStatus <= receiveData.Length, $"AcqStatus data is smaller than {sizeofAcqStatus} byte.", new InvalidOperationException());
				DebugLog.OutputErrorAndThrowExIfFalse((receiveData.Length % sizeofAcqStatus) == 0, $"AcqStatus data size if invalid (expected factor of {sizeofAcqStatus}).", new InvalidOperationException());

                List<CoMSAcquisitionStatus> list = new List<CoMSAcquisitionStatus>();

                // Each record is copied into its own array because the converter parses one record
                // per call; with 20-byte records, three records come from offsets 0, 20 and 40.
                int count = receiveData.Length / sizeofAcqStatus;
				for (int i = 0; i < count; i++) {
					byte[] sf = new byte[sizeofAcqStatus];
					Buffer.BlockCopy(receiveData, i * sizeofAcqStatus, sf, 0, sizeofAcqStatus);
					list.Add(_converter.CoMSAcquisitionStatus_ConvertToProto(sf));
				}

                return (errCode, list);
            }

            return (errCode, null);
        }

        /// <summary>
        /// Never returns a null wrapper. A failed or empty reply yields a default
        /// PeakMonitorDataWrapper. Only a non-empty successful reply is converted, and baseLevel
        /// and isDecchiage are handed to the wrapper.
        /// </summary>
        public (ErrorCode, PeakMonitorDataWrapper) GetPeakMonitorData(float baseLevel = 0, bool isDecchiage = false)
        {
            var returnValue = ExecuteCommand( CommandCode.GET_PEAKMONITOR_DATA );

            ErrorCode errCode = returnValue.Item1;

            byte[] receiveData = returnValue.Item2;
            if (ErrorCodeDefinition.IsSucceeded(errCode))
            {
               // A header-only request that succeeds with no payload arrives here as null.
               if (receiveData == null || receiveData.Length == 0)
                {
                    return (errCode, new PeakMonitorDataWrapper());
                }
                PeakMonitorDataSet peakMonitorData = _converter.PeakMonitorDataSet_ConvertToProto(receiveData);
                PeakMonitorDataWrapper wrapperdData = new PeakMonitorDataWrapper( peakMonitorData, baseLevel, isDecchiage );

                return (errCode, wrapperdData);

            }
            else
            {
                return (errCode, new PeakMonitorDataWrapper() );
            }
        }

        /// <summary>
        /// The reply is converted only on success; the assertion flags a success with no payload.
        /// </summary>
        public (ErrorCode, MeasureDataList) GetManualAcquisitionData()
        {
            var returnValue = ExecuteCommand(CommandCode.GET_MANUAL_ACQUISITION_DATA);

            ErrorCode errCode = returnValue.Item1;
            byte[] receiveData = returnValue.Item2;

            if (ErrorCodeDefinition.IsSucceeded(errCode))
            {
                DebugLog.OutputErrorAndAssertIfFalse(receiveData != null, "An empty received data.");

                MeasureDataList manualAcquisitionData = _converter.MeasureDataList_ConvertToProto(receiveData);
                return (errCode, manualAcquisitionData);
            }

            return (errCode, null);
        }

        /// <summary>
        /// Header-only start request; the result is read later through GetBaseLevelData.
        /// </summary>
        public ErrorCode StartBaseLevel()
        {
            var returnValue = ExecuteCommand(CommandCode.START_BASE_LEVEL);
            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Parses the base-level reply only on success; otherwise the result is null.
        /// </summary>
        public (ErrorCode, BaseLevel) GetBaseLevelData()
        {
            var returnValue = ExecuteCommand(CommandCode.GET_BASE_LEVEL_DATA);
            ErrorCode errCode = returnValue.Item1;
            byte[] receiveData = returnValue.Item2;

            if (ErrorCodeDefinition.IsSucceeded(errCode))
            {
                DebugLog.OutputErrorAndAssertIfFalse(receiveData != null, "An empty received data.");

                BaseLevel dataBody = _converter.BaseLevel_ConvertToProto(receiveData);
                return (errCode, dataBody);
            }

            return (errCode, null);
        }

        public ErrorCode StartStandardSampleInjection()
        {
            // The body is four zero bytes; the stop command below sends only the header.
            UInt32 dataOne = 0;            
            byte[] sendDataBody = BitConverter.GetBytes(dataOne);

            var returnValue = ExecuteCommand(CommandCode.STANDARD_SAMPLE_INJECTION, sendDataBody);

            ErrorCode errCode = returnValue.Item1;
            
            return errCode;
        }

        public ErrorCode StopStandardSampleInjection()
        {
            var returnValue = ExecuteCommand(CommandCode.STOP_STANDARD_SAMPLE_INJECTION);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Converts the whole configuration into one body under SET_INST_CONFIGURATION.
        /// </summary>
        public ErrorCode SetConfiguration(InstrumentConfiguration instConfiguration)
        {
            byte[] sendDataBody = _converter.InstrumentConfiguration_ConvertFromProto(instConfiguration);

            ErrorCode errCode = ExecuteCommand(CommandCode.SET_INST_CONFIGURATION, sendDataBody).Item1;
            
            return errCode;
        }

        public (ErrorCode, InstrumentConfiguration) GetConfiguration()
        {
            // Sends a 4-byte zero body, unlike the header-only getters in this class.
            UInt32 dataOne = 0;
            byte[] sendDataBody = BitConverter.GetBytes(dataOne);
            DebugLog.OutputErrorAndAssertIfFalse(sendDataBody.Length != 0, "No SendData");

            var returnValue = ExecuteCommand(CommandCode.GET_INST_CONFIGURATION, sendDataBody);

            ErrorCode errCode = returnValue.Item1;
            byte[] receiveData = returnValue.Item2;

            if (ErrorCodeDefinition.IsSucceeded(errCode) )
            {
                DebugLog.OutputErrorAndAssertIfFalse(receiveData != null, "An empty received data.");

                InstrumentConfiguration instConfiguration = _converter.InstrumentConfiguration_ConvertToProto(receiveData);
                return (errCode, instConfiguration);
            }

            return (errCode, null);
        }

        /// <summary>
        /// Same framing as GetConfiguration, under GET_INITIALIZE_CONFIGURATION, and parsed into
        /// the same InstrumentConfiguration type.
        /// </summary>
        public (ErrorCode, InstrumentConfiguration) GetInitializeConfigration()
        {
            UInt32 dataOne = 0;
            byte[] sendDataBody = BitConverter.GetBytes(dataOne);
            DebugLog.OutputErrorAndAssertIfFalse(sendDataBody.Length != 0, "No SendData");

            var returnValue = ExecuteCommand(CommandCode.GET_INITIALIZE_CONFIGURATION, sendDataBody);

            ErrorCode errCode = returnValue.Item1;
            byte[] receiveData = returnValue.Item2;

            if (ErrorCodeDefinition.IsSucceeded(errCode))
            {
                DebugLog.OutputErrorAndAssertIfFalse(receiveData != null, "An empty received data.");

                InstrumentConfiguration instConfiguration = _converter.InstrumentConfiguration_ConvertToProto(receiveData);
                return (errCode, instConfiguration);
            }

            return (errCode, null);
        }

        public ErrorCode ResetConfiguration( InstrumentConfigID dataID )
        {
            // The configuration id is sent as a 4-byte value in host byte order.
            byte[] sendDataBody = BitConverter.GetBytes( (UInt32)Enum.ToObject(typeof( InstrumentConfigID ), dataID) );

            ErrorCode errCode = ExecuteCommand( CommandCode.RESET_INST_CONFIGURATION, sendDataBody ).Item1;
            
            return errCode;
        }

        public ErrorCode SetSerialNumber(string serialNumber)
        {
            // fill the string with NULL up to 32 digits
            while (serialNumber.Length < 32)
            {
                // Pads with NUL characters up to 32; "AB" becomes 'A', 'B' and 30 zero characters.
                // A string that already has 32 or more characters is left as it is.
                serialNumber += "\0";
            }

            byte[] sendDataBody = new byte[32];

            // ASCII gives one byte per character, so a padded 32-character string fills the
            // 32-byte body exactly. Characters outside ASCII are encoded as '?'.
            byte[] serialNumberApplied = System.Text.Encoding.ASCII.GetBytes(serialNumber);
            Buffer.BlockCopy(serialNumberApplied, 0, sendDataBody, 0, serialNumberApplied.Length);

            ErrorCode errCode = ExecuteCommand( CommandCode.SET_SERIAL_NUMBER, sendDataBody ).Item1;

            return errCode;
        }

        /// <summary>
        /// Uses the same 32-byte, NUL-padded ASCII layout as SetSerialNumber, under SET_INST_NAME.
        /// </summary>
        public ErrorCode SetInstrumentName( string instrumentName )
        {
            // fill the string with NULL up to 32 digits
            while (instrumentName.Length < 32)
            {
                instrumentName += "\0";
            }

            byte[] sendDataBody = new byte[32];

            byte[] instrumentNameApplied = System.Text.Encoding.ASCII.GetBytes( instrumentName );
            Buffer.BlockCopy( instrumentNameApplied, 0, sendDataBody, 0, instrumentNameApplied.Length );

            ErrorCode errCode = ExecuteCommand( CommandCode.SET_INST_NAME, sendDataBody ).Item1;
            
            return errCode;
        }

        /// <summary>
        /// Header-only request; no date value is carried in the frame.
        /// </summary>
        public ErrorCode SetManufacturingDate()
        {
            var returnValue = ExecuteCommand(CommandCode.SET_MANUFACTURING_DATE);
            
            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Header-only request; SetSafetyCheckParameters calls it as its first step.
        /// </summary>
        public ErrorCode SetInstallationDate()
        {
            var returnValue = ExecuteCommand(CommandCode.SET_INSTALLATION_DATE);
            
            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Sends the enum's numeric value as a 4-byte uint.
        /// </summary>
        public ErrorCode SetInstrumentType(DeviceType deviceType)
        {
            byte[] sendDataBody = BitConverter.GetBytes((uint)deviceType);

            ErrorCode errCode = ExecuteCommand(CommandCode.SET_INST_TYPE, sendDataBody).Item1;

            return errCode;
        }

        /// <summary>
        /// Runs four commands in a fixed order: installation date, safety-check date, the two check
        /// periods, then the safety message flag. It returns the first failure. Steps that already
        /// succeeded stay applied; if SET_SAFETY_PERIODS fails, for example, both dates have
        /// already been set.
        /// </summary>
        public ErrorCode SetSafetyCheckParameters(SafetyCheckParameters safetyCheckParameters)
        {
            // should set both installation and safety-check date with this command
            ErrorCode errCode = SetInstallationDate();
            if (ErrorCodeDefinition.IsFailed(errCode))
            {
                return errCode;
            }

            errCode = SetSafetyCheckDate();
            if (ErrorCodeDefinition.IsFailed(errCode))
            {
                return errCode;
            }

            // Only CheckPeriod1 and CheckPeriod2 go into this frame; IsSafetyChecked is sent
            // separately by SetSafetyMessage.
            byte[] sendDataBody = _converter.SafetyCheckPeriod_ConvertFromProto(
                                                safetyCheckParameters.CheckPeriod1,
                                                safetyCheckParameters.CheckPeriod2);

            var returnValue = ExecuteCommand(CommandCode.SET_SAFETY_PERIODS, sendDataBody);

            if (ErrorCodeDefinition.IsFailed(returnValue.Item1))
            {
                return returnValue.Item1;
            }

            errCode = SetSafetyMessage(safetyCheckParameters.IsSafetyChecked);
            if (ErrorCodeDefinition.IsFailed(errCode))
            {
                return errCode;
            }

            return ErrorCode.SUCCEED;
        }

        public ErrorCode SetSafetyMessage(bool isON)
        {
            lock (_lockObject)
            {
                // True sends 1 and false sends 0, through the MaintenanceMode values.
                // ExecuteCommand re-enters the outer lock, which works because C# monitors are
                // re-entrant.
                byte[] sendDataBody = BitConverter.GetBytes((uint)(isON ? MaintenanceMode.MaintenanceMode : MaintenanceMode.OFF));
                
                ErrorCode errCode = ExecuteCommand( CommandCode.SET_SAFETY_CHECK_MESSAGE, sendDataBody ).Item1;

                return errCode;
            }
        }

        /// <summary>
        /// Parses the periods reply only on success; otherwise the parameters are null.
        /// </summary>
        public (ErrorCode, SafetyCheckParameters) GetSafetyCheckParameters()
        {
            var returnValue = ExecuteCommand(CommandCode.GET_SAFETY_PERIODS);

            if (ErrorCodeDefinition.IsSucceeded(returnValue.Item1))
            {
                SafetyCheckParameters safetyCheckParameters = _converter.SafetyCheckParameters_ConvertToProto(returnValue.Item2);
                return (returnValue.Item1, safetyCheckParameters);
            }

            return (returnValue.Item1, null);
        }

        public ErrorCode ClearSafetyCheckNotification(bool isClear)
        {
            // Header-only clear request; only the command code is sent.
            var returnValue = ExecuteCommand(CommandCode.CLEAR_SAFETY_CHECK_NOTIFICATION);
            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Converts the running-time values and sends them in one frame.
        /// </summary>
        public ErrorCode SetRunningTime(RunningTime RunningTime)
        {
            byte[] sendDataBody = _converter.RunningTime_ConvertFromProto(RunningTime);

            ErrorCode errCode = ExecuteCommand(CommandCode.SET_RUNNING_TIME, sendDataBody).Item1;

            return errCode;
        }

        public ErrorCode SetDateTime(DateFW DateFW)
        {
            // Sends SET_DATE_TIME with an empty body. SetRealTimeClock sends the same command code
            // with the converted clock fields.
            byte[] sendDataBody = new byte[0];

            ErrorCode errCode = ExecuteCommand(CommandCode.SET_DATE_TIME, sendDataBody).Item1;

            return errCode;
        }

        /// <summary>
        /// Header-only SET_LAST_CHECK_DATE; SetSafetyCheckParameters calls it right after the
        /// installation date.
        /// </summary>
        public ErrorCode SetSafetyCheckDate()
        {
            var returnValue = ExecuteCommand(CommandCode.SET_LAST_CHECK_DATE);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode SetSystemOnUnitOnce(SystemOnUnit onUnit)
        {
            // The converter returns a ushort. Overload resolution picks the uint
            // ExecuteManualCommand, so the value goes out as a 4-byte integer with the upper two
            // bytes zero.
            ushort systemOnUnit = _converter.SystemOnUnit_ConvertFromProto(onUnit);

            ErrorCode errCode = ExecuteManualCommand(ManualCommand.SYSTEM_ON_UNITONCE, systemOnUnit);

            return errCode;
        }

        /// <summary>
        /// The status reply is parsed only on success. For this command, ExecuteCommandBody reports
        /// a payload size mismatch as COMMUNICATION_ERROR rather than E_DATASIZE.
        /// </summary>
        public (ErrorCode, InstrumentStatus) GetInstrumentStatus()
        {
            var returnValue = ExecuteCommand(CommandCode.GET_INSTRUMENT_STATUS);

            if (ErrorCodeDefinition.IsSucceeded(returnValue.Item1))
            {
                InstrumentStatus instStatus = _converter.InstrumentStatus_ConvertToProto(returnValue.Item2);
                return (returnValue.Item1, instStatus);
            }


            return (returnValue.Item1, null);
        }

        /// <summary>
        /// Parses device information only on success; otherwise the result is null.
        /// </summary>
        public (ErrorCode, DeviceInformation) GetDeviceInformation()
        {
            var returnValue = ExecuteCommand(CommandCode.GET_DEVICEINFORMATION);

            if (ErrorCodeDefinition.IsSucceeded(returnValue.Item1))
            {
                DeviceInformation devInfo = _converter.DeviceInformation_ConvertToProto(returnValue.Item2);
                return (returnValue.Item1, devInfo);
            }

            return (returnValue.Item1, null);
        }

        /// <summary>
        /// Sends the whole safety-check parameter set under SET_INSTALLATION_DATE, whereas
        /// SetInstallationDate sends that code with no body.
        /// </summary>
        public ErrorCode SetInstallationInfo( SafetyCheckParameters safetyCheckParameters )
        {
            byte[] sendDataBody = _converter.SafetyCheckParameters_ConvertFromProto( safetyCheckParameters );

            ErrorCode errCode = ExecuteCommand( CommandCode.SET_INSTALLATION_DATE, sendDataBody ).Item1;

            return errCode;
        }

        /// <summary>
        /// Combines two exchanges: first the status log, then the instrument status, whose
        /// vacuum-on time is copied into the log.
        /// </summary>
        public (ErrorCode, StatusLog) GetStatusLog()
        {
            var returnValue = ExecuteCommand(CommandCode.GET_STATUS_LOG);

            ErrorCode errCode = returnValue.Item1;
            byte[] receiveData = returnValue.Item2;

            if (ErrorCode.SUCCEED == errCode)
            {
                StatusLog statusLog = _converter.StatusLog_ConvertToProto(receiveData);

                (ErrorCode, InstrumentStatus) getInsStatus = GetInstrumentStatus();
                // If the status query fails, the first call's success code is returned with an
                // empty StatusLog instead of the parsed log.
                if (ErrorCode.SUCCEED == getInsStatus.Item1)
                {
                    statusLog.VacuumOnTimeSec = getInsStatus.Item2.Vacuum.VacuumOnTimeSec;
                    // Unless the main interface type is InterfaceLcmsCompact,
                    // HeatingGasTemperatureC is cleared to null in every log entry.
                    if (getInsStatus.Item2.Interface.MainInterfaceType != InterfaceType.InterfaceLcmsCompact)
                    {
                        foreach (var status in statusLog.LogItemList)
                        {
                            status.HeatingGasTemperatureC = null;
                        }
                    }

                    return (errCode, statusLog);
                }
            }
            // Also the result when the log request itself fails: the failure code with an empty
            // log, never null.
            return (errCode, new StatusLog());
        }

        public ErrorCode ClearStatusLog()
        {
            //No command send data
            var returnValue = ExecuteCommand(CommandCode.CLEAR_STATUS_LOG);

            return returnValue.Item1;
        }

        /// <summary>
        /// Converts the reply whatever the code, so after a failure the converter receives a null
        /// or empty array; callers must check the code first.
        /// </summary>
        public (ErrorCode, ErrorLog) GetErrorLog()
        {
            var returnValue = ExecuteCommand(CommandCode.GET_ERROR_LOG);

            ErrorLog errorLog = _converter.ErrorLog_ConvertToProto(returnValue.Item2);

            return (returnValue.Item1, errorLog);
        }

        public ErrorCode ClearErrorLog()
        {
            //No command send data
            var returnValue = ExecuteCommand(CommandCode.CLEAR_ERROR_LOG);

            return returnValue.Item1;
        }

        /// <summary>
        /// SET_NV_MEMORY gets the 600000-byte receive buffer from GetBufferSize.
        /// </summary>
        public ErrorCode SetNonVolatileMemory(NonVolatileMemory memory)
        {
            byte[] sendDataBody = _converter.NonVolatileMemory_ConvertFromProto(memory);

            ErrorCode errCode = ExecuteCommand(CommandCode.SET_NV_MEMORY, sendDataBody).Item1;
            
            return errCode;
        }

        /// <summary>
        /// GetBufferSize gives this command the 600000-byte buffer, so its reply may be larger than
        /// the default 512000 bytes allows.
        /// </summary>
        public (ErrorCode, NonVolatileMemory) GetNonVolatileMemory()
        {
            var returnValue = ExecuteCommand(CommandCode.GET_NV_MEMORY);

            ErrorCode errCode = returnValue.Item1;
            byte[] receiveData = returnValue.Item2;

            if (ErrorCodeDefinition.IsSucceeded(errCode))
            {
                NonVolatileMemory memoryParameters = _converter.NonVolatileMemory_ConvertToProto(receiveData);
                return (errCode, memoryParameters);
            }

            return (errCode, null);
        }

        /// <summary>
        /// Header-only RELOAD_NV_MEMORY; only the error code is returned.
        /// </summary>
        public ErrorCode UpdateNonVolatileMemory()
        {
            var returnValue = ExecuteCommand(CommandCode.RELOAD_NV_MEMORY);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode ResetFirmware()
        {
            // Sends this fixed 4-byte value, in host byte order, as the RESET_FIRMWARE body.
            UInt32 resetData = 0xC3A5A5C3;
            byte[] send_data = BitConverter.GetBytes(resetData);

            var returnValue = ExecuteCommand(CommandCode.RESET_FIRMWARE, send_data);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// The offset is sent as a raw 4-byte uint; SavePreamplifierOffset is a separate
        /// header-only command.
        /// </summary>
        public ErrorCode SetPreamplifierOffset(uint offset)
        {
            byte[] send_data = BitConverter.GetBytes(offset);

            var returnValue = ExecuteCommand(CommandCode.SET_PRE_AMP_OFFSET, send_data);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode SavePreamplifierOffset()
        {
            var returnValue = ExecuteCommand(CommandCode.SAVE_PRE_AMP_OFFSET);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode SwitchRFMentenanceMode(bool isON)
        {
            // On sends 1 and off sends 0, under SET_MENTENANCE_MODE.
            byte[] sendData = BitConverter.GetBytes((uint)(isON ? MaintenanceMode.MaintenanceMode : MaintenanceMode.OFF));

            var returnValue = ExecuteCommand(CommandCode.SET_MENTENANCE_MODE, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        /// <summary>
        /// Header-only save request; the mode itself is set by SwitchRFMentenanceMode.
        /// </summary>
        public ErrorCode SaveRFMaintenanceParameter()
        {
            var returnValue = ExecuteCommand(CommandCode.SAVE_MENTE_RF);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode SwitchPolarity( Polarity polarity )
        {
            // Negative gives 0 and any other polarity 1. The value goes through the float
            // overload, so the frame carries the IEEE 754 value 0.0 or 1.0 (00 00 80 3F
            // little-endian), not the integer 1.
            int polarityValue = polarity == Polarity.Negative ? 0 : 1;

            var returnValue = ExecuteManualCommand( ManualCommand.POLARITY_SWITCH_POWER, (float)polarityValue );

            return returnValue;
        }


        public ErrorCode SwitchForceOutput( bool isForceOutput )
        {
            // Also sent as a float, 0.0 or 1.0, under MASS_RANGE_CALIBRATION.
            int isForceOutputValue = isForceOutput ? 1 : 0;

            var returnValue = ExecuteManualCommand(ManualCommand.MASS_RANGE_CALIBRATION, (float)isForceOutputValue);

            return returnValue;
        }

        public ErrorCode SwitchAllHVPower(bool isON)
        {
            // The conditional has type uint, so the uint overload sends the integer 0 or 1.
            var returnValue = ExecuteManualCommand(ManualCommand.ALL_HV_POWER, isON ? (uint)1 : 0);

            return returnValue;
        }

        public ErrorCode SwitchQ1RadioFrequency(bool isON)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.Q1_RADIO_FREQUENCY_POWER, isON ? (uint)1 : 0);

            return returnValue;
        }

        public ErrorCode SwitchDetectorHVPower(bool isON)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.DETECTOR_HV_POWER, isON ? (uint)1 : 0);

            return returnValue;
        }

        public ErrorCode SwitchMainProbeHVPower(bool isON)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.MAIN_PROBE_HV_POWER, isON ? (uint)1 : 0);

            return returnValue;
        }

        public ErrorCode SwitchQarrayRadioFrequencyPower(bool isON)
        {
            // Sent as the uint 0 or 1 under QARRY_CONTROL_POWER.
            var returnValue = ExecuteManualCommand(ManualCommand.QARRY_CONTROL_POWER, isON ? (uint)1 : 0);

            return returnValue;
        }

        public ErrorCode SwitchMultipoleRadioFrequency(bool isON)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.MULTIPOLE_CONTROL_POWER, isON ? (uint)1 : 0);

            return returnValue;
        }

        public ErrorCode SetQ1RF_TuningDigit(uint setting_Digit)
        {
            // The raw digit value goes out as an unsigned 4-byte integer.
            var returnValue = ExecuteManualCommand(ManualCommand.Q1_RF_TUNING_SETTING, setting_Digit);

            return returnValue;
        }

        public ErrorCode SetQ1ResolutionVoltage_V(float resolutionVoltage_V)
        {
            // The volts go out as their 4 IEEE 754 bytes; no scaling is applied in this class.
            var returnValue = ExecuteManualCommand(ManualCommand.Q1_RESOLUTION_VOLTAGE, resolutionVoltage_V);

            return returnValue;
        }

        public ErrorCode SetQ1PreRodBiasVoltage_V(float preRodBias_V)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.Q1_PRE_ROD_BIAS_VOLTAGE, preRodBias_V);

            return returnValue;
        }

        public ErrorCode SetQ1MainRodBiasVoltage_V(float mainRodBias_V)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.Q1_MAIN_ROD_BIAS_VOLTAGE, mainRodBias_V);

            return returnValue;
        }

        public ErrorCode SetConversionDynodeVoltage_kV(float ConversionDynodeVoltage_kV)
        {
            // No unit conversion here: 1.5 kV is sent as 1.5f.
            var returnValue = ExecuteManualCommand(ManualCommand.CONVERSION_DYNODE_VOLTAGE, ConversionDynodeVoltage_kV);

            return returnValue;
        }

        public ErrorCode SetDetectorVoltage_kV(float DetectorVoltage_kV)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.DETECTOR_VOLTAGE, DetectorVoltage_kV);

            return returnValue;
        }

        public ErrorCode SetDLVoltage_kV(float dlVoltage_kV)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.DL_VOLTAGE, dlVoltage_kV);

            return returnValue;
        }

        public ErrorCode SetQarrayRF_TuningV(float setting_V)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.QARRAY_RF_TUNING_SETTING, setting_V);

            return returnValue;
        }

        public ErrorCode SetQarrayBiasVoltage_V(float qarrayBias_V)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.QARRAY_BIAS_VOLTAGE, qarrayBias_V);

            return returnValue;
        }

        public ErrorCode SetMultipoleRF_TuningV(float setting_V)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.MULTIPOLE_RF_TUNING_SETTING, setting_V);

            return returnValue;
        }

        public ErrorCode SetMultipoleBiasVoltage_V(float multipoleBias_V)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.MULTIPOLE_BIAS_VOLTAGE, multipoleBias_V);

            return returnValue;
        }

        public ErrorCode SetEnterLensVoltage_V(float enterLensVoltage_V)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.ENTER_LENS_VOLTAGE, enterLensVoltage_V);

            return returnValue;
        }

        public ErrorCode SetMainProveVoltage_kV(float mainProveVoltage_kV)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.MAIN_PROBE_VOLTAGE, mainProveVoltage_kV);

            return returnValue;
        }

        public ErrorCode SetMainProveCurrent_mA(float mainProveCurrent_mA)
        {
            // The current in mA is sent unchanged as a float.
            var returnValue = ExecuteManualCommand(ManualCommand.MAIN_PROBE_CURRENT, mainProveCurrent_mA);

            return returnValue;
        }

        public ErrorCode SetQ1RF_Frequency_MHz(float frequency_MHz)
        {
            // The frequency in MHz is sent unchanged as a float.
            var returnValue = ExecuteManualCommand(ManualCommand.Q1_RF_FREQUENCY_TUNING, frequency_MHz);

            return returnValue;
        }

        public ErrorCode SetQ1VariableResistanceGain(uint value)
        {
            // Each resistance setting is a raw uint; gain and MSaxis each have a fine command and
            // a coarse command.
            var returnValue = ExecuteManualCommand(ManualCommand.Q1_RESISTANCE_VARIABLE_GAIN, value);

            return returnValue;
        }

        public ErrorCode SetQ1VariableResistanceMSaxis(uint value)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.Q1_RESISTANCE_VARIABLE_SM, value);

            return returnValue;
        }

        public ErrorCode SetQ1VariableResistanceGainCoarse(uint value)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.Q1_RESISTANCE_VARIABLE_GAIN_COARSE, value);

            return returnValue;
        }

        public ErrorCode SetQ1VariableResistanceMSaxisCoarse(uint value)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.Q1_RESISTANCE_VARIABLE_SM_COARSE, value);

            return returnValue;
        }

        public ErrorCode SetQarrayRF_Frequency_MHz(float frequency_MHz)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.QARRAY_RF_FREQUENCY_TUNING, frequency_MHz);

            return returnValue;
        }

        public ErrorCode SetMultipoleRF_Frequency_MHz(float frequency_MHz)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.MULTIPOLE_RF_FREQUENCY_TUNING, frequency_MHz);

            return returnValue;
        }

        public ErrorCode SetPolarityProbeFixed(PolarityFixSetting polaritySetting)
        {
            // The numeric value of PolarityFixSetting is cast to uint and sent unchanged.
            var returnValue = ExecuteManualCommand(ManualCommand.PROVE_POLARITY_FIX, (uint)polaritySetting);

            return returnValue;
        }

        public ErrorCode SetPolarityNeedleFixed(PolarityFixSetting polaritySetting)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.NEEDLE_POLARITY_FIX, (uint)polaritySetting);

            return returnValue;
        }

        public ErrorCode SetPolarityConversionDynodeFixed(PolarityFixSetting polaritySetting)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.CONVERSION_DYNODE_POLARITY_FIX, (uint)polaritySetting);

            return returnValue;
        }

        public ErrorCode SwitchQ1RFCHeaterPower(Control controlMode)
        {
            // ConvertControlMode maps OFF, ON and ConstantOutput to 0, 1 and 2.
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.Q1_RF_HEATER_POWER, ConvertControlMode(controlMode));

            return errCode;
        }

        public ErrorCode SetRF_TargetTemperature_C(float temperature_C)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.Q1_RF_HEATER_TARGET_TEMPERATURE, temperature_C);

            return errCode;
        }

        public ErrorCode SetQ1RF_ConstantOutput_Pct(float q1RFConstantOutput_Pct)
        {
            // The percentage is sent as a float as given; it is not range-checked here.
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.Q1_RF_HEATER_CONSTANT_OUTPUT_CONTROL, q1RFConstantOutput_Pct);

            return errCode;
        }

        public ErrorCode SetHeatingGasHeater_TargetTemperature_C(float temperature_C)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.HEATING_GAS_HEATER_TARGET_TEMPERATURE, temperature_C);

            return returnValue;
        }

        public ErrorCode SetDL_TargetTemperature_C(float temperature_C)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.DL_HEATER_TARGET_TEMPERATURE, temperature_C);

            return returnValue;
        }

        public ErrorCode SetHeatingGasHeater_ConstantOutput_Pct(float heatingGasHeaterConstantOutput_Pct)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.HEATING_GAS_HEATER_CONSTANT_OUTPUT_CONTROL, heatingGasHeaterConstantOutput_Pct);

            return returnValue;
        }

        public ErrorCode SetDLHeater_ConstantOutput_Pct(float dlHeaterConstantOutput_Pct)
        {
            var returnValue = ExecuteManualCommand(ManualCommand.DL_HEATER_CONSTANT_OUTPUT_CONTROL, dlHeaterConstantOutput_Pct);

            return returnValue;
        }

        public ErrorCode SwitchHeatingGasHeaterPower(Control controlMode)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.HEATING_GAS_HEATER_POWER, ConvertControlMode(controlMode));

            return errCode;
        }

        public ErrorCode SwitchDLHeaterPower(Control controlMode)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.DL_HEATER_POWER, ConvertControlMode(controlMode));

            return errCode;
        }

        public ErrorCode SwitchNebulizingGasFlow(Control controlMode)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.NEBULIZING_GAS_FLOW_POWER, ConvertControlMode(controlMode));

            return errCode;
        }

        public ErrorCode SwitchNebulizingGasLine(NebulizingGasFlowDirection direction)
        {
            // The converter maps the direction to a number, and the ExecuteManualCommand overload
            // follows that return type.
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.NEBULIZING_GAS_FLOW_DIRECTION, _converter.NebulizingGasFlowDirection_ConvertFromProto(direction));

            return errCode;
        }

        public ErrorCode SwitchHeatingGasFlow(Control controlMode)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.HEATING_GAS_FLOW_POWER, ConvertControlMode(controlMode));

            return errCode;
        }

        public ErrorCode SwitchDryingGasFlow(Control controlMode)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.DRYING_GAS_FLOW_POWER, ConvertControlMode(controlMode));

            return errCode;
        }

        public ErrorCode SetNebulizingGas_ConstantOutput_Pct(float nebulizingGas_ConstantOutput_Pct)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.NEBULIZING_GAS_FLOW_CONSTANT_OUTPUT_CONTROL, nebulizingGas_ConstantOutput_Pct);

            return errCode;
        }

        public ErrorCode SetNebulizingGas_TargetPressure_kPa(float pressure_kPa)
        {
            // The pressure in kPa is sent unchanged as a float.
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.NEBULIZING_GAS_FLOW_PRESURE_BASED_CONTROL, pressure_kPa);

            return errCode;
        }

        public ErrorCode SetDryGas_ConstantOutput_Pct(float dryingGas_ConstantOutput_Pct)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.DRYING_GAS_FLOW_CONSTANT_OUTPUT_CONTROL, dryingGas_ConstantOutput_Pct);

            return errCode;
        }

        public ErrorCode SetDryGas_TargetPressure_kPa(float pressure_kPa)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.DRYING_GAS_FLOW_PRESURE_BASED_CONTROL, pressure_kPa);

            return errCode;
        }

        public ErrorCode SwitchDryGasLine(DryingGasFlowDirection direction)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.DRYING_GAS_FLOW_DIRECTION, _converter.DryingGasFlowDirection_ConvertFromProto(direction));

            return errCode;
        }

        public ErrorCode SetHeatingGas_ConstantOutput_Pct(float heatingGas_ConstantOutput_Pct)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.HEATING_GAS_FLOW_CONSTANT_OUTPUT_CONTROL, heatingGas_ConstantOutput_Pct);

            return errCode;
        }

        public ErrorCode SetHeatingGas_TargetPressure_kPa(float pressure_kPa)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.HEATING_GAS_FLOW_PRESURE_BASED_CONTROL, pressure_kPa);

            return errCode;
        }

        public ErrorCode SetNebulizingGas_TargetFlow_Lpmin(float flow_Lpmin)
        {
            // The flow in L/min is sent unchanged as a float.
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.NEBULIZING_GAS_FLOW_SET, flow_Lpmin);

            return errCode;
        }

        public ErrorCode SetHeatingGas_TargetFlow_Lpmin(float flow_Lpmin)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.HEATING_GAS_FLOW_SET, flow_Lpmin);

            return errCode;
        }

        public ErrorCode SetDryingGas_TargetFlow_Lpmin(float flow_Lpmin)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.DRYING_GAS_FLOW_SET, flow_Lpmin);

            return errCode;
        }

        public ErrorCode SetVacuumStartUpOrShutDownCommandToInstrument(StartupVacuumStatus startupVacuumStatus)
        {
            uint startupVacuumStatusCore = 0;

            // Off, Startup and ShutDown become 0, 1 and 2 for BACKING_PUMP_POWER; any other value
            // keeps the default 0.
            switch (startupVacuumStatus)
            {
                case StartupVacuumStatus.Off:
                    startupVacuumStatusCore = 0;
                    break;
                case StartupVacuumStatus.Startup:
                    startupVacuumStatusCore = 1;
                    break;
                case StartupVacuumStatus.ShutDown:
                    startupVacuumStatusCore = 2;
                    break;
            }

            ErrorCode errCode = ExecuteManualCommand(ManualCommand.BACKING_PUMP_POWER, startupVacuumStatusCore);

            return errCode;
        }

        public ErrorCode SwitchLeakValve(bool isControl)
        {
            // The mapping is inverted: isControl true sends 0 and false sends 1, unlike the pump
            // and gauge switches below.
            int valueOne = isControl ? 0 : 1;
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.BACKING_PUMP_VALVE_POWER, (uint)valueOne);

            return errCode;
        }

        public ErrorCode SwitchRotaryPumpPower(bool isControl)
        {
            // True sends 1 and false sends 0.
            int valueOne = isControl ? 1 : 0;
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.ROTARY_PUMP_POWER, (uint)valueOne);

            return errCode;
        }

        public ErrorCode SwitchTurboMolecularPumpPower(bool isControl)
        {
            int valueOne = isControl ? 1 : 0;
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.TURBO_MOLECULAR_PUMP_POWER, (uint)valueOne);

            return errCode;
        }

        public ErrorCode SwitchIonGaugePower(bool isControl)
        {
            int valueOne = isControl ? 1 : 0;
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.IONGUAGE_POWER, (uint)valueOne);

            return errCode;
        }

        public ErrorCode SwitchStartUpInstrument(PowerSwitchControl powerSwitchControl)
        {
            int valueOne = 0;

            // PowerOffSystemOff, PowerOn and PowerOnSystemOn become 0, 1 and 2 for
            // ACTIVATION_POWER; other values send 0.
            switch (powerSwitchControl)
            {
                case PowerSwitchControl.PowerOffSystemOff:
                    valueOne = 0;
                    break;
                case PowerSwitchControl.PowerOn:
                    valueOne = 1;
                    break;
                case PowerSwitchControl.PowerOnSystemOn:
                    valueOne = 2;
                    break;
            }

            ErrorCode errCode = ExecuteManualCommand(ManualCommand.ACTIVATION_POWER, (uint)valueOne);

            return errCode;
        }

        public ErrorCode SwitchInstrumentSystem(bool isON)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.SYSTEM_ON_OFF, isON ? (uint)1 : 0);

            return errCode;
        }

        public ErrorCode SwitchFCVPosition(UInt32 valvePosition)
        {
            
            // The valve position is passed through as a raw uint.
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.FCV_POSITION, valvePosition);

            return errCode;
        }

        public ErrorCode SetAnalogOutput1Voltage_V(float analogOutput1Voltage)
        {
            // Outputs 1 to 4 each have their own command, and each takes volts as a float.
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.ANALOG_OUTPUT1_VOLTAGE, analogOutput1Voltage);

            return errCode;
        }

        public ErrorCode SetAnalogOutput2Voltage_V(float analogOutput2Voltage)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.ANALOG_OUTPUT2_VOLTAGE, analogOutput2Voltage);

            return errCode;
        }

        public ErrorCode SetAnalogOutput3Voltage_V(float analogOutput3Voltage)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.ANALOG_OUTPUT3_VOLTAGE, analogOutput3Voltage);

            return errCode;
        }

        public ErrorCode SetAnalogOutput4Voltage_V(float analogOutput4Voltage)
        {
            ErrorCode errCode = ExecuteManualCommand(ManualCommand.ANALOG_OUTPUT4_VOLTAGE, analogOutput4Voltage);

            return errCode;
        }

        public (ErrorCode, InstrumentInformationCoMS) GetInstallationInformation()
        {
            var returnValue = ExecuteCommand(CommandCode.GET_INST_INFORMATION);

            // Converts the reply whatever the code, as GetErrorLog does, so callers must check the
            // code first.
            InstrumentInformationCoMS installation = _converter.InstrumentInformationCoMS_ConvertByteToProto(returnValue.Item2);

            return (returnValue.Item1, installation);
        }

        public ErrorCode SetRealTimeClock(DateTime time)
        {
            // Copies year through second from the given DateTime as it is, with no time-zone
            // conversion; milliseconds are dropped.
            DateTimeFW RTC = new DateTimeFW();
            RTC.Year = time.Year;
            RTC.Month = time.Month;
            RTC.Day = time.Day;
            RTC.Hour = time.Hour;
            RTC.Minute = time.Minute;
            RTC.Second = time.Second;

            byte[] sendData = _converter.DateTimeFW_ConvertFromProto(RTC);

            // Same command code as SetDateTime, but this call carries the converted clock body.
            var returnValue = ExecuteCommand(CommandCode.SET_DATE_TIME, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode ClearPeakMonitorData()
        {
            // Header-only clear request; only the error code is returned.
            var returnValue = ExecuteCommand(CommandCode.CLEAR_PEAKMONITOR_DATA);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public bool IsDemo()
        {
            return false;
        }

        /// <summary>
        /// Translates the answer code from the reply header one to one into ErrorCode. An unlisted
        /// answer code throws InvalidDataException. Neither ExecuteCommand nor ExecuteManualCommand
        /// catches that exception, so it reaches the caller.
        /// </summary>
        private ErrorCode ConvertAnswerCodeToErrorCode(AnswerCode answerCode, CommandCode command)
        {
            ErrorCode errCode;

            switch (answerCode)
            {
                // ECHO_MODE_SUCCEED is the only answer mapped to SUCCEED.
                case AnswerCode.ECHO_MODE_SUCCEED:
                    errCode = ErrorCode.SUCCEED;
                    break;
                case AnswerCode.E_UNDEF:
                    errCode = ErrorCode.E_UNDEF;
                    break;
                case AnswerCode.E_DEVID:
                    errCode = ErrorCode.E_DEVID;
                    break;
                case AnswerCode.E_DATASIZE:
                    errCode = ErrorCode.E_DATASIZE;
                    break;
                case AnswerCode.E_COMMAND:
                    errCode = ErrorCode.E_COMMAND;
                    break;
                case AnswerCode.E_MESSAGE:
                    errCode = ErrorCode.E_MESSAGE;
                    break;
                case AnswerCode.E_PARAMSIZE:
                    errCode = ErrorCode.E_PARAMSIZE;
                    break;
                case AnswerCode.E_PARAM_OUTOFRANGE:
                    errCode = ErrorCode.E_PARAM_OUTOFRANGE;
                    break;
                case AnswerCode.E_STATUS:
                    errCode = ErrorCode.E_STATUS;
                    break;
                case AnswerCode.E_COMMAND_FAIL:
                    errCode = ErrorCode.E_COMMAND_FAIL;
                    break;
                case AnswerCode.E_DISCONNECT:
                    errCode = ErrorCode.E_DISCONNECT;
                    break;
                case AnswerCode.E_UNITNO:
                    errCode = ErrorCode.E_UNITNO;
                    break;
                default:
                    throw new InvalidDataException();
            }

            // Manual command failures skip this log line; ExecuteManualCommand logs them with the
            // manual command number instead.
            if (command != CommandCode.MANUAL_COMMAND &&
                  errCode != ErrorCode.SUCCEED)
            {
                // The failure reason is logged with a local timestamp prefix.
                string purgeText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string reason = errCode.ToString();
                DebugLog.OutputInfo(purgeText + ",reason:" + reason);
            }

            return errCode;
        }

        /// <summary>
        /// Maps the transport exception reason to a PROT_ error code. NO_TARGET and INVALID_HANDLE
        /// both become PROT_NO_TARGET_ERROR. Any unlisted reason, DEVICE_NOT_CONNECTED included,
        /// falls back to E_COMMAND_FAIL.
        /// </summary>
        private ErrorCode ConvertExToErrorCode(IDeviceExceptionEx ex)
        {
            switch (ex.ReasonValue)
            {
                case IDeviceException.Reason.PROTOCOL_TIMEOUT:
                    return ErrorCode.PROT_TIMEOUT_ERROR;
                case IDeviceException.Reason.PROTOCOL_NO_TARGET:
                case IDeviceException.Reason.PROTOCOL_INVALID_HANDLE_ERROR:
                    return ErrorCode.PROT_NO_TARGET_ERROR;
                case IDeviceException.Reason.PROTOCOL_NOTENOUGH_SPEED_ERROR:
                    return ErrorCode.PROT_NOTENOUCH_SPEED_ERROR;
                case IDeviceException.Reason.PROTOCOL_UNEXPECTED_ERROR:
                    return ErrorCode.PROT_UNEXPECTED_ERROR;
                case IDeviceException.Reason.PROTOCOL_RETRY_EXCEEDED_ERROR:
                    return ErrorCode.PROT_RETRY_EXCEEDED_ERROR;
                case IDeviceException.Reason.PROTOCOL_BUSY_ERROR:
                    return ErrorCode.PROT_BUSY_ERROR;
                case IDeviceException.Reason.PROTOCOL_HARDWARE_ERROR:
                    return ErrorCode.PROT_HARDWARE_ERROR;
                case IDeviceException.Reason.PROTOCOL_INVALID_CMD_ERROR:
                    return ErrorCode.PROT_INVALID_CMD_ERROR;
                case IDeviceException.Reason.PROTOCOL_INVALID_PARAMETER_ERROR:
                    return ErrorCode.PROT_INVALID_PARAMETER_ERROR;
                case IDeviceException.Reason.PROTOCOL_NO_MEMORY_ERROR:
                    return ErrorCode.PROT_NO_MEMORY_ERROR;
                case IDeviceException.Reason.PROTOCOL_DRIVER_ERROR:
                    return ErrorCode.PROT_DRIVER_ERROR;
                default:
                    return ErrorCode.E_COMMAND_FAIL;
            }
        }

        /// <summary>
        /// Any value other than OFF, ON and ConstantOutput sends 0, the same as OFF.
        /// </summary>
        private uint ConvertControlMode(Control mode)
        {
            switch (mode)
            {
                case Control.OFF:
                    return 0;
                case Control.ON:
                    return 1;
                case Control.ConstantOutput:
                    return 2;
                default:
                    return 0;
            }
        }

        private int ConveretInterfaceMode(InterfaceMode mode)
        {
            return (mode == InterfaceMode.LCMS) ? 1 : 0;
        }

        /// <summary>
        /// Encodes the uint as 4 bytes and, on failure, logs the value before encoding.
        /// </summary>
        private ErrorCode ExecuteManualCommand(ManualCommand command, uint parameter)
        {
            byte[] data = BitConverter.GetBytes(parameter);

            ErrorCode errCode = ExecuteManualCommand(command, data);

            if (ErrorCodeDefinition.IsFailed(errCode))
            {
                DebugLog.OutputWarning($"Send data was: {parameter}");
            }

            return errCode;
        }

        /// <summary>
        /// The 4 bytes are the IEEE 754 encoding: 2.5f becomes 00 00 20 40 on a little-endian host.
        /// </summary>
        private ErrorCode ExecuteManualCommand(ManualCommand command, float parameter)
        {
            byte[] data = BitConverter.GetBytes(parameter);

            ErrorCode errCode = ExecuteManualCommand(command, data);

            if (ErrorCodeDefinition.IsFailed(errCode))
            {
                DebugLog.OutputWarning($"Send data was: {parameter}");
            }

            return errCode;
        }

        /// <summary>
        /// Builds the full frame itself and calls ExecuteCommandBody directly. Going through
        /// ExecuteCommand would put a second header in front.
        /// </summary>
        private ErrorCode ExecuteManualCommand(ManualCommand command, byte[] byteParamter)
        {
            lock (_lockObject)
            {
                try
                {
                    // The ManualCommand number forms the first 4 bytes of the body.
                    byte[] sendCommandData = BitConverter.GetBytes((int)command);

                    SendCommandHeader sendcommandHeader = new SendCommandHeader();
                    sendcommandHeader.DeviceId = _deviceID;
                    sendcommandHeader.CommandCode = CommandCode.MANUAL_COMMAND;
                    // DataSize is fixed at 8 whatever the parameter length.
                    sendcommandHeader.DataSize = (uint)_manualCommandDataSizeByte;

                    byte[] sendHeaderData = _converter.SendCommandHeader_ConvertFromProto(sendcommandHeader);

                    // The frame is the header plus 8 body bytes. byteParamter must be at most 4
                    // bytes to fit after the command number; a shorter one leaves zero bytes at
                    // the end.
                    byte[] allSendData = new byte[sendHeaderData.Length + _manualCommandDataSizeByte];

                    Buffer.BlockCopy(sendHeaderData, 0, allSendData, 0, sendHeaderData.Length);
                    Buffer.BlockCopy(sendCommandData, 0, allSendData, sendHeaderData.Length, sendCommandData.Length);
                    Buffer.BlockCopy(byteParamter, 0, allSendData, sendHeaderData.Length + sendCommandData.Length, byteParamter.Length);

                    // Passes MANUAL_COMMAND as the command, so the reply uses the default receive
                    // buffer and ConvertAnswerCodeToErrorCode skips its timestamped log.
                    var returnValue = ExecuteCommandBody(CommandCode.MANUAL_COMMAND, allSendData);

                    ErrorCode errCode = returnValue.Item1;

                    if (errCode != ErrorCode.SUCCEED)
                    {
                        string purgeText = errCode.ToString();
                        DebugLog.OutputInfo("command:" + command + ", reason:" + purgeText);
                    }

                    return errCode;
                }
                catch (IDeviceExceptionEx ex)
                {
                    string message = "";
                    string purgeText = ex.ReasonValue.ToString();
                    string innerMsg = ex.InnerException.Message.ToString();

                    // Only DEVICE_NOT_CONNECTED adds the inner exception's message to the log
                    // line.
                    if(ex.ReasonValue == IDeviceException.Reason.DEVICE_NOT_CONNECTED)
                    {
                        message += "ProtocolDLL_Error sendCommand:" + command + ", reason:" + purgeText + ", message:" + innerMsg;
                        DebugLog.OutputInfo(message);
                    }
                    else
                    {
                        message += "ProtocolDLL_Error sendCommand:" + command + ", reason:" + purgeText;
                        DebugLog.OutputInfo(message);
                    }

                    // Transport exceptions become error codes here. ExecuteCommand has no such
                    // catch, so callers of that route see the exception.
                    return ConvertExToErrorCode(ex);
                }
            }
        }

        private (ErrorCode, byte[]) ExecuteCommand(CommandCode command)
        {
            lock (_lockObject)
            {
                // Header-only request: DataSize is 0 and the frame is exactly the converted
                // header.
                SendCommandHeader header = new SendCommandHeader()
                {
                    DeviceId = _deviceID,
                    CommandCode = command,
                    DataSize = 0
                };
                
                byte[] headerData = _converter.SendCommandHeader_ConvertFromProto(header);

                // A null or empty header is reported as E_DATASIZE, and nothing is written.
                if (headerData == null) return (ErrorCode.E_DATASIZE, null);
                if (headerData.Length == 0) return (ErrorCode.E_DATASIZE, null);

                byte[] sendData = new byte[headerData.Length];
                Buffer.BlockCopy(headerData, 0, sendData, 0, sendData.Length);
                var returnValue = ExecuteCommandBody(command, sendData);
                ErrorCode errCode = returnValue.Item1;
                byte[] receiveData = returnValue.Item2;

                if (ErrorCodeDefinition.IsFailed(errCode))
                {
                    string purgeText = errCode.ToString();
                    DebugLog.OutputInfo("command:" + command + ", reason:" + purgeText);

                    // On failure the raw reply is returned as well: an empty array after a write
                    // failure, null after any later failure.
                    return (errCode, receiveData);
                }

                // A non-null empty reply becomes E_DATASIZE. A null reply, which
                // ExecuteCommandBody returns for a successful answer with no payload, passes
                // through as success with null data.
                if (receiveData != null && receiveData.Length == 0)
                {
                    return (ErrorCode.E_DATASIZE, null);
                }

                return (errCode, receiveData);
            }
        }

        private (ErrorCode, byte[]) ExecuteCommand(CommandCode command, byte[] sendDataBody)
        {
            lock (_lockObject)
            {
                // DataSize is the body length, e.g. 4 for a one-int body, and the frame is the
                // header followed by the body.
                SendCommandHeader header = new SendCommandHeader()
                {
                    DeviceId = _deviceID,
                    CommandCode = command,
                    DataSize = (uint)sendDataBody.Length
                };

                byte[] headerData = _converter.SendCommandHeader_ConvertFromProto(header);

                byte[] sendData = new byte[headerData.Length + sendDataBody.Length];
                Buffer.BlockCopy(headerData, 0, sendData, 0, headerData.Length);
                Buffer.BlockCopy(sendDataBody, 0, sendData, headerData.Length, sendDataBody.Length);

                var returnValue = ExecuteCommandBody(command, sendData);

                ErrorCode errCode = returnValue.Item1;

                if (ErrorCodeDefinition.IsFailed(errCode))
                {
                    string purgeText = errCode.ToString();
                    DebugLog.OutputInfo("command:" + command + ", reason:" + purgeText);
                }

                // Unlike the header-only overload, the tuple is returned untouched.
                return returnValue;
            }
        }


        /// <summary>
        /// Send and receive a command to device and return received command 
        /// </summary>
        /// <returns>returns bit array of received command</returns>
        private (ErrorCode, byte[]) ExecuteCommandBody(CommandCode command, byte[] sendData)
        {
            // A write failure returns an empty array; every later failure in this method returns
            // null.
            ErrorCode errCode = _com.Write(sendData, (uint)sendData.Count(), out uint bytesWritten);

            if (ErrorCodeDefinition.IsFailed(errCode))
            {
                return (errCode, new byte[0]);
            }

            // The buffer size depends on the command, and the first Read fills that buffer
            // directly.
            int bufferSize = GetBufferSize(command);
            byte[] buffer = new byte[bufferSize];
            errCode = _com.Read(ref buffer, out uint totalBytesRead);

            if (ErrorCodeDefinition.IsFailed(errCode))
            {
                return (errCode, null);
            }

            // Later chunks go into listBuffer and are appended to buffer at totalBytesRead.
            uint numBytesRead = 0;
            byte[] listBuffer = new byte[bufferSize];
            // Keeps reading until the 8-byte answer header is complete; a read of 0 bytes means
            // the reply ended early.
            while (totalBytesRead < _headerSizeByte)
            {
                errCode = _com.Read(ref listBuffer, out numBytesRead);

                if (ErrorCodeDefinition.IsFailed(errCode))
                {
                    return (errCode, null);
                }

                if (numBytesRead == 0)
                {
                    DebugLog.OutputInfo("Firmware.cs ExecuteFirmwareCommand() Received data size is less than header size(8byte).");
                    return (ErrorCode.E_DATASIZE, null);
                }

                // Rejects a chunk that would run past the end of buffer, for example 100 more
                // bytes when only 50 remain.
                if (numBytesRead > (long)buffer.Length - totalBytesRead)
                {
                    DebugLog.OutputInfo("Firmware.cs ExecuteFirmwareCommand() Received data size exceeds receive buffer size.");
                    return (ErrorCode.E_DATASIZE, null);
                }

                Buffer.BlockCopy(listBuffer, 0, buffer, (int)totalBytesRead, (int)numBytesRead);
                totalBytesRead += numBytesRead;
            }

            // read the header part first
            byte[] headerData = new byte[_headerSizeByte];
            Buffer.BlockCopy(buffer, 0, headerData, 0, headerData.Length);

            // This header supplies the DataSize and AnswerCode used for the rest of the exchange.
            ReceiveCommandHeader header = _converter.ReceiveCommandHeader_ConvertToProto(headerData);

            // A declared payload larger than the buffer minus the header is refused before reading
            // it; with the 512000-byte buffer, DataSize may be at most 511992.
            if ((long)header.DataSize > (long)buffer.Length - _headerSizeByte)
            {
                DebugLog.OutputInfo($"Firmware.cs ExecuteFirmwareCommand() Data size in header exceeds receive buffer size. header: {header}");
                return (ErrorCode.E_DATASIZE, null);
            }

            // Reads until header plus DataSize bytes have arrived; payload bytes that came in with
            // the header already count.
            while ((totalBytesRead - _headerSizeByte) < header.DataSize)
            {
                errCode = _com.Read(ref listBuffer, out numBytesRead);

                if (ErrorCodeDefinition.IsFailed(errCode))
                {
                    return (errCode, null);
                }

                if (numBytesRead == 0)
                {
                    DebugLog.OutputInfo($"ExecuteFirmwareCommand() Remaining data is zero byte. header: {header}");
                    return (ErrorCode.E_DATASIZE, null);
                }

                if (numBytesRead > (long)buffer.Length - totalBytesRead)
                {
                    DebugLog.OutputInfo($"ExecuteFirmwareCommand() Received data size exceeds receive buffer size. header: {header}");
                    return (ErrorCode.E_DATASIZE, null);
                }

                Buffer.BlockCopy(listBuffer, 0, buffer, (int)totalBytesRead, (int)numBytesRead);
                totalBytesRead += numBytesRead;
            }

            // seems communication failure
            if ((totalBytesRead - _headerSizeByte) != header.DataSize)
            {
                // The loop above stops once enough bytes are present, so a mismatch here means
                // more arrived than declared (e.g. DataSize 100 with 120 payload bytes read). Only
                // GET_INSTRUMENT_STATUS reports this as COMMUNICATION_ERROR.
                if (command == CommandCode.GET_INSTRUMENT_STATUS)
                {
                    DebugLog.OutputInfo(
                        $"ExecuteFirmwareCommand() Communication failure.  header: {header}");
                    return (ErrorCode.COMMUNICATION_ERROR, null);
                }

                DebugLog.OutputInfo(
                    $"Firmware.cs ExecuteFirmwareCommand() Received data size is not equal with expected. header: {header}");

                return (ErrorCode.E_DATASIZE, null);
            }

            // The answer code is checked only after the sizes match, so a reply with a bad size
            // reports the size error even when the device answered with an error code.
            ErrorCode errorCode = ConvertAnswerCodeToErrorCode(header.AnswerCode, command);
            if (ErrorCodeDefinition.IsFailed(errorCode))
            {
                DebugLog.OutputWarning(
                    $"Failed to ExecuteFirmwareCommand().  header: {header}");
                return (errorCode, null);
            }

            // Copies exactly DataSize payload bytes from just after the header.
            byte[] receiveData = new byte[header.DataSize];
            Buffer.BlockCopy(buffer, headerData.Length, receiveData, 0, (int)header.DataSize);

            // return null rather than an empty array
            return (errorCode, (receiveData.Length == 0) ? null : receiveData);
        }
        
        /// <summary>
        /// The three EEPROM-related commands get 600000 bytes; every other command, manual commands
        /// included, gets 512000.
        /// </summary>
        private static int GetBufferSize(CommandCode command)
        {
            switch (command)
            {
                case CommandCode.GET_STATUS_LOG:
                case CommandCode.GET_NV_MEMORY:
                case CommandCode.SET_NV_MEMORY:
                    return _receiveBufferSizeByteForEEPROM;
            }

            return _receiveBufferSizeByte;
        }

        public (ErrorCode, FlashROMStatus) UpdateFirmware_GetStatus()
        {
            var returnValue = ExecuteCommand(CommandCode.UPDATE_FIRMWARE_GET_STATUS);

            // Converts the status reply even on failure, so callers must check the code first.
            var flashROMStatus = _converter.FlashROMStatus_ConvertToProto(returnValue.Item2);

            return (returnValue.Item1, flashROMStatus);
        }

        public ErrorCode UpdateFirmware_SetTarget(int unitNo)
        { 
            // unitNo is cut to a 2-byte ushort body that keeps only the low 16 bits, so 65537
            // would send 1.
            byte[] sendData = BitConverter.GetBytes((ushort)unitNo);

            var returnValue = ExecuteCommand(CommandCode.UPDATE_FIRMWARE_SET_TARGET, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode UpdateFirmware_StartUpdate()
        {
            // Header-only request; a later UpdateFirmware_FinishUpdate sends the matching
            // header-only finish command.
            var returnValue = ExecuteCommand(CommandCode.UPDATE_FIRMWARE_START_UPDATE);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public (ErrorCode, byte[]) UpdateFirmware_Read(int offset, int size)
        {
            // The body is the offset then the size, 4 bytes each: offset 4096 and size 256 give 00
            // 10 00 00 00 01 00 00 on a little-endian host.
            byte[] sendData = new byte[8];
            Array.Copy(BitConverter.GetBytes(offset), 0, sendData, 0, 4);
            Array.Copy(BitConverter.GetBytes(size), 0, sendData, 4, 4);

            var returnValue = ExecuteCommand(CommandCode.UPDATE_FIRMWARE_ROM_READ, sendData);

            ErrorCode errCode = returnValue.Item1;
            byte[] receiveData = returnValue.Item2;

            // The bytes come back as received, or null when the firmware sends no payload. The
            // reply must fit the 512000-byte buffer, header included.
            return (errCode, receiveData);
        }

        public ErrorCode UpdateFirmware_Erase(int offset, int size)
        {
            // Same offset-then-size layout as UpdateFirmware_Read.
            byte[] sendData = new byte[8];
            Array.Copy(BitConverter.GetBytes(offset), 0, sendData, 0, 4);
            Array.Copy(BitConverter.GetBytes(size), 0, sendData, 4, 4);

            var returnValue = ExecuteCommand(CommandCode.UPDATE_FIRMWARE_ERASE, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode UpdateFirmware_Write(int offset, byte[] romData)
        {
            // The body is the offset, the data length, then the data; 256 bytes at offset 4096
            // make a 264-byte body.
            byte[] sendData = new byte[romData.Length + 8];
            Array.Copy(BitConverter.GetBytes(offset), 0, sendData, 0, 4);
            Array.Copy(BitConverter.GetBytes(romData.Length), 0, sendData, 4, 4);
            Array.Copy(romData, 0, sendData, 8, romData.Length);

            var returnValue = ExecuteCommand(CommandCode.UPDATE_FIRMWARE_ROM_WRITE, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode UpdateFirmware_ComfirmImage(int offset)
        {
            // The body is only the 4-byte offset.
            byte[] sendData = BitConverter.GetBytes(offset);

            var returnValue = ExecuteCommand(CommandCode.UPDATE_FIRMWARE_COMFIRM_IMAGE, sendData);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public ErrorCode UpdateFirmware_FinishUpdate()
        {
            var returnValue = ExecuteCommand(CommandCode.UPDATE_FIRMWARE_FINISH_UPDATE);

            ErrorCode errCode = returnValue.Item1;

            return errCode;
        }

        public (ErrorCode, FlashROMImageInfo) UpdateFirmware_RomImageInfo(uint address, uint checkMode)
        {
            var addressInfo = BitConverter.GetBytes(address);
            var checkModeInfo = BitConverter.GetBytes(checkMode);

            // The body is the address then checkMode, 4 bytes each, 8 bytes in total.
            byte[] sendData = new byte[addressInfo.Length + checkModeInfo.Length];
            Buffer.BlockCopy(addressInfo, 0, sendData, 0, addressInfo.Length);
            Buffer.BlockCopy(checkModeInfo, 0, sendData, addressInfo.Length, checkModeInfo.Length);

            var returnValue = ExecuteCommand(CommandCode.UPDATE_FIRMWARE_ROM_IMAGE_INFO, sendData);

            // On failure the result is null info instead of a conversion of the reply.
            if(ErrorCodeDefinition.IsFailed(returnValue.Item1))
            {
                return (returnValue.Item1, null);
            }

            FlashROMImageInfo flashROMInfo = _converter.FlashROMImageInfo_ConvertToProto(returnValue.Item2);

            return (returnValue.Item1, flashROMInfo);
        }
    }
}
