/*
 * Marks a class as an IUserSettings through the FeatureExportAttribute base; it adds no metadata
 * properties.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class UserSettingsProviderAttribute : FeatureExportAttribute {

        public UserSettingsProviderAttribute() : base(typeof(IUserSettings)) {
        }
    }
}
