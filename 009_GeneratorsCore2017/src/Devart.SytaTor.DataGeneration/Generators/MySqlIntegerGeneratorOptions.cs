/*
 * Supplies MySQL-specific integer bounds by overriding the four base limit properties with private
 * fields that start at the full int range. Assign narrows those fields for the given column after
 * the base assignment has run.
 */
using System;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options {
	[Serializable]
	public class MySqlIntegerGeneratorOptions : IntegerGeneratorOptions {
		public MySqlIntegerGeneratorOptions() : this(null, null) {
		}
		private int defaultMinValue = int.MinValue;
		private int defaultMaxValue = int.MaxValue;
		private int minAllowedValue = int.MinValue;
		private int maxAllowedValue = int.MaxValue;

		public MySqlIntegerGeneratorOptions(DgColumn column, DgSettings settings) : base(column, settings) {
		}
		public override int DefaultMaxValue {
			get {
				return defaultMaxValue;
			}
		}
		public override int DefaultMinValue {
			get {
				return defaultMinValue;
			}
		}
		public override int MinAllowedValue {
			get {
				return minAllowedValue;
			}
		}
		public override int MaxAllowedValue {
			get {
				return maxAllowedValue;
			}
		}

		public override void Assign(DgColumn column, DgSettings settings) {
			base.Assign(column, settings);
			if(IsDefaultMinValueZero(column)) {
				minAllowedValue = 0;
				defaultMinValue = column.IsAutoIncrement ? 1 : 0 ;
			}
			// Example for an auto-increment column where IsDefaultMinValueZero is true: allowed
			// minimum 0, default minimum 1, default maximum Math.Min(9,999,999, int.MaxValue) =
			// 9,999,999.
			if(column.IsAutoIncrement) {
				defaultMaxValue = Math.Min(9_999_999, defaultMaxValue);
			}
		}
	}
}
