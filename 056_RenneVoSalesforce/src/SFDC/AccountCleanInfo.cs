#pragma warning disable 1591

namespace RenneVo.Salesforce.SFDC {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sobject.enterprise.soap.sforce.com")]
    public partial class AccountCleanInfo : sObject {
        
        private Account accountField;
        
        private string accountIdField;
        
        private string accountSiteField;
        
        private address addressField;
        
        private System.Nullable<double> annualRevenueField;
        
        private bool annualRevenueFieldSpecified;
        
        private string cityField;
        
        private System.Nullable<bool> cleanedByJobField;
        
        private bool cleanedByJobFieldSpecified;
        
        private System.Nullable<bool> cleanedByUserField;
        
        private bool cleanedByUserFieldSpecified;
        
        private string companyNameField;
        
        private string companyStatusDataDotComField;
        
        private string countryField;
        
        private User createdByField;
        
        private string createdByIdField;
        
        private System.Nullable<System.DateTime> createdDateField;
        
        private bool createdDateFieldSpecified;
        
        private string dandBCompanyDunsNumberField;
        
        private string dataDotComIdField;
        
        private string descriptionField;
        
        private string dunsNumberField;
        
        private System.Nullable<int> dunsRightMatchConfidenceField;
        
        private bool dunsRightMatchConfidenceFieldSpecified;
        
        private string dunsRightMatchGradeField;
        
        private string faxField;
        
        private string industryField;
        
        private System.Nullable<bool> isDeletedField;
        
        private bool isDeletedFieldSpecified;
        
        private System.Nullable<bool> isDifferentAccountSiteField;
        
        private bool isDifferentAccountSiteFieldSpecified;
        
        private System.Nullable<bool> isDifferentAnnualRevenueField;
        
        private bool isDifferentAnnualRevenueFieldSpecified;
        
        private System.Nullable<bool> isDifferentCityField;
        
        private bool isDifferentCityFieldSpecified;
        
        private System.Nullable<bool> isDifferentCompanyNameField;
        
        private bool isDifferentCompanyNameFieldSpecified;
        
        private System.Nullable<bool> isDifferentCountryField;
        
        private bool isDifferentCountryFieldSpecified;
        
        private System.Nullable<bool> isDifferentCountryCodeField;
        
        private bool isDifferentCountryCodeFieldSpecified;
        
        private System.Nullable<bool> isDifferentDandBCompanyDunsNumberField;
        
        private bool isDifferentDandBCompanyDunsNumberFieldSpecified;
        
        private System.Nullable<bool> isDifferentDescriptionField;
        
        private bool isDifferentDescriptionFieldSpecified;
        
        private System.Nullable<bool> isDifferentDunsNumberField;
        
        private bool isDifferentDunsNumberFieldSpecified;
        
        private System.Nullable<bool> isDifferentFaxField;
        
        private bool isDifferentFaxFieldSpecified;
        
        private System.Nullable<bool> isDifferentIndustryField;
        
        private bool isDifferentIndustryFieldSpecified;
        
        private System.Nullable<bool> isDifferentNaicsCodeField;
        
        private bool isDifferentNaicsCodeFieldSpecified;
        
        private System.Nullable<bool> isDifferentNaicsDescriptionField;
        
        private bool isDifferentNaicsDescriptionFieldSpecified;
        
        private System.Nullable<bool> isDifferentNumberOfEmployeesField;
        
        private bool isDifferentNumberOfEmployeesFieldSpecified;
        
        private System.Nullable<bool> isDifferentOwnershipField;
        
        private bool isDifferentOwnershipFieldSpecified;
        
        private System.Nullable<bool> isDifferentPhoneField;
        
        private bool isDifferentPhoneFieldSpecified;
        
        private System.Nullable<bool> isDifferentPostalCodeField;
        
        private bool isDifferentPostalCodeFieldSpecified;
        
        private System.Nullable<bool> isDifferentSicField;
        
        private bool isDifferentSicFieldSpecified;
        
        private System.Nullable<bool> isDifferentSicDescriptionField;
        
        private bool isDifferentSicDescriptionFieldSpecified;
        
        private System.Nullable<bool> isDifferentStateField;
        
        private bool isDifferentStateFieldSpecified;
        
        private System.Nullable<bool> isDifferentStateCodeField;
        
        private bool isDifferentStateCodeFieldSpecified;
        
        private System.Nullable<bool> isDifferentStreetField;
        
        private bool isDifferentStreetFieldSpecified;
        
