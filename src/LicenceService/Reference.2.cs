#pragma warning disable 1591

namespace Mellelix.BRGeneral.LicenceService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateDemoLicence7RequestBody", Namespace="http://tempuri.org/")]
    public class CreateDemoLicence7RequestBody {
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public int jobManUsers;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string moduleCSV;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public bool isSupportPlan;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public bool isMaintenancePlan;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string infInvoiceNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string infSoftAccountNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public bool isCharity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string charityRegNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string partnerCompanyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string lastKnownSoftwareVersion;
        
        public CreateDemoLicence7RequestBody() {
        }
        
        public CreateDemoLicence7RequestBody(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan, string infInvoiceNo, string infSoftAccountNo, bool isCharity, string charityRegNo, string partnerCompanyName, string lastKnownSoftwareVersion) {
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
            this.jobManUsers = jobManUsers;
            this.moduleCSV = moduleCSV;
            this.isSupportPlan = isSupportPlan;
            this.isMaintenancePlan = isMaintenancePlan;
            this.infInvoiceNo = infInvoiceNo;
            this.infSoftAccountNo = infSoftAccountNo;
            this.isCharity = isCharity;
            this.charityRegNo = charityRegNo;
            this.partnerCompanyName = partnerCompanyName;
            this.lastKnownSoftwareVersion = lastKnownSoftwareVersion;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicence7Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateDemoLicence7Response", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence7ResponseBody Body;
        
        public CreateDemoLicence7Response() {
        }
        
        public CreateDemoLicence7Response(Mellelix.BRGeneral.LicenceService.CreateDemoLicence7ResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateDemoLicenceRequestBody", Namespace="http://tempuri.org/")]
    public class UpdateDemoLicenceRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string registrationCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string companyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string addressLine1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string addressLine2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string addressSuburb;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string addressCity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string addressCountry;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string companyPhone;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyMobile;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string companyFax;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string companyEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string companyWebsite;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string contactName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string contactPosition;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string contactEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string companyGSTNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public int softwareVersion;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string referenceCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string comment;
        
        public UpdateDemoLicenceRequestBody() {
        }
        
        public UpdateDemoLicenceRequestBody(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment) {
            this.registrationCode = registrationCode;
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
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicenceResponse", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicenceResponseBody Body;
        
        public UpdateDemoLicenceResponse() {
        }
        
        public UpdateDemoLicenceResponse(Mellelix.BRGeneral.LicenceService.UpdateDemoLicenceResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateDemoLicenceResponseBody", Namespace="http://tempuri.org/")]
    public class UpdateDemoLicenceResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UpdateDemoLicenceResult;
        
        public UpdateDemoLicenceResponseBody() {
        }
        
        public UpdateDemoLicenceResponseBody(bool UpdateDemoLicenceResult) {
            this.UpdateDemoLicenceResult = UpdateDemoLicenceResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateDemoLicence2RequestBody", Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string registrationCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string companyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string addressLine1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string addressLine2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string addressSuburb;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string addressCity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string addressCountry;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string companyPhone;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyMobile;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string companyFax;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string companyEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string companyWebsite;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string contactName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string contactPosition;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string contactEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string companyGSTNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public int softwareVersion;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string referenceCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string comment;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public int concurrentUsers;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public int posTerminals;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string moduleCSV;
        
        public UpdateDemoLicence2RequestBody() {
        }
        
        public UpdateDemoLicence2RequestBody(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, string moduleCSV) {
            this.registrationCode = registrationCode;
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
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence2Response", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicence2ResponseBody Body;
        
        public UpdateDemoLicence2Response() {
        }
        
        public UpdateDemoLicence2Response(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence2ResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence3Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence3", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicence3RequestBody Body;
        
        public UpdateDemoLicence3Request() {
        }
        
        public UpdateDemoLicence3Request(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence3RequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateDemoLicence3RequestBody", Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence3RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string registrationCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string companyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string addressLine1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string addressLine2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string addressSuburb;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string addressCity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string addressCountry;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string companyPhone;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyMobile;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string companyFax;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string companyEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string companyWebsite;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string contactName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string contactPosition;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string contactEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string companyGSTNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public int softwareVersion;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string referenceCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string comment;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public int concurrentUsers;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public int posTerminals;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string moduleCSV;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public bool isSupportPlan;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public bool isMaintenancePlan;
        
        public UpdateDemoLicence3RequestBody() {
        }
        
        public UpdateDemoLicence3RequestBody(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
            this.registrationCode = registrationCode;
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
            this.isSupportPlan = isSupportPlan;
            this.isMaintenancePlan = isMaintenancePlan;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence3Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence3Response", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.UpdateDemoLicence3ResponseBody Body;
        
        public UpdateDemoLicence3Response() {
        }
        
        public UpdateDemoLicence3Response(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence3ResponseBody Body) {
            this.Body = Body;
        }
    }

}

#pragma warning restore 1591
