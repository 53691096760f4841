using System;

namespace Devart.Shell
{
    /// <summary>
    /// Creates a named group. Applies to a class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class CategoryInfoAttribute : Attribute
    {
        private StringResourceAttribute nameResource;
        private int imageId;

        private string id;
        private int sortOrder;
        private StringResourceAttribute descriptionResource;
        private bool overrideBaseDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryInfoAttribute"/> class.
        /// </summary>
        public CategoryInfoAttribute(string id, Type resourceClass, string resourceName, int imageId)
            :this(id, resourceClass, resourceName, imageId, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryInfoAttribute"/> class.
        /// </summary>
        public CategoryInfoAttribute(string id, Type resourceClass, string resourceName, int imageId, int sortOrder)
        {
            this.id = id;
            this.imageId = imageId;
            this.sortOrder = sortOrder;
            nameResource = new StringResourceAttribute(resourceClass, resourceName);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryInfoAttribute"/> class.
        /// </summary>
        public CategoryInfoAttribute(string id, Type resourceClass, string nameResource, string descResource, int imageId, int sortOrder)
            :this(id, resourceClass, nameResource, imageId, sortOrder)
        {
            descriptionResource = new StringResourceAttribute(resourceClass, descResource);
        }
        
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Gets the image id.
        /// </summary>
        /// <value>The image id.</value>
        public int ImageId
        {
            get { return imageId; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get 
            {
                if (nameResource == null)
                    return null;
                return nameResource.GetValue();
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                if (descriptionResource == null)
                    return null;
                return descriptionResource.GetValue(); 
            }
        }

        /// <summary>
        /// Gets the sort order.
        /// </summary>
        /// <value>The sort order.</value>
        public int SortOrder
        {
            get { return sortOrder; }
        }

        /// <summary>
        /// Whether to override the base class definition.
        /// </summary>
        public bool OverrideBaseDefinition
        {
            get { return overrideBaseDefinition; }
            set { overrideBaseDefinition = value; }
        }

    }
}
