using System;

namespace RenneVo.SCARCommon
{
    /// <summary>
    /// Defines a class containing extended mathematical functionality.
    /// </summary>
    public static class EnhancedMath
    {
        /// <summary>
        /// Specifies the rounding direction of <see cref="EnhancedMath.Round(double, int, EnhancedMath.RoundingDirection)"/>.
        /// </summary>
        private enum RoundingDirection
        {
            Up,
            Down
        };

        /// <summary>
        /// Declares a rounding function.
        /// </summary>
        /// <param name="value">The number to be rounded.</param>
        /// <returns>The rounded number.</returns>
        private delegate double RoundingFunction(double value);

        /// <summary>
        /// Rounds a number up.
        /// </summary>
        /// <param name="value">The number to be rounded.</param>
        /// <param name="precision">The number of decimals to round to.</param>
        /// <returns>The rounded number.</returns>
        public static double RoundUp(double value, int precision)
        {
            return Round(value, precision, RoundingDirection.Up);
        }

        /// <summary>
        /// Rounds a number down.
        /// </summary>
        /// <param name="value">The number to be rounded.</param>
        /// <param name="precision">The number of decimals to round to.</param>
        /// <returns>The rounded number.</returns>
        public static double RoundDown(double value, int precision)
        {
            return Round(value, precision, RoundingDirection.Down);
        }

        /// <summary>
        /// Rounds a number based on the specified <see cref="RoundingDirection">direction</see>.
        /// </summary>
        /// <param name="value">The number to be rounded.</param>
        /// <param name="precision">The number of decimals to round to.</param>
        /// <param name="roundingDirection">The <see cref="RoundingDirection"/> to apply when rounding.</param>
        /// <returns>The rounded number.</returns>
        private static double Round(double value, int precision, RoundingDirection roundingDirection)
        {
            RoundingFunction roundingFunction;

            // Any direction other than Up falls through to Floor, so Down rounds toward negative
            // infinity: RoundDown(-2.341, 2) gives -2.35.
            if (roundingDirection == RoundingDirection.Up)
                roundingFunction = Math.Ceiling;
            else
                roundingFunction = Math.Floor;

            // Scale so the wanted decimals sit left of the point, round there, then scale back;
            // for example RoundUp(2.341, 2) gives 234.1, then 235, then 2.35.
            value *= Math.Pow(10, precision);
            value = roundingFunction(value);

            // Multiplying by a negative power of ten can leave binary noise, so the result may
            // differ from the exact decimal in the last bits.
            return value * Math.Pow(10, -1 * precision);
        }
    }
}
