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
        Name = "LicenseDeactivationRequest",
        Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models"
    )]
    internal class LicenseDeactivationRequest
        : IExtensibleDataObject
        , INotifyPropertyChanged
    {
        #region Fields

        [NonSerialized]
        private ExtensionDataObject extensionData;

        [OptionalField]
        private string hardwareId;

        [OptionalField]
        private string licenseNumber;

        private PropertyChangedEventHandler propertyChanged;

        #endregion

        #region Constructors

        internal LicenseDeactivationRequest(string licenseNumber, string activatedHardwareId, string hardwareId)
        {
            this.licenseNumber = licenseNumber;
            this.hardwareId = string.IsNullOrEmpty(activatedHardwareId) ? hardwareId : activatedHardwareId;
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
