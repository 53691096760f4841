/*
 * Signature for handlers that apply a custom source-to-target table mapping.
 */
namespace Devart.SytaTor.Compare.Wizards
{
	public delegate void CustomMappingHandler(IDbTable source, IDbTable target, bool navigate, IComparisonObject comparisonObjectToRemove);
}
