using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;
using Devart.LicensingService;
using dt;
using System.ServiceModel.Description;

namespace Devart.LicensingService
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LockFlags", Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
    [Flags]
    internal enum LockFlags
    {
        [EnumMember]
        Empty = 0,
        [EnumMember]
        BIOS = 1,
        [EnumMember]
        CPU = 2,
        [EnumMember]
        HDD = 4,
        [EnumMember]
        MAC = 8,
        [EnumMember]
        Mainboard = 0x10,
        [EnumMember]
        OS = 0x20
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LisenseStatus", Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
    internal enum LisenseStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Expired = 1,
        [EnumMember]
        Valid = 2,
        [EnumMember]
        ExpiredInTwoWeeksOrLess = 4,
        [EnumMember]
        OutOfDate = 5
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "Devart.LicensingService.DevartLicensing")]
    internal interface DevartLicensing
    {
        [OperationContract(Action = "http://tempuri.org/DevartLicensing/GetProductLicenseStatus", ReplyAction = "http://tempuri.org/DevartLicensing/GetProductLicenseStatusResponse")]
        LisenseStatus GetProductLicenseStatus(LicenseStatusRequest request);

        [OperationContract(Action = "http://tempuri.org/DevartLicensing/GetProductLicenseStatus", ReplyAction = "http://tempuri.org/DevartLicensing/GetProductLicenseStatusResponse")]
        Task<LisenseStatus> GetProductLicenseStatusAsync(LicenseStatusRequest request);

        [OperationContract(Action = "http://tempuri.org/DevartLicensing/GetProductLicense", ReplyAction = "http://tempuri.org/DevartLicensing/GetProductLicenseResponse")]
        ActivationResponse GetProductLicense(string activationKey, string hardwareID, string product, string edition, Version version);

        [OperationContract(Action = "http://tempuri.org/DevartLicensing/GetProductLicense", ReplyAction = "http://tempuri.org/DevartLicensing/GetProductLicenseResponse")]
        Task<ActivationResponse> GetProductLicenseAsync(string activationKey, string hardwareID, string product, string edition, Version version);

        [OperationContract(Action = "http://tempuri.org/DevartLicensing/GetProductLicenseByRequest", ReplyAction = "http://tempuri.org/DevartLicensing/GetProductLicenseByRequestResponse")]
        ActivationResponse GetProductLicenseByRequest(ActivationRequest request);

        [OperationContract(Action = "http://tempuri.org/DevartLicensing/GetProductLicenseByRequest", ReplyAction = "http://tempuri.org/DevartLicensing/GetProductLicenseByRequestResponse")]
        Task<ActivationResponse> GetProductLicenseByRequestAsync(ActivationRequest request);

        [OperationContract(Action = "http://tempuri.org/DevartLicensing/DeactivateProductLicense", ReplyAction = "http://tempuri.org/DevartLicensing/DeactivateProductLicenseResponse")]
        void DeactivateProductLicense(LicenseDeactivationRequest request);

        [OperationContract(Action = "http://tempuri.org/DevartLicensing/DeactivateProductLicense", ReplyAction = "http://tempuri.org/DevartLicensing/DeactivateProductLicenseResponse")]
        Task DeactivateProductLicenseAsync(LicenseDeactivationRequest request);

        [OperationContract(Action = "http://tempuri.org/DevartLicensing/GetVersion", ReplyAction = "http://tempuri.org/DevartLicensing/GetVersionResponse")]
        string GetVersion();

        [OperationContract(Action = "http://tempuri.org/DevartLicensing/GetVersion", ReplyAction = "http://tempuri.org/DevartLicensing/GetVersionResponse")]
        Task<string> GetVersionAsync();
    }
}
