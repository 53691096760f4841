/*
 * Maps Oracle NUMBER, BINARY_FLOAT and BINARY_DOUBLE precision and scale onto generation limits.
 * GetPrecisionAndScale normalizes the declared values, capping digits at 26, and gives the binary
 * types fixed pairs. GetRange, GetFormatString and TransformValue all build on that result.
 * IsValueKeptAsIs decides when a value passes through unchanged; otherwise RoundToScale adjusts
 * it. CanGenerateFor screens out columns that GetPrecisionAndScale would reject.
 * AdjustPrecisionAndScale writes a different normalization into generator options.
 */
using System.Text;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Generators.Oracle;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.Oracle;
using System;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Oracle.Options;
using System.Linq;

namespace yrJN
{
    internal class OracleNumericHelper
    {
        public static bool CanGenerateFor(DgColumnType c)
        {
            // A missing precision counts as 10, and a missing scale always passes. NUMBER(5,40)
            // fails because 40-5 is 35, which is 26 or more. NUMBER(10,-30) fails because the
            // scale is not above -25.
            int num = c.Precision ?? 10;
            int? scale = c.Scale;
            if (!scale.HasValue)
                return true;
            if (scale.Value > num && scale.Value - num >= 26)
                return false;
            return scale.Value > -25;
        }

        internal static string GetFormatString(DgColumnType c)
        {
            int num1;
            int num2;
            GetPrecisionAndScale(c, out num1, out num2);
            StringBuilder stringBuilder = new StringBuilder();
            // Counts integer digits as precision minus |scale|. NUMBER(10,2) gives 8.
            int num3 = num1 - Math.Abs(num2);
            if (num3 > 3)
            {
                // Prepends a comma group for every three digits beyond the first group. For 8
                // digits this gives ",###,###" and leaves 2, which are inserted in front as
                // "##,###,###".
                do
                    stringBuilder.Append(',').Append('#', 3);
                while ((num3 -= 3) > 3);
                stringBuilder.Insert(0, "#", num3);
            }
            else if (num3 <= 0)
                stringBuilder.Append('0');
            else
                stringBuilder.Append('#', num3);
            // Forces the last integer placeholder to '0' so that a value below one still prints a
            // leading zero. The example becomes "##,###,##0".
            stringBuilder.Replace('#', '0', stringBuilder.Length - 1, 1);
            // A positive scale adds "." followed by one required digit and scale-1 optional ones,
            // so NUMBER(10,2) yields "##,###,##0.0#". A negative scale appends |scale| '#'
            // characters instead.
            return num2 == 0 ? stringBuilder.ToString() : (num2 <= 0 ? stringBuilder.Append('#', Math.Abs(num2)).ToString() : stringBuilder.Append('.').Append('0').Append('#', num2 - 1).ToString());
        }

        internal static void GetRange(DgColumnType c, out Decimal min, out Decimal max)
        {
            int valToRound;
            int exponent;
            GetPrecisionAndScale(c, out valToRound, out exponent);
            // A negative scale takes integer bounds over the widened precision and then rounds
            // them through TransformValue to multiples of 10^|scale|.
            if (exponent < 0)
            {
                min = Math.Truncate(MathHelper.GetMinDecimal(false, valToRound, 0));
                max = Math.Truncate(MathHelper.GetMaxDecimal(valToRound, 0));
                min = TransformValue(min, c);
                max = TransformValue(max, c);
            }
            else
            {
                // Math.Truncate drops any fractional part from MathHelper's bounds.
                min = Math.Truncate(MathHelper.GetMinDecimal(false, valToRound, exponent));
                max = Math.Truncate(MathHelper.GetMaxDecimal(valToRound, exponent));
            }
        }

        internal static string GetBoundaryString(Decimal val, IGeneratorOptions options)
        {
            // Zero is returned as "0" before any scale handling.
            if (val == Decimal.Zero)
                return 0.ToString();
            int? scale = null;
            OracleDecimalGeneratorOptions decimalGeneratorOptions = options as OracleDecimalGeneratorOptions;
            if (decimalGeneratorOptions != null)
            {
                // If the declared type would be transformed, the transformed value is the boundary
                // text. Otherwise the options' scale is used.
                if (IsValueKeptAsIs(decimalGeneratorOptions.DataType.Precision, decimalGeneratorOptions.DataType.Scale))
                    scale = decimalGeneratorOptions.Scale;
                else
                    return TransformValue(val, decimalGeneratorOptions.DataType).ToString();
            }
            if (!scale.HasValue)
                scale = GetScale(options);
            if (!scale.HasValue || scale.Value == 0)
                return val.ToString();
            // Moves the bound one unit of the last decimal place toward zero. With value 100 and
            // scale 2, one unit is 0.01, giving "99.99"; -100 gives "-99.99".
            Decimal num1 = Decimal.One / (Decimal)Math.Pow(10.0, scale.Value);
            return val > Decimal.Zero ? (val - num1).ToString() : (val + num1).ToString();
        }

