namespace Mellelix.BRGeneral.LicenceService {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicence7Request {
        
        [MessageBodyMemberAttribute(Name="CreateDemoLicence7", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence7RequestBody Body;
        
        public CreateDemoLicence7Request() {
        }
        
        public CreateDemoLicence7Request(Mellelix.BRGeneral.LicenceService.CreateDemoLicence7RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicence6Request {
        
        [MessageBodyMemberAttribute(Name="CreateDemoLicence6", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence6RequestBody Body;
        
        public CreateDemoLicence6Request() {
        }
        
        public CreateDemoLicence6Request(Mellelix.BRGeneral.LicenceService.CreateDemoLicence6RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence6RequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string companyName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string addressLine1;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string addressLine2;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string addressSuburb;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string addressCity;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string addressCountry;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string companyPhone;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string companyMobile;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyFax;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string companyEmail;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string companyWebsite;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string contactName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string contactPosition;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string contactEmail;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string companyGSTNo;
        
        [DataMemberAttribute(Order=15)]
        public int softwareVersion;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string referenceCode;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string comment;
        
        [DataMemberAttribute(Order=18)]
        public int concurrentUsers;
        
        [DataMemberAttribute(Order=19)]
        public int posTerminals;
        
        [DataMemberAttribute(Order=20)]
        public int jobManUsers;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string moduleCSV;
        
        [DataMemberAttribute(Order=22)]
        public bool isSupportPlan;
        
        [DataMemberAttribute(Order=23)]
        public bool isMaintenancePlan;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string infInvoiceNo;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string infSoftAccountNo;
        
        [DataMemberAttribute(Order=26)]
        public bool isCharity;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string charityRegNo;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string partnerCompanyName;
        
        public CreateDemoLicence6RequestBody() {
        }
        
        public CreateDemoLicence6RequestBody(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan, string infInvoiceNo, string infSoftAccountNo, bool isCharity, string charityRegNo, string partnerCompanyName) {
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
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicence6Response {
        
        [MessageBodyMemberAttribute(Name="CreateDemoLicence6Response", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence6ResponseBody Body;
        
        public CreateDemoLicence6Response() {
        }
        
        public CreateDemoLicence6Response(Mellelix.BRGeneral.LicenceService.CreateDemoLicence6ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence6ResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CreateDemoLicence6Result;
        
        public CreateDemoLicence6ResponseBody() {
        }
        
        public CreateDemoLicence6ResponseBody(string CreateDemoLicence6Result) {
            this.CreateDemoLicence6Result = CreateDemoLicence6Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicence5Request {
        
        [MessageBodyMemberAttribute(Name="CreateDemoLicence5", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence5RequestBody Body;
        
        public CreateDemoLicence5Request() {
        }
        
        public CreateDemoLicence5Request(Mellelix.BRGeneral.LicenceService.CreateDemoLicence5RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence5RequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string companyName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string addressLine1;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string addressLine2;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string addressSuburb;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string addressCity;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string addressCountry;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string companyPhone;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string companyMobile;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyFax;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string companyEmail;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string companyWebsite;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string contactName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string contactPosition;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string contactEmail;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string companyGSTNo;
        
        [DataMemberAttribute(Order=15)]
        public int softwareVersion;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string referenceCode;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string comment;
        
        [DataMemberAttribute(Order=18)]
        public int concurrentUsers;
        
        [DataMemberAttribute(Order=19)]
        public int posTerminals;
        
        [DataMemberAttribute(Order=20)]
        public int jobManUsers;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string moduleCSV;
        
        [DataMemberAttribute(Order=22)]
        public bool isSupportPlan;
        
        [DataMemberAttribute(Order=23)]
        public bool isMaintenancePlan;
        
        public CreateDemoLicence5RequestBody() {
        }
        
        public CreateDemoLicence5RequestBody(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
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
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicence5Response {
        
        [MessageBodyMemberAttribute(Name="CreateDemoLicence5Response", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence5ResponseBody Body;
        
        public CreateDemoLicence5Response() {
        }
        
        public CreateDemoLicence5Response(Mellelix.BRGeneral.LicenceService.CreateDemoLicence5ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence5ResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CreateDemoLicence5Result;
        
        public CreateDemoLicence5ResponseBody() {
        }
        
        public CreateDemoLicence5ResponseBody(string CreateDemoLicence5Result) {
            this.CreateDemoLicence5Result = CreateDemoLicence5Result;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicence4Request {
        
        [MessageBodyMemberAttribute(Name="CreateDemoLicence4", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence4RequestBody Body;
        
        public CreateDemoLicence4Request() {
        }
        
        public CreateDemoLicence4Request(Mellelix.BRGeneral.LicenceService.CreateDemoLicence4RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence4RequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string companyName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string addressLine1;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string addressLine2;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string addressSuburb;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string addressCity;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string addressCountry;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string companyPhone;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string companyMobile;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyFax;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string companyEmail;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string companyWebsite;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string contactName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string contactPosition;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string contactEmail;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string companyGSTNo;
        
        [DataMemberAttribute(Order=15)]
        public int softwareVersion;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string referenceCode;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string comment;
        
        [DataMemberAttribute(Order=18)]
        public int concurrentUsers;
        
        [DataMemberAttribute(Order=19)]
        public int posTerminals;
        
        [DataMemberAttribute(Order=20)]
        public int jobManUsers;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string moduleCSV;
        
        [DataMemberAttribute(Order=22)]
        public bool isSupportPlan;
        
        [DataMemberAttribute(Order=23)]
        public bool isMaintenancePlan;
        
        public CreateDemoLicence4RequestBody() {
        }
        
        public CreateDemoLicence4RequestBody(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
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
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicence4Response {
        
        [MessageBodyMemberAttribute(Name="CreateDemoLicence4Response", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence4ResponseBody Body;
        
        public CreateDemoLicence4Response() {
        }
        
        public CreateDemoLicence4Response(Mellelix.BRGeneral.LicenceService.CreateDemoLicence4ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence4ResponseBody {
        
        [DataMemberAttribute(Order=0)]
        public bool CreateDemoLicence4Result;
        
        public CreateDemoLicence4ResponseBody() {
        }
        
        public CreateDemoLicence4ResponseBody(bool CreateDemoLicence4Result) {
            this.CreateDemoLicence4Result = CreateDemoLicence4Result;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence3RequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string companyName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string addressLine1;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string addressLine2;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string addressSuburb;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string addressCity;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string addressCountry;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string companyPhone;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string companyMobile;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyFax;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string companyEmail;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string companyWebsite;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string contactName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string contactPosition;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string contactEmail;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string companyGSTNo;
        
        [DataMemberAttribute(Order=15)]
        public int softwareVersion;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string referenceCode;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string comment;
        
        [DataMemberAttribute(Order=18)]
        public int concurrentUsers;
        
        [DataMemberAttribute(Order=19)]
        public int posTerminals;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string moduleCSV;
        
        [DataMemberAttribute(Order=21)]
        public bool isSupportPlan;
        
        [DataMemberAttribute(Order=22)]
        public bool isMaintenancePlan;
        
        public CreateDemoLicence3RequestBody() {
        }
        
        public CreateDemoLicence3RequestBody(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CreateDemoLicence3Response {
        
        [MessageBodyMemberAttribute(Name="CreateDemoLicence3Response", Namespace="http://tempuri.org/", Order=0)]
        public Mellelix.BRGeneral.LicenceService.CreateDemoLicence3ResponseBody Body;
        
        public CreateDemoLicence3Response() {
        }
        
        public CreateDemoLicence3Response(Mellelix.BRGeneral.LicenceService.CreateDemoLicence3ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CreateDemoLicence3ResponseBody {
        
        [DataMemberAttribute(Order=0)]
        public bool CreateDemoLicence3Result;
        
        public CreateDemoLicence3ResponseBody() {
        }
        
        public CreateDemoLicence3ResponseBody(bool CreateDemoLicence3Result) {
            this.CreateDemoLicence3Result = CreateDemoLicence3Result;
        }
    }
}
