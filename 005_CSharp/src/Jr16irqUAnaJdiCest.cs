using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace znmqO1by7FrqjRnvdH
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class Jr16irqUAnaJdiCest
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Jr16irqUAnaJdiCest()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				ResourceManager resourceManager = Jr16irqUAnaJdiCest.resourceManager;
				if (resourceManager == null)
				{
					Jr16irqUAnaJdiCest.resourceManager = new ResourceManager("znmqO1by7FrqjRnvdH.Jr16irqUAnaJdiCest", typeof(Jr16irqUAnaJdiCest).Assembly);
					resourceManager = Jr16irqUAnaJdiCest.resourceManager;
				}
				return resourceManager;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Jr16irqUAnaJdiCest.resourceCulture = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap DefaultBitmap()
		{
			return (Bitmap)Jr16irqUAnaJdiCest.ResourceManager.GetObject(NKtf063k5Dl1PP5vwER.ResourceKeys.yLy0jABBpt(0), Jr16irqUAnaJdiCest.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Icon ApplicationIcon()
		{
			return (Icon)Jr16irqUAnaJdiCest.ResourceManager.GetObject(NKtf063k5Dl1PP5vwER.ResourceKeys.yLy0jABBpt(14), Jr16irqUAnaJdiCest.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string PrimaryText()
		{
			return Jr16irqUAnaJdiCest.ResourceManager.GetString(NKtf063k5Dl1PP5vwER.ResourceKeys.yLy0jABBpt(26), Jr16irqUAnaJdiCest.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string SecondaryText()
		{
			return Jr16irqUAnaJdiCest.ResourceManager.GetString(NKtf063k5Dl1PP5vwER.ResourceKeys.yLy0jABBpt(38), Jr16irqUAnaJdiCest.resourceCulture);
		}

		private static ResourceManager resourceManager;

		private static CultureInfo resourceCulture;
	}
}
