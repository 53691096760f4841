/*
 * Declares a per-option equality check between two option groups of one type.
 */
namespace Devart.Shell.Common.Comparer
{
	public interface IOptionGroupEqualityComparer<TOptionGroup> where TOptionGroup : IOptionGroup
	{
		bool Compare(TOptionGroup x, TOptionGroup y, string optionId);
	}
}
