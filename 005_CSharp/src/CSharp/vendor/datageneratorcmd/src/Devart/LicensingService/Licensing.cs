namespace Devart.LicensingService {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LockFlags", Namespace="http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
    [System.FlagsAttribute()]
    internal enum LockFlags {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Empty = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BIOS = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CPU = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HDD = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MAC = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mainboard = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OS = 32,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LisenseStatus", Namespace="http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
    internal enum LisenseStatus {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expired = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Valid = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExpiredInTwoWeeksOrLess = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OutOfDate = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Devart.LicensingService.DevartLicensing")]
    internal interface DevartLicensing {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DevartLicensing/GetProductLicenseStatus", ReplyAction="http://tempuri.org/DevartLicensing/GetProductLicenseStatusResponse")]
        LisenseStatus GetProductLicenseStatus(LicenseStatusRequest request);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/DevartLicensing/GetProductLicenseStatus", ReplyAction = "http://tempuri.org/DevartLicensing/GetProductLicenseStatusResponse")]
		Task<LisenseStatus> GetProductLicenseStatusAsync(LicenseStatusRequest request);

		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DevartLicensing/GetProductLicense", ReplyAction="http://tempuri.org/DevartLicensing/GetProductLicenseResponse")]
        i.LicenseResponse GetProductLicense(
                    string activationKey, 
                    string hardwareID, 
                    string product, 
                    string edition, 
                    System.Version version);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/DevartLicensing/GetProductLicense", ReplyAction = "http://tempuri.org/DevartLicensing/GetProductLicenseResponse")]
		Task<i.LicenseResponse> GetProductLicenseAsync(
					string activationKey,
					string hardwareID,
					string product,
					string edition,
					System.Version version);

		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DevartLicensing/GetProductLicenseByRequest", ReplyAction="http://tempuri.org/DevartLicensing/GetProductLicenseByRequestResponse")]
        i.LicenseResponse GetProductLicenseByRequest(Devart.LicensingService.ActivationRequest request);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/DevartLicensing/GetProductLicenseByRequest", ReplyAction = "http://tempuri.org/DevartLicensing/GetProductLicenseByRequestResponse")]
		Task<i.LicenseResponse> GetProductLicenseByRequestAsync(Devart.LicensingService.ActivationRequest request);

		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DevartLicensing/DeactivateProductLicense", ReplyAction="http://tempuri.org/DevartLicensing/DeactivateProductLicenseResponse")]
        void DeactivateProductLicense(Devart.LicensingService.LicenseDeactivationRequest request);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/DevartLicensing/DeactivateProductLicense", ReplyAction = "http://tempuri.org/DevartLicensing/DeactivateProductLicenseResponse")]
		Task DeactivateProductLicenseAsync(Devart.LicensingService.LicenseDeactivationRequest request);

		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DevartLicensing/GetVersion", ReplyAction="http://tempuri.org/DevartLicensing/GetVersionResponse")]
        string GetVersion();

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/DevartLicensing/GetVersion", ReplyAction = "http://tempuri.org/DevartLicensing/GetVersionResponse")]
		Task<string> GetVersionAsync();
	}
}
