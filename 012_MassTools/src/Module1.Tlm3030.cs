/*
 * Converts acquisition mode codes between two numbering schemes, finds a speed index in a
 * scan-parameter block, derives scan speeds with start and end margins, computes dwell and step
 * settings for an event time, and bounds syringe values from a diameter.
 * Tool_CalcScanSpeed_TLM3030 alternates CalcMigScanSpeed_3030Internal and
 * OptimizeStartMarginFor3030, feeding each speed into a new margin and each margin back into the
 * speed. Tool_CalcScanSpeed_TLM8080_ForBridge scales masses by 100 and defers to CalcScanSpeed.
 * The methods share no state, report failure through their return values and write outputs only on
 * success.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Maps the accepted codes 10 to 16 and 18 onto 0 to 6 and 8 by subtracting 10, so 18 becomes
    /// 8. Returns 0 on success; any other code or a null output pointer returns the negative error
    /// code and leaves the output untouched.
    /// </summary>
    internal static unsafe int Tool_ConvertAcqModeToAcqModeFW_TLM3030(short nAcqMode, short* pnAcqModeFW)
    {
        int num = 0;
        if (nAcqMode >= 0 && pnAcqModeFW != null)
        {
            switch (nAcqMode)
            {
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 18:
                    *pnAcqModeFW = (short)(nAcqMode - 10);
                    break;
                default:
                    num = -2147024809;
                    break;
            }
        }
        else
        {
            num = -2147024809;
        }
        return num;
    }

    /// <summary>
    /// Inverse of the conversion above: firmware values 0 to 6 and 8 gain 10, so 8 becomes 18.
    /// Value 7 and anything above 8 are rejected with the same error code.
    /// </summary>
    internal static unsafe int Tool_ConvertAcqModeFWToAcqMode_TLM3030(short nAcqModeFW, short* pnAcqMode)
    {
        int num = 0;
        if (nAcqModeFW >= 0 && pnAcqMode != null)
        {
            switch (nAcqModeFW)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 8:
                    *pnAcqMode = (short)(nAcqModeFW + 10);
                    break;
                default:
                    num = -2147024809;
                    break;
            }
        }
        else
        {
            num = -2147024809;
        }
        return num;
    }

    /// <summary>
    /// Returns 1 and writes an index when a match is found, otherwise 0. A speed at or above the
    /// last table entry gives the last index, and one at or below the first gives index 0.
    /// </summary>
    internal static unsafe int Tool_FindScanSpeed_TLM3030(S_TLM3030_SCAN_PARAM* pstScanParam, ushort wSpeed, short* pnIndex)
    {
        int num = 0;
        if (pstScanParam != null && pnIndex != null)
        {
            // The entry count is read at a fixed byte offset inside the block, and the ushort
            // speed table starts four bytes later.
            int num2 = *(ushort*)((byte*)pstScanParam + 134492);
            if (num2 > 0)
            {
                ushort* speeds = (ushort*)((byte*)pstScanParam + 134496);
                int num3 = num2 - 1;
                if (wSpeed >= speeds[num3])
                {
                    *pnIndex = (short)num3;
                    num = 1;
                }
                else if (wSpeed <= speeds[0])
                {
                    *pnIndex = 0;
                    num = 1;
                }
                else
                {
                    // Treats the table as ascending and picks the lower entry of the bracketing
                    // pair; with speeds 100, 200, 400 and wSpeed 250, the result is index 1.
                    for (int num4 = 1; num4 < num2; num4++)
                    {
                        if (wSpeed >= speeds[num4 - 1] && wSpeed < speeds[num4])
                        {
                            *pnIndex = (short)(num4 - 1);
                            num = 1;
                            break;
                        }
                    }
                }
            }
            return num;
        }
        return 0;
    }

    /// <summary>
    /// Speed is (mass span plus both margins) divided by (interval times 10 minus settling time);
    /// -1.0 signals invalid input or a non-positive result.
    /// </summary>
    internal static double CalcMigScanSpeed_3030Internal(int lStartMass, int lEndMass, int lInterval, uint dwSettlingTime, int lStartMargin, int lEndMargin)
    {
        if (lEndMass <= lStartMass)
        {
            return -1.0;
        }
        if (lInterval <= 0)
        {
            return -1.0;
        }
        uint num = (uint)(lInterval * 10);
        if (num <= dwSettlingTime)
        {
            return -1.0;
        }
        double num2 = (double)(lEndMass - lStartMass + lStartMargin + lEndMargin) / (double)(num - dwSettlingTime);
        // In range, the speed is raised to the smallest value floor(30000 / n) for n from 2047
        // down that is not below it; 7000 becomes 7500 (n = 4), because n = 5 gives only 6000.
        if (num2 >= 15.0 && num2 <= 30000.0)
        {
            for (int num3 = 2047; num3 >= 1; num3--)
            {
                double num4 = Math.Floor(30000.0 / num3);
                if (num2 <= num4)
                {
                    num2 = num4;
                    break;
                }
            }
        }
        if (num2 <= 0.0)
        {
            return -1.0;
        }
        return num2;
    }

    /// <summary>
    /// Margin is ceil(sqrt(lStartMass * 0.0001) * coefficient * speed * 10), raised to at least
    /// 10000, then capped at lStartMass and, when lStartMassForNL is positive, at that value too.
    /// With mass 1,000,000, coefficient 0.0157751 and speed 30000 this gives 47326.
    /// </summary>
    internal static int OptimizeStartMarginFor3030(double dCoefficient, double dScanSpeed, int lStartMass, int lStartMassForNL)
    {
        int num = (int)Math.Ceiling(Math.Sqrt(lStartMass * 0.0001) * (dCoefficient * dScanSpeed) * 0.001 * 10000.0);
        int num2;
        if (num >= 10000)
        {
            num2 = num;
        }
        else
        {
            num2 = 10000;
        }
        num = num2;
        if (lStartMass - num >= 0)
        {
            num2 = num;
        }
        else
        {
            num2 = lStartMass;
        }
        num = num2;
        if (lStartMassForNL > 0)
        {
            if (lStartMassForNL - num >= 0)
            {
                num2 = num;
            }
            else
            {
                num2 = lStartMassForNL;
            }
            num = num2;
        }
        return num;
    }

    /// <summary>
    /// Returns the speed and writes both margins only on success; any failure returns -1.0 without
    /// touching the outputs.
    /// </summary>
    internal static unsafe double Tool_CalcScanSpeed_TLM3030(int lStartMass, int lEndMass, int lInterval, uint dwSettlingTime, int* plStartMargin, int* plEndMargin, int lStartMassForNL)
    {
        double result = 0.0;
        if (plStartMargin != null && plEndMargin != null)
        {
            if (lEndMass <= lStartMass)
            {
                result = -1.0;
            }
            else if (lInterval <= 0)
            {
                result = -1.0;
            }
            else if ((uint)(lInterval * 10) <= dwSettlingTime)
            {
                result = -1.0;
            }
            else if (lStartMass < lStartMassForNL)
            {
                result = -1.0;
            }
            else
            {
                // First pass uses a start margin of 43000 to estimate the speed, which is then
                // held between 15 and 15000 before it sets the real margin.
                double num = CalcMigScanSpeed_3030Internal(lStartMass, lEndMass, lInterval, dwSettlingTime, 43000, 10000);
                if (num <= 0.0)
                {
                    result = -1.0;
                }
                else
                {
                    if (num > 15000.0)
                    {
                        num = 15000.0;
                    }
                    else if (num > 0.0 && num < 15.0)
                    {
                        num = 15.0;
                    }

                    int num2 = OptimizeStartMarginFor3030(0.0064387, num, lStartMass, lStartMassForNL);
                    // Second pass recomputes the speed with the margin derived from the first
                    // estimate; the end margin stays 10000 throughout.
                    num = CalcMigScanSpeed_3030Internal(lStartMass, lEndMass, lInterval, dwSettlingTime, num2, 10000);
                    if (num <= 0.0)
                    {
                        result = -1.0;
                    }
                    else
                    {
                        if (num > 30000.0)
                        {
                            num = 30000.0;
                        }

                        // At the 30000 ceiling the margin is recomputed with the larger
                        // coefficient, and that speed is returned with the new margin.
                        if ((int)(num + 0.5) >= 30000)
                        {
                            num2 = OptimizeStartMarginFor3030(0.0157751, num, lStartMass, lStartMassForNL);
                            num = CalcMigScanSpeed_3030Internal(lStartMass, lEndMass, lInterval, dwSettlingTime, num2, 10000);
                            if (num <= 0.0)
                            {
                                result = -1.0;
                                return result;
                            }
                        }
                        *plStartMargin = num2;
                        *plEndMargin = 10000;
                        result = num;
                    }
                }
            }
        }
        else
        {
            result = -1.0;
        }
        return result;
    }

    /// <summary>
    /// Splits the span into steps of 1000, spreads (event minus settling) times 100 evenly over
    /// them as dwell, and returns span / total dwell times 100. With span 10000, event 50 and
    /// settling 10: 10 steps, dwell 400, returned event time 5000, speed 250.
    /// </summary>
    internal static unsafe double CalcScanSpeed(uint ulStartMass, uint ulEndMass, uint ulEventTime, uint ulSettlingTime, uint* ulRetEventTime, uint* ulRetDwellTime, uint* ulRetStepSize)
    {
        double result;
        if (ulEndMass < ulStartMass)
        {
            result = -1.0;
        }
        else if (ulEventTime < ulSettlingTime)
        {
            result = -1.0;
        }
        else
        {
            uint num = 1000U;
            uint num2 = ulEndMass - ulStartMass;
            // A span shorter than one step gives zero steps and fails.
            uint num3 = num2 / num;
            uint num4;
            if (num3 == 0U)
            {
                result = -1.0;
            }
            else
            {
                uint num5 = (ulEventTime - ulSettlingTime) * 100U;
                uint num6 = num5 / num3;
                // Dwell below 40 doubles the step to 2000, halving the step count; span 100000
                // with a 1-unit window gives dwell 1, then 50 steps with dwell 2 and speed 100000.
                if (num6 < 40U)
                {
                    num = 2000U;
                    num3 = num2 / num;
                    if (num3 == 0U)
                    {
                        result = -1.0;
                        return result;
                    }
                    num6 = num5 / num3;
                    num4 = num6;
                    if (num4 == 0U)
                    {
                        num4 = 1U;
                    }
                    num6 = num4;
                }
                // Integer division drops the remainder, so the returned event time can be shorter
                // than requested and is rebuilt from the actual dwell total.
                uint num7 = num6 * num3;
                *ulRetEventTime = ulSettlingTime * 100U + num7;
                *ulRetDwellTime = num6;
                *ulRetStepSize = num;
                result = (double)num2 / (double)num7 * 100.0;
            }
        }
        return result;
    }

    internal static unsafe double Tool_CalcScanSpeed_TLM8080_ForBridge(uint ulStartMass, uint ulEndMass, uint ulEventTime, uint ulSettlingTime, uint* ulRetEventTime, uint* ulRetDwellTime, uint* ulRetStepSize)
    {
        // Masses are multiplied by 100 before the shared calculation, so step size and speed come
        // back in those scaled units.
        return CalcScanSpeed(ulStartMass * 100U, ulEndMass * 100U, ulEventTime, ulSettlingTime, ulRetEventTime, ulRetDwellTime, ulRetStepSize);
    }

    internal static unsafe int Tool_CalcMaxMin_SyringeValue_TLM8080(uint ulSyringeDiameter, uint* pulMax, uint* pulMin)
    {
        int result;
        if (pulMax != null && pulMin != null)
        {
            // Half the diameter, scaled down by 10^6, is squared with pi; the maximum floors that
            // area times 0.115 times 10^9, and the minimum ceils it times 3.26E-05 times 10^9, at
            // least 1. A diameter of 1,000,000 gives 90320788 and 25604.
            double num = (double)ulSyringeDiameter * 0.5 / Math.Pow(10.0, 6.0);
            double num4 = Math.Pow(10.0, 9.0);
            *pulMax = (uint)Math.Floor(num * num * 3.1415926535897931 * 0.115 * num4);
            uint num2 = (uint)Math.Ceiling(num * num * 3.1415926535897931 * 3.26E-05 * num4);
            *pulMin = (num2 >= 1U) ? num2 : 1U;
            uint num3 = *pulMin;
            // Forces the maximum strictly above the minimum, so tiny diameters still yield a
            // usable range.
            if (*pulMax <= num3)
            {
                *pulMax = num3 + 1U;
            }
            result = 0;
        }
        else
        {
            result = -1;
        }
        return result;
    }
}
