/*
 * Converts between protobuf messages and the byte bodies exchanged with the firmware. Most
 * settings and results are encoded with ToByteArray and decoded through the generic Parse helper,
 * so each FromProto/ToProto pair is a round trip for one message type. Command headers are the
 * exception: they are packed and unpacked field by field into a fixed 8-byte layout with
 * BitConverter. Acquisition status is read as a length-prefixed message from a fixed-size record.
 * The class holds no state beyond two constants, so its methods can be called in any order.
 */
using System;
using System.IO;
using Calvetix.Driver.CommunicationInterfaces;
using Google.Protobuf;

namespace RalveBex.Device
{
    /// <summary>
    /// Firmware のコマンド本体と応答本体の変換
    /// The instrument's own binary layout is not known here, so every body carries the message in
    /// its protobuf encoding. The 8-byte command header is DeviceId (2 bytes), the command or answer
    /// code (2 bytes) and DataSize (4 bytes), little endian. Fixed-size records (acquisition
    /// status) hold a length-delimited message padded with zeros.
    /// </summary>
    public class FirmwareDataConverter
    {
        /// <summary>
        /// ToHeader and ReceiveCommandHeader_ConvertToProto both use offsets 0, 2 and 4 within this
        /// size, so a layout change must be made in both.
        /// </summary>
        private const int HeaderSizeByte = 8;
        /// <summary>
        /// Returned by GetSizeOfAcqStatus; a status record is this many bytes, with zeros after the
        /// delimited message it holds.
        /// </summary>
        private const int AcqStatusRecordSizeByte = 64;

        /// <summary>
        /// Null input is replaced by an empty array, so a missing body decodes to a message with
        /// every field at its default value instead of passing null to ParseFrom.
        /// </summary>
        private static T Parse<T>(byte[] data) where T : IMessage<T>, new()
        {
            return new MessageParser<T>(() => new T()).ParseFrom(data ?? new byte[0]);
        }

        #region command header

        /// <summary>
        /// The command code enum is cast to ushort to fit its two-byte slot, so only its low 16
        /// bits are sent.
        /// </summary>
        public byte[] SendCommandHeader_ConvertFromProto(SendCommandHeader header)
        {
            return ToHeader(header.DeviceId, (ushort)header.CommandCode, header.DataSize);
        }

        /// <summary>
        /// Reads the three fields back from offsets 0, 2 and 4; data must hold at least 8 bytes,
        /// otherwise BitConverter throws. An unknown code comes through as an undefined AnswerCode
        /// value.
        /// </summary>
        public ReceiveCommandHeader ReceiveCommandHeader_ConvertToProto(byte[] data)
        {
            return new ReceiveCommandHeader
            {
                DeviceId = BitConverter.ToUInt16(data, 0),
                AnswerCode = (AnswerCode)BitConverter.ToUInt16(data, 2),
                DataSize = BitConverter.ToUInt32(data, 4),
            };
        }

        /// <summary>
        /// Each value is turned into bytes with BitConverter.GetBytes and block-copied into its
        /// slot of a new zeroed 8-byte array.
        /// </summary>
        private static byte[] ToHeader(uint deviceId, ushort code, uint dataSize)
        {
            var data = new byte[HeaderSizeByte];
            // deviceId is narrowed to ushort, so its upper 16 bits are dropped: 0x00012345 is
            // written as 0x2345.
            Buffer.BlockCopy(BitConverter.GetBytes((ushort)deviceId), 0, data, 0, 2);
            Buffer.BlockCopy(BitConverter.GetBytes(code), 0, data, 2, 2);
            Buffer.BlockCopy(BitConverter.GetBytes(dataSize), 0, data, 4, 4);
            return data;
        }

        #endregion

        #region settings

        public byte[] EthernetParameter_ConvertFromProto(EthernetParameter value) => value.ToByteArray();
        public EthernetParameter EthernetParameter_ConvertToProto(byte[] data) => Parse<EthernetParameter>(data);

        /// <summary>
        /// Wraps the table and its table number in one message, so the firmware receives both in a
        /// single body.
        /// </summary>
        public byte[] VoltageTableWithID_ConvertFromProto(VoltageTable table, VoltageTableNumber number)
        {
            return new VoltageTableWithID { VoltageTableNumber = number, VoltageTable = table }.ToByteArray();
        }
        public VoltageTableWithID VoltageTableWithID_ConvertToProto(byte[] data) => Parse<VoltageTableWithID>(data);

        public byte[] TuningParameter_CoMS_ConvertFromProto(TuningParameter_CoMS value) => value.ToByteArray();
        public TuningParameter_CoMS TuningParameter_CoMS_ConvertToProto(byte[] data) => Parse<TuningParameter_CoMS>(data);

        public byte[] InstrumentConfiguration_ConvertFromProto(InstrumentConfiguration value) => value.ToByteArray();
        public InstrumentConfiguration InstrumentConfiguration_ConvertToProto(byte[] data) => Parse<InstrumentConfiguration>(data);

        public byte[] SafetyCheckParameters_ConvertFromProto(SafetyCheckParameters value) => value.ToByteArray();
        public SafetyCheckParameters SafetyCheckParameters_ConvertToProto(byte[] data) => Parse<SafetyCheckParameters>(data);

        /// <summary>
        /// Builds a SafetyCheckParameters holding only the two periods; every other field keeps its
        /// default value.
        /// </summary>
        public byte[] SafetyCheckPeriod_ConvertFromProto(uint checkPeriod1, uint checkPeriod2)
        {
            return new SafetyCheckParameters { CheckPeriod1 = checkPeriod1, CheckPeriod2 = checkPeriod2 }.ToByteArray();
        }