        private System.Nullable<bool> isDifferentTickerSymbolField;
        
        private bool isDifferentTickerSymbolFieldSpecified;
        
        private System.Nullable<bool> isDifferentTradestyleField;
        
        private bool isDifferentTradestyleFieldSpecified;
        
        private System.Nullable<bool> isDifferentWebsiteField;
        
        private bool isDifferentWebsiteFieldSpecified;
        
        private System.Nullable<bool> isDifferentYearStartedField;
        
        private bool isDifferentYearStartedFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongAccountSiteField;
        
        private bool isFlaggedWrongAccountSiteFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongAddressField;
        
        private bool isFlaggedWrongAddressFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongAnnualRevenueField;
        
        private bool isFlaggedWrongAnnualRevenueFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongCompanyNameField;
        
        private bool isFlaggedWrongCompanyNameFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongDescriptionField;
        
        private bool isFlaggedWrongDescriptionFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongDunsNumberField;
        
        private bool isFlaggedWrongDunsNumberFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongFaxField;
        
        private bool isFlaggedWrongFaxFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongIndustryField;
        
        private bool isFlaggedWrongIndustryFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongNaicsCodeField;
        
        private bool isFlaggedWrongNaicsCodeFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongNaicsDescriptionField;
        
        private bool isFlaggedWrongNaicsDescriptionFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongNumberOfEmployeesField;
        
        private bool isFlaggedWrongNumberOfEmployeesFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongOwnershipField;
        
        private bool isFlaggedWrongOwnershipFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongPhoneField;
        
        private bool isFlaggedWrongPhoneFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongSicField;
        
        private bool isFlaggedWrongSicFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongSicDescriptionField;
        
        private bool isFlaggedWrongSicDescriptionFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongTickerSymbolField;
        
        private bool isFlaggedWrongTickerSymbolFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongTradestyleField;
        
        private bool isFlaggedWrongTradestyleFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongWebsiteField;
        
        private bool isFlaggedWrongWebsiteFieldSpecified;
        
        private System.Nullable<bool> isFlaggedWrongYearStartedField;
        
        private bool isFlaggedWrongYearStartedFieldSpecified;
        
        private System.Nullable<bool> isInactiveField;
        
        private bool isInactiveFieldSpecified;
        
        private System.Nullable<bool> isReviewedAccountSiteField;
        
        private bool isReviewedAccountSiteFieldSpecified;
        
        private System.Nullable<bool> isReviewedAddressField;
        
        private bool isReviewedAddressFieldSpecified;
        
        private System.Nullable<bool> isReviewedAnnualRevenueField;
        
        private bool isReviewedAnnualRevenueFieldSpecified;
        
        private System.Nullable<bool> isReviewedCompanyNameField;
        
        private bool isReviewedCompanyNameFieldSpecified;
        
        private System.Nullable<bool> isReviewedDandBCompanyDunsNumberField;
        
        private bool isReviewedDandBCompanyDunsNumberFieldSpecified;
        
        private System.Nullable<bool> isReviewedDescriptionField;
        
        private bool isReviewedDescriptionFieldSpecified;
        
        private System.Nullable<bool> isReviewedDunsNumberField;
        
        private bool isReviewedDunsNumberFieldSpecified;
        
        private System.Nullable<bool> isReviewedFaxField;
        
        private bool isReviewedFaxFieldSpecified;
        
        private System.Nullable<bool> isReviewedIndustryField;
        
        private bool isReviewedIndustryFieldSpecified;
        
        private System.Nullable<bool> isReviewedNaicsCodeField;
        
        private bool isReviewedNaicsCodeFieldSpecified;
        
        private System.Nullable<bool> isReviewedNaicsDescriptionField;
        
        private bool isReviewedNaicsDescriptionFieldSpecified;
        
        private System.Nullable<bool> isReviewedNumberOfEmployeesField;
        
        private bool isReviewedNumberOfEmployeesFieldSpecified;
        
        private System.Nullable<bool> isReviewedOwnershipField;
        
        private bool isReviewedOwnershipFieldSpecified;
        
        private System.Nullable<bool> isReviewedPhoneField;
        
        private bool isReviewedPhoneFieldSpecified;
        
        private System.Nullable<bool> isReviewedSicField;
        
        private bool isReviewedSicFieldSpecified;
        
        private System.Nullable<bool> isReviewedSicDescriptionField;
        
        private bool isReviewedSicDescriptionFieldSpecified;
        
