using System;
using System.ComponentModel.Composition;
using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell {

    /// <summary>
    /// Export attribute for exporting module that helps loading modules in from IoC Container
    /// </summary>
    [MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class)]
	public class ModuleAttribute : FeatureExportAttribute {
		public ModuleAttribute(String id, bool loadOnStart = false) : base(typeof(IModuleBase)) {
			Id = id;
            LoadOnStart = loadOnStart;
		}

		public String Id { get; private set; }
	    public bool LoadOnStart { get; private set; }
	}

    /// <summary>
    /// Used for declaration of dependencies of module
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class ModuleDependencyAttribute : Attribute {
        public ModuleDependencyAttribute(string name) {
            Name = name;
        }

        public String Name { get; private set; }
    }
}
