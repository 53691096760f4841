/*
 * Supplies the starting value for a new weighted-list entry in Oracle data generation. It picks a
 * .NET value whose type fits the column's Oracle type name and hands any other type name to the
 * base view model.
 */
namespace OracleDataGeneration
{
    using Devart.SytaTor.DataGeneration;
    using Devart.SytaTor.DataGeneration.Generators.Oracle;
    using Devart.SytaTor.DataGeneration.Interfaces;
    using Devart.SytaTor.DataGeneration.Views;
    using System;
    using System.Runtime.CompilerServices;

    internal class OracleWeightedListViewModel : WeightedListOptionsViewModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OracleWeightedListViewModel(IGeneratorOptions options, DgSettings settings) : base(options, settings)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OracleWeightedListViewModel(IGeneratorOptions options) : base(options)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object GetNewWeightedListValue(DgColumnType columnType)
        {
            string name = columnType.Name;
            // The string switch is exact and case-sensitive, so a type name written any other way
            // falls through to the base implementation.
            switch (name)
            {
                case "NUMBER":
                case "FLOAT":
                    // These arguments give a decimal with value 0 and scale 1, so it prints as 0.0
                    // rather than 0.
                    return new decimal(0, 0, 0, false, 1);

                case "BINARY_FLOAT":
                    return 0f;

                case "BINARY_DOUBLE":
                    return 0.0;

                case "DATE":
                case "TIMESTAMP":
                case "TIMESTAMP WITH LOCAL TIME ZONE":
                    return DateTime.Now;

                case "TIMESTAMP WITH TIME ZONE":
                    return DateTimeOffset.Now;

                case "INTERVAL DAY TO SECOND":
                    // The interval equals the current time of day, for example 14:05:09 when the
                    // clock reads 2:05:09 pm.
                    return new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

                case "INTERVAL YEAR TO MONTH":
                    return new YMInterval(0, 0);

                case "RAW":
                case "LONG RAW":
                case "BLOB":
                    // Convert.ToByte('0') gives 48, the character code of '0'. The result is a
                    // single byte, not a byte array.
                    return Convert.ToByte('0');
            }
            return base.GetNewWeightedListValue(columnType);
        }
    }
}
