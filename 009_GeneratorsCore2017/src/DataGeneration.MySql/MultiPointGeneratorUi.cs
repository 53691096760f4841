/*
 * Wraps multi-point generator options for binding: the point-count properties store into the
 * options object and announce changes, and the allowed bounds are read through methods.
 */
namespace MultiPointGeneratorUi
{
    using Devart.SytaTor.DataGeneration.Interfaces;
    using Devart.SytaTor.DataGeneration.MySql.Options;
    using KCLeArf1NwjeARdpOX;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class MultiPointGeneratorWrapper : GeneratorWrapperBase
    {
        private MySqlMultiPointGeneratorOptions multiPointOptions;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiPointGeneratorWrapper(IGeneratorOptions options) : base(options)
        {
            // Base and wrapper share one options instance. A non-multi-point options object fails
            // this cast with InvalidCastException.
            this.multiPointOptions = (MySqlMultiPointGeneratorOptions) options;
        }

        [Bindable(true)]
        public short MinPointCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.multiPointOptions.MinPointCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.multiPointOptions.MinPointCount = value;
                // The event fires only after the options hold the value, so bound controls that
                // re-read MinPointCount get the update; no bound is enforced here.
                base.OnPropertyChanged("MinPointCount");
            }
        }

        /// <summary>
        /// Not a property, so it stays outside binding and only returns the options' minimum
        /// allowed count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public short GetMinAllowedPointCount()
        {
            return this.multiPointOptions.MinAllowedPointCount;
        }

        [Bindable(true)]
        public short MaxPointCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.multiPointOptions.MaxPointCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stored, then announced; no comparison with MinPointCount or the allowed maximum
                // takes place.
                this.multiPointOptions.MaxPointCount = value;
                base.OnPropertyChanged("MaxPointCount");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short GetMaxAllowedPointCount()
        {
            return this.multiPointOptions.MaxAllowedPointCount;
        }
    }
}
