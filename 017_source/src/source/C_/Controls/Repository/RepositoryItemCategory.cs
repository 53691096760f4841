/*
 * Image combo box repository item that lists categories, each with a small image. At run time it
 * follows a category service's add and remove events and mirrors them into its items. Fill
 * replaces the whole list, either from one provider's categories or from any sequence. Images live
 * in an owned ImageCollection keyed by category Id, which Dispose releases along with the event
 * subscriptions.
 */
namespace Devart.Shell.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Linq;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Registrator;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;

    [UserRepositoryItem("Register")]
    public class RepositoryItemCategory : RepositoryItemImageComboBox
    {
        public static readonly string Id;
        private ICategoryService categoryService;

        static RepositoryItemCategory()
        {
            Id = Guid.NewGuid().ToString();
            Register();
        }
        private ImageCollection smallImages = new ImageCollection();

        /// <summary>
        /// The service is looked up and subscribed to only at run time, so the field stays null in
        /// the designer. Guard requires the service to be present.
        /// </summary>
        public RepositoryItemCategory()
        {
            SmallImages = smallImages;
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                this.categoryService = ServiceManager.GetService<ICategoryService>();
                Guard.ArgumentNotNull(this.categoryService, "categoryService");
                this.categoryService.CategoryAdded += this.OnCategoryAdded;
                this.categoryService.CategoryRemoved += this.OnCategoryRemoved;
            }
        }

        /// <summary>
        /// Runs the base disposal first. Only an explicit dispose unsubscribes and releases the
        /// image collection.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
            base.Dispose(disposing);
            if (!disposing)
            {
                return;
            }
            SmallImages = null;
            smallImages?.Dispose();
            smallImages = null;
            if (this.categoryService != null)
            {
                this.categoryService.CategoryAdded -= this.OnCategoryAdded;
                this.categoryService.CategoryRemoved -= this.OnCategoryRemoved;
            }
            this.categoryService = null;
        }

        public override string EditorTypeName
        {
            get
            {
                return Id;
            }
        }

        public void Fill(Guid provider)
        {
            ICategoryProvider categoryProvider = this.categoryService.GetCategoryProvider(provider);
            Guard.ArgumentNotNull(categoryProvider, "categoryProvider");
            this.Fill(categoryProvider.GetCategories());
        }

        /// <summary>
        /// Clears the items and images together so that image indexes start again from zero. Adding
        /// inside BeginUpdate/EndUpdate refreshes the list once.
        /// </summary>
        public void Fill(IEnumerable<ICategory> categories)
        {
            this.Items.BeginUpdate();
            try
            {
                this.Items.Clear();
                this.smallImages.Clear();
                foreach (ICategory category in categories)
                {
                    this.Add(category);
                }
            }
            finally
            {
                this.Items.EndUpdate();
            }
        }

        internal static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(CategoryEdit), typeof(RepositoryItemCategory), typeof(ImageComboBoxEditViewInfo), new DevExpress.XtraEditors.Drawing.ImageComboBoxEditPainter(), true));
        }

        /// <summary>
        /// The item's ImageIndex is the position of the category's Id key in the image collection.
        /// </summary>
        private void Add(ICategory category)
        {
            string valueId = category.Id.ToString();
            Image image = this.GetImage(category);
            this.smallImages.AddImage(image, valueId);
            this.Items.Add(new ImageComboBoxItem { Description = category.Name, Value = category, ImageIndex = this.smallImages.Images.Keys.IndexOf(valueId) });
        }

        /// <summary>
        /// In the DevExpress IDE the image comes from the category's image provider, and is null
        /// when there is no provider. Otherwise an empty Id gets no image. Any other Id gets a
        /// square filled with the category color, drawn 3 pixels inside the image with a black
        /// border. A 16 by 16 ImageSize, for example, gives a 10 by 10 square at (3,3).
        /// </summary>
        private Image GetImage(ICategory category)
        {
            if (ServiceManager.Shell.IdeType == IdeType.DevExpress)
            {
                return this.categoryService.GetCategoryImageProviderByCategory(category.Id)?.GetImage(category.Id);
            }

            Image image;
            if (category.Id != Guid.Empty)
            {
                var bitmap = new Bitmap(this.smallImages.ImageSize.Width, this.smallImages.ImageSize.Height, PixelFormat.Format32bppArgb);
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    var r = new Rectangle(3, 3, bitmap.Width - 6, bitmap.Height - 6);
                    using (var brush = new SolidBrush(category.Color))
                    {
                        g.FillRectangle(brush, r);
                        g.DrawRectangle(Pens.Black, r);
                    }
                    image = bitmap;
                }
            }
            else
            {
                return null;
            }
            return image;
        }

        private void Remove(ICategory category)
        {
            // Matches by reference to the category object. The image stays in the collection until
            // the next Fill clears it.
            var item = this.Items.FirstOrDefault(imageComboboxItem => imageComboboxItem.Value == category);
            if (item == null)
            {
                return;
            }
            this.Items.Remove(item);
        }

        private void OnCategoryAdded(object sender, EventArgs<ICategory> e)
        {
            this.Add(e.Value);
        }

        private void OnCategoryRemoved(object sender, EventArgs<ICategory> e)
        {
            this.Remove(e.Value);
        }
    }
}
