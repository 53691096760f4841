using System.ComponentModel;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;

namespace DataGeneration.Support
{
    internal class PointOptionsViewModel : ObservableGeneratorOptions
    {
        private readonly MySqlPointGeneratorOptions _options;

        public PointOptionsViewModel(IGeneratorOptions options)
            : base(options)
        {
            _options = (MySqlPointGeneratorOptions)options;
        }

        [Bindable(true)]
        public short MinX
        {
            get { return _options.MinX; }
            set
            {
                _options.MinX = value;
                OnPropertyChanged("MinX");
            }
        }

        [Bindable(true)]
        public short MaxX
        {
            get { return _options.MaxX; }
            set
            {
                _options.MaxX = value;
                OnPropertyChanged("MaxX");
            }
        }

        [Bindable(true)]
        public short MinY
        {
            get { return _options.MinY; }
            set
            {
                _options.MinY = value;
                OnPropertyChanged("MinY");
            }
        }

        [Bindable(true)]
        public short MaxY
        {
            get { return _options.MaxY; }
            set
            {
                _options.MaxY = value;
                OnPropertyChanged("MaxY");
            }
        }

        public short GetMinAllowedX()
        {
            return _options.MinAllowedX;
        }

        public short GetMaxAllowedX()
        {
            return _options.MaxAllowedX;
        }

        public short GetMinAllowedY()
        {
            return _options.MinAllowedY;
        }

        public short GetMaxAllowedY()
        {
            return _options.MaxAllowedY;
        }
    }
}
