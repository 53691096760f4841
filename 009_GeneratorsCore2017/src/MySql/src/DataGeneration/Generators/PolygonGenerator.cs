using System;
using System.ComponentModel;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;

namespace PolygonGeneration
{
    /// <summary>
    /// Exposes the generation options for a column of POLYGON type. Inherited from the <see cref="ObservableGeneratorOptions"/> class.
    /// </summary>
    internal class PolygonGeneratorOptionsAdapter : ObservableGeneratorOptions 
    {
        private readonly MySqlPolygonGeneratorOptions _options;
        /// <summary>
        /// Initializes a new instance of the <see cref="PolygonGeneratorOptionsAdapter"/> class
        /// with the options specified in the <paramref name="options"/> parameter.
        /// </summary>
        /// <param name="options">Object that contains data generation options.</param>
        public PolygonGeneratorOptionsAdapter(IGeneratorOptions options)
            : base (options)
        {
            _options = (MySqlPolygonGeneratorOptions)options;
        }

        /// <summary>
        /// Gets or sets a value indicating the minimum number
        /// of polygon vertices.
        /// </summary>
        [Bindable(true)]
        public short MinVertexCount
        {
            get { return _options.MinVertexCount; }
            set
            {
                _options.MinVertexCount = value;
                OnPropertyChanged("MinVertexCount");
            }
        }

        /// <summary>
        /// Returns the minimum allowed number of polygon vertices.
        /// </summary>
        /// <returns> The minimum allowed number of polygon vertices.</returns>
        public short GetMinAllowedVertexCount()
        {
            return _options.MinAllowedVertexCount;
        }

        /// <summary>
        /// Gets or sets a value indicating the maximum number
        /// of polygon vertices.
        /// </summary>
        [Bindable(true)]
        public short MaxVertexCount
        {
            get { return _options.MaxVertexCount; }
            set
            {
                _options.MaxVertexCount = value;
                OnPropertyChanged("MaxVertexCount");
            }
        }

        /// <summary>
        /// Returns the maximum allowed number of polygon vertices.
        /// </summary>
        /// <returns>The maximum allowed number of polygon vertices.</returns>
        public short GetMaxAllowedVertexCount()
        {
            return _options.MaxAllowedVertexCount;
        }
    }
}