        internal static Decimal TransformValue(Decimal val, DgColumnType type)
        {
            if (IsValueKeptAsIs(type.Precision, type.Scale))
                return val;
            int valToRound;
            int exponent;
            GetPrecisionAndScale(type, out valToRound, out exponent);
            return RoundToScale(val, valToRound, exponent);
        }

        internal static Decimal TransformDecimalValue(Decimal val, OracleDecimalGeneratorOptions options)
        {
            // The kept-as-is test uses the declared type when there is one, but rounding always
            // uses the options' transform precision and scale.
            return IsOptionsValueKeptAsIs(options) ? val : RoundToScale(val, options.PrecisionForTransform, options.ScaleForTransform);
        }

        internal static Decimal TransformNestedValue(Decimal val, OracleWeightedListGeneratorNestedValuesOptions options)
        {
            // Works like TransformDecimalValue, but both the test and the rounding use the list
            // options' own fields.
            return IsValueKeptAsIs(options.Precision, options.Scale) ? val : RoundToScale(val, options.PrecisionForTransform, options.ScaleForTransform);
        }

        internal static Decimal TransformSingleValue(Decimal val, OracleWeightedListGeneratorSingleValuesOptions options)
        {
            return IsValueKeptAsIs(options.Precision, options.Scale) ? val : RoundToScale(val, options.PrecisionForTransform, options.ScaleForTransform);
        }

        internal static void AdjustPrecisionAndScale(OracleDecimalGeneratorOptions options)
        {
            string name = options.DataType.Name;
            if (string.Equals(name, "BINARY_FLOAT", StringComparison.OrdinalIgnoreCase))
            {
                options.Scale = 2;
                options.Precision = 7;
            }
            else if (string.Equals(name, "BINARY_DOUBLE", StringComparison.OrdinalIgnoreCase))
            {
                options.Scale = 3;
                options.Precision = 12;
            }
            else
            {
                // Unlike GetPrecisionAndScale, this writes precision as the count of integer
                // digits. NUMBER(10,2) becomes Precision 8 and Scale 2, and a missing precision
                // and scale become 10 and 0.
                int num1 = options.DataType.Precision ?? 10;
                int val1 = options.DataType.Scale ?? 0;
                // When precision equals scale, the digits are all fractional; the scale is dropped
                // to 0 and the precision is capped at 26. NUMBER(5,5) becomes 5 and 0.
                if (num1 == val1)
                {
                    if (num1 > 26)
                        num1 = 26;
                    val1 = 0;
                }
                else if (num1 < val1)
                {
                    // A gap between scale and precision of more than 26 cannot be represented and
                    // throws. Smaller gaps end with scale 0.
                    if (val1 - num1 > 26)
                        throw new NotSupportedException();
                    if (val1 > 25)
                        num1 = 26 - (val1 - num1);
                    val1 = 0;
                }
                else if (num1 > val1)
                {
                    if (val1 >= 0)
                    {
                        if (val1 > 25)
                        {
                            val1 = 25;
                            num1 = 26;
                        }
                        else if (num1 > 26)
                            num1 = 26;
                        // For NUMBER(30,3), 30 is first capped to 26 and then reduced by 3, giving
                        // Precision 23 and Scale 3.
                        num1 -= val1;
                    }
                    else
                    {
                        // A negative scale widens precision by |scale| before capping.
                        // NUMBER(5,-2) becomes 7 and -2, and NUMBER(30,-3) becomes 26 and -3.
                        num1 += Math.Abs(val1);
                        if (val1 < -25)
                        {
                            val1 = -25;
                            num1 = 26;
                        }
                        else if (num1 > 26)
                            num1 = 26;
                    }
                }
                options.Precision = num1;
                options.Scale = val1;
            }
        }

