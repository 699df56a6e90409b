namespace Mellelix.BRGeneral.LicenceService
{
    using System.Runtime.Serialization;



    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence4RequestBody
    {
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public int jobManUsers;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string moduleCSV;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public bool isSupportPlan;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public bool isMaintenancePlan;
        
        public UpdateDemoLicence4RequestBody() {
        }
        
        public UpdateDemoLicence4RequestBody(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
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
            this.jobManUsers = jobManUsers;
            this.moduleCSV = moduleCSV;
            this.isSupportPlan = isSupportPlan;
            this.isMaintenancePlan = isMaintenancePlan;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence5RequestBody
    {
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public int jobManUsers;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string moduleCSV;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public bool isSupportPlan;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public bool isMaintenancePlan;
        
        public UpdateDemoLicence5RequestBody() {
        }
        
        public UpdateDemoLicence5RequestBody(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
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
            this.jobManUsers = jobManUsers;
            this.moduleCSV = moduleCSV;
            this.isSupportPlan = isSupportPlan;
            this.isMaintenancePlan = isMaintenancePlan;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence5Response
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence5Response", Namespace="http://tempuri.org/", Order=0)]
        public UpdateDemoLicence5ResponseBody Body;

        public UpdateDemoLicence5Response()
        {
        }

        public UpdateDemoLicence5Response(UpdateDemoLicence5ResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence6RequestBody
    {
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public int jobManUsers;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string moduleCSV;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public bool isSupportPlan;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public bool isMaintenancePlan;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string infInvoiceNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string infSoftAccountNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public bool isCharity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string charityRegNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string partnerCompanyName;
        
        public UpdateDemoLicence6RequestBody() {
        }
        
        public UpdateDemoLicence6RequestBody(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan, string infInvoiceNo, string infSoftAccountNo, bool isCharity, string charityRegNo, string partnerCompanyName) {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDemoLicence6Response
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence6Response", Namespace="http://tempuri.org/", Order=0)]
        public UpdateDemoLicence6ResponseBody Body;

        public UpdateDemoLicence6Response()
        {
        }

        public UpdateDemoLicence6Response(UpdateDemoLicence6ResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence6ResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UpdateDemoLicence6Result;
        
        public UpdateDemoLicence6ResponseBody() {
        }
        
        public UpdateDemoLicence6ResponseBody(string UpdateDemoLicence6Result) {
            this.UpdateDemoLicence6Result = UpdateDemoLicence6Result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDemoLicence7RequestBody
    {
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public int jobManUsers;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string moduleCSV;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public bool isSupportPlan;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public bool isMaintenancePlan;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string infInvoiceNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string infSoftAccountNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public bool isCharity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string charityRegNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string partnerCompanyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string lastKnownSoftwareVersion;
        
        public UpdateDemoLicence7RequestBody() {
        }
        
        public UpdateDemoLicence7RequestBody(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan, string infInvoiceNo, string infSoftAccountNo, bool isCharity, string charityRegNo, string partnerCompanyName, string lastKnownSoftwareVersion) {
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
    public class UpdateDemoLicence7Response
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDemoLicence7Response", Namespace="http://tempuri.org/", Order=0)]
        public UpdateDemoLicence7ResponseBody Body;

        public UpdateDemoLicence7Response()
        {
        }

        public UpdateDemoLicence7Response(UpdateDemoLicence7ResponseBody Body)
        {
            this.Body = Body;
        }
    }
}
