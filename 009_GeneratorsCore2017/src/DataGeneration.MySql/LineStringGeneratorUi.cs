/*
 * Adapts line-string generator options for data binding: the point-count properties write straight
 * through to the options object and raise change notifications, while the allowed limits come from
 * plain getter methods.
 */
namespace LineStringGeneratorUi
{
    using Devart.SytaTor.DataGeneration.Interfaces;
    using Devart.SytaTor.DataGeneration.MySql.Options;
    using KCLeArf1NwjeARdpOX;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class LineStringGeneratorWrapper : GeneratorWrapperBase
    {
        private MySqlLineStringGeneratorOptions lineStringOptions;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LineStringGeneratorWrapper(IGeneratorOptions options) : base(options)
        {
            // The base receives the same object. The cast throws InvalidCastException for other
            // options types, so this wrapper only works with line-string options.
            this.lineStringOptions = (MySqlLineStringGeneratorOptions) options;
        }

        [Bindable(true)]
        public short MinPointCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lineStringOptions.MinPointCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.lineStringOptions.MinPointCount = value;
                // Notification follows the write so listeners see the new value; nothing here
                // checks it against MaxPointCount or the allowed limits.
                base.OnPropertyChanged("MinPointCount");
            }
        }

        /// <summary>
        /// A method rather than a property, so it is not a bindable value; it reports the options'
        /// lower limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public short GetMinAllowedPointCount()
        {
            return this.lineStringOptions.MinAllowedPointCount;
        }

        [Bindable(true)]
        public short MaxPointCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lineStringOptions.MaxPointCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // As with the minimum, the new value is stored first and then announced, with no
                // range check here.
                this.lineStringOptions.MaxPointCount = value;
                base.OnPropertyChanged("MaxPointCount");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short GetMaxAllowedPointCount()
        {
            return this.lineStringOptions.MaxAllowedPointCount;
        }
    }
}
