/*
 * Narrows the inherited integer options to MySQL MEDIUMINT's 24-bit range. The field initializers
 * hold full 32-bit int bounds until Assign runs. Assign then sets both the default and the allowed
 * limits to the signed or unsigned 24-bit range.
 */
using System;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlMediumIntegerGeneratorOptions : IntegerGeneratorOptions
	{
		public MySqlMediumIntegerGeneratorOptions() : this(null, null)
		{
		}

		private int defaultMinValue = -2147483648;
		private int defaultMaxValue = 2147483647;
		private int minAllowedValue = -2147483648;
		private int maxAllowedValue = 2147483647;

		public MySqlMediumIntegerGeneratorOptions(DgColumn column, DgSettings settings)
			: base(column, settings)
		{
		}

		public override int DefaultMaxValue => defaultMaxValue;
		public override int DefaultMinValue => defaultMinValue;
		public override int MinAllowedValue => minAllowedValue;
		public override int MaxAllowedValue => maxAllowedValue;

		public override void Assign(DgColumn column, DgSettings settings)
		{
			// The base assignment runs first so that the range fields set below take effect
			// afterwards.
			base.Assign(column, settings);
			// set min values
			minAllowedValue = defaultMinValue = -8388608; //24bit  
			// max values
			maxAllowedValue = defaultMaxValue = 8388607;

			// The minimum becomes 0 here, while the maximum stays 8388607 unless the type is also
			// unsigned.
			if (IsDefaultMinValueZero(column))
			{
				minAllowedValue = defaultMinValue = 0;
			}

			// An unsigned type raises the maximum to 16777215, which is 2^24 - 1. This check is
			// independent of the minimum check above.
			if (Container.Resolve<IDgColumnTypeHelper>().IsUnsigned(column.DataType))
			{
				maxAllowedValue = defaultMaxValue = 16777215;
			}
		}
	}
}
