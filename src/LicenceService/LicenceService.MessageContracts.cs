// Request/response message contracts of the licence web service (LicenceServiceSoap) that the
// client uses and the files beside this one do not hold, written in the same svcutil style.
namespace Mellelix.BRGeneral.LicenceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://tempuri.org/", ItemName="string")]
    [System.SerializableAttribute()]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class HelloWorldRequestBody {
        
        public HelloWorldRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class HelloWorldResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorldResponse", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.HelloWorldResponseBody Body;
        
        public HelloWorldResponse() {
        }
        
        public HelloWorldResponse(Mellelix.BRGeneral.LicenceService.HelloWorldResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class HelloWorldResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string HelloWorldResult;
        
        public HelloWorldResponseBody() {
        }
        
        public HelloWorldResponseBody(string HelloWorldResult) {
            this.HelloWorldResult = HelloWorldResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetAllCountriesRequestBody {
        
        public GetAllCountriesRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetAllCountriesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Mellelix.BRGeneral.LicenceService.ArrayOfString GetAllCountriesResult;
        
        public GetAllCountriesResponseBody() {
        }
        
        public GetAllCountriesResponseBody(Mellelix.BRGeneral.LicenceService.ArrayOfString GetAllCountriesResult) {
            this.GetAllCountriesResult = GetAllCountriesResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLicenceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicence", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.GetLicenceRequestBody Body;
        
        public GetLicenceRequest() {
        }
        
        public GetLicenceRequest(Mellelix.BRGeneral.LicenceService.GetLicenceRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetLicenceRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string registrationCode;
        
        public GetLicenceRequestBody() {
        }
        
        public GetLicenceRequestBody(string registrationCode) {
            this.registrationCode = registrationCode;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetAllPartnersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllPartners", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.GetAllPartnersRequestBody Body;
        
        public GetAllPartnersRequest() {
        }
        
        public GetAllPartnersRequest(Mellelix.BRGeneral.LicenceService.GetAllPartnersRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetAllPartnersRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string password;
        
        public GetAllPartnersRequestBody() {
        }
        
        public GetAllPartnersRequestBody(string password) {
            this.password = password;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetPartnerUserXmlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string registrationCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid random;
        
        public GetPartnerUserXmlRequestBody() {
        }
        
        public GetPartnerUserXmlRequestBody(string registrationCode, string password, System.Guid random) {
            this.registrationCode = registrationCode;
            this.password = password;
            this.random = random;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPartnerUserXmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPartnerUserXmlResponse", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.GetPartnerUserXmlResponseBody Body;
        
        public GetPartnerUserXmlResponse() {
        }
        
        public GetPartnerUserXmlResponse(Mellelix.BRGeneral.LicenceService.GetPartnerUserXmlResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetPartnerUserXmlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetPartnerUserXmlResult;
        
        public GetPartnerUserXmlResponseBody() {
        }
        
        public GetPartnerUserXmlResponseBody(string GetPartnerUserXmlResult) {
            this.GetPartnerUserXmlResult = GetPartnerUserXmlResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetStaffUserXmlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid random;
        
        public GetStaffUserXmlRequestBody() {
        }
        
        public GetStaffUserXmlRequestBody(string username, string password, System.Guid random) {
            this.username = username;
            this.password = password;
            this.random = random;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetStaffUserXmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetStaffUserXmlResponse", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.GetStaffUserXmlResponseBody Body;
        
        public GetStaffUserXmlResponse() {
        }
        
        public GetStaffUserXmlResponse(Mellelix.BRGeneral.LicenceService.GetStaffUserXmlResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateDemoLicenceResponse", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicenceResponseBody Body;
        
        public CreateDemoLicenceResponse() {
        }
        
        public CreateDemoLicenceResponse(Mellelix.BRGeneral.LicenceService.CreateDemoLicenceResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicence2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateDemoLicence2Response", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence2ResponseBody Body;
        
        public CreateDemoLicence2Response() {
        }
        
        public CreateDemoLicence2Response(Mellelix.BRGeneral.LicenceService.CreateDemoLicence2ResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence7ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CreateDemoLicence7Result;
        
        public CreateDemoLicence7ResponseBody() {
        }
        
        public CreateDemoLicence7ResponseBody(string CreateDemoLicence7Result) {
            this.CreateDemoLicence7Result = CreateDemoLicence7Result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicenceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicenceRequestBody Body;
        
        public UpdateDemoLicenceRequest() {
        }
        
        public UpdateDemoLicenceRequest(Mellelix.BRGeneral.LicenceService.UpdateDemoLicenceRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence2", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicence2RequestBody Body;
        
        public UpdateDemoLicence2Request() {
        }
        
        public UpdateDemoLicence2Request(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence2RequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence2ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UpdateDemoLicence2Result;
        
        public UpdateDemoLicence2ResponseBody() {
        }
        
        public UpdateDemoLicence2ResponseBody(bool UpdateDemoLicence2Result) {
            this.UpdateDemoLicence2Result = UpdateDemoLicence2Result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence3ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UpdateDemoLicence3Result;
        
        public UpdateDemoLicence3ResponseBody() {
        }
        
        public UpdateDemoLicence3ResponseBody(bool UpdateDemoLicence3Result) {
            this.UpdateDemoLicence3Result = UpdateDemoLicence3Result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence4Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence4", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicence4RequestBody Body;
        
        public UpdateDemoLicence4Request() {
        }
        
        public UpdateDemoLicence4Request(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence4RequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence4Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence4Response", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicence4ResponseBody Body;
        
        public UpdateDemoLicence4Response() {
        }
        
        public UpdateDemoLicence4Response(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence4ResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence4ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UpdateDemoLicence4Result;
        
        public UpdateDemoLicence4ResponseBody() {
        }
        
        public UpdateDemoLicence4ResponseBody(bool UpdateDemoLicence4Result) {
            this.UpdateDemoLicence4Result = UpdateDemoLicence4Result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence5Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence5", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicence5RequestBody Body;
        
        public UpdateDemoLicence5Request() {
        }
        
        public UpdateDemoLicence5Request(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence5RequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence5ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UpdateDemoLicence5Result;
        
        public UpdateDemoLicence5ResponseBody() {
        }
        
        public UpdateDemoLicence5ResponseBody(string UpdateDemoLicence5Result) {
            this.UpdateDemoLicence5Result = UpdateDemoLicence5Result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence6Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence6", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicence6RequestBody Body;
        
        public UpdateDemoLicence6Request() {
        }
        
        public UpdateDemoLicence6Request(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence6RequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence7Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence7", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicence7RequestBody Body;
        
        public UpdateDemoLicence7Request() {
        }
        
        public UpdateDemoLicence7Request(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence7RequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence7ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UpdateDemoLicence7Result;
        
        public UpdateDemoLicence7ResponseBody() {
        }
        
        public UpdateDemoLicence7ResponseBody(string UpdateDemoLicence7Result) {
            this.UpdateDemoLicence7Result = UpdateDemoLicence7Result;
        }
    }
}
