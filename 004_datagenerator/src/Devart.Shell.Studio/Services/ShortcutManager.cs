using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Devart.Shell.Studio
{
	public class ShortcutManager : IShortcutManager
	{
		private readonly List<KeyValuePair<string, IShortcutSchemeComponent>> schemes = new List<KeyValuePair<string, IShortcutSchemeComponent>>();

		public void AddScheme(string schemeId, IShortcutSchemeComponent scheme)
		{
			schemes.Add(new KeyValuePair<string, IShortcutSchemeComponent>(schemeId, scheme));
		}

		public string GetShortcut(string context, ICommand command)
		{
			string activeScheme = (string)ServiceManager.Options.GetValue("Shell", "ActiveShortcutScheme");
			foreach (IShortcutSchemeComponent scheme in schemes.Where(s => s.Key == activeScheme).Select(s => s.Value))
			{
				using (Stream stream = scheme.GetScheme())
				{
					XElement shortcut = XDocument.Load(stream).Root.Elements("Context").Where(c => (string)c.Attribute("Id") == context).Elements("Command")
						.FirstOrDefault(c => (string)c.Attribute("Group") == command.Group && (string)c.Attribute("Name") == command.Name);
					if (shortcut != null)
						return (string)shortcut.Attribute("Keys");
				}
			}
			return string.Empty;
		}

		public void Load()
		{
		}

		public void Unload()
		{
		}
	}
}