        public byte[] RunningTime_ConvertFromProto(RunningTime value) => value.ToByteArray();

        public byte[] DateTimeFW_ConvertFromProto(DateTimeFW value) => value.ToByteArray();

        public byte[] NonVolatileMemory_ConvertFromProto(NonVolatileMemory value) => value.ToByteArray();
        public NonVolatileMemory NonVolatileMemory_ConvertToProto(byte[] data) => Parse<NonVolatileMemory>(data);

        /// <summary>
        /// One bit per unit, in the order of the message fields (IsAPCITemperatureOn is bit 0).
        /// </summary>
        public ushort SystemOnUnit_ConvertFromProto(SystemOnUnit value)
        {
            // The array order fixes the bit positions, so inserting or reordering a flag moves
            // every later bit. The seven flags use bits 0 to 6 and bits 7 to 15 stay zero.
            // Example: only IsAPCITemperatureOn and IsHeatingGasOn set gives bits 0 and 3,
            // returning 9.
            bool[] units =
            {
                value.IsAPCITemperatureOn, value.IsDLHeatingOn, value.IsDryingGasOn, value.IsHeatingGasOn,
                value.IsRPAndTMPOn, value.IsNebulizingGasOn, value.IsHeatingGasTemperatureOn,
            };
            ushort bits = 0;
            for (int i = 0; i < units.Length; i++)
            {
                if (units[i])
                {
                    bits |= (ushort)(1 << i);
                }
            }
            return bits;
        }

        public uint NebulizingGasFlowDirection_ConvertFromProto(NebulizingGasFlowDirection value) => (uint)value;

        public uint DryingGasFlowDirection_ConvertFromProto(DryingGasFlowDirection value) => (uint)value;

        #endregion

        #region acquisition

        /// <summary>
        /// Events startIndex to endIndex (both included) of the parameters.
        /// </summary>
        public byte[] AcquisitionParameter_ConvertFromProto(AcquisitionParameter value, int startIndex, int endIndex)
        {
            // Adds the selected events to a new message so only that slice is encoded. Example:
            // startIndex 2 and endIndex 4 encode events 2, 3 and 4; startIndex above endIndex
            // gives an empty list, and an index past the end throws.
            var part = new AcquisitionParameter();
            for (int i = startIndex; i <= endIndex; i++)
            {
                part.EventParameterList.Add(value.EventParameterList[i]);
            }
            return part.ToByteArray();
        }

        /// <summary>
        /// The bytes of one chunk hold only its own events, so the indexes are not needed to read it.
        /// </summary>
        public AcquisitionParameter AcquisitionParameter_ConvertToProto(byte[] data, int startIndex, int endIndex) => Parse<AcquisitionParameter>(data);

        public byte[] TimeProgram_ConvertFromProto(TimeProgram value) => value.ToByteArray();

        public byte[] AcquisitionExtend_ConvertFromProto(AcquisitionExtend value) => value.ToByteArray();

        public AcquisitionData AcquisitionData_ConvertToProto(byte[] data) => Parse<AcquisitionData>(data);

        public int GetSizeOfAcqStatus() => AcqStatusRecordSizeByte;

        public CoMSAcquisitionStatus CoMSAcquisitionStatus_ConvertToProto(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                // ParseDelimitedFrom reads a varint length and then that many bytes, so the zero
                // padding after the message is never read. Example: a 20-byte message takes 1
                // length byte plus 20 bytes, leaving 43 zero bytes of the 64. Unlike the
                // Parse-based methods, data must not be null here.
                return CoMSAcquisitionStatus.Parser.ParseDelimitedFrom(stream);
            }
        }

        public BaseLevel BaseLevel_ConvertToProto(byte[] data) => Parse<BaseLevel>(data);

        public byte[] MeasureParameter_ConvertFromProto(MeasureParameter value) => value.ToByteArray();

        public MeasureDataList MeasureDataList_ConvertToProto(byte[] data) => Parse<MeasureDataList>(data);

        #endregion

        #region peak monitor

        public byte[] PeakMonitorParameters_ConvertFromProto(PeakMonitorParameters value) => value.ToByteArray();

        public byte[] PeakMonitorEventSet_ConvertFromProto(PeakMonitorEventSet value) => value.ToByteArray();

        public PeakMonitorDataSet PeakMonitorDataSet_ConvertToProto(byte[] data) => Parse<PeakMonitorDataSet>(data);

        #endregion

        #region status and information

        public InstrumentStatus InstrumentStatus_ConvertToProto(byte[] data) => Parse<InstrumentStatus>(data);

        public DeviceInformation DeviceInformation_ConvertToProto(byte[] data) => Parse<DeviceInformation>(data);

        public InstrumentInformationCoMS InstrumentInformationCoMS_ConvertByteToProto(byte[] data) => Parse<InstrumentInformationCoMS>(data);

        public StatusLog StatusLog_ConvertToProto(byte[] data) => Parse<StatusLog>(data);

        public ErrorLog ErrorLog_ConvertToProto(byte[] data) => Parse<ErrorLog>(data);

        public FlashROMStatus FlashROMStatus_ConvertToProto(byte[] data) => Parse<FlashROMStatus>(data);

        public FlashROMImageInfo FlashROMImageInfo_ConvertToProto(byte[] data) => Parse<FlashROMImageInfo>(data);

        #endregion
    }
}
