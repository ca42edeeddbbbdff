/*
 * Models the flight-time to m/z calibration: a polynomial in flight time gives the square root of
 * m/z, and that value is squared. CalibrationCoefficients keeps the loaded base coefficients apart
 * from the working ones. It only rewrites the working linear term, using either a drift factor or
 * a per-scan lock-mass k. Calibration is the public copy that the readers refresh from it.
 */
using System;

namespace Landavel.IO.Axel
{
    public class Calibration
    {
        /// <summary>
        /// Order 5 means six coefficients, matching MAX_COEFFICIENTS.
        /// </summary>
        public static int MaxOrder => 5;

        public int Order { get; internal set; }

        private readonly double[] _coefficients = new double[MaxOrder + 1];

        public double[] Coefficient => _coefficients;
    }

    internal class CalibrationCoefficients
    {
        public const int MAX_COEFFICIENTS = 6;

        private double[] _baseCoefficients = new double[MAX_COEFFICIENTS];

        private double[] _coefficients = new double[MAX_COEFFICIENTS];

        private int _order;

        private double[] _kArray;

        public double[] BaseCoefficients => _baseCoefficients;

        public double[] Coefficients => _coefficients;

        public int Order => _order;

        public double[] KArray => _kArray;

        public CalibrationCoefficients(double[] kArray)
        {
            _kArray = kArray;
        }

        public void Clear()
        {
            for (int k = 0; k < MAX_COEFFICIENTS; k++)
            {
                _baseCoefficients[k] = 0.0;
                _coefficients[k] = 0.0;
            }
            // Resetting each k to 1.0 keeps ApplyKValue at the base term until a k file is read.
            for (int k = 0; k < _kArray.Length; k++)
            {
                _kArray[k] = 1.0;
            }
        }

        public void SetCoefficients(double[] coefficients, int length)
        {
            if (coefficients.Length != MAX_COEFFICIENTS)
            {
                throw new InvalidOperationException();
            }
            Array.Copy(coefficients, _baseCoefficients, coefficients.Length);
            Array.Copy(coefficients, _coefficients, coefficients.Length);
            // length counts the coefficients read, so three coefficients give order 2.
            _order = length - 1;
        }

        public void DriftCorrect(double mass, double flightTime)
        {
            // Gets the observed sqrt(m/z) at the reference flight time from the base polynomial,
            // then picks k so the polynomial gives exactly sqrt(mass) there. With a0 = 0, a1 = 2,
            // t = 10 and mass 441, observed is 20 and k = (21 − 20) / (2 × 10) + 1 = 1.05, so a1
            // becomes 2.1 and 2.1 × 10 = 21.
            double k = CalculateKValue(Substitute(_baseCoefficients, _order, flightTime), Math.Sqrt(mass), flightTime, _baseCoefficients[1]);
            _coefficients[1] = _baseCoefficients[1] * k;
        }

        public void ApplyKValue(int scanIndex)
        {
            // Starting from the base term on each call keeps factors from compounding across
            // scans.
            _coefficients[1] = _baseCoefficients[1] * _kArray[scanIndex];
        }

        private static double Substitute(double[] coefficients, int order, double x)
        {
            // Horner evaluation: order 1 with a0 = 0.1 and a1 = 2 at x = 3 gives 6.1, so the m/z
            // is 37.21.
            double value = coefficients[order];
            for (int k = order - 1; k >= 0; k--)
            {
                value = coefficients[k] + value * x;
            }
            return value;
        }

        private static double CalculateKValue(double sqrtObservedMZ, double sqrtRefMZ, double flightTime, double coeffA1)
        {
            return ((sqrtRefMZ - sqrtObservedMZ) / (coeffA1 * flightTime)) + 1;
        }

        public void CalcMzArray(SOLLEVEL.TofAxisInfo tofAxisInfo, double[] mzArray)
        {
            for (int k = 0; k < tofAxisInfo.NumPoints; k++)
            {
                double time = tofAxisInfo.StartUsec + (k * tofAxisInfo.IntervalUsec);
                double sqrtMZ = Substitute(_coefficients, _order, time);
                mzArray[k] = sqrtMZ * sqrtMZ;
            }
        }

        public void CalcMzArray(double[] tofArray, int size, double[] mzArray)
        {
            for (int k = 0; k < size; k++)
            {
                double sqrtMZ = Substitute(_coefficients, _order, tofArray[k]);
                mzArray[k] = sqrtMZ * sqrtMZ;
            }
        }
    }
}
