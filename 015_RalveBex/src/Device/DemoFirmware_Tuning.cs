/*
 * Simulates a device's peak-monitor and manual-acquisition data for demo use. Peak-monitor
 * parameters are set per event or as a whole set. When an event's m/z range, point count or mode
 * changes, ChangePeakMonitorConfiguration and CreateDemoIntensity cut three intensity arrays for
 * that event out of a PEG demo spectrum that is built once. Each GetPeakMonitorData call rotates
 * every executing event through those three arrays with a static counter, writes the result back
 * as protobuf bytes and returns a clone. The lock, base level, decchiage flag and counter are
 * static, so every instance shares them.
 */
using Google.Protobuf;
using Calvetix.Converter.Mass;
using RalveBex.Device.Demo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalveBex.Device
{
    class DemoFirmware_Tuning
    {
        /// <summary>
        /// Per-event entries, indexed by 0-based event index and updated in place; callers only
        /// ever receive clones.
        /// </summary>
        private PeakMonitorDataWrapper _peakMonitorData = new PeakMonitorDataWrapper();

        /// <summary>
        /// When true, saturate flags are ORed into the PEG samples and every manual-acquisition
        /// point is marked saturated.
        /// </summary>
        private static readonly bool _forcesSaturate = false;

        /// <summary>
        /// Three rotating intensity arrays per channel, all empty at first. An empty first array is
        /// how SetPeakMonitorParameters detects that an event still needs generating.
        /// </summary>
        private readonly uint[][] _intensityListDemoSamplesCh1 = new uint[][] { new uint[0], new uint[0], new uint[0] };

        private readonly uint[][] _intensityListDemoSamplesCh2 = new uint[][] { new uint[0], new uint[0], new uint[0] };

        private readonly uint[][] _intensityListDemoSamplesCh3 = new uint[][] { new uint[0], new uint[0], new uint[0] };

        private readonly uint[][] _intensityListDemoSamplesCh4 = new uint[][] { new uint[0], new uint[0], new uint[0] };

        private readonly uint[][] _intensityListDemoSamplesCh5 = new uint[][] { new uint[0], new uint[0], new uint[0] };

        private readonly uint[][] _intensityListDemoSamplesCh6 = new uint[][] { new uint[0], new uint[0], new uint[0] };

        private readonly uint[][] _intensityListDemoSamplesCh7 = new uint[][] { new uint[0], new uint[0], new uint[0] };

        private readonly uint[][] _intensityListDemoSamplesCh8 = new uint[][] { new uint[0], new uint[0], new uint[0] };

        /// <summary>
        /// Built lazily by CreateDemoIntensity and shared by all channels.
        /// </summary>
        private uint[][] _pegIntensityListDemoSamples;

        /// <summary>
        /// Indices outside 0 to 7 fall back to channel 1. For example, index 10 becomes case 11,
        /// hits default, and shares channel 1's arrays.
        /// </summary>
        private uint[][] GetDemoIntensityList(int index)
        {
            // The event index is 0-based, the channels are numbered from 1.
            switch (index + 1)
            {
                case 1:
                    return _intensityListDemoSamplesCh1;
                case 2:
                    return _intensityListDemoSamplesCh2;
                case 3:
                    return _intensityListDemoSamplesCh3;
                case 4:
                    return _intensityListDemoSamplesCh4;
                case 5:
                    return _intensityListDemoSamplesCh5;
                case 6:
                    return _intensityListDemoSamplesCh6;
                case 7:
                    return _intensityListDemoSamplesCh7;
                case 8:
                    return _intensityListDemoSamplesCh8;
                default:
                    return _intensityListDemoSamplesCh1;
            }
        }

        /// <summary>
        /// Stores the flag before UpdateData so the re-encoding uses it.
        /// </summary>
        public PeakMonitorDataWrapper GetPeakMonitorData(bool isDecchiage)
        {
            lock (_lockObject)
            {
                _isDecchiage = isDecchiage;
                UpdateData();
                return _peakMonitorData.Clone();
            }
        }

        /// <summary>
        /// eventNo is 1-based. The new event is always stored, but data is rebuilt only when its
        /// start or end m/z differs; other field changes take effect at the next rebuild.
        /// </summary>
        public void SetPeakMonitorSingleEventParameter(int eventNo, PeakMonitorEvent peakMonitorEvent)
        {
            lock (_lockObject)
            {
                int eventIndex = eventNo - 1;
                PeakMonitorEvent oldPeakMonitor = PeakMonitorParameters.PeakMonitorParameters.PeakMonitorEventList[eventIndex];
                PeakMonitorEvent newPeakMonitor = peakMonitorEvent;
                bool peakmonitorParameterChanged = !oldPeakMonitor.StartMz10Mu.Equals(newPeakMonitor.StartMz10Mu) ||
                                                   !oldPeakMonitor.EndMz10Mu.Equals(newPeakMonitor.EndMz10Mu);
                PeakMonitorParameters.PeakMonitorParameters.PeakMonitorEventList[eventIndex] = newPeakMonitor;
                if (peakmonitorParameterChanged)
                {
                    ChangePeakMonitorConfiguration(eventIndex);
                    UpdateData();
                }
            }
        }

        public void SetPeakMonitorParameters(PeakMonitorParametersEx value)
        {
            lock (_lockObject)
            {
                // One flag per possible slot. If the incoming event count differs from the current
                // one, the comparison is skipped and only slot 0 is flagged. That is enough, since
                // any flag rebuilds every executing event below.
                List<bool> peakmonitorParameterChanged = new List<bool>(Enumerable.Repeat(false, _maxMonitorNo));
                // Caps the loops at _maxMonitorNo so they never index past the flag list.
                int minPeakMonCount = Math.Min(_maxMonitorNo, value.PeakMonitorParameters.PeakMonitorEventList.Count);
                if (value.PeakMonitorParameters.PeakMonitorEventList.Count ==
                    PeakMonitorParameters.PeakMonitorParameters.PeakMonitorEventList.Count)
                {
                    for (int i = 0; i < minPeakMonCount; i++)
                    {
                        var oldPeakMonitor = PeakMonitorParameters.PeakMonitorParameters.PeakMonitorEventList[i];
                        var newPeakMonitor = value.PeakMonitorParameters.PeakMonitorEventList[i];
                        peakmonitorParameterChanged[i] = !oldPeakMonitor.StartMz10Mu.Equals(newPeakMonitor.StartMz10Mu) ||
                                                         !oldPeakMonitor.EndMz10Mu.Equals(newPeakMonitor.EndMz10Mu);
                    }
                }
                else
                {
                    peakmonitorParameterChanged[0] = true;
                }

                // Compared before PeakMonitorParameters is overwritten; the flag is consumed and
                // cleared during the next regeneration.
                _isPeakMonitorModeChanged = value.Mode != PeakMonitorParameters.Mode;
                PeakMonitorParameters = value.Clone();
                // Polarity is taken from the first event only.
                IsPositive = value.PeakMonitorParameters.PeakMonitorEventList[0].VoltageTableNumber ==
                             VoltageTableNumber.POS;

                // Forces generation for events whose demo arrays are still empty. Indices 8 and up
                // map to channel 1, so they are flagged only while channel 1 is empty.
                for (int i = 0; i < minPeakMonCount; i++)
                {
                    if (GetDemoIntensityList(i)[0].Length == 0)
                    {
                        peakmonitorParameterChanged[i] = true;
                    }
                }

                // Once any flag is set, every executing event is rebuilt, not just the changed
                // ones, and UpdateData then runs once.
                if (peakmonitorParameterChanged.Any(x => x.Equals(true)))
                {
                    for (int i = 0, count = PeakMonitorParameters.PeakMonitorParameters.PeakMonitorEventList.Count; i < count; i++)
                    {
                        if (PeakMonitorParameters.PeakMonitorParameters.PeakMonitorEventList[i].IsExecute)
                        {
                            ChangePeakMonitorConfiguration(i);
                        }
                    }

                    UpdateData();
                }
            }
        }

        /// <summary>
        /// Takes effect at the next SetByteString call.
        /// </summary>
        public void SetBaseLevel(float baselevel)
        {
            lock (_lockObject)
            {
                _baseLevel = baselevel;
            }
        }

        /// <summary>
        /// Shared across instances and events, and incremented once per executing event per
        /// UpdateData. With two executing events starting at 0, the first call gives samples 0 and
        /// 1, the next gives 2 and 0.
        /// </summary>
        private static int _index = 0;

        /// <summary>
        /// Size of the change-flag list and the upper bound on how many events are compared.
        /// </summary>
        private static readonly int _maxMonitorNo = 16;

        public VoltageTable VoltageTablePositive { get; set; } = VoltageTableFactory.InitializeVoltageTablePositive();

        public VoltageTable VoltageTableNegative { get; set; } = VoltageTableFactory.InitializeVoltageTableNegative();

        public PeakMonitorParametersEx PeakMonitorParameters { get; private set; } =
            PeakMonitorParametersExFactory.CreateNarrowPeakMonitorPositive();

        public bool IsPositive { get; private set; } = true;

        /// <summary>
        /// Only entries whose index has an executing event are touched. Each is decoded, has its
        /// intensity list replaced by the next rotating sample, and is re-encoded with the current
        /// base level and flag.
        /// </summary>
        private void UpdateData()
        {
            foreach ((var element, int index) in _peakMonitorData.Data.Select((element, index) => (element, index)))
            {
                if (index < PeakMonitorParameters.PeakMonitorParameters.PeakMonitorEventList.Count
                    && PeakMonitorParameters.PeakMonitorParameters.PeakMonitorEventList[index].IsExecute)
                {
                    var peakmonitorData = PeakMonitorData.Parser.ParseFrom(element.GetByteString());
                    peakmonitorData.IntensityList.Clear();
                    peakmonitorData.IntensityList.Add(GetDemoIntensityList(index)[_index % 3]);
                    ++_index;
                    element.SetByteString(peakmonitorData.ToByteString(), _baseLevel, _isDecchiage);
                }
            }
        }

        private void CreateDemoIntensity(int eventIndex, uint pointNumber, uint startMz_10mu, uint frontMzMargin10mu,
            uint behindMzMargin10mu)
        {
            // if demo 用のスペクトルが無ければpegから作る
            // 0.1mu*2000 (200 u)分取る
            if (_pegIntensityListDemoSamples == null)
            {
                // Built only once; later calls reuse it, including the saturate pass below.
                _pegIntensityListDemoSamples = DemoSpectrumFactoryPEG.CreateDemoSpectrum(1, 2001);
                if (_forcesSaturate)
                {
                    for (int n = 0; n < _pegIntensityListDemoSamples.Length; n++)
                    {
                        _pegIntensityListDemoSamples[n] = _pegIntensityListDemoSamples[n]
                                                          .Select(x => x | ConstValue.SQCLRAWDATA_FLAG_SATURATE)
                                                          .ToArray();
                    }
                }
            }

            // Rounds the start m/z to a sample index. For example, startMz_10mu 1234 gives 123.4,
            // rounded to 123; subtracting the offset gives 113.
            int startPoint = (int)Math.Round(startMz_10mu / 10.0f);

            const int offSet = 10; // 表示オフセット
            int startSamples = startPoint - offSet;

            for (int i = 0; i < 3; i++)
            {
                // Array.Resize replaces the inner array through the ref, so the readonly outer
                // array still sees the new length. It must precede BlockCopy so the destination
                // has room. BlockCopy works in bytes, hence the multiplication by sizeof(uint).
                Array.Resize(ref GetDemoIntensityList(eventIndex)[i], (int)pointNumber);
                Buffer.BlockCopy(_pegIntensityListDemoSamples[i], startSamples * sizeof(uint),
                    GetDemoIntensityList(eventIndex)[i], 0,
                    (int)pointNumber * sizeof(uint));
            }

            // Re-encodes only when the stored point count differs or the mode changed.
            var peakMonitor = _peakMonitorData.Data[eventIndex];
            if (peakMonitor.MeasurementPoint != pointNumber || _isPeakMonitorModeChanged)
            {
                var peakmonitorData = PeakMonitorData.Parser.ParseFrom(peakMonitor.GetByteString());
                peakmonitorData.IntensityList.Clear();
                // (_index + 2) % 3 equals (_index − 1) mod 3 for non-negative _index, which is the
                // array that the previous rotation step used.
                peakmonitorData.IntensityList.Add(GetDemoIntensityList(eventIndex)[(_index + 2) % 3]);
                peakmonitorData.MeasurementPoint = pointNumber;
                peakmonitorData.FrontMzMargin10Mu = frontMzMargin10mu;
                peakmonitorData.BehindMzMargin10Mu = behindMzMargin10mu;
                peakMonitor.SetByteString(peakmonitorData.ToByteString(), _baseLevel, _isDecchiage);
            }
        }

        /// <summary>
        /// Scaled normal density 10000/(σ√(2π))·exp(−(x−μ)²/(2σ²)) plus the base level. For x = μ
        /// and σ = 1, this gives about 3989.4 plus the base level.
        /// </summary>
        private static double GaussianFunction(double x, double mu, double sigma)
        {
            return 10000 * 1 / (sigma * (Math.Sqrt(2 * Math.PI)))
                * Math.Exp(-(Math.Pow(x - mu, 2) / (2 * (Math.Pow(sigma, 2))))) + _baseLevel;
        }

        private void ChangePeakMonitorConfiguration(int eventIndex)
        {
            var eventParameter = PeakMonitorParameters.PeakMonitorParameters.PeakMonitorEventList[eventIndex];
            // The start m/z, not a centre, is what CreateDemoIntensity uses as its slice offset.
            uint centerMz = eventParameter.StartMz10Mu;
            uint numberOfPeaks = CalculateMeasurePoint(eventParameter);

            // Regenerates when the stored profile length differs from the computed point count or
            // the mode changed. Clearing the flag here means later events in the same pass
            // regenerate only on a length mismatch.
            if (_peakMonitorData.Data[eventIndex].ProfileIntensityList.Length != numberOfPeaks
                || _isPeakMonitorModeChanged)
            {
                CreateDemoIntensity(eventIndex, numberOfPeaks, centerMz, eventParameter.MzMarginFront10Mu,
                    eventParameter.MzMarginBehind10Mu);
                _isPeakMonitorModeChanged = false;
            }

            // Rebuilt from the event parameters; the intensities come from the entry's current
            // profile list.
            var peakmonitorData = new PeakMonitorData()
            {
                StartMz10Mu = eventParameter.StartMz10Mu,
                EndMz10Mu = eventParameter.EndMz10Mu,
                FrontMzMargin10Mu = eventParameter.MzMarginFront10Mu,
                BehindMzMargin10Mu = eventParameter.MzMarginBehind10Mu,
                AcquisitionCount = eventParameter.AcquisitionCount,
                RepeatCount = eventParameter.RepeatCount,
                MeasurementPoint = numberOfPeaks,
                MeasurementPointPerMass = eventParameter.MeasurementPointPerMass,
                IntensityList = { _peakMonitorData.Data[eventIndex].ProfileIntensityList }
            };
            // Uses the static base level and decchiage flag current at this moment.
            _peakMonitorData.Data[eventIndex].SetByteString(peakmonitorData.ToByteString(), _baseLevel, _isDecchiage);
        }

        /// <summary>
        /// Points per mass times the range in 10-mu units divided by 100, plus 1. For example, 10
        /// points per mass, start 10000 and end 10500 give 10·500/100 + 1 = 51. Multiplying before
        /// dividing keeps fractional masses in the integer result.
        /// </summary>
        private static uint CalculateMeasurePoint(PeakMonitorEvent eventParameter)
        {
            return eventParameter.MeasurementPointPerMass *
                    (eventParameter.EndMz10Mu - eventParameter.StartMz10Mu) / (1000u / 10) + 1;
        }

        /// <summary>
        /// Starts true so the first configuration always regenerates.
        /// </summary>
        private bool _isPeakMonitorModeChanged = true;

        #region ON_OFF_SCAN_DATA_MT_POINT

        /// <summary>
        /// Static, so it serialises peak-monitor calls across all instances. The manual-acquisition
        /// methods do not take it.
        /// </summary>
        private static readonly object _lockObject = new object();

        /// <summary>
        /// Shared by all instances; also added to every GaussianFunction value.
        /// </summary>
        private static float _baseLevel = 0;

        /// <summary>
        /// Last value passed to GetPeakMonitorData, reused by every later SetByteString call.
        /// </summary>
        private static bool _isDecchiage = false;

        #endregion


        #region 手動取得

        /// <summary>
        /// Cleared and refilled for scan and step modes; any other mode leaves it as it was.
        /// </summary>
        private MeasureDataList _manualAcquisitionData = new MeasureDataList();

        public void SetManualAcquisitionMethod(MeasureParameter method)
        {

            switch (method.MeasureMode)
            {
                case MeasureMode.Scan:
                    _manualAcquisitionData.DataList.Clear();
                    // One MeasureData per Q1 m/z, numbered from event 1 upward.
                    var q1MzListEnumerator = method.ScanParameter.Q1MzList.GetEnumerator();
                    uint eventNo = 1;
                    var pointCount = (int)method.ScanParameter.DataCount;
                    var random = new Random();
                    while (q1MzListEnumerator.MoveNext())
                    {
                        _manualAcquisitionData.DataList.Add(new MeasureData()
                        {
                            MzCenter10Mu = q1MzListEnumerator.Current,
                            EventNo = eventNo,
                            DataList = { Enumerable.Range(random.Next(100), pointCount).Select(x => (uint)x) },
                            IsSaturatedList = { Enumerable.Repeat(_forcesSaturate, pointCount) },
                            IsPeakChecked = false
                        });
                        ++eventNo;
                    }
                    break;
                case MeasureMode.SingleIonStep:
                    _manualAcquisitionData.DataList.Clear();
                    var stepParameter = method.StepParameter;
                    // BeforeStepDataCount zeros followed by AfterStepDataCount ones. For example,
                    // counts 3 and 2 give 0,0,0,1,1.
                    var data_list = Enumerable.Select(Enumerable.Repeat(0, (int)stepParameter.BeforeStepDataCount), 
                                                    x => (uint)x);
                    data_list = Enumerable.Concat(data_list, Enumerable.Select(Enumerable.Repeat(1, (int)stepParameter.AfterStepDataCount), 
                                                                            x => (uint)x));
                    // Total point count, so the saturation list matches the data length.
                    var data_number = stepParameter.BeforeStepDataCount + stepParameter.AfterStepDataCount;
                    _manualAcquisitionData.DataList.Add(new MeasureData()
                    {
                        MzCenter10Mu = stepParameter.Q1Mz10Mu,
                        EventNo = 1,
                        IsSaturatedList = { Enumerable.Repeat(_forcesSaturate, (int)data_number) },
                        DataList = { data_list },
                        IsPeakChecked = false
                    });
                    break;
            }
        }

        /// <summary>
        /// Returns the internal instance itself, so a later SetManualAcquisitionMethod call changes
        /// what earlier callers hold.
        /// </summary>
        public MeasureDataList GetManualAcquisitionData() => _manualAcquisitionData;

        #endregion
    }
}
