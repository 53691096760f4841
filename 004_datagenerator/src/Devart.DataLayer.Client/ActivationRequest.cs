namespace Devart.LicensingService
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
        Name = "ActivationRequest",
        Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models"
    )]
    internal class ActivationRequest
        : IExtensibleDataObject
        , INotifyPropertyChanged
    {
        #region Fields

        [NonSerialized]
        private ExtensionDataObject extensionData;

        [OptionalField]
        private string activationKey;

        [OptionalField]
        private string edition;

        [OptionalField]
        private string hardwareId;

        [OptionalField]
        private string product;

        [OptionalField]
        private bool useMacHid;

        [OptionalField]
        private Version version;

        private PropertyChangedEventHandler propertyChanged;

        #endregion

        #region Constructors

        internal ActivationRequest(Devart.Shell.IProductInfo product, string activationKey, string hardwareId, LockFlags lockFlags)
        {
            this.product = product.GetString(Devart.Shell.ProductInfoString.ProductName);
            this.edition = product.GetString(Devart.Shell.ProductInfoString.Edition);
            this.version = product.Version;
            this.activationKey = activationKey;
            this.hardwareId = hardwareId;
            this.useMacHid = (lockFlags & LockFlags.MAC) == LockFlags.MAC;
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionData; }
            set { extensionData = value; }
        }

        [DataMember]
        internal string ActivationKey
        {
            get { return activationKey; }
            set
            {
                if (!ReferenceEquals(activationKey, value))
                {
                    activationKey = value;
                    RaisePropertyChanged(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(19232));
                }
            }
        }

        [DataMember]
        internal string Edition
        {
            get { return edition; }
            set
            {
                if (!ReferenceEquals(edition, value))
                {
                    edition = value;
                    RaisePropertyChanged(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(19062));
                }
            }
        }

        [DataMember]
        internal string HardwareId
        {
            get { return hardwareId; }
            set
            {
                if (!ReferenceEquals(hardwareId, value))
                {
                    hardwareId = value;
                    RaisePropertyChanged(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(19080));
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
        internal bool UseMacHID
        {
            get { return useMacHid; }
            set
            {
                if (!useMacHid.Equals(value))
                {
                    useMacHid = value;
                    RaisePropertyChanged(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(19262));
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