        private System.Nullable<bool> isReviewedTickerSymbolField;
        
        private bool isReviewedTickerSymbolFieldSpecified;
        
        private System.Nullable<bool> isReviewedTradestyleField;
        
        private bool isReviewedTradestyleFieldSpecified;
        
        private System.Nullable<bool> isReviewedWebsiteField;
        
        private bool isReviewedWebsiteFieldSpecified;
        
        private System.Nullable<bool> isReviewedYearStartedField;
        
        private bool isReviewedYearStartedFieldSpecified;
        
        private System.Nullable<System.DateTime> lastMatchedDateField;
        
        private bool lastMatchedDateFieldSpecified;
        
        private User lastModifiedByField;
        
        private string lastModifiedByIdField;
        
        private System.Nullable<System.DateTime> lastModifiedDateField;
        
        private bool lastModifiedDateFieldSpecified;
        
        private User lastStatusChangedByField;
        
        private string lastStatusChangedByIdField;
        
        private System.Nullable<System.DateTime> lastStatusChangedDateField;
        
        private bool lastStatusChangedDateFieldSpecified;
        
        private System.Nullable<double> latitudeField;
        
        private bool latitudeFieldSpecified;
        
        private System.Nullable<double> longitudeField;
        
        private bool longitudeFieldSpecified;
        
        private string naicsCodeField;
        
        private string naicsDescriptionField;
        
        private string nameField;
        
        private System.Nullable<int> numberOfEmployeesField;
        
        private bool numberOfEmployeesFieldSpecified;
        
        private string ownershipField;
        
        private string phoneField;
        
        private string postalCodeField;
        
        private string sicField;
        
        private string sicDescriptionField;
        
        private string stateField;
        
        private string streetField;
        
        private System.Nullable<System.DateTime> systemModstampField;
        
        private bool systemModstampFieldSpecified;
        
        private string tickerSymbolField;
        
        private string tradestyleField;
        
        private UserRecordAccess userRecordAccessField;
        
        private string websiteField;
        
