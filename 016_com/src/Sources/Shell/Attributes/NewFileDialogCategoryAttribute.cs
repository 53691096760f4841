using System;

namespace Devart.Shell
{

    /// <summary>
    /// Creates a New File Dialog category of commands. Applies to a class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class NewFileDialogCategoryAttribute : StringResourceAttribute
    {
        private string id;
        private int order;
        private string description;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewFileDialogCategoryAttribute"/> class.
        /// </summary>
        public NewFileDialogCategoryAttribute(string id)
        {
            this.Id = id;				
        }

        /// <summary>
        /// Gets the id of this new file dialog category.
        /// </summary>
        /// <value>The id.</value>
        public string Id
        {
            get { return id; }
            private set { id = value; }
        }

        /// <summary>
        /// Gets the order.
        /// </summary>
        /// <value>The order.</value>
        public int Order
        {
            get { return this.order; }
            set { this.order = value; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
    }
}
