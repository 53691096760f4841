/*
 * Replaces the merged dictionaries of a given resource dictionary with a single one loaded from a
 * relative URI, then runs the base command behaviour.
 */
using System.Windows;
using Devart.Shell.Common;

namespace ResourceMerge 
{
	internal class ResourceMergeCommand : CommandBase
	{
		string mergedDictionary;
		ResourceDictionary resources;
		public ResourceMergeCommand(ResourceDictionary resources, string mergedDictionary)
		{
			Resources = resources;
			this.mergedDictionary = mergedDictionary;
		}

		private ResourceDictionary Resources { get => resources; set => resources = value; }

		public override void Execute(object parameter)
		{
			ResourceDictionary dictionary = new ResourceDictionary();
			dictionary.Source = new System.Uri(mergedDictionary, System.UriKind.Relative);

			// Clearing first leaves exactly one merged dictionary, so repeated runs replace
			// earlier ones instead of stacking them.
			Resources.MergedDictionaries.Clear();
			Resources.MergedDictionaries.Add(dictionary);

			base.Execute(parameter);
		}
	}
}
