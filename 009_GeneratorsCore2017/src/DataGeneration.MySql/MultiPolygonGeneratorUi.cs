/*
 * Exposes multi-polygon options to bound controls: on top of the polygon wrapper base, it adds
 * polygon-count properties that write into the options object and notify listeners, and methods
 * returning the allowed count limits.
 */
namespace MultiPolygonGeneratorUi
{
    using Devart.SytaTor.DataGeneration.Interfaces;
    using Devart.SytaTor.DataGeneration.MySql.Options;
    using eCW9CWzwve8PvXqpxZ;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class MultiPolygonGeneratorWrapper : PolygonGeneratorWrapperBase
    {
        private MySqlMultiPolygonGeneratorOptions multiPolygonOptions;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiPolygonGeneratorWrapper(IGeneratorOptions options) : base(options)
        {
            // The base gets the same object, presumably for its polygon settings; the cast throws
            // InvalidCastException unless the options are multi-polygon options.
            this.multiPolygonOptions = (MySqlMultiPolygonGeneratorOptions) options;
        }

        [Bindable(true)]
        public short MinPolygonCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.multiPolygonOptions.MinPolygonCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.multiPolygonOptions.MinPolygonCount = value;
                // The value reaches the options before the change event, so handlers read it back
                // correctly; neither MaxPolygonCount nor the allowed range is checked here.
                base.OnPropertyChanged("MinPolygonCount");
            }
        }

        /// <summary>
        /// As a method it is not bound; it returns the lower polygon-count limit held by the
        /// options.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public short GetMinAllowedPolygonCount()
        {
            return this.multiPolygonOptions.MinAllowedPolygonCount;
        }

        [Bindable(true)]
        public short MaxPolygonCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.multiPolygonOptions.MaxPolygonCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Written then announced, in the same order as the minimum, with no validation at
                // this level.
                this.multiPolygonOptions.MaxPolygonCount = value;
                base.OnPropertyChanged("MaxPolygonCount");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short GetMaxAllowedPolygonCount()
        {
            return this.multiPolygonOptions.MaxAllowedPolygonCount;
        }
    }
}
