/*
 * Public start and interval of a profile flight-time axis, in microseconds.
 */
namespace Landavel.IO.Axel
{
    public class TofAxis
    {
        public double Start { get; internal set; }

        public double Interval { get; internal set; }
    }
}
