// Stand-in for the data system SDK (Thermo.Chromeleon.Sdk.Interfaces.Acquisition): the signals an
// injection recorded.
namespace Thermo.Chromeleon.Sdk.Interfaces.Acquisition
{
    public interface ISignal
    {
        string Name { get; }
        /// <summary>Unit of the values; times are in minutes.</summary>
        string Unit { get; }
        double[] Times { get; }
        double[] Values { get; }
    }

    internal class Signal( string aName, string aUnit, double[] aTimes, double[] aValues ) : ISignal
    {
        public string Name { get; } = aName;
        public string Unit { get; } = aUnit;
        public double[] Times { get; } = aTimes;
        public double[] Values { get; } = aValues;
    }
}
