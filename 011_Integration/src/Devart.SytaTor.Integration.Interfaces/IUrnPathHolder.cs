namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IUrnPathHolder
	{
		string UrnPath { get; }

		string Value { get; }
	}
}
