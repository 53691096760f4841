/*
 * Generates INTERVAL DAY TO SECOND values as TimeSpan between the min/max options, either
 * randomly, uniquely or as a sequence from the minimum. For unique mode the constructor encodes
 * whichever parts are randomized (whole time, days, fraction, or days packed with fraction) as a
 * long range. GenerateNextRandom draws from a lazily built UniqueRandom and decodes the number
 * back. Non-unique draws pick a millisecond offset over the whole range and keep only the
 * randomized parts, with the rest copied from the minimum.
 */
using System;
using System.Runtime.InteropServices;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Oracle.Interfaces;
using Devart.SytaTor.DataGeneration.Randomizers;
using Devart.SytaTor.Oracle;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[Guid("FD82C3C9-A359-470E-A7D1-791F2BC06293")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("INTERVAL DAY TO SECOND")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.DSIntervalGeneratorOptions))]
	[DgOptionView(typeof(Devart.SytaTor.DataGeneration.Oracle.Views.DSIntervalGeneratorView), ViewModelType = typeof(Devart.SytaTor.DataGeneration.Oracle.ViewModels.DateTimeSequentialDistributionViewModel))]
	[DgInfo(Name = "GeneratorNameIntervalDS", Description = "GeneratorDescriptionIntervalDS", ResourceSource = typeof(OracleDataGeneratorSR), IsBaseGenerator = true)]
	[DgPreviewFormatter(typeof(yrJN.OracleDSIntervalPreviewFormatter))]
	public class OracleDSIntervalGenerator : DataGenerator<object>
	{
		#region Fields

		/// <summary>
		/// Lower bound, fallback result and first sequential value.
		/// </summary>
		private TimeSpan minTimeSpan;

		private TimeSpan maxTimeSpan;

		/// <summary>
		/// Built on the first unique draw and reused across calls; once it cannot generate more, a
		/// collision exception is thrown.
		/// </summary>
		private UniqueRandom<long> randomHelper;

		/// <summary>
		/// Unique-mode bounds in encoded units, which depend on the randomized parts (see the
		/// constructor).
		/// </summary>
		private long uniqueMinRandomHelper;

		private long uniqueMaxRandomHelper;

		/// <summary>
		/// Non-unique mode only: range width in whole milliseconds.
		/// </summary>
		private long uniqueRandomHelperMax;

		/// <summary>
		/// Ticks per encoded unit when the whole time is randomized: 10^(7 - scale), e.g. 10,000
		/// ticks (1 ms) at scale 3.
		/// </summary>
		private long scaleDegree;

		private long degreeOfScale;

		/// <summary>
		/// Number of randomized fraction digits, 0 to 3.
		/// </summary>
		private int scale;

		private TimeSpan sequentialIncrement;
		#endregion

		protected IDSIntervalOptions dsIntervalOptions;
		protected IIncrementOptions incrementOptions;
		protected IPrecisionScaleOptions precisionScaleOptions;
		protected IMinMaxValueOptions minMaxValueOptions;

		public OracleDSIntervalGenerator(IGeneratorOptions options)
			: base(options)
		{
			this.dsIntervalOptions = this.Options as IDSIntervalOptions;
			this.incrementOptions = this.Options as IIncrementOptions;
			this.precisionScaleOptions = this.Options as IPrecisionScaleOptions;
			this.minMaxValueOptions = this.Options as IMinMaxValueOptions;

			// Scale counts only with fraction randomizing on and is capped at 3: Scale 6 gives 3,
			// Scale 2 stays 2.
			scale = this.precisionScaleOptions == null ? 0 :
			this.dsIntervalOptions.IsRandomizeFraction ?
			this.precisionScaleOptions.Scale <= 3
			? this.precisionScaleOptions.Scale
			: 3 : 0;
			this.degreeOfScale = (long)Math.Pow(10, this.scale);
			this.minTimeSpan = (TimeSpan)this.minMaxValueOptions.MinValue;
			this.maxTimeSpan = (TimeSpan)this.minMaxValueOptions.MaxValue;
			this.sequentialIncrement = (TimeSpan)this.IncrementOptions.Increment;
			if (this.IsUniqueMode)
			{
				if (this.dsIntervalOptions.IsRandomizeTime)
				{
					// At scale 0, scaleDegree is 10^7 ticks, so a 90-second minimum encodes as 90.
					this.scaleDegree = (long)Math.Pow(10, 7 - this.scale);
					this.uniqueMinRandomHelper = this.minTimeSpan.Ticks / this.scaleDegree;
					this.uniqueMaxRandomHelper = this.maxTimeSpan.Ticks / this.scaleDegree;
				}
				else
				{
					this.scaleDegree = 0;
					if (this.dsIntervalOptions.IsRandomizeDay)
					{
						if (this.dsIntervalOptions.IsRandomizeFraction)
						{
							// Packs day and fraction as day * 10^scale plus fraction, subtracting
							// the fraction for negative days so both share the sign: MinDay 5 with
							// MinFraction 12 at scale 2 gives 512, and MinDay -5 gives -512.
							this.uniqueMinRandomHelper = this.dsIntervalOptions.MinDay >= 0
						? this.dsIntervalOptions.MinDay * this.degreeOfScale + (int)this.dsIntervalOptions.MinFraction
						: this.dsIntervalOptions.MinDay * this.degreeOfScale - (int)this.dsIntervalOptions.MinFraction;
							this.uniqueMaxRandomHelper = this.dsIntervalOptions.MaxDay >= 0
						? this.dsIntervalOptions.MaxDay * this.degreeOfScale + (int)this.dsIntervalOptions.MaxFraction
						: this.dsIntervalOptions.MaxDay * this.degreeOfScale - (int)this.dsIntervalOptions.MaxFraction;
						}
						else
						{
							this.uniqueMinRandomHelper = this.dsIntervalOptions.MinDay;
							this.uniqueMaxRandomHelper = this.dsIntervalOptions.MaxDay;
						}
					}
					else
					{
						if (this.dsIntervalOptions.IsRandomizeFraction)
						{
							// Only the fraction varies; both bounds take the minimum day's sign.
							this.uniqueMinRandomHelper = this.dsIntervalOptions.MinDay >= 0
						? (long)this.dsIntervalOptions.MinFraction
						: -(long)this.dsIntervalOptions.MinFraction;
							this.uniqueMaxRandomHelper = this.dsIntervalOptions.MinDay >= 0
						? (long)this.dsIntervalOptions.MaxFraction
						: -(long)this.dsIntervalOptions.MaxFraction;
						}
						else
						{
							// With nothing randomized, the single value 0 leaves the result at the
							// minimum.
							this.uniqueMinRandomHelper = 0;
							this.uniqueMaxRandomHelper = 0;
						}
					}
				}
			}
			else
			{
				this.uniqueRandomHelperMax = (long)(this.maxTimeSpan - this.minTimeSpan).TotalMilliseconds;
			}
		}

		#region Generation

		protected override object GenerateNextRandom(IDgContext context)
		{
			TimeSpan generatedValue = this.minTimeSpan;

			if (this.IsUniqueMode)
			{
				if (this.randomHelper == null)
				{
					this.randomHelper = new UniqueRandom<long>(this.Random, this.uniqueMinRandomHelper, this.uniqueMaxRandomHelper, 0);
				}

				if (!this.randomHelper.CanGenerateNext)
				{
					this.ThrowCollisionException();
				}

				long uniqueValue = this.randomHelper.Next();

				if (this.dsIntervalOptions.IsRandomizeTime)
				{
					generatedValue = new TimeSpan(uniqueValue * this.scaleDegree);
				}
				else
				{
					if (this.dsIntervalOptions.IsRandomizeDay)
					{
						if (this.dsIntervalOptions.IsRandomizeFraction)
						{
							// Unpacks the pair: 55 at scale 1 gives 5.5, so day 5 and fraction 5,
							// which is passed as milliseconds.
							double temp = (double)uniqueValue / (double)this.degreeOfScale;
							double tempDay = Math.Truncate(temp);
							double tempFraction = (temp - tempDay) * this.degreeOfScale;
							// A negative minimum with a non-negative draw gets its hour, minute
							// and second parts negated to match the day's sign.
							if (uniqueValue < 0 || this.minTimeSpan.Days >= 0)
							{
								generatedValue = new TimeSpan((int)tempDay, this.minTimeSpan.Hours, this.minTimeSpan.Minutes, this.minTimeSpan.Seconds, (int)tempFraction);
							}
							else
							{
								generatedValue = new TimeSpan((int)tempDay, -this.minTimeSpan.Hours, -this.minTimeSpan.Minutes, -this.minTimeSpan.Seconds, (int)tempFraction);
							}
						}
						else
						{
							generatedValue = new TimeSpan((int)uniqueValue, this.minTimeSpan.Hours, this.minTimeSpan.Minutes, this.minTimeSpan.Seconds, this.minTimeSpan.Milliseconds);
						}
					}
					else
					{
						if (this.dsIntervalOptions.IsRandomizeFraction)
						{
							generatedValue = new TimeSpan(this.minTimeSpan.Days, this.minTimeSpan.Hours,
							this.minTimeSpan.Minutes, this.minTimeSpan.Seconds, (int)uniqueValue);
						}
					}
				}
			}
			else
			{
				// Draws a millisecond offset within the range width on a band shifted by 10^15,
				// then removes the shift; 10,000 ticks per millisecond turn it into a TimeSpan.
				long rnd = this.Random.Next(1000000000000000L, 1000000000000000L + this.uniqueRandomHelperMax) - 1000000000000000L;
				TimeSpan randomValue = new TimeSpan(rnd * 10000);
				randomValue += this.minTimeSpan;

				// Only randomized parts come from the draw; the others repeat the minimum.
				int days = this.dsIntervalOptions.IsRandomizeDay ? randomValue.Days : this.minTimeSpan.Days;
				int hours = this.dsIntervalOptions.IsRandomizeTime ? randomValue.Hours : this.minTimeSpan.Hours;
				int minutes = this.dsIntervalOptions.IsRandomizeTime ? randomValue.Minutes : this.minTimeSpan.Minutes;
				int seconds = this.dsIntervalOptions.IsRandomizeTime ? randomValue.Seconds : this.minTimeSpan.Seconds;

				if (this.dsIntervalOptions.IsRandomizeFraction)
				{
					// The milliseconds take the day's sign so all parts agree.
					rnd = days >= 0 ? this.GetRandomizedFraction() : -this.GetRandomizedFraction();
				}
				else
				{
					rnd = days >= 0 ? Math.Abs(this.minTimeSpan.Milliseconds) : -Math.Abs(this.minTimeSpan.Milliseconds);
				}

				generatedValue = new TimeSpan(days, hours, minutes, seconds, (int)rnd);
			}

			// Anything IsBetween rejects falls back to the minimum.
			return generatedValue.IsBetween(this.minTimeSpan, this.maxTimeSpan) ? generatedValue : this.minTimeSpan;
		}

		/// <summary>
		/// Returns milliseconds at scale precision: scale 1 draws a digit times 100 (3 gives 300),
		/// scale 2 a number times 10, and scale 3 a value up to MaxAllowedFraction.
		/// </summary>
		protected int GetRandomizedFraction()
		{
			int randomizedFraction;
			switch (this.scale)
			{
				case 0:
					randomizedFraction = 0;
					break;
				case 1:
					randomizedFraction = this.Random.Next(0, 9) * 100;
					break;
				case 2:
					randomizedFraction = this.Random.Next(0, 99) * 10;
					break;
				default:
					randomizedFraction = (int)this.Random.Next(0m, this.dsIntervalOptions.MaxAllowedFraction);
					break;
			}

			return randomizedFraction;
		}

		/// <summary>
		/// See <see cref="DataGenerator{T}.TryGenerateNextSequential"/>
		/// </summary>
		protected override object TryGenerateNextSequential()
		{
			// Steps by the increment; with fraction randomizing on, the milliseconds are redrawn.
			TimeSpan nextValue = (TimeSpan)this.LastGeneratedValue + this.sequentialIncrement;

			if (this.dsIntervalOptions.IsRandomizeFraction)
			{
				nextValue = nextValue.SetMilliseconds(this.GetRandomizedFraction());
			}

			return nextValue;
		}

		protected override object GetDefaultSequentialValue()
		{
			return this.minTimeSpan;
		}

		protected override bool IsSequentialOverflowed(object newGeneratedValue)
		{
			// Only the upper bound ends the sequence, which starts at minTimeSpan.
			return (TimeSpan)newGeneratedValue > this.maxTimeSpan;
		}

		#endregion
	}
}
