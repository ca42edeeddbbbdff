// Stand-in for the MillenniumToolkit COM server: injections and their channels, read from the
// plain-text database (see Project.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace MillenniumToolkit {
    public enum mtkChannelType { mtkChromatogram, mtkMSScans }

    public enum mtkSpectrumType { mtkProfile, mtkCentroid }

    public class Injections : IEnumerable {
        private readonly List<Injection> List;

        internal Injections(List<Injection> aList) {
            List = aList;
        }

        public int Count {
            get { return List.Count; }
        }

        public Injection Item(int aIndex) {
            return List[aIndex];
        }

        public IEnumerator GetEnumerator() {
            return List.GetEnumerator();
        }
    }

    public class Injection {
        private readonly Dictionary<string, object> Fields;
        private readonly string ProjectDir;

        internal Injection(Dictionary<string, object> aFields, string aProjectDir) {
            Fields = aFields;
            ProjectDir = aProjectDir;
        }

        /// <summary>
        /// A field of the injection: an int or double for numeric fields, otherwise a string.
        /// </summary>
        public dynamic Get(string aField) {
            object wValue;
            if (!Fields.TryGetValue(aField, out wValue)) {
                throw Session.Error(0x210, "Unknown field '" + aField + "'");
            }
            return wValue;
        }

        /// <summary>
        /// The channels stored in &lt;InjectionId&gt;.txt of the project: "[Chromatogram] name" or
        /// "[MS] name" starts a channel, "key=value" lines are its fields, "Scan time" starts an MS
        /// scan, and "x y" lines are points (time and value, or m/z and profile intensity).
        /// </summary>
        public Channels Channels {
            get {
                var wChannels = new List<Channel>();
                string wFile = Path.Combine(ProjectDir, Convert.ToString(Fields["InjectionId"], CultureInfo.InvariantCulture) + ".txt");
                if (!File.Exists(wFile)) {
                    return new Channels(wChannels);
                }
                Channel wChannel = null;
                Spectrum wScan = null;
                foreach (string wRaw in File.ReadAllLines(wFile)) {
                    string wLine = wRaw.Trim();
                    if (wLine.Length == 0 || wLine.StartsWith("#")) {
                        continue;
                    }
                    if (wLine.StartsWith("[")) {
                        int wEnd = wLine.IndexOf(']');
                        string wKind = wLine.Substring(1, wEnd - 1);
                        wChannel = new Channel(wKind == "MS" ? mtkChannelType.mtkMSScans : mtkChannelType.mtkChromatogram, wLine.Substring(wEnd + 1).Trim());
                        wChannels.Add(wChannel);
                        wScan = null;
                    }
                    else if (wLine.Contains("=")) {
                        int wEq = wLine.IndexOf('=');
                        wChannel.Fields[wLine.Substring(0, wEq).Trim()] = wLine.Substring(wEq + 1).Trim();
                    }
                    else if (wLine.StartsWith("Scan")) {
                        wScan = new Spectrum(ParseDouble(wLine.Substring(4)));
                        wChannel.Scans.Add(wScan);
                    }
                    else {
                        string[] wXY = wLine.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        (wScan == null ? wChannel.X : wScan.X).Add(ParseDouble(wXY[0]));
                        (wScan == null ? wChannel.Y : wScan.Y).Add(ParseDouble(wXY[1]));
                    }
                }
                return new Channels(wChannels);
            }
        }

        internal static double ParseDouble(string aText) {
            return double.Parse(aText.Trim(), CultureInfo.InvariantCulture);
        }
    }

    public class Channels {
        private readonly List<Channel> List;

        internal Channels(List<Channel> aList) {
            List = aList;
        }

        public int Count {
            get { return List.Count; }
        }

        public Channel Item(int aIndex) {
            return List[aIndex];
        }
    }

    public class Channel {
        internal readonly Dictionary<string, string> Fields = new Dictionary<string, string>();
        internal readonly List<double> X = new List<double>();
        internal readonly List<double> Y = new List<double>();
        internal readonly List<Spectrum> Scans = new List<Spectrum>();

        internal Channel(mtkChannelType aType, string aName) {
            Type = aType;
            Fields["ChannelName"] = aName;
        }

        public mtkChannelType Type { get; private set; }

        /// <summary>
        /// A field of the channel ("ChannelName", "XUnits", "YUnits", ...) as a string.
        /// </summary>
        public dynamic Get(string aField) {
            string wValue;
            if (!Fields.TryGetValue(aField, out wValue)) {
                throw Session.Error(0x210, "Unknown field '" + aField + "'");
            }
            return wValue;
        }

        /// <summary>
        /// The chromatogram points: times and values.
        /// </summary>
        public void GetPoints(out double[] aX, out double[] aY) {
            aX = X.ToArray();
            aY = Y.ToArray();
        }

        /// <summary>
        /// The MS scans of the channel, in time order as stored.
        /// </summary>
        public Spectra Spectra {
            get { return new Spectra(Scans); }
        }
    }

    public class Spectra {
        private readonly List<Spectrum> List;

        internal Spectra(List<Spectrum> aList) {
            List = aList;
        }

        public int Count {
            get { return List.Count; }
        }

        public Spectrum Item(int aIndex) {
            return List[aIndex];
        }
    }

    public class Spectrum {
        internal readonly List<double> X = new List<double>();
        internal readonly List<double> Y = new List<double>();

        internal Spectrum(double aRetentionTime) {
            RetentionTime = aRetentionTime;
        }

        public double RetentionTime { get; private set; }

        /// <summary>
        /// The scan as stored (profile), or centroided: each run of consecutive points with an
        /// intensity above zero becomes one peak at its intensity-weighted mean m/z with the summed
        /// intensity.
        /// </summary>
        public void GetPoints(mtkSpectrumType aType, out double[] aMass, out double[] aIntensity) {
            if (aType == mtkSpectrumType.mtkProfile) {
                aMass = X.ToArray();
                aIntensity = Y.ToArray();
                return;
            }
            var wMass = new List<double>();
            var wIntensity = new List<double>();
            double wSum = 0, wWeighted = 0;
            for (int i = 0; i <= Y.Count; i++) {
                if (i < Y.Count && Y[i] > 0) {
                    wSum += Y[i];
                    wWeighted += X[i] * Y[i];
                }
                else if (wSum > 0) {
                    wMass.Add(wWeighted / wSum);
                    wIntensity.Add(wSum);
                    wSum = 0;
                    wWeighted = 0;
                }
            }
            aMass = wMass.ToArray();
            aIntensity = wIntensity.ToArray();
        }
    }
}
