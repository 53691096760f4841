namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IFocusable
	{
		bool IsFocused { get; }
	}
}
