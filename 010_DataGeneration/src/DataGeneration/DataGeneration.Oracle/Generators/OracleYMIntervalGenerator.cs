/*
 * Generates Oracle INTERVAL YEAR TO MONTH values, either at random within a range set by the
 * options or in sequence from a start value by a fixed increment. The constructor turns the
 * options into a numeric range. The range is counted in total months when months are randomized
 * and in whole years otherwise. GenerateNextRandom draws from that range and converts the number
 * back into an interval. In unique mode it draws from a lazily built UniqueRandom over the same
 * range; sequential values are checked against the MaxYear/MaxMonth ceiling.
 */
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Oracle.Options;
using Devart.SytaTor.DataGeneration.Oracle.Views;
using Devart.SytaTor.DataGeneration.Randomizers;
using Devart.SytaTor.Oracle;
using System;
using System.Runtime.InteropServices;


namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[Guid("F5A3CD7D-5A11-4463-8C8D-F06A3A659D72")]
	[DgInfo(
		Name = "GeneratorNameIntervalYM", 
		Description = "GeneratorDescriptionIntervalYM", 
		IsBaseGenerator = true, 
		ResourceSource = typeof(OracleDataGeneratorSR)
	)]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("INTERVAL YEAR TO MONTH")]
	[DgOptionsType(typeof(YMIntervalGeneratorOptions))]
	[DgOptionView(typeof(YMIntervalGeneratorView), ViewModelType = typeof(Devart.SytaTor.DataGeneration.Oracle.ViewModels.YMIntervalDistributionViewModel))]
	public class OracleYMIntervalGenerator : DataGenerator<YMInterval>
	{
		private readonly YMIntervalGeneratorOptions _options;
		/// <summary>
		/// Upper bound used only by the sequential overflow check; random draws are bounded by
		/// _randomMinValue and _randomMaxValue instead.
		/// </summary>
		private readonly YMInterval _maxValue;
		/// <summary>
		/// The UniqueRandom is only built when Randomizer is first read. The lambda reads the range
		/// fields, which the constructor has already assigned by then.
		/// </summary>
		private Lazy<UniqueRandom<long>> _randomizer;
		private readonly long _randomMinValue;
		private readonly long _randomMaxValue;

		private UniqueRandom<long> Randomizer
		{
			get { return _randomizer.Value; }
		}

		public OracleYMIntervalGenerator(IGeneratorOptions options)
			:base(options)
		{
			_options = options as YMIntervalGeneratorOptions;
			_maxValue = new YMInterval(_options.MaxYear, _options.MaxMonth);
			if (_options.IsRandomizeMonth)
			{
				// The range is counted in total months, so MinYear 1 and MinMonth 3 give a lower
				// bound of 15.
				_randomMinValue = _options.MinYear *12 + _options.MinMonth;
				// When years are not randomized, the top year stays at MinYear and only the month
				// varies: MinYear 1 and MaxMonth 11 give an upper bound of 23.
				long yearMaxValue =  _options.IsRandomizeYear ? _options.MaxYear : _options.MinYear; 
				long monthMaxValue = _options.IsRandomizeMonth ? _options.MaxMonth : _options.MinMonth;
				_randomMaxValue = yearMaxValue*12 + monthMaxValue;
				_randomizer = new Lazy<UniqueRandom<long>>(() => {return new UniqueRandom<long>(Random, _randomMinValue, _randomMaxValue);});
			}
			else
			{
				// Without month randomization the range is counted in years alone, and
				// GenerateNextRandom always sets the month to MinMonth.
				_randomMinValue = _options.MinYear;
				_randomMaxValue = _options.IsRandomizeYear ? _options.MaxYear : _options.MinYear;
			}
			// Unique mode needs a UniqueRandom over whichever range was just computed, months or
			// years.
			if (IsUniqueMode)
			{
				_randomizer = new Lazy<UniqueRandom<long>>(() => {return new UniqueRandom<long>(Random, _randomMinValue, _randomMaxValue);});
			}
		}

		protected override YMInterval GenerateNextRandom(IDgContext context)
		{
			// Unique mode draws from the UniqueRandom; otherwise the base Random draws directly
			// from the same bounds.
			long randVal = IsUniqueMode
				? Randomizer.Next()
				: Random.Next(_randomMinValue, _randomMaxValue);
			if (_options.IsRandomizeMonth)
			{
				// Splits a month count back into years and months: 29 gives (29 - 5) / 12 = 2
				// years and 29 % 12 = 5 months.
				int years = (int)((randVal - (randVal % 12)) / 12);
				int months = (int)((randVal % 12));
				return new YMInterval(years, months);
			}
			else
			{
				return new YMInterval((int)randVal, _options.MinMonth);
			}
		}

		protected override YMInterval GetDefaultSequentialValue()
		{
			// The first sequential value is the lower bound from the options.
			return new YMInterval(_options.MinYear, _options.MinMonth);
		}

		protected override YMInterval TryGenerateNextSequential()
		{
			YMInterval lastVal = LastGeneratedValue;
			// Each sequential value is the previous one plus the configured increment, read as a
			// YMInterval.
			YMInterval incVal = IncrementOptions.Increment as YMInterval;
			return lastVal + incVal;
		}

		protected override bool IsSequentialOverflowed(YMInterval newGeneratedValue)
		{
			// A sequential value counts as overflowed only when it is strictly above
			// MaxYear/MaxMonth, so the ceiling itself can still be produced.
			return newGeneratedValue > _maxValue;
		}
	}
}
