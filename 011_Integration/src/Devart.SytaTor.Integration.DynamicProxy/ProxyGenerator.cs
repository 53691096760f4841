namespace Devart.SytaTor.Integration.DynamicProxy
{
	public static class ProxyGenerator
	{
		public static Castle.DynamicProxy.ProxyGenerator Generator { get; } = new Castle.DynamicProxy.ProxyGenerator();
	}
}
