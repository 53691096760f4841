/*
 * Supplies outlining tags for buffers of the "code" content type by handing each buffer a
 * RegionTagger.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

namespace Devart.SytaTor.SqlComplete.Integration.Text.Tagging
{
    public class RegionTag : OutliningRegionTag
    {
        /// <summary>
        /// Passes isDefaultCollapsed false and isImplementation true, so regions start expanded.
        /// The name is shown as the collapsed text and hoverText as the tooltip.
        /// </summary>
        public RegionTag(string name, string hoverText)
            : base(false, true, name, hoverText) {}
    }

	[TagType(typeof(RegionTag))]
	[ContentType("code")]
	public class RegionTaggerProvider : ITaggerProvider
	{
		public ITagger<T> CreateTagger<T>(ITextBuffer buffer) where T : ITag
		{
			// The as cast yields null when T is not a tag type RegionTagger produces.
			return (new RegionTagger(buffer)) as ITagger<T>;
		}
	}
}
