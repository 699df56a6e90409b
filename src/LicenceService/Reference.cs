namespace Mellelix.BRGeneral.LicenceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetAllPartnersResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfString GetAllPartnersResult;
        
        public GetAllPartnersResponseBody() {
        }
        
        public GetAllPartnersResponseBody(ArrayOfString GetAllPartnersResult) {
            this.GetAllPartnersResult = GetAllPartnersResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicenceRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string companyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string addressLine1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string addressLine2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string addressSuburb;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string addressCity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string addressCountry;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string companyPhone;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string companyMobile;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyFax;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string companyEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string companyWebsite;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string contactName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string contactPosition;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string contactEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string companyGSTNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int softwareVersion;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string referenceCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string comment;
        
        public CreateDemoLicenceRequestBody() {
        }
        
        public CreateDemoLicenceRequestBody(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment) {
            this.companyName = companyName;
            this.addressLine1 = addressLine1;
            this.addressLine2 = addressLine2;
            this.addressSuburb = addressSuburb;
            this.addressCity = addressCity;
            this.addressCountry = addressCountry;
            this.companyPhone = companyPhone;
            this.companyMobile = companyMobile;
            this.companyFax = companyFax;
            this.companyEmail = companyEmail;
            this.companyWebsite = companyWebsite;
            this.contactName = contactName;
            this.contactPosition = contactPosition;
            this.contactEmail = contactEmail;
            this.companyGSTNo = companyGSTNo;
            this.softwareVersion = softwareVersion;
            this.referenceCode = referenceCode;
            this.comment = comment;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicenceResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool CreateDemoLicenceResult;
        
        public CreateDemoLicenceResponseBody() {
        }
        
        public CreateDemoLicenceResponseBody(bool CreateDemoLicenceResult) {
            this.CreateDemoLicenceResult = CreateDemoLicenceResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string companyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string addressLine1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string addressLine2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string addressSuburb;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string addressCity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string addressCountry;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string companyPhone;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string companyMobile;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyFax;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string companyEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string companyWebsite;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string contactName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string contactPosition;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string contactEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string companyGSTNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int softwareVersion;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string referenceCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string comment;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public int concurrentUsers;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public int posTerminals;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string moduleCSV;
        
        public CreateDemoLicence2RequestBody() {
        }
        
        public CreateDemoLicence2RequestBody(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, string moduleCSV) {
            this.companyName = companyName;
            this.addressLine1 = addressLine1;
            this.addressLine2 = addressLine2;
            this.addressSuburb = addressSuburb;
            this.addressCity = addressCity;
            this.addressCountry = addressCountry;
            this.companyPhone = companyPhone;
            this.companyMobile = companyMobile;
            this.companyFax = companyFax;
            this.companyEmail = companyEmail;
            this.companyWebsite = companyWebsite;
            this.contactName = contactName;
            this.contactPosition = contactPosition;
            this.contactEmail = contactEmail;
            this.companyGSTNo = companyGSTNo;
            this.softwareVersion = softwareVersion;
            this.referenceCode = referenceCode;
            this.comment = comment;
            this.concurrentUsers = concurrentUsers;
            this.posTerminals = posTerminals;
            this.moduleCSV = moduleCSV;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence2ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool CreateDemoLicence2Result;
        
        public CreateDemoLicence2ResponseBody() {
        }
        
        public CreateDemoLicence2ResponseBody(bool CreateDemoLicence2Result) {
            this.CreateDemoLicence2Result = CreateDemoLicence2Result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetStaffUserXmlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetStaffUserXmlResult;
        
        public GetStaffUserXmlResponseBody() {
        }
        
        public GetStaffUserXmlResponseBody(string GetStaffUserXmlResult) {
            this.GetStaffUserXmlResult = GetStaffUserXmlResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetLicenceResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetLicenceResult;
        
        public GetLicenceResponseBody() {
        }
        
        public GetLicenceResponseBody(string GetLicenceResult) {
            this.GetLicenceResult = GetLicenceResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPartnerUserXmlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPartnerUserXml", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.GetPartnerUserXmlRequestBody Body;
        
        public GetPartnerUserXmlRequest() {
        }
        
        public GetPartnerUserXmlRequest(Mellelix.BRGeneral.LicenceService.GetPartnerUserXmlRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetStaffUserXmlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetStaffUserXml", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.GetStaffUserXmlRequestBody Body;
        
        public GetStaffUserXmlRequest() {
        }
        
        public GetStaffUserXmlRequest(Mellelix.BRGeneral.LicenceService.GetStaffUserXmlRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CreateDemoLicenceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateDemoLicence", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicenceRequestBody Body;
        
        public CreateDemoLicenceRequest() {
        }
        
        public CreateDemoLicenceRequest(Mellelix.BRGeneral.LicenceService.CreateDemoLicenceRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CreateDemoLicence2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateDemoLicence2", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence2RequestBody Body;
        
        public CreateDemoLicence2Request() {
        }
        
        public CreateDemoLicence2Request(Mellelix.BRGeneral.LicenceService.CreateDemoLicence2RequestBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CreateDemoLicence3Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateDemoLicence3", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence3RequestBody Body;
        
        public CreateDemoLicence3Request() {
        }
        
        public CreateDemoLicence3Request(Mellelix.BRGeneral.LicenceService.CreateDemoLicence3RequestBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class HelloWorldRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorld", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.HelloWorldRequestBody Body;
        
        public HelloWorldRequest() {
        }
        
        public HelloWorldRequest(Mellelix.BRGeneral.LicenceService.HelloWorldRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetAllPartnersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllPartnersResponse", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.GetAllPartnersResponseBody Body;
        
        public GetAllPartnersResponse() {
        }
        
        public GetAllPartnersResponse(Mellelix.BRGeneral.LicenceService.GetAllPartnersResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetLicenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicenceResponse", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.GetLicenceResponseBody Body;
        
        public GetLicenceResponse() {
        }
        
        public GetLicenceResponse(Mellelix.BRGeneral.LicenceService.GetLicenceResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetAllCountriesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllCountriesResponse", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.GetAllCountriesResponseBody Body;
        
        public GetAllCountriesResponse() {
        }
        
        public GetAllCountriesResponse(Mellelix.BRGeneral.LicenceService.GetAllCountriesResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetAllCountriesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllCountries", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.GetAllCountriesRequestBody Body;
        
        public GetAllCountriesRequest() {
        }
        
        public GetAllCountriesRequest(Mellelix.BRGeneral.LicenceService.GetAllCountriesRequestBody Body) {
            this.Body = Body;
        }
    }
}
