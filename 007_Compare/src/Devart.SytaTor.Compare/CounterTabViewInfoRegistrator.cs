/*
 * Tab view registrator with its own view name whose painter is CounterTabPainter.
 * CounterTabControl adds one to the default paint styles on construction.
 */
namespace Devart.SytaTor.Compare
{
    internal class CounterTabViewInfoRegistrator : DevExpress.XtraTab.Registrator.SkinViewInfoRegistrator
    {
        public override string ViewName
        {
            get
            {
                return "CustomViewInfoRegistrator";
            }
        }

        public override DevExpress.XtraTab.Drawing.BaseTabPainter CreatePainter(DevExpress.XtraTab.IXtraTab owner)
        {
            return new CounterTabPainter(owner);
        }
    }
}
