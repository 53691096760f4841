namespace Devart.SytaTor.Integration.Interfaces
{
	public delegate void UpdateMenuEventHandler(out bool enabled, out bool visible);
}
