/*
 * Display name attribute that fetches its text by reflection each time DisplayName is read. It
 * reads a static string property, named by resourceName, on the given resource type.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace Devart.Shell.Core.Interfaces.Attributes {
  public class ResourceDisplayNameAttribute : DisplayNameAttribute {
    Type _resourceFinder;
    readonly string _resourceName;

    protected string ResourceName {
      get { return _resourceName; }
    }

    public override string DisplayName {
      get { return (string)_resourceFinder.GetProperty(ResourceName).GetValue(null); }
    }

    public ResourceDisplayNameAttribute(Type resourceFinder, string resourceName) {
      _resourceFinder = resourceFinder;
      _resourceName = resourceName;
    }
  }
}
