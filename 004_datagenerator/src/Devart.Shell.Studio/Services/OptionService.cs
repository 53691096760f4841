using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Devart.Shell.Studio
{
	public class OptionService : IOptionService, IUserSettings
	{
		private const string RootElement = "Options";
		private const string GroupElement = "OptionGroup";
		private const string OptionElement = "Option";
		private const string IdAttribute = "Id";
		private const string NameAttribute = "Name";

		private readonly string fileName;
		private readonly Dictionary<string, IOptionGroup> groups = new Dictionary<string, IOptionGroup>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, EditSession> editSessions = new Dictionary<string, EditSession>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, XmlElement> storedGroups = new Dictionary<string, XmlElement>(StringComparer.OrdinalIgnoreCase);

		public OptionService(string fileName)
		{
			this.fileName = fileName;
		}

		public event EventHandler<OptionsChangedEventArgs> OptionsChanged;

		public void AddOptionGroup(string id, IOptionGroup group)
		{
			if (string.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException(nameof(id));
			}
			if (group == null)
			{
				throw new ArgumentNullException(nameof(group));
			}
			groups[id] = group;
			XmlElement stored;
			if (storedGroups.TryGetValue(id, out stored))
			{
				ReadGroup(group, stored);
			}
		}

		#region IService

		public void Load()
		{
			storedGroups.Clear();
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return;
			}
			try
			{
				XmlDocument document = new XmlDocument();
				document.Load(fileName);
				if (document.DocumentElement != null)
				{
					foreach (XmlElement element in SelectGroups(document.DocumentElement))
					{
						storedGroups[element.GetAttribute(IdAttribute)] = element;
					}
				}
			}
			catch (Exception ex) when (ex is XmlException || ex is IOException || ex is UnauthorizedAccessException)
			{
				ServiceManager.TraceException(this, ex);
				return;
			}
			foreach (KeyValuePair<string, IOptionGroup> pair in groups)
			{
				XmlElement stored;
				if (storedGroups.TryGetValue(pair.Key, out stored))
				{
					ReadGroup(pair.Value, stored);
				}
			}
		}

		public void Unload()
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}
			try
			{
				string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
				Directory.CreateDirectory(folder);
				using (XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8))
				{
					writer.Formatting = Formatting.Indented;
					writer.WriteStartDocument();
					writer.WriteStartElement(RootElement);
					foreach (KeyValuePair<string, XmlElement> pair in storedGroups)
					{
						if (!groups.ContainsKey(pair.Key))
						{
							pair.Value.WriteTo(writer);
						}
					}
					foreach (KeyValuePair<string, IOptionGroup> pair in groups)
					{
						WriteGroup(writer, pair.Key, pair.Value);
					}
					writer.WriteEndElement();
					writer.WriteEndDocument();
				}
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				ServiceManager.TraceException(this, ex);
			}
		}

		#endregion

		#region IOptionService

		public object GetValue(string groupName, string optionName)
		{
			return FindGroup(groupName).GetValue(optionName);
		}

		public object GetDefaultValue(string groupName, string optionName)
		{
			return FindGroup(groupName).GetDefaultValue(optionName);
		}

		public void SetValue(string groupName, string optionName, object value)
		{
			IOptionGroup group = FindGroup(groupName);
			group.SetValue(optionName, value);
			OnOptionsChanged(groupName, group);
		}

		public IOptionGroup GetOptionGroup(string groupName)
		{
			IOptionGroup group;
			return groupName != null && groups.TryGetValue(groupName, out group) ? group : null;
		}

		public IOptionGroup StartEditGroup(string groupName)
		{
			IOptionGroup group = FindGroup(groupName);
			EditSession session;
			if (!editSessions.TryGetValue(groupName, out session))
			{
				session = new EditSession((IOptionGroup)group.Clone());
				editSessions.Add(groupName, session);
			}
			session.Count++;
			return session.Group;
		}

		public void FinishEditGroup(string groupName, bool applyChanges)
		{
			EditSession session;
			if (groupName == null || !editSessions.TryGetValue(groupName, out session))
			{
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "The option group '{0}' is not being edited.", groupName));
			}
			if (--session.Count == 0)
			{
				editSessions.Remove(groupName);
			}
			if (applyChanges)
			{
				IOptionGroup group = FindGroup(groupName);
				session.Group.CopyTo(group);
				OnOptionsChanged(groupName, group);
			}
		}

		#endregion

		#region IUserSettings

		public void ExportSettings(string category, XmlTextWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException(nameof(writer));
			}
			writer.WriteStartElement(RootElement);
			foreach (KeyValuePair<string, IOptionGroup> pair in GetGroups(category))
			{
				WriteGroup(writer, pair.Key, pair.Value);
			}
			writer.WriteEndElement();
		}

		public void ImportSettings(string category, XmlTextReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException(nameof(reader));
			}
			if (reader.MoveToContent() != XmlNodeType.Element)
			{
				return;
			}
			XmlElement root = (XmlElement)new XmlDocument().ReadNode(reader);
			foreach (XmlElement element in SelectGroups(root))
			{
				string id = element.GetAttribute(IdAttribute);
				IOptionGroup group;
				if (groups.TryGetValue(id, out group) && IsInCategory(category, id))
				{
					ReadGroup(group, element);
					OnOptionsChanged(id, group);
				}
			}
		}

		public void ResetSettings(string category)
		{
			foreach (KeyValuePair<string, IOptionGroup> pair in GetGroups(category))
			{
				ResetGroup(pair.Value);
				OnOptionsChanged(pair.Key, pair.Value);
			}
		}

		#endregion

		private IOptionGroup FindGroup(string groupName)
		{
			IOptionGroup group = GetOptionGroup(groupName);
			if (group == null)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The option group '{0}' is not registered.", groupName), nameof(groupName));
			}
			return group;
		}

		private List<KeyValuePair<string, IOptionGroup>> GetGroups(string category)
		{
			return groups.Where(pair => IsInCategory(category, pair.Key)).ToList();
		}

		private static bool IsInCategory(string category, string id)
		{
			return category == null || string.Equals(category, id, StringComparison.OrdinalIgnoreCase);
		}

		private static IEnumerable<XmlElement> SelectGroups(XmlElement root)
		{
			return root.SelectNodes("descendant-or-self::" + GroupElement).OfType<XmlElement>();
		}

		private static IEnumerable<string> GetOptionNames(IOptionGroup group)
		{
			OptionGroupBase studioGroup = group as OptionGroupBase;
			if (studioGroup != null)
			{
				return studioGroup.OptionNames.ToList();
			}
			return group.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && group.IsOptionSupported(p.Name))
				.Select(p => p.Name)
				.Distinct()
				.ToList();
		}

		private static void WriteGroup(XmlWriter writer, string id, IOptionGroup group)
		{
			writer.WriteStartElement(GroupElement);
			writer.WriteAttributeString(IdAttribute, id);
			foreach (string name in GetOptionNames(group))
			{
				object value = group.GetValue(name);
				if (value == null)
				{
					continue;
				}
				TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
				if (!converter.CanConvertFrom(typeof(string)))
				{
					continue;
				}
				writer.WriteStartElement(OptionElement);
				writer.WriteAttributeString(NameAttribute, name);
				writer.WriteString(converter.ConvertToInvariantString(value));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		private void ReadGroup(IOptionGroup group, XmlElement element)
		{
			foreach (XmlElement option in element.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == OptionElement))
			{
				string name = option.GetAttribute(NameAttribute);
				if (!group.IsOptionSupported(name))
				{
					continue;
				}
				object sample = group.GetDefaultValue(name) ?? group.GetValue(name);
				object value;
				try
				{
					value = TypeDescriptor.GetConverter(sample == null ? typeof(string) : sample.GetType()).ConvertFromInvariantString(option.InnerText);
				}
				catch (Exception ex)
				{
					ServiceManager.TraceException(this, ex);
					continue;
				}
				try
				{
					group.SetValue(name, value);
				}
				catch (NotSupportedException ex)
				{
					ServiceManager.TraceException(this, ex);
				}
			}
		}

		private void ResetGroup(IOptionGroup group)
		{
			OptionGroupBase studioGroup = group as OptionGroupBase;
			if (studioGroup != null)
			{
				studioGroup.SetDefaults();
				return;
			}
			foreach (string name in GetOptionNames(group))
			{
				try
				{
					group.SetValue(name, group.GetDefaultValue(name));
				}
				catch (NotSupportedException ex)
				{
					ServiceManager.TraceException(this, ex);
				}
			}
		}

		private void OnOptionsChanged(string groupName, IOptionGroup group)
		{
			EventHandler<OptionsChangedEventArgs> handler = OptionsChanged;
			if (handler != null)
			{
				handler(this, new OptionsChangedEventArgs(groupName, group));
			}
		}

		private sealed class EditSession
		{
			public EditSession(IOptionGroup group)
			{
				Group = group;
			}

			public IOptionGroup Group { get; private set; }

			public int Count { get; set; }
		}
	}
}
