/*
 * Keeps an image list for the compare UI that fills on demand, keyed by image id and background
 * color, so controls can refer to images by index. The first request for a pair fetches the image
 * from the shell's global image service at this repository's scaled size, appends it and records
 * its index. Later requests for the same pair reuse that index. When the visual style changes, the
 * list is cleared and refilled with freshly fetched images for every recorded pair. Only the
 * GetImage and GetImageIndex overloads taking an id, with or without a background color, are
 * implemented; the others throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Devart.Shell;
using Devart.Shell.Common.ImageRepository;
using Devart.Shell.Controls;
using Devart.Shell.Common.Utils;
using Devart.SytaTor;

namespace Devart.SytaTor.Compare
{
    public class CompareImageRepository : IImageRepository, IDisposable
    {
        /// <summary>
        /// Guards the lookup-then-append in GetImageIndexInternal, so an index is read right after
        /// its own Add.
        /// </summary>
        readonly object _objLock = new object();

        private IDisposable _visualStyleServiceEvent;

        private ImageCollection _imageList = new ImageCollection();

        /// <summary>
        /// Maps each id and color pair to its position in _imageList.
        /// </summary>
        private Dictionary<ImageDescription, int> _imageIndecies = new Dictionary<ImageDescription, int>(10);

        public CompareImageRepository(Size imageSize)
        {
            // The requested size is scaled before use and stored on the image collection itself.
            this.ImageSize = new Size(imageSize.Width.Scale(), imageSize.Height.Scale());
            // Passes both a subscribe and an unsubscribe action for StyleChanged. The returned
            // handle is kept so Dispose can release it.
            this._visualStyleServiceEvent = ServiceManager.DoWhenServiceCreated<IVisualStyleService>(s => s.StyleChanged += new EventHandler(VisualStyleService_StyleChanged), s => s.StyleChanged -= new EventHandler(VisualStyleService_StyleChanged));
        }
        private void VisualStyleService_StyleChanged(object sender, EventArgs e)
        {
            _imageList.Clear();
            // The indices stored in the dictionary are not rewritten here.
            foreach (var imageDescription in _imageIndecies)
            {
                ImageDescription id = imageDescription.Key;
                _imageList.Add(ServiceManager.Images.GetImage(id.ImageId, ImageSize.Width, ImageSize.Height, id.BackgroundColor));
            }
        }

        private ImageDescription CreateImageDescription(int imageId, SkinColors backgroundColor)
        {
            return new ImageDescription(imageId, backgroundColor);
        }

        #region IImageRepository members

        public IImageCollection Images
        {
            get
            {
                return _imageList;
            }
        }

        public object ImageList
        {
            // Exposes the collection's underlying images as object, for controls that bind to an
            // image list.
            get { return _imageList.Images; }
        }

        public Size ImageSize
        {
            get
            {
                return _imageList.ImageSize;
            }
            set
            {
                _imageList.ImageSize = value;
            }
        }

        public void AddImageStrip(string assemblyFullName, string resourceName, int stripId, Color transparentColor)
        {
            throw new NotImplementedException();
        }

        public Image GetImage(int imageId)
        {
            // Falls back to the default skin color.
            return this.GetImage(imageId, SkinColors.Default);
        }

        public Image GetImage(int imageId, SkinColors backgroundColor)
        {
            return this.GetImageInternal(imageId, backgroundColor);
        }

        public Image GetImage(int imageId, int overlayImageId)
        {
            throw new NotImplementedException();
        }

        public Image GetImage(int imageId, int overlayImageId, SkinColors backgroundColor)
        {
            throw new NotImplementedException();
        }

        public Image GetImage(int imageId, int width, int height)
        {
            throw new NotImplementedException();
        }

        public Image GetImage(int imageId, int width, int height, SkinColors backgroundColor)
        {
            throw new NotImplementedException();
        }

        public Image GetImage(int imageId, int width, int height, SkinColors backgroundColor, bool scaleSize)
        {
            throw new NotImplementedException();
        }

        public int GetImageIndex(int imageId)
        {
            // Falls back to the default skin color.
            return this.GetImageIndexInternal(imageId, SkinColors.Default);
        }

        public int GetImageIndex(int imageId, SkinColors backgroundColor)
        {
            return this.GetImageIndexInternal(imageId, backgroundColor);
        }

        public int GetImageIndex(int imageId, int overlayImageId)
        {
            throw new NotImplementedException();
        }

        public int GetImageIndex(int imageId, int overlayImageId, SkinColors backgroundColor)
        {
            throw new NotImplementedException();
        }

        public string GetXaml(int imageId, bool adjustColors = true)
        {
            throw new NotImplementedException();
        }

        public string GetXaml(int imageId, SkinColors backgroundColor)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Releases the style subscription first, then the images.
            this._visualStyleServiceEvent.TryDispose();
            this._imageList.TryDispose();
        }

        #endregion

        #region internal implementation

        private Image GetImageInternal(int imageId, SkinColors backgroundColor)
        {
            // Called first so that a missing image is fetched and added before the dictionary
            // lookup below.
            if (GetImageIndexInternal(imageId, backgroundColor) < 0)
            {
                return null;
            }
            ImageDescription imageDescription = CreateImageDescription(imageId, backgroundColor);
            int index;
            if (_imageIndecies.TryGetValue(imageDescription, out index))
            {
                return _imageList[index];
            }
            return null;
        }

        /// <summary>
        /// For example, on an empty repository a first call for id 5 with the default color appends
        /// the image and returns 0. A second call returns 0 from the dictionary without fetching
        /// again.
        /// </summary>
        private int GetImageIndexInternal(int imageId, SkinColors backgroundColor)
        {
            lock (_objLock)
            {
                ImageDescription imageDescription = this.CreateImageDescription(imageId, backgroundColor);
                int index;
                if (this._imageIndecies.TryGetValue(imageDescription, out index))
                {
                    return index;
                }
                this._imageList.Add(ServiceManager.Images.GetImage(imageId, ImageSize.Width, ImageSize.Height, backgroundColor));

                // Count - 1 is the slot just appended, and the lock keeps another caller from
                // adding in between.
                this._imageIndecies.Add(imageDescription, Images.Count - 1);

                return Images.Count - 1;
            }
        }

        #endregion internal implementation

        /// <summary>
        /// Value-type key for the index dictionary, equal when both the image id and the background
        /// color match.
        /// </summary>
        private struct ImageDescription
        {
            #region Private fields

            private SkinColors _backgroundColor;
            private int _imageId;

            #endregion

            public ImageDescription(int imageId, SkinColors backgroundColor)
            {
                // The fields are assigned before the property setters are used, because a struct
                // constructor must fully assign this first.
                _backgroundColor = default(SkinColors);
                _imageId = 0;
                BackgroundColor = backgroundColor;
                ImageId = imageId;
            }

            public SkinColors BackgroundColor
            {
                get { return _backgroundColor; }
                private set { _backgroundColor = value; }
            }

            public int ImageId
            {
                get { return _imageId; }
                private set { _imageId = value; }
            }

            public override bool Equals(object obj)
            {
                var imageDescription = (ImageDescription)obj;
                return imageDescription.ImageId == ImageId
                    && imageDescription.BackgroundColor == BackgroundColor;
            }

            public override int GetHashCode()
            {
                // Shifts the id left 16 bits and adds the color value, e.g. id 3 with a color
                // value of 2 gives 196608 + 2 = 196610. Pairs whose hashes collide are still told
                // apart by Equals.
                return (ImageId << 16) + (int)BackgroundColor;
            }
        }

    }
}
