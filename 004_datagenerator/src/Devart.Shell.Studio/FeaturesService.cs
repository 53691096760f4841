using System;
using System.Collections.Generic;

namespace Devart.Shell.Studio
{
  public class FeaturesService : IFeaturesService, IFeaturesContainer
  {
    private readonly HashSet<string> features = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public void AddFeature(string feature)
    {
      features.Add(feature);
    }

    public bool IsAvailable(string feature)
    {
      return string.IsNullOrEmpty(feature) || features.Contains(feature);
    }

    public void Load()
    {
    }

    public void Unload()
    {
    }
  }
}
