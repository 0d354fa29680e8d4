/*
 * Rounds doubles to a given number of significant digits, with a helper that keeps one significant
 * digit for values below 1 and two for the rest.
 */
using System;

namespace IntegratedErosionToolkit.Helpers
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Rounds to the nearest, ie: (541234.54).RoundToSignificantDigits(2) -> 540000
        /// </summary>
        public static double RoundToSignificantDigits(this double d, int digits)
        {
            // Zero is returned at once because Log10 of zero is negative infinity.
            if (d == 0)
                return 0;

            // For 541234.54 and 2 digits: Log10 is about 5.73, floored to 5, plus 1 gives a scale
            // of 1e6; 0.54123454 rounds to 0.54, giving 540000.
            double scale = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(d))) + 1);
            return scale * Math.Round(d / scale, digits);
        }

        public static double RoundErosionResults(this double d) {
            double result = double.NaN;
            // Zero and all negative values also take this branch, so they keep one significant
            // digit.
            if (d<1f) {
                result = d.RoundToSignificantDigits(1);
            } else
                result = d.RoundToSignificantDigits(2);

            return result;
        }
    }
}
