/*
 * Holds the source provider, target provider and options taken from a schema comparison, so a
 * wizard can keep a comparison's settings. StoreSettings reads the two providers from the
 * comparison and passes this object's Options as the target of the comparison's Options.CopyTo, so
 * Options has to be assigned before StoreSettings runs.
 */
using Devart.SytaTor;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
    public class SchemaComparisonSettingsStorage
    {
        /// <summary>
        /// Only assigned in the constructor and never read in this class; it is protected so
        /// derived storages can reach it.
        /// </summary>
        protected readonly IIocContainer container;
        private IMetadataProvider sourceProvider;
        private IMetadataProvider targetProvider;
        private IOptionGroup options;

        public SchemaComparisonSettingsStorage(IIocContainer container)
        {
            this.container = container;
        }

        public IMetadataProvider SourceProvider
        {
            get
            {
                return this.sourceProvider;
            }
            set
            {
                this.sourceProvider = value;
            }
        }

        public IMetadataProvider TargetProvider
        {
            get
            {
                return this.targetProvider;
            }
            set
            {
                this.targetProvider = value;
            }
        }

        public IOptionGroup Options
        {
            get
            {
                return this.options;
            }
            set
            {
                this.options = value;
            }
        }

        /// <summary>
        /// The providers are assigned as references to the comparison's own provider objects. The
        /// option values go through CopyTo into the group already held here, and the group itself
        /// is not replaced.
        /// </summary>
        public virtual void StoreSettings(SchemaComparison schemaComparison)
        {
            this.SourceProvider = ((DatabaseComparison<SchemaComparisonObject>)schemaComparison).SourceProvider;
            this.TargetProvider = ((DatabaseComparison<SchemaComparisonObject>)schemaComparison).TargetProvider;
            ((DatabaseComparison<SchemaComparisonObject>)schemaComparison).Options.CopyTo(this.Options);
        }
    }
}
