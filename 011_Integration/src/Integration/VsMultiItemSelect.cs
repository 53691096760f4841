/*
 * Presents one hierarchy item as a multi-item selection. It reports one item in one hierarchy and
 * writes that item into the first slot of the caller's array.
 */
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio;

namespace Devart.SytaTor.Integration
{
	sealed class VsMultiItemSelect : IVsMultiItemSelect
	{
		private IVsHierarchy hier;
		private uint itemId;

		public VsMultiItemSelect(IVsHierarchy hier, uint itemId)
		{
			this.hier = hier;
			this.itemId = itemId;
		}

		public int GetSelectionInfo(out uint pcItems, out int pfSingleHierarchy)
		{
			pcItems = 1;
			pfSingleHierarchy = 1;
			return VSConstants.S_OK;
		}

		public int GetSelectedItems(uint grfGSI, uint cItems, VSITEMSELECTION[] rgItemSel)
		{
			// Fails only when cItems exceeds the array length; grfGSI is ignored.
			if (cItems > rgItemSel.Length)
			{
				return VSConstants.E_FAIL;
			}

			VSITEMSELECTION vsItemSelection = new VSITEMSELECTION();
			vsItemSelection.itemid = itemId;
			vsItemSelection.pHier = hier;

			rgItemSel[0] = vsItemSelection;
			return VSConstants.S_OK;
		}
	}
}
