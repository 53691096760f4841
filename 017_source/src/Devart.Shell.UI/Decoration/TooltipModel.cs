using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.Utils;

namespace Devart.Shell.UI.Decoration
{
    /// <summary>
    /// The description of the single tooltip part: text with an image.
    /// </summary>
    public class TooltipText
    {
        /// <summary>
        /// Image id. Use -1 in case if image should be missed.
        /// </summary>
        public int ImageId { get; set; } = -1;

        /// <summary>
        /// Text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// ImageId -1 is passed through as ImageIndex, meaning no image.
        /// </summary>
        internal virtual ToolTipItem GetToolTipItem()
        {
            return new ToolTipItem()
            {
                Text = Text,
                ImageOptions =
                {
                    ImageIndex = ImageId
                }
            };
        }
    }

    /// <summary>
    /// The tooltip title description.
    /// </summary>
    public class TooltipTitle : TooltipText
    {
        internal override ToolTipItem GetToolTipItem()
        {
            return new ToolTipTitleItem()
            {
                Text = Text,
                ImageOptions =
                {
                    ImageIndex = ImageId
                }
            };
        }
    }

    /// <summary>
    /// Tooltip description.
    /// Consists from <see cref="TooltipTitle"/> <see cref="TooltipText"/>.
    /// </summary>
    public class TooltipModel
    {
        private readonly List<TooltipText> items = new List<TooltipText>();

        /// <summary>
        /// The extra types let Items hold TooltipTitle as well as TooltipText. The framework does
        /// not cache serializers built with this overload, so one instance is reused.
        /// </summary>
        private static readonly XmlSerializer cachedSerializer = new XmlSerializer(typeof(TooltipModel), new[] { typeof(TooltipText), typeof(TooltipTitle) });

        /// <summary>
        /// Model items.
        /// </summary>
        public List<TooltipText> Items => items;

        /// <summary>
        /// Configures the  tooltip.
        /// </summary>
        /// <param name="superToolTip">The supertip to configure.</param>
        public void ConfigureSupertip(SuperToolTip superToolTip)
        {
            // Items are appended in list order after any items the supertip already holds.
            foreach (var item in Items)
            {
                superToolTip.Items.Add(item.GetToolTipItem());
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents the current <see cref="TooltipModel" />.
        /// </summary>
        public override string ToString()
        {
            var serializer = cachedSerializer;
            var stringBuilder = new StringBuilder(300);
            var sw = new StringWriter(stringBuilder);

            serializer.Serialize(sw, this);
            // Disposing the writer leaves the builder's contents readable.
            sw.Dispose();
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Создает объект <see cref="TooltipModel"/> из строки.
        /// </summary>
        public static TooltipModel FromString(string str)
        {
            // Null, empty or any string not starting with '<' gives null without parsing.
            if (string.IsNullOrEmpty(str) || str[0] != '<')
                return null;

            var serializer = new XmlSerializer(typeof(TooltipModel), new[] { typeof(TooltipText), typeof(TooltipTitle) });
            var reader = XmlReader.Create(new StringReader(str));

            // Returns null when the root element does not match TooltipModel.
            if (serializer.CanDeserialize(reader))
                return serializer.Deserialize(reader) as TooltipModel;

            return null;
        }

    }
}
