using System;
using System.Collections.Generic;
using Devart.Shell;
using Microsoft.Win32;

namespace cb
{
	internal class LicenseStorage2 : ProductStates.IProductStore
	{
		private const string EnabledValue = "EvaluationStarted";

		private const string KeyValue = "ActivationKey";

		private readonly Dictionary<string, d.ProductState> states = new Dictionary<string, d.ProductState>();

		public bool IsEnabled(IProductInfo product)
		{
			return (int)(Read(product, EnabledValue) ?? 0) != 0;
		}

		public void SetEnabled(IProductInfo product, bool enabled)
		{
			Write(product, EnabledValue, enabled ? 1 : 0);
		}

		public ei.ProductSettings GetSettings(IProductInfo product)
		{
			return new ei.ProductSettings();
		}

		public bool IsLicensed(IProductInfo product)
		{
			return LicenseManagement.LicenseManager2.Licensed;
		}

		public string GetKey(IProductInfo product)
		{
			return Read(product, KeyValue) as string ?? string.Empty;
		}

		public void SetKey(IProductInfo product, string key)
		{
			Write(product, KeyValue, key ?? string.Empty);
		}

		public d.ProductState GetState(IProductInfo product)
		{
			string name = GetRegistryKey(product);
			d.ProductState state;
			if (states.TryGetValue(name, out state))
			{
				return state;
			}
			object value = Read(product, "SubscriptionExpiredInTwoWeeksShowed");
			if (value == null)
			{
				return null;
			}
			state = new d.ProductState();
			state.SubscriptionExpiredInTwoWeeksShowed = (int)value != 0;
			state.SubscriptionExpiredShowed = (int)(Read(product, "SubscriptionExpiredShowed") ?? 0) != 0;
			state.TrialExpiresShowed = (int)(Read(product, "TrialExpiresShowed") ?? 0) != 0;
			states[name] = state;
			return state;
		}

		public void SetState(IProductInfo product, d.ProductState state)
		{
			states[GetRegistryKey(product)] = state;
			Write(product, "SubscriptionExpiredInTwoWeeksShowed", state.SubscriptionExpiredInTwoWeeksShowed ? 1 : 0);
			Write(product, "SubscriptionExpiredShowed", state.SubscriptionExpiredShowed ? 1 : 0);
			Write(product, "TrialExpiresShowed", state.TrialExpiresShowed ? 1 : 0);
		}

		public void Refresh(IProductInfo product)
		{
			states.Remove(GetRegistryKey(product));
		}

		public void ResetState(IProductInfo product)
		{
			SetState(product, new d.ProductState());
		}

		private static string GetRegistryKey(IProductInfo product)
		{
			return "Software\\" + product.GetString(ProductInfoString.CompanyName) + "\\" + product.GetString(ProductInfoString.ProductName) + "\\License";
		}

		private static object Read(IProductInfo product, string name)
		{
			try
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GetRegistryKey(product)))
				{
					return key == null ? null : key.GetValue(name);
				}
			}
			catch (Exception e) when (e is UnauthorizedAccessException || e is System.Security.SecurityException || e is System.IO.IOException)
			{
				return null;
			}
		}

		private static void Write(IProductInfo product, string name, object value)
		{
			try
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(GetRegistryKey(product)))
				{
					key.SetValue(name, value);
				}
			}
			catch (Exception e) when (e is UnauthorizedAccessException || e is System.Security.SecurityException || e is System.IO.IOException)
			{
				Devart.Shell.Common.Tracer.WriteException(e);
			}
		}
	}
}
