using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Licensing {
	/// <summary>
	/// License deactivation request
	/// </summary>
	[Serializable]
	[DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name = "LicenseDeactivationRequest", Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
	internal class LicenseDeactivationRequest : IExtensibleDataObject,
		System.ComponentModel.INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;
		[OptionalField]
		private string HardwareIdField;
		[OptionalField]
		private string LicenseNumberField;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData {
			get {
				return this.extensionDataField;
			}
			set {
				this.extensionDataField = value;
			}
		}

		[DataMember()]
		internal string HardwareId {
			get {
				return this.HardwareIdField;
			}
			set {
				if ((object.ReferenceEquals(this.HardwareIdField, value) != true)) {
					this.HardwareIdField = value;
					this.OnPropertyChanged("HardwareId");
				}
			}
		}

		[DataMember()]
		internal string LicenseNumber {
			get {
				return this.LicenseNumberField;
			}
			set {
				if ((object.ReferenceEquals(this.LicenseNumberField, value) != true)) {
					this.LicenseNumberField = value;
					this.OnPropertyChanged("LicenseNumber");
				}
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName) {
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
