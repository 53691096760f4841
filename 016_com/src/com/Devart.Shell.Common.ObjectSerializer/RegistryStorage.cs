using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;

namespace Devart.Shell.Common.ObjectSerializer
{
	public class RegistryStorage : IObjectStorage
	{
		private readonly Stack<RegistryKey> openedKeys = new Stack<RegistryKey>();
		private RegistryKey currentKey;

		public RegistryStorage(RegistryKey key)
		{
			if (key == null)
			{
				throw new ArgumentNullException(nameof(key));
			}
			currentKey = key;
		}

		public object this[string name]
		{
			get
			{
				return currentKey == null ? null : currentKey.GetValue(name);
			}
			set
			{
				if (currentKey == null)
				{
					throw new InvalidOperationException("The storage node does not exist.");
				}
				if (value == null)
				{
					currentKey.DeleteValue(name, false);
				}
				else if (value is string || value is int || value is byte[] || value is string[])
				{
					currentKey.SetValue(name, value);
				}
				else if (value is long)
				{
					currentKey.SetValue(name, value, RegistryValueKind.QWord);
				}
				else
				{
					currentKey.SetValue(name, Convert.ToString(value, CultureInfo.InvariantCulture));
				}
			}
		}

		public bool Contains(string name)
		{
			if (currentKey == null)
			{
				return false;
			}
			if (currentKey.GetValue(name) != null)
			{
				return true;
			}
			using (RegistryKey subKey = currentKey.OpenSubKey(name))
			{
				return subKey != null;
			}
		}

		public void OpenSubNode(string name, bool create)
		{
			RegistryKey subKey = null;
			if (currentKey != null)
			{
				subKey = create ? currentKey.CreateSubKey(name) : currentKey.OpenSubKey(name);
			}
			openedKeys.Push(currentKey);
			currentKey = subKey;
		}

		public void CloseSubNode()
		{
			if (openedKeys.Count == 0)
			{
				throw new InvalidOperationException("There is no open storage node to close.");
			}
			if (currentKey != null)
			{
				currentKey.Close();
			}
			currentKey = openedKeys.Pop();
		}
	}
}