        private string yearStartedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Account Account {
            get {
                return this.accountField;
            }
            set {
                this.accountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccountId {
            get {
                return this.accountIdField;
            }
            set {
                this.accountIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccountSite {
            get {
                return this.accountSiteField;
            }
            set {
                this.accountSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public address Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> AnnualRevenue {
            get {
                return this.annualRevenueField;
            }
            set {
                this.annualRevenueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnnualRevenueSpecified {
            get {
                return this.annualRevenueFieldSpecified;
            }
            set {
                this.annualRevenueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> CleanedByJob {
            get {
                return this.cleanedByJobField;
            }
            set {
                this.cleanedByJobField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CleanedByJobSpecified {
            get {
                return this.cleanedByJobFieldSpecified;
            }
            set {
                this.cleanedByJobFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> CleanedByUser {
            get {
                return this.cleanedByUserField;
            }
            set {
                this.cleanedByUserField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CleanedByUserSpecified {
            get {
                return this.cleanedByUserFieldSpecified;
            }
            set {
                this.cleanedByUserFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CompanyStatusDataDotCom {
            get {
                return this.companyStatusDataDotComField;
            }
            set {
                this.companyStatusDataDotComField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public User CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CreatedById {
            get {
                return this.createdByIdField;
            }
            set {
                this.createdByIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatedDateSpecified {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DandBCompanyDunsNumber {
            get {
                return this.dandBCompanyDunsNumberField;
            }
            set {
                this.dandBCompanyDunsNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DataDotComId {
            get {
                return this.dataDotComIdField;
            }
            set {
                this.dataDotComIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DunsNumber {
            get {
                return this.dunsNumberField;
            }
            set {
                this.dunsNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> DunsRightMatchConfidence {
            get {
                return this.dunsRightMatchConfidenceField;
            }
            set {
                this.dunsRightMatchConfidenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DunsRightMatchConfidenceSpecified {
            get {
                return this.dunsRightMatchConfidenceFieldSpecified;
            }
            set {
                this.dunsRightMatchConfidenceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DunsRightMatchGrade {
            get {
                return this.dunsRightMatchGradeField;
            }
            set {
                this.dunsRightMatchGradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Industry {
            get {
                return this.industryField;
            }
            set {
                this.industryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDeleted {
            get {
                return this.isDeletedField;
            }
            set {
                this.isDeletedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDeletedSpecified {
            get {
                return this.isDeletedFieldSpecified;
            }
            set {
                this.isDeletedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentAccountSite {
            get {
                return this.isDifferentAccountSiteField;
            }
            set {
                this.isDifferentAccountSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentAccountSiteSpecified {
            get {
                return this.isDifferentAccountSiteFieldSpecified;
            }
            set {
                this.isDifferentAccountSiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentAnnualRevenue {
            get {
                return this.isDifferentAnnualRevenueField;
            }
            set {
                this.isDifferentAnnualRevenueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentAnnualRevenueSpecified {
            get {
                return this.isDifferentAnnualRevenueFieldSpecified;
            }
            set {
                this.isDifferentAnnualRevenueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentCity {
            get {
                return this.isDifferentCityField;
            }
            set {
                this.isDifferentCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentCitySpecified {
            get {
                return this.isDifferentCityFieldSpecified;
            }
            set {
                this.isDifferentCityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentCompanyName {
            get {
                return this.isDifferentCompanyNameField;
            }
            set {
                this.isDifferentCompanyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentCompanyNameSpecified {
            get {
                return this.isDifferentCompanyNameFieldSpecified;
            }
            set {
                this.isDifferentCompanyNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentCountry {
            get {
                return this.isDifferentCountryField;
            }
            set {
                this.isDifferentCountryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentCountrySpecified {
            get {
                return this.isDifferentCountryFieldSpecified;
            }
            set {
                this.isDifferentCountryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentCountryCode {
            get {
                return this.isDifferentCountryCodeField;
            }
            set {
                this.isDifferentCountryCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentCountryCodeSpecified {
            get {
                return this.isDifferentCountryCodeFieldSpecified;
            }
            set {
                this.isDifferentCountryCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentDandBCompanyDunsNumber {
            get {
                return this.isDifferentDandBCompanyDunsNumberField;
            }
            set {
                this.isDifferentDandBCompanyDunsNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentDandBCompanyDunsNumberSpecified {
            get {
                return this.isDifferentDandBCompanyDunsNumberFieldSpecified;
            }
            set {
                this.isDifferentDandBCompanyDunsNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentDescription {
            get {
                return this.isDifferentDescriptionField;
            }
            set {
                this.isDifferentDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentDescriptionSpecified {
            get {
                return this.isDifferentDescriptionFieldSpecified;
            }
            set {
                this.isDifferentDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentDunsNumber {
            get {
                return this.isDifferentDunsNumberField;
            }
            set {
                this.isDifferentDunsNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentDunsNumberSpecified {
            get {
                return this.isDifferentDunsNumberFieldSpecified;
            }
            set {
                this.isDifferentDunsNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentFax {
            get {
                return this.isDifferentFaxField;
            }
            set {
                this.isDifferentFaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentFaxSpecified {
            get {
                return this.isDifferentFaxFieldSpecified;
            }
            set {
                this.isDifferentFaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentIndustry {
            get {
                return this.isDifferentIndustryField;
            }
            set {
                this.isDifferentIndustryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentIndustrySpecified {
            get {
                return this.isDifferentIndustryFieldSpecified;
            }
            set {
                this.isDifferentIndustryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentNaicsCode {
            get {
                return this.isDifferentNaicsCodeField;
            }
            set {
                this.isDifferentNaicsCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentNaicsCodeSpecified {
            get {
                return this.isDifferentNaicsCodeFieldSpecified;
            }
            set {
                this.isDifferentNaicsCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentNaicsDescription {
            get {
                return this.isDifferentNaicsDescriptionField;
            }
            set {
                this.isDifferentNaicsDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentNaicsDescriptionSpecified {
            get {
                return this.isDifferentNaicsDescriptionFieldSpecified;
            }
            set {
                this.isDifferentNaicsDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentNumberOfEmployees {
            get {
                return this.isDifferentNumberOfEmployeesField;
            }
            set {
                this.isDifferentNumberOfEmployeesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentNumberOfEmployeesSpecified {
            get {
                return this.isDifferentNumberOfEmployeesFieldSpecified;
            }
            set {
                this.isDifferentNumberOfEmployeesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentOwnership {
            get {
                return this.isDifferentOwnershipField;
            }
            set {
                this.isDifferentOwnershipField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentOwnershipSpecified {
            get {
                return this.isDifferentOwnershipFieldSpecified;
            }
            set {
                this.isDifferentOwnershipFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentPhone {
            get {
                return this.isDifferentPhoneField;
            }
            set {
                this.isDifferentPhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentPhoneSpecified {
            get {
                return this.isDifferentPhoneFieldSpecified;
            }
            set {
                this.isDifferentPhoneFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentPostalCode {
            get {
                return this.isDifferentPostalCodeField;
            }
            set {
                this.isDifferentPostalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentPostalCodeSpecified {
            get {
                return this.isDifferentPostalCodeFieldSpecified;
            }
            set {
                this.isDifferentPostalCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentSic {
            get {
                return this.isDifferentSicField;
            }
            set {
                this.isDifferentSicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentSicSpecified {
            get {
                return this.isDifferentSicFieldSpecified;
            }
            set {
                this.isDifferentSicFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentSicDescription {
            get {
                return this.isDifferentSicDescriptionField;
            }
            set {
                this.isDifferentSicDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentSicDescriptionSpecified {
            get {
                return this.isDifferentSicDescriptionFieldSpecified;
            }
            set {
                this.isDifferentSicDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentState {
            get {
                return this.isDifferentStateField;
            }
            set {
                this.isDifferentStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentStateSpecified {
            get {
                return this.isDifferentStateFieldSpecified;
            }
            set {
                this.isDifferentStateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentStateCode {
            get {
                return this.isDifferentStateCodeField;
            }
            set {
                this.isDifferentStateCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentStateCodeSpecified {
            get {
                return this.isDifferentStateCodeFieldSpecified;
            }
            set {
                this.isDifferentStateCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentStreet {
            get {
                return this.isDifferentStreetField;
            }
            set {
                this.isDifferentStreetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentStreetSpecified {
            get {
                return this.isDifferentStreetFieldSpecified;
            }
            set {
                this.isDifferentStreetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentTickerSymbol {
            get {
                return this.isDifferentTickerSymbolField;
            }
            set {
                this.isDifferentTickerSymbolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentTickerSymbolSpecified {
            get {
                return this.isDifferentTickerSymbolFieldSpecified;
            }
            set {
                this.isDifferentTickerSymbolFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentTradestyle {
            get {
                return this.isDifferentTradestyleField;
            }
            set {
                this.isDifferentTradestyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentTradestyleSpecified {
            get {
                return this.isDifferentTradestyleFieldSpecified;
            }
            set {
                this.isDifferentTradestyleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentWebsite {
            get {
                return this.isDifferentWebsiteField;
            }
            set {
                this.isDifferentWebsiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentWebsiteSpecified {
            get {
                return this.isDifferentWebsiteFieldSpecified;
            }
            set {
                this.isDifferentWebsiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsDifferentYearStarted {
            get {
                return this.isDifferentYearStartedField;
            }
            set {
                this.isDifferentYearStartedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDifferentYearStartedSpecified {
            get {
                return this.isDifferentYearStartedFieldSpecified;
            }
            set {
                this.isDifferentYearStartedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongAccountSite {
            get {
                return this.isFlaggedWrongAccountSiteField;
            }
            set {
                this.isFlaggedWrongAccountSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongAccountSiteSpecified {
            get {
                return this.isFlaggedWrongAccountSiteFieldSpecified;
            }
            set {
                this.isFlaggedWrongAccountSiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongAddress {
            get {
                return this.isFlaggedWrongAddressField;
            }
            set {
                this.isFlaggedWrongAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongAddressSpecified {
            get {
                return this.isFlaggedWrongAddressFieldSpecified;
            }
            set {
                this.isFlaggedWrongAddressFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongAnnualRevenue {
            get {
                return this.isFlaggedWrongAnnualRevenueField;
            }
            set {
                this.isFlaggedWrongAnnualRevenueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongAnnualRevenueSpecified {
            get {
                return this.isFlaggedWrongAnnualRevenueFieldSpecified;
            }
            set {
                this.isFlaggedWrongAnnualRevenueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongCompanyName {
            get {
                return this.isFlaggedWrongCompanyNameField;
            }
            set {
                this.isFlaggedWrongCompanyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongCompanyNameSpecified {
            get {
                return this.isFlaggedWrongCompanyNameFieldSpecified;
            }
            set {
                this.isFlaggedWrongCompanyNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongDescription {
            get {
                return this.isFlaggedWrongDescriptionField;
            }
            set {
                this.isFlaggedWrongDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongDescriptionSpecified {
            get {
                return this.isFlaggedWrongDescriptionFieldSpecified;
            }
            set {
                this.isFlaggedWrongDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongDunsNumber {
            get {
                return this.isFlaggedWrongDunsNumberField;
            }
            set {
                this.isFlaggedWrongDunsNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongDunsNumberSpecified {
            get {
                return this.isFlaggedWrongDunsNumberFieldSpecified;
            }
            set {
                this.isFlaggedWrongDunsNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongFax {
            get {
                return this.isFlaggedWrongFaxField;
            }
            set {
                this.isFlaggedWrongFaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongFaxSpecified {
            get {
                return this.isFlaggedWrongFaxFieldSpecified;
            }
            set {
                this.isFlaggedWrongFaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongIndustry {
            get {
                return this.isFlaggedWrongIndustryField;
            }
            set {
                this.isFlaggedWrongIndustryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongIndustrySpecified {
            get {
                return this.isFlaggedWrongIndustryFieldSpecified;
            }
            set {
                this.isFlaggedWrongIndustryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongNaicsCode {
            get {
                return this.isFlaggedWrongNaicsCodeField;
            }
            set {
                this.isFlaggedWrongNaicsCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongNaicsCodeSpecified {
            get {
                return this.isFlaggedWrongNaicsCodeFieldSpecified;
            }
            set {
                this.isFlaggedWrongNaicsCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongNaicsDescription {
            get {
                return this.isFlaggedWrongNaicsDescriptionField;
            }
            set {
                this.isFlaggedWrongNaicsDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongNaicsDescriptionSpecified {
            get {
                return this.isFlaggedWrongNaicsDescriptionFieldSpecified;
            }
            set {
                this.isFlaggedWrongNaicsDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongNumberOfEmployees {
            get {
                return this.isFlaggedWrongNumberOfEmployeesField;
            }
            set {
                this.isFlaggedWrongNumberOfEmployeesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongNumberOfEmployeesSpecified {
            get {
                return this.isFlaggedWrongNumberOfEmployeesFieldSpecified;
            }
            set {
                this.isFlaggedWrongNumberOfEmployeesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongOwnership {
            get {
                return this.isFlaggedWrongOwnershipField;
            }
            set {
                this.isFlaggedWrongOwnershipField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongOwnershipSpecified {
            get {
                return this.isFlaggedWrongOwnershipFieldSpecified;
            }
            set {
                this.isFlaggedWrongOwnershipFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongPhone {
            get {
                return this.isFlaggedWrongPhoneField;
            }
            set {
                this.isFlaggedWrongPhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongPhoneSpecified {
            get {
                return this.isFlaggedWrongPhoneFieldSpecified;
            }
            set {
                this.isFlaggedWrongPhoneFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongSic {
            get {
                return this.isFlaggedWrongSicField;
            }
            set {
                this.isFlaggedWrongSicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongSicSpecified {
            get {
                return this.isFlaggedWrongSicFieldSpecified;
            }
            set {
                this.isFlaggedWrongSicFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongSicDescription {
            get {
                return this.isFlaggedWrongSicDescriptionField;
            }
            set {
                this.isFlaggedWrongSicDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongSicDescriptionSpecified {
            get {
                return this.isFlaggedWrongSicDescriptionFieldSpecified;
            }
            set {
                this.isFlaggedWrongSicDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongTickerSymbol {
            get {
                return this.isFlaggedWrongTickerSymbolField;
            }
            set {
                this.isFlaggedWrongTickerSymbolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongTickerSymbolSpecified {
            get {
                return this.isFlaggedWrongTickerSymbolFieldSpecified;
            }
            set {
                this.isFlaggedWrongTickerSymbolFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongTradestyle {
            get {
                return this.isFlaggedWrongTradestyleField;
            }
            set {
                this.isFlaggedWrongTradestyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongTradestyleSpecified {
            get {
                return this.isFlaggedWrongTradestyleFieldSpecified;
            }
            set {
                this.isFlaggedWrongTradestyleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongWebsite {
            get {
                return this.isFlaggedWrongWebsiteField;
            }
            set {
                this.isFlaggedWrongWebsiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongWebsiteSpecified {
            get {
                return this.isFlaggedWrongWebsiteFieldSpecified;
            }
            set {
                this.isFlaggedWrongWebsiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsFlaggedWrongYearStarted {
            get {
                return this.isFlaggedWrongYearStartedField;
            }
            set {
                this.isFlaggedWrongYearStartedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFlaggedWrongYearStartedSpecified {
            get {
                return this.isFlaggedWrongYearStartedFieldSpecified;
            }
            set {
                this.isFlaggedWrongYearStartedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsInactive {
            get {
                return this.isInactiveField;
            }
            set {
                this.isInactiveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsInactiveSpecified {
            get {
                return this.isInactiveFieldSpecified;
            }
            set {
                this.isInactiveFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedAccountSite {
            get {
                return this.isReviewedAccountSiteField;
            }
            set {
                this.isReviewedAccountSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedAccountSiteSpecified {
            get {
                return this.isReviewedAccountSiteFieldSpecified;
            }
            set {
                this.isReviewedAccountSiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedAddress {
            get {
                return this.isReviewedAddressField;
            }
            set {
                this.isReviewedAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedAddressSpecified {
            get {
                return this.isReviewedAddressFieldSpecified;
            }
            set {
                this.isReviewedAddressFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedAnnualRevenue {
            get {
                return this.isReviewedAnnualRevenueField;
            }
            set {
                this.isReviewedAnnualRevenueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedAnnualRevenueSpecified {
            get {
                return this.isReviewedAnnualRevenueFieldSpecified;
            }
            set {
                this.isReviewedAnnualRevenueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedCompanyName {
            get {
                return this.isReviewedCompanyNameField;
            }
            set {
                this.isReviewedCompanyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedCompanyNameSpecified {
            get {
                return this.isReviewedCompanyNameFieldSpecified;
            }
            set {
                this.isReviewedCompanyNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedDandBCompanyDunsNumber {
            get {
                return this.isReviewedDandBCompanyDunsNumberField;
            }
            set {
                this.isReviewedDandBCompanyDunsNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedDandBCompanyDunsNumberSpecified {
            get {
                return this.isReviewedDandBCompanyDunsNumberFieldSpecified;
            }
            set {
                this.isReviewedDandBCompanyDunsNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedDescription {
            get {
                return this.isReviewedDescriptionField;
            }
            set {
                this.isReviewedDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedDescriptionSpecified {
            get {
                return this.isReviewedDescriptionFieldSpecified;
            }
            set {
                this.isReviewedDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedDunsNumber {
            get {
                return this.isReviewedDunsNumberField;
            }
            set {
                this.isReviewedDunsNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedDunsNumberSpecified {
            get {
                return this.isReviewedDunsNumberFieldSpecified;
            }
            set {
                this.isReviewedDunsNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedFax {
            get {
                return this.isReviewedFaxField;
            }
            set {
                this.isReviewedFaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedFaxSpecified {
            get {
                return this.isReviewedFaxFieldSpecified;
            }
            set {
                this.isReviewedFaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedIndustry {
            get {
                return this.isReviewedIndustryField;
            }
            set {
                this.isReviewedIndustryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedIndustrySpecified {
            get {
                return this.isReviewedIndustryFieldSpecified;
            }
            set {
                this.isReviewedIndustryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedNaicsCode {
            get {
                return this.isReviewedNaicsCodeField;
            }
            set {
                this.isReviewedNaicsCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedNaicsCodeSpecified {
            get {
                return this.isReviewedNaicsCodeFieldSpecified;
            }
            set {
                this.isReviewedNaicsCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedNaicsDescription {
            get {
                return this.isReviewedNaicsDescriptionField;
            }
            set {
                this.isReviewedNaicsDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedNaicsDescriptionSpecified {
            get {
                return this.isReviewedNaicsDescriptionFieldSpecified;
            }
            set {
                this.isReviewedNaicsDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedNumberOfEmployees {
            get {
                return this.isReviewedNumberOfEmployeesField;
            }
            set {
                this.isReviewedNumberOfEmployeesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedNumberOfEmployeesSpecified {
            get {
                return this.isReviewedNumberOfEmployeesFieldSpecified;
            }
            set {
                this.isReviewedNumberOfEmployeesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedOwnership {
            get {
                return this.isReviewedOwnershipField;
            }
            set {
                this.isReviewedOwnershipField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedOwnershipSpecified {
            get {
                return this.isReviewedOwnershipFieldSpecified;
            }
            set {
                this.isReviewedOwnershipFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedPhone {
            get {
                return this.isReviewedPhoneField;
            }
            set {
                this.isReviewedPhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedPhoneSpecified {
            get {
                return this.isReviewedPhoneFieldSpecified;
            }
            set {
                this.isReviewedPhoneFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedSic {
            get {
                return this.isReviewedSicField;
            }
            set {
                this.isReviewedSicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedSicSpecified {
            get {
                return this.isReviewedSicFieldSpecified;
            }
            set {
                this.isReviewedSicFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedSicDescription {
            get {
                return this.isReviewedSicDescriptionField;
            }
            set {
                this.isReviewedSicDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedSicDescriptionSpecified {
            get {
                return this.isReviewedSicDescriptionFieldSpecified;
            }
            set {
                this.isReviewedSicDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedTickerSymbol {
            get {
                return this.isReviewedTickerSymbolField;
            }
            set {
                this.isReviewedTickerSymbolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedTickerSymbolSpecified {
            get {
                return this.isReviewedTickerSymbolFieldSpecified;
            }
            set {
                this.isReviewedTickerSymbolFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedTradestyle {
            get {
                return this.isReviewedTradestyleField;
            }
            set {
                this.isReviewedTradestyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedTradestyleSpecified {
            get {
                return this.isReviewedTradestyleFieldSpecified;
            }
            set {
                this.isReviewedTradestyleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedWebsite {
            get {
                return this.isReviewedWebsiteField;
            }
            set {
                this.isReviewedWebsiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedWebsiteSpecified {
            get {
                return this.isReviewedWebsiteFieldSpecified;
            }
            set {
                this.isReviewedWebsiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsReviewedYearStarted {
            get {
                return this.isReviewedYearStartedField;
            }
            set {
                this.isReviewedYearStartedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedYearStartedSpecified {
            get {
                return this.isReviewedYearStartedFieldSpecified;
            }
            set {
                this.isReviewedYearStartedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> LastMatchedDate {
            get {
                return this.lastMatchedDateField;
            }
            set {
                this.lastMatchedDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastMatchedDateSpecified {
            get {
                return this.lastMatchedDateFieldSpecified;
            }
            set {
                this.lastMatchedDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public User LastModifiedBy {
            get {
                return this.lastModifiedByField;
            }
            set {
                this.lastModifiedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LastModifiedById {
            get {
                return this.lastModifiedByIdField;
            }
            set {
                this.lastModifiedByIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> LastModifiedDate {
            get {
                return this.lastModifiedDateField;
            }
            set {
                this.lastModifiedDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastModifiedDateSpecified {
            get {
                return this.lastModifiedDateFieldSpecified;
            }
            set {
                this.lastModifiedDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public User LastStatusChangedBy {
            get {
                return this.lastStatusChangedByField;
            }
            set {
                this.lastStatusChangedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LastStatusChangedById {
            get {
                return this.lastStatusChangedByIdField;
            }
            set {
                this.lastStatusChangedByIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> LastStatusChangedDate {
            get {
                return this.lastStatusChangedDateField;
            }
            set {
                this.lastStatusChangedDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastStatusChangedDateSpecified {
            get {
                return this.lastStatusChangedDateFieldSpecified;
            }
            set {
                this.lastStatusChangedDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatitudeSpecified {
            get {
                return this.latitudeFieldSpecified;
            }
            set {
                this.latitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongitudeSpecified {
            get {
                return this.longitudeFieldSpecified;
            }
            set {
                this.longitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NaicsCode {
            get {
                return this.naicsCodeField;
            }
            set {
                this.naicsCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NaicsDescription {
            get {
                return this.naicsDescriptionField;
            }
            set {
                this.naicsDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> NumberOfEmployees {
            get {
                return this.numberOfEmployeesField;
            }
            set {
                this.numberOfEmployeesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfEmployeesSpecified {
            get {
                return this.numberOfEmployeesFieldSpecified;
            }
            set {
                this.numberOfEmployeesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Ownership {
            get {
                return this.ownershipField;
            }
            set {
                this.ownershipField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Sic {
            get {
                return this.sicField;
            }
            set {
                this.sicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SicDescription {
            get {
                return this.sicDescriptionField;
            }
            set {
                this.sicDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> SystemModstamp {
            get {
                return this.systemModstampField;
            }
            set {
                this.systemModstampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SystemModstampSpecified {
            get {
                return this.systemModstampFieldSpecified;
            }
            set {
                this.systemModstampFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TickerSymbol {
            get {
                return this.tickerSymbolField;
            }
            set {
                this.tickerSymbolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tradestyle {
            get {
                return this.tradestyleField;
            }
            set {
                this.tradestyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UserRecordAccess UserRecordAccess {
            get {
                return this.userRecordAccessField;
            }
            set {
                this.userRecordAccessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Website {
            get {
                return this.websiteField;
            }
            set {
                this.websiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string YearStarted {
            get {
                return this.yearStartedField;
            }
            set {
                this.yearStartedField = value;
            }
        }
    }
}

#pragma warning restore 1591