        internal static void GetPrecisionAndScale(DgColumnType c, out int valToRound, out int exponent)
        {
            if (string.Equals(c.Name, "BINARY_FLOAT", StringComparison.OrdinalIgnoreCase))
            {
                exponent = 2;
                valToRound = 7;
            }
            else if (string.Equals(c.Name, "BINARY_DOUBLE", StringComparison.OrdinalIgnoreCase))
            {
                exponent = 3;
                valToRound = 12;
            }
            else
            {
                // valToRound is the digit total and exponent is the scale. A missing pair defaults
                // to (10,0), which takes the precision-greater branch and stays (10,0).
                valToRound = c.Precision ?? 10;
                exponent = c.Scale ?? 0;
                if (valToRound == exponent)
                {
                    // Equal values are capped at 26, but a pair at exactly 26 drops to 25. So
                    // (30,30) becomes (26,26), and (26,26) becomes (25,25).
                    if (valToRound > 26)
                        exponent = valToRound = 26;
                    else if (exponent > 25)
                        exponent = valToRound = 25;
                }
                else if (valToRound < exponent)
                {
                    // Callers are expected to check CanGenerateFor first, since it already rejects
                    // gaps of 26 or more.
                    if (exponent - valToRound > 26)
                        throw new NotSupportedException("Use CanGenerateFor() method to detect the generation possibility.");
                    if (exponent > 25)
                    {
                        // Keeps the gap but fixes the scale at 26. NUMBER(5,30) becomes valToRound
                        // 1 and exponent 26.
                        valToRound = 26 - (exponent - valToRound);
                        exponent = 26;
                    }
                }
                else if (valToRound > exponent)
                {
                    // NUMBER(38,10) becomes (26,10), and any scale above 25 becomes (26,25).
                    if (exponent > 0)
                    {
                        if (exponent > 25)
                        {
                            exponent = 25;
                            valToRound = 26;
                        }
                        else if (valToRound > 26)
                            valToRound = 26;
                    }
                    else
                    {
                        // A scale of 0 or below widens the digit total. NUMBER(10,0) stays 10,
                        // NUMBER(5,-2) becomes 7, and any scale below -25 becomes (26,-25).
                        valToRound += Math.Abs(exponent);
                        if (exponent < -25)
                        {
                            exponent = -25;
                            valToRound = 26;
                        }
                        else if (valToRound > 26)
                            valToRound = 26;
                    }
                }
            }
        }

        private static Decimal RoundToScale(Decimal value, int total, int scale)
        {
            // d is 10^|scale|. With a negative scale the value is rounded to a multiple of d, so
            // 1250 at scale -2 gives 12.5, which rounds to 13 and then 1300.
            Decimal d = (Decimal)Math.Pow(10.0, Math.Abs(scale));
            if (scale < 0)
            {
                Decimal num = Math.Round(value / d, MidpointRounding.AwayFromZero) * d;
                if (Math.Sign(num) == 1)
                {
                    Decimal maxDecimal = MathHelper.GetMaxDecimal(total, 0);
                    // If rounding up passes the largest value that has total digits, the code
                    // floors instead, which keeps the result within the column.
                    return num <= maxDecimal ? num : Math.Floor(value / d) * d;
                }
                Decimal minDecimal = MathHelper.GetMinDecimal(false, total, 0);
                return num >= minDecimal ? num : Math.Ceiling(value / d) * d;
            }
            // A non-negative scale divides only when the digits are all fractional. For example,
            // total 1 and scale 26 divides by 10^26.
            return total <= scale ? value / d : value;
        }

        private static bool IsValueKeptAsIs(int? p, int? s)
        {
            // A value is kept unchanged when the scale is missing or zero, or when it is positive
            // and below a known precision. (10,2) is kept, while (5,-2), (3,5), (5,5) and (null,2)
            // are all transformed.
            if (!s.HasValue || s.Value == 0)
                return true;
            return p.HasValue && p.Value > s.Value && s.Value > 0;
        }

        private static bool IsOptionsValueKeptAsIs(OracleDecimalGeneratorOptions fieldType)
        {
            int? p;
            int? s;
            // Falls back to the options' own precision and scale only when no declared type is
            // attached.
            if (fieldType.DataType == null)
            {
                p = fieldType.Precision;
                s = fieldType.Scale;
            }
            else
            {
                p = fieldType.DataType.Precision;
                s = fieldType.DataType.Scale;
            }
            return IsValueKeptAsIs(p, s);
        }

        private static int? GetScale(IGeneratorOptions op)
        {
            // The option types are tried in order and the first match supplies the scale. Any
            // other options yield null.
            OracleWeightedListGeneratorNestedValuesOptions options = op as OracleWeightedListGeneratorNestedValuesOptions;
            if (options != null)
                return options.Scale;
            OracleWeightedListGeneratorSingleValuesOptions singleValuesOptions = op as OracleWeightedListGeneratorSingleValuesOptions;
            if (singleValuesOptions != null)
                return singleValuesOptions.Scale;
            IPrecisionScaleOptions precisionScaleOptions = op as IPrecisionScaleOptions;
            return precisionScaleOptions != null ? precisionScaleOptions.Scale : (int?)null;
        }
    }
}
