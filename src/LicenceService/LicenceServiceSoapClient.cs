namespace Mellelix.BRGeneral.LicenceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LicenceServiceSoapClient : System.ServiceModel.ClientBase<Mellelix.BRGeneral.LicenceService.LicenceServiceSoap>, Mellelix.BRGeneral.LicenceService.LicenceServiceSoap {
        public LicenceServiceSoapClient() {
        }

        public LicenceServiceSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public LicenceServiceSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public LicenceServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public LicenceServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.HelloWorldResponse Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.HelloWorld(Mellelix.BRGeneral.LicenceService.HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public string HelloWorld() {
            Mellelix.BRGeneral.LicenceService.HelloWorldRequest inValue = new Mellelix.BRGeneral.LicenceService.HelloWorldRequest();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.HelloWorldRequestBody();
            Mellelix.BRGeneral.LicenceService.HelloWorldResponse retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.GetAllCountriesResponse Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.GetAllCountries(Mellelix.BRGeneral.LicenceService.GetAllCountriesRequest request) {
            return base.Channel.GetAllCountries(request);
        }
        
        public Mellelix.BRGeneral.LicenceService.ArrayOfString GetAllCountries() {
            Mellelix.BRGeneral.LicenceService.GetAllCountriesRequest inValue = new Mellelix.BRGeneral.LicenceService.GetAllCountriesRequest();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.GetAllCountriesRequestBody();
            Mellelix.BRGeneral.LicenceService.GetAllCountriesResponse retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).GetAllCountries(inValue);
            return retVal.Body.GetAllCountriesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.GetLicenceResponse Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.GetLicence(Mellelix.BRGeneral.LicenceService.GetLicenceRequest request) {
            return base.Channel.GetLicence(request);
        }
        
        public string GetLicence(string registrationCode) {
            Mellelix.BRGeneral.LicenceService.GetLicenceRequest inValue = new Mellelix.BRGeneral.LicenceService.GetLicenceRequest();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.GetLicenceRequestBody();
            inValue.Body.registrationCode = registrationCode;
            Mellelix.BRGeneral.LicenceService.GetLicenceResponse retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).GetLicence(inValue);
            return retVal.Body.GetLicenceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.GetAllPartnersResponse Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.GetAllPartners(Mellelix.BRGeneral.LicenceService.GetAllPartnersRequest request) {
            return base.Channel.GetAllPartners(request);
        }
        
        public Mellelix.BRGeneral.LicenceService.ArrayOfString GetAllPartners(string password) {
            Mellelix.BRGeneral.LicenceService.GetAllPartnersRequest inValue = new Mellelix.BRGeneral.LicenceService.GetAllPartnersRequest();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.GetAllPartnersRequestBody();
            inValue.Body.password = password;
            Mellelix.BRGeneral.LicenceService.GetAllPartnersResponse retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).GetAllPartners(inValue);
            return retVal.Body.GetAllPartnersResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.GetPartnerUserXmlResponse Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.GetPartnerUserXml(Mellelix.BRGeneral.LicenceService.GetPartnerUserXmlRequest request) {
            return base.Channel.GetPartnerUserXml(request);
        }
        
        public string GetPartnerUserXml(string registrationCode, string password, System.Guid random) {
            Mellelix.BRGeneral.LicenceService.GetPartnerUserXmlRequest inValue = new Mellelix.BRGeneral.LicenceService.GetPartnerUserXmlRequest();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.GetPartnerUserXmlRequestBody();
            inValue.Body.registrationCode = registrationCode;
            inValue.Body.password = password;
            inValue.Body.random = random;
            Mellelix.BRGeneral.LicenceService.GetPartnerUserXmlResponse retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).GetPartnerUserXml(inValue);
            return retVal.Body.GetPartnerUserXmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.GetStaffUserXmlResponse Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.GetStaffUserXml(Mellelix.BRGeneral.LicenceService.GetStaffUserXmlRequest request) {
            return base.Channel.GetStaffUserXml(request);
        }
        
        public string GetStaffUserXml(string username, string password, System.Guid random) {
            Mellelix.BRGeneral.LicenceService.GetStaffUserXmlRequest inValue = new Mellelix.BRGeneral.LicenceService.GetStaffUserXmlRequest();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.GetStaffUserXmlRequestBody();
            inValue.Body.username = username;
            inValue.Body.password = password;
            inValue.Body.random = random;
            Mellelix.BRGeneral.LicenceService.GetStaffUserXmlResponse retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).GetStaffUserXml(inValue);
            return retVal.Body.GetStaffUserXmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.CreateDemoLicenceResponse Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.CreateDemoLicence(Mellelix.BRGeneral.LicenceService.CreateDemoLicenceRequest request) {
            return base.Channel.CreateDemoLicence(request);
        }
        
        public bool CreateDemoLicence(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment) {
            Mellelix.BRGeneral.LicenceService.CreateDemoLicenceRequest inValue = new Mellelix.BRGeneral.LicenceService.CreateDemoLicenceRequest();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.CreateDemoLicenceRequestBody();
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            Mellelix.BRGeneral.LicenceService.CreateDemoLicenceResponse retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).CreateDemoLicence(inValue);
            return retVal.Body.CreateDemoLicenceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.CreateDemoLicence2Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.CreateDemoLicence2(Mellelix.BRGeneral.LicenceService.CreateDemoLicence2Request request) {
            return base.Channel.CreateDemoLicence2(request);
        }
        
        public bool CreateDemoLicence2(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, string moduleCSV) {
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence2Request inValue = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence2Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence2RequestBody();
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.moduleCSV = moduleCSV;
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence2Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).CreateDemoLicence2(inValue);
            return retVal.Body.CreateDemoLicence2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.CreateDemoLicence3Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.CreateDemoLicence3(Mellelix.BRGeneral.LicenceService.CreateDemoLicence3Request request) {
            return base.Channel.CreateDemoLicence3(request);
        }
        
        public bool CreateDemoLicence3(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence3Request inValue = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence3Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence3RequestBody();
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.moduleCSV = moduleCSV;
            inValue.Body.isSupportPlan = isSupportPlan;
            inValue.Body.isMaintenancePlan = isMaintenancePlan;
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence3Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).CreateDemoLicence3(inValue);
            return retVal.Body.CreateDemoLicence3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.CreateDemoLicence4Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.CreateDemoLicence4(Mellelix.BRGeneral.LicenceService.CreateDemoLicence4Request request) {
            return base.Channel.CreateDemoLicence4(request);
        }
        
        public bool CreateDemoLicence4(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence4Request inValue = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence4Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence4RequestBody();
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.jobManUsers = jobManUsers;
            inValue.Body.moduleCSV = moduleCSV;
            inValue.Body.isSupportPlan = isSupportPlan;
            inValue.Body.isMaintenancePlan = isMaintenancePlan;
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence4Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).CreateDemoLicence4(inValue);
            return retVal.Body.CreateDemoLicence4Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.CreateDemoLicence5Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.CreateDemoLicence5(Mellelix.BRGeneral.LicenceService.CreateDemoLicence5Request request) {
            return base.Channel.CreateDemoLicence5(request);
        }
        
        public string CreateDemoLicence5(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence5Request inValue = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence5Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence5RequestBody();
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.jobManUsers = jobManUsers;
            inValue.Body.moduleCSV = moduleCSV;
            inValue.Body.isSupportPlan = isSupportPlan;
            inValue.Body.isMaintenancePlan = isMaintenancePlan;
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence5Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).CreateDemoLicence5(inValue);
            return retVal.Body.CreateDemoLicence5Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.CreateDemoLicence6Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.CreateDemoLicence6(Mellelix.BRGeneral.LicenceService.CreateDemoLicence6Request request) {
            return base.Channel.CreateDemoLicence6(request);
        }
        
        public string CreateDemoLicence6(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan, string infInvoiceNo, string infSoftAccountNo, bool isCharity, string charityRegNo, string partnerCompanyName) {
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence6Request inValue = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence6Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence6RequestBody();
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.jobManUsers = jobManUsers;
            inValue.Body.moduleCSV = moduleCSV;
            inValue.Body.isSupportPlan = isSupportPlan;
            inValue.Body.isMaintenancePlan = isMaintenancePlan;
            inValue.Body.infInvoiceNo = infInvoiceNo;
            inValue.Body.infSoftAccountNo = infSoftAccountNo;
            inValue.Body.isCharity = isCharity;
            inValue.Body.charityRegNo = charityRegNo;
            inValue.Body.partnerCompanyName = partnerCompanyName;
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence6Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).CreateDemoLicence6(inValue);
            return retVal.Body.CreateDemoLicence6Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.CreateDemoLicence7Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.CreateDemoLicence7(Mellelix.BRGeneral.LicenceService.CreateDemoLicence7Request request) {
            return base.Channel.CreateDemoLicence7(request);
        }
        
        public string CreateDemoLicence7(string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan, string infInvoiceNo, string infSoftAccountNo, bool isCharity, string charityRegNo, string partnerCompanyName, string lastKnownSoftwareVersion) {
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence7Request inValue = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence7Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.CreateDemoLicence7RequestBody();
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.jobManUsers = jobManUsers;
            inValue.Body.moduleCSV = moduleCSV;
            inValue.Body.isSupportPlan = isSupportPlan;
            inValue.Body.isMaintenancePlan = isMaintenancePlan;
            inValue.Body.infInvoiceNo = infInvoiceNo;
            inValue.Body.infSoftAccountNo = infSoftAccountNo;
            inValue.Body.isCharity = isCharity;
            inValue.Body.charityRegNo = charityRegNo;
            inValue.Body.partnerCompanyName = partnerCompanyName;
            inValue.Body.lastKnownSoftwareVersion = lastKnownSoftwareVersion;
            Mellelix.BRGeneral.LicenceService.CreateDemoLicence7Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).CreateDemoLicence7(inValue);
            return retVal.Body.CreateDemoLicence7Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.UpdateDemoLicenceResponse Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.UpdateDemoLicence(Mellelix.BRGeneral.LicenceService.UpdateDemoLicenceRequest request) {
            return base.Channel.UpdateDemoLicence(request);
        }
        
        public bool UpdateDemoLicence(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment) {
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicenceRequest inValue = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicenceRequest();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicenceRequestBody();
            inValue.Body.registrationCode = registrationCode;
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicenceResponse retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).UpdateDemoLicence(inValue);
            return retVal.Body.UpdateDemoLicenceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.UpdateDemoLicence2Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.UpdateDemoLicence2(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence2Request request) {
            return base.Channel.UpdateDemoLicence2(request);
        }
        
        public bool UpdateDemoLicence2(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, string moduleCSV) {
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence2Request inValue = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence2Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence2RequestBody();
            inValue.Body.registrationCode = registrationCode;
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.moduleCSV = moduleCSV;
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence2Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).UpdateDemoLicence2(inValue);
            return retVal.Body.UpdateDemoLicence2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.UpdateDemoLicence3Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.UpdateDemoLicence3(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence3Request request) {
            return base.Channel.UpdateDemoLicence3(request);
        }
        
        public bool UpdateDemoLicence3(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence3Request inValue = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence3Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence3RequestBody();
            inValue.Body.registrationCode = registrationCode;
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.moduleCSV = moduleCSV;
            inValue.Body.isSupportPlan = isSupportPlan;
            inValue.Body.isMaintenancePlan = isMaintenancePlan;
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence3Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).UpdateDemoLicence3(inValue);
            return retVal.Body.UpdateDemoLicence3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.UpdateDemoLicence4Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.UpdateDemoLicence4(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence4Request request) {
            return base.Channel.UpdateDemoLicence4(request);
        }
        
        public bool UpdateDemoLicence4(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence4Request inValue = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence4Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence4RequestBody();
            inValue.Body.registrationCode = registrationCode;
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.jobManUsers = jobManUsers;
            inValue.Body.moduleCSV = moduleCSV;
            inValue.Body.isSupportPlan = isSupportPlan;
            inValue.Body.isMaintenancePlan = isMaintenancePlan;
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence4Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).UpdateDemoLicence4(inValue);
            return retVal.Body.UpdateDemoLicence4Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.UpdateDemoLicence5Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.UpdateDemoLicence5(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence5Request request) {
            return base.Channel.UpdateDemoLicence5(request);
        }
        
        public string UpdateDemoLicence5(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan) {
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence5Request inValue = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence5Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence5RequestBody();
            inValue.Body.registrationCode = registrationCode;
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.jobManUsers = jobManUsers;
            inValue.Body.moduleCSV = moduleCSV;
            inValue.Body.isSupportPlan = isSupportPlan;
            inValue.Body.isMaintenancePlan = isMaintenancePlan;
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence5Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).UpdateDemoLicence5(inValue);
            return retVal.Body.UpdateDemoLicence5Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.UpdateDemoLicence6Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.UpdateDemoLicence6(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence6Request request) {
            return base.Channel.UpdateDemoLicence6(request);
        }
        
        public string UpdateDemoLicence6(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan, string infInvoiceNo, string infSoftAccountNo, bool isCharity, string charityRegNo, string partnerCompanyName) {
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence6Request inValue = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence6Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence6RequestBody();
            inValue.Body.registrationCode = registrationCode;
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.jobManUsers = jobManUsers;
            inValue.Body.moduleCSV = moduleCSV;
            inValue.Body.isSupportPlan = isSupportPlan;
            inValue.Body.isMaintenancePlan = isMaintenancePlan;
            inValue.Body.infInvoiceNo = infInvoiceNo;
            inValue.Body.infSoftAccountNo = infSoftAccountNo;
            inValue.Body.isCharity = isCharity;
            inValue.Body.charityRegNo = charityRegNo;
            inValue.Body.partnerCompanyName = partnerCompanyName;
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence6Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).UpdateDemoLicence6(inValue);
            return retVal.Body.UpdateDemoLicence6Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mellelix.BRGeneral.LicenceService.UpdateDemoLicence7Response Mellelix.BRGeneral.LicenceService.LicenceServiceSoap.UpdateDemoLicence7(Mellelix.BRGeneral.LicenceService.UpdateDemoLicence7Request request) {
            return base.Channel.UpdateDemoLicence7(request);
        }
        
        public string UpdateDemoLicence7(string registrationCode, string companyName, string addressLine1, string addressLine2, string addressSuburb, string addressCity, string addressCountry, string companyPhone, string companyMobile, string companyFax, string companyEmail, string companyWebsite, string contactName, string contactPosition, string contactEmail, string companyGSTNo, int softwareVersion, string referenceCode, string comment, int concurrentUsers, int posTerminals, int jobManUsers, string moduleCSV, bool isSupportPlan, bool isMaintenancePlan, string infInvoiceNo, string infSoftAccountNo, bool isCharity, string charityRegNo, string partnerCompanyName, string lastKnownSoftwareVersion) {
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence7Request inValue = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence7Request();
            inValue.Body = new Mellelix.BRGeneral.LicenceService.UpdateDemoLicence7RequestBody();
            inValue.Body.registrationCode = registrationCode;
            inValue.Body.companyName = companyName;
            inValue.Body.addressLine1 = addressLine1;
            inValue.Body.addressLine2 = addressLine2;
            inValue.Body.addressSuburb = addressSuburb;
            inValue.Body.addressCity = addressCity;
            inValue.Body.addressCountry = addressCountry;
            inValue.Body.companyPhone = companyPhone;
            inValue.Body.companyMobile = companyMobile;
            inValue.Body.companyFax = companyFax;
            inValue.Body.companyEmail = companyEmail;
            inValue.Body.companyWebsite = companyWebsite;
            inValue.Body.contactName = contactName;
            inValue.Body.contactPosition = contactPosition;
            inValue.Body.contactEmail = contactEmail;
            inValue.Body.companyGSTNo = companyGSTNo;
            inValue.Body.softwareVersion = softwareVersion;
            inValue.Body.referenceCode = referenceCode;
            inValue.Body.comment = comment;
            inValue.Body.concurrentUsers = concurrentUsers;
            inValue.Body.posTerminals = posTerminals;
            inValue.Body.jobManUsers = jobManUsers;
            inValue.Body.moduleCSV = moduleCSV;
            inValue.Body.isSupportPlan = isSupportPlan;
            inValue.Body.isMaintenancePlan = isMaintenancePlan;
            inValue.Body.infInvoiceNo = infInvoiceNo;
            inValue.Body.infSoftAccountNo = infSoftAccountNo;
            inValue.Body.isCharity = isCharity;
            inValue.Body.charityRegNo = charityRegNo;
            inValue.Body.partnerCompanyName = partnerCompanyName;
            inValue.Body.lastKnownSoftwareVersion = lastKnownSoftwareVersion;
            Mellelix.BRGeneral.LicenceService.UpdateDemoLicence7Response retVal = ((Mellelix.BRGeneral.LicenceService.LicenceServiceSoap)(this)).UpdateDemoLicence7(inValue);
            return retVal.Body.UpdateDemoLicence7Result;
        }
    }
}
