/*
 * Options page for data comparison fonts and colors. It builds on the shared font and color
 * options and supplies its own help keyword, its option group and a custom page reset.
 */
namespace Devart.SytaTor.Compare
{
    using Devart.Shell;

    [Devart.SytaTor.DataComparisonOptionPageCategory]
    [Devart.Shell.OptionPage(Name = "OptionsForm_DataComparison", Resource = typeof(Devart.SytaTor.CommonServicesSR), Feature = "DataComparerUI", Order = 10)]
    internal class DataCompareFontColorsOptions : Devart.Shell.FontColorsOptions
    {
        /// <summary>
        /// Disables the font family, size and default font controls, so the font itself can't be
        /// changed on this page.
        /// </summary>
        public DataCompareFontColorsOptions()
        {
            ((Devart.Shell.EditorStylesOptionsControl)this).cbFontFamily.Enabled = ((Devart.Shell.EditorStylesOptionsControl)this).cbSize.Enabled = ((Devart.Shell.EditorStylesOptionsControl)this).btDefaultFont.Enabled = false;
        }

        public override string HelpKeyword
        {
            get
            {
                return Devart.SytaTor.DbHelpKeywords.OptionsDataCompareFontAndColors;
            }
        }

        public override string OptionGroupId
        {
            get
            {
                return "DataComparisonCommon";
            }
        }

        public override bool CustomResetPageDefault
        {
            get
            {
                return true;
            }
        }
    }
}
