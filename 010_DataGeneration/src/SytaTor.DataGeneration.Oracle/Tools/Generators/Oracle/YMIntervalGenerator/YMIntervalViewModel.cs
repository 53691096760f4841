/*
 * View model that binds year-month interval generator settings to an options view. Every setter
 * writes straight into the shared YMIntervalGeneratorOptions and raises a change notification for
 * its own property. The increments go through options.Increment cast to YMInterval. The enabled
 * flags are derived from the allowed bounds, the randomize flags and the sequential mode. The
 * randomize setters keep at least one of year and month randomized, and switching sequential mode
 * on turns both on.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Generators.Oracle;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Oracle.Options;
using Devart.SytaTor.DataGeneration.Oracle.Views;
using Devart.SytaTor.DataGeneration.Views;

namespace OracleDataGenerationOptions
{
    internal class YearMonthIntervalOptionsViewModel : GeneratorOptionsViewModel
    {
        /// <summary>
        /// This is the same object as the base class's generator options, typed for direct access,
        /// so changes here are changes to the generator options.
        /// </summary>
        private YMIntervalGeneratorOptions options;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YearMonthIntervalOptionsViewModel(IGeneratorOptions generatorOptions) : base(generatorOptions)
        {
            // Throws InvalidCastException for options of any other type.
            options = (YMIntervalGeneratorOptions)generatorOptions;
        }

        [Bindable(true)]
        public int MonthIncrement
        {
            // Each access casts Increment to YMInterval and changes that object in place. If
            // Increment holds another type, the cast throws.
            [MethodImpl(MethodImplOptions.NoInlining)] get => ((YMInterval)options.Increment).Month;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                ((YMInterval)options.Increment).Month = value;
                OnPropertyChanged("MonthIncrement");
            }
        }

        [Bindable(true)]
        public int YearIncrement
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ((YMInterval)options.Increment).Year;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                ((YMInterval)options.Increment).Year = value;
                OnPropertyChanged("YearIncrement");
            }
        }

        [Bindable(true)]
        public int MinYear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => options.MinYear;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                options.MinYear = value;
                OnPropertyChanged("MinYear");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public int GetMinAllowedYear()
        {
            return options.MinAllowedYear;
        }

        [Bindable(true)]
        public int MaxYear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => options.MaxYear;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                options.MaxYear = value;
                OnPropertyChanged("MaxYear");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public int GetMaxAllowedYear()
        {
            return options.MaxAllowedYear;
        }

        [Bindable(true)]
        public int MinMonth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => options.MinMonth;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                options.MinMonth = value;
                OnPropertyChanged("MinMonth");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public int GetMinAllowedMonth()
        {
            return options.MinAllowedMonth;
        }

        [Bindable(true)]
        public int MaxMonth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => options.MaxMonth;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                options.MaxMonth = value;
                OnPropertyChanged("MaxMonth");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public int GetMaxAllowedMonth()
        {
            return options.MaxAllowedMonth;
        }

        [Bindable(true)]
        public bool IsRandomizeYear
        {
            // The stored flag reads as false whenever the year bounds are disabled, whatever it
            // holds.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => options.IsRandomizeYear && MinYearEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Clearing is ignored while month randomization is off. For example, with both on,
                // clearing year works; clearing month afterwards then does nothing, because year
                // now reads false.
                if (value || IsRandomizeMonth)
                {
                    options.IsRandomizeYear = value;
                    OnPropertyChanged("IsRandomizeYear");
                }
            }
        }

        [Bindable(true)]
        public bool IsRandomizeMonth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => options.IsRandomizeMonth;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The check goes through the IsRandomizeYear getter. When year bounds are
                // disabled, that getter reads false, so month randomization can be switched on but
                // never off.
                if (value || IsRandomizeYear)
                {
                    options.IsRandomizeMonth = value;
                    OnPropertyChanged("IsRandomizeMonth");
                }
            }
        }

        [Bindable(true)]
        public bool MaxYearEnabled
        {
            // The upper year bound is editable only when year bounds exist and the year is either
            // randomized or generated sequentially.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => MinYearEnabled && (IsRandomizeYear || SequentialDistributionMode);
        }

        [Bindable(true)]
        public bool MinYearEnabled
        {
            // Both allowed limits must be nonzero. Zero in either one disables the year fields and
            // also forces IsRandomizeYear to read false.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GetMaxAllowedYear() != 0 && GetMinAllowedYear() != 0;
        }

        [Bindable(true)]
        public bool MaxMonthEnabled
        {
            // Months have no allowed-bounds condition, unlike years.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => IsRandomizeMonth || SequentialDistributionMode;
        }

        [Bindable(true)]
        public override bool SequentialDistributionMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => base.SequentialDistributionMode;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The base value is stored first. Turning the mode on then sets both randomize
                // flags through their setters, which always accept true and raise their
                // notifications. Turning it off leaves the flags as they were.
                base.SequentialDistributionMode = value;
                if (value)
                {
                    IsRandomizeYear = true;
                    IsRandomizeMonth = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IValueDistributionView GetValueDistributionView()
        {
            // A new view is created on each call.
            return new IntervalDistributionView();
        }
    }
}
