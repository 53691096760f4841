namespace App.Licensing.ProductModels
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Threading;

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(
        Name = "ProductLicense",
        Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models"
    )]
    internal class ProductLicense
        : IExtensibleDataObject
        , INotifyPropertyChanged
    {
        #region Fields

        [NonSerialized]
        private ExtensionDataObject extensionData;

        [OptionalField]
        private DateTime lastModifiedDate;

        [OptionalField]
        private byte[] licenseData;

        [OptionalField]
        private string licenseNumber;

        [OptionalField]
        private string product;

        [OptionalField]
        private Version version;

        private PropertyChangedEventHandler propertyChanged;

        #endregion

        #region Properties

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionData; }
            set { extensionData = value; }
        }

        [DataMember]
        internal DateTime LastModifiedDate
        {
            get { return lastModifiedDate; }
            set
            {
                if (!lastModifiedDate.Equals(value))
                {
                    lastModifiedDate = value;
                    RaisePropertyChanged(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(19152));
                }
            }
        }

        [DataMember]
        internal byte[] LicenseData
        {
            get { return licenseData; }
            set
            {
                if (licenseData != value)
                {
                    licenseData = value;
                    RaisePropertyChanged(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(19188));
                }
            }
        }

        [DataMember]
        internal string LicenseNumber
        {
            get { return licenseNumber; }
            set
            {
                if (!ReferenceEquals(licenseNumber, value))
                {
                    licenseNumber = value;
                    RaisePropertyChanged(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(19104));
                }
            }
        }

        [DataMember]
        internal string Product
        {
            get { return product; }
            set
            {
                if (!ReferenceEquals(product, value))
                {
                    product = value;
                    RaisePropertyChanged(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(19134));
                }
            }
        }

        [DataMember]
        internal Version Version
        {
            get { return version; }
            set
            {
                if (!ReferenceEquals(version, value))
                {
                    version = value;
                    RaisePropertyChanged(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(19214));
                }
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler current = propertyChanged;
                PropertyChangedEventHandler original;

                do
                {
                    original = current;
                    PropertyChangedEventHandler updated
                        = (PropertyChangedEventHandler)Delegate.Combine(original, value);

                    current = Interlocked.CompareExchange(
                        ref propertyChanged, updated, original
                    );
                }
                while (!ReferenceEquals(current, original));
            }
            remove
            {
                PropertyChangedEventHandler current = propertyChanged;
                PropertyChangedEventHandler original;

                do
                {
                    original = current;
                    PropertyChangedEventHandler updated
                        = (PropertyChangedEventHandler)Delegate.Remove(original, value);

                    current = Interlocked.CompareExchange(
                        ref propertyChanged, updated, original
                    );
                }
                while (!ReferenceEquals(current, original));
            }
        }

        #endregion

        #region Methods

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = propertyChanged;
            if (!ReferenceEquals(handler, null))
            {
                handler(this,
                  new PropertyChangedEventArgs(propertyName)
                  );
            }
        }

        #endregion
    }
}
