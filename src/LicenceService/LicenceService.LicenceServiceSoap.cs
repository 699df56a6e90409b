namespace Mellelix.BRGeneral.LicenceService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LicenceService.LicenceServiceSoap")]
    public interface LicenceServiceSoap
    {
        
        // CODEGEN: Generating message contract since the wrapper name (HelloWorldRequest) of message HelloWorldRequest does not match the default value (HelloWorld)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetAllCountriesRequest) of message GetAllCountriesRequest does not match the default value (GetAllCountries)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllCountries", ReplyAction="*")]
        GetAllCountriesResponse GetAllCountries(GetAllCountriesRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetLicenceRequest) of message GetLicenceRequest does not match the default value (GetLicence)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLicence", ReplyAction="*")]
        GetLicenceResponse GetLicence(GetLicenceRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetAllPartnersRequest) of message GetAllPartnersRequest does not match the default value (GetAllPartners)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllPartners", ReplyAction="*")]
        GetAllPartnersResponse GetAllPartners(GetAllPartnersRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetPartnerUserXmlRequest) of message GetPartnerUserXmlRequest does not match the default value (GetPartnerUserXml)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPartnerUserXml", ReplyAction="*")]
        GetPartnerUserXmlResponse GetPartnerUserXml(GetPartnerUserXmlRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetStaffUserXmlRequest) of message GetStaffUserXmlRequest does not match the default value (GetStaffUserXml)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetStaffUserXml", ReplyAction="*")]
        GetStaffUserXmlResponse GetStaffUserXml(GetStaffUserXmlRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (CreateDemoLicenceRequest) of message CreateDemoLicenceRequest does not match the default value (CreateDemoLicence)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateDemoLicence", ReplyAction="*")]
        CreateDemoLicenceResponse CreateDemoLicence(CreateDemoLicenceRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (CreateDemoLicence2Request) of message CreateDemoLicence2Request does not match the default value (CreateDemoLicence2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateDemoLicence2", ReplyAction="*")]
        CreateDemoLicence2Response CreateDemoLicence2(CreateDemoLicence2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (CreateDemoLicence3Request) of message CreateDemoLicence3Request does not match the default value (CreateDemoLicence3)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateDemoLicence3", ReplyAction="*")]
        CreateDemoLicence3Response CreateDemoLicence3(CreateDemoLicence3Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (CreateDemoLicence4Request) of message CreateDemoLicence4Request does not match the default value (CreateDemoLicence4)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateDemoLicence4", ReplyAction="*")]
        CreateDemoLicence4Response CreateDemoLicence4(CreateDemoLicence4Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (CreateDemoLicence5Request) of message CreateDemoLicence5Request does not match the default value (CreateDemoLicence5)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateDemoLicence5", ReplyAction="*")]
        CreateDemoLicence5Response CreateDemoLicence5(CreateDemoLicence5Request request);

        // CODEGEN: Generating message contract since the wrapper name (CreateDemoLicence6Request) of message CreateDemoLicence6Request does not match the default value (CreateDemoLicence6)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateDemoLicence6", ReplyAction="*")]
        CreateDemoLicence6Response CreateDemoLicence6(CreateDemoLicence6Request request);

        // CODEGEN: Generating message contract since the wrapper name (CreateDemoLicence7Request) of message CreateDemoLicence7Request does not match the default value (CreateDemoLicence7)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateDemoLicence7", ReplyAction="*")]
        CreateDemoLicence7Response CreateDemoLicence7(CreateDemoLicence7Request request);


        // CODEGEN: Generating message contract since the wrapper name (UpdateDemoLicenceRequest) of message UpdateDemoLicenceRequest does not match the default value (UpdateDemoLicence)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDemoLicence", ReplyAction="*")]
        UpdateDemoLicenceResponse UpdateDemoLicence(UpdateDemoLicenceRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdateDemoLicence2Request) of message UpdateDemoLicence2Request does not match the default value (UpdateDemoLicence2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDemoLicence2", ReplyAction="*")]
        UpdateDemoLicence2Response UpdateDemoLicence2(UpdateDemoLicence2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdateDemoLicence3Request) of message UpdateDemoLicence3Request does not match the default value (UpdateDemoLicence3)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDemoLicence3", ReplyAction="*")]
        UpdateDemoLicence3Response UpdateDemoLicence3(UpdateDemoLicence3Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdateDemoLicence4Request) of message UpdateDemoLicence4Request does not match the default value (UpdateDemoLicence4)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDemoLicence4", ReplyAction="*")]
        UpdateDemoLicence4Response UpdateDemoLicence4(UpdateDemoLicence4Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdateDemoLicence5Request) of message UpdateDemoLicence5Request does not match the default value (UpdateDemoLicence5)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDemoLicence5", ReplyAction="*")]
        UpdateDemoLicence5Response UpdateDemoLicence5(UpdateDemoLicence5Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdateDemoLicence6Request) of message UpdateDemoLicence6Request does not match the default value (UpdateDemoLicence6)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDemoLicence6", ReplyAction="*")]
        UpdateDemoLicence6Response UpdateDemoLicence6(UpdateDemoLicence6Request request);

        // CODEGEN: Generating message contract since the wrapper name (UpdateDemoLicence7Request) of message UpdateDemoLicence7Request does not match the default value (UpdateDemoLicence7)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDemoLicence7", ReplyAction="*")]
        UpdateDemoLicence7Response UpdateDemoLicence7(UpdateDemoLicence7Request request);
    }
}
