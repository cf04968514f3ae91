namespace RenneVo.Salesforce.SFDC {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public class LeadCleanInfo : sObject {
        private address addressField;
        private System.Nullable<double> annualRevenueField;
        private bool annualRevenueFieldSpecified;
        private string cityField;
        private System.Nullable<bool> cleanedByJobField;
        private bool cleanedByJobFieldSpecified;
        private System.Nullable<bool> cleanedByUserField;
        private bool cleanedByUserFieldSpecified;
        private string companyDunsNumberField;
        private string companyNameField;
        private string contactStatusDataDotComField;
        private string countryField;
        private User createdByField;
        private string createdByIdField;
        private System.Nullable<System.DateTime> createdDateField;
        private bool createdDateFieldSpecified;
        private string dandBCompanyDunsNumberField;
        private string dataDotComCompanyIdField;
        private string dataDotComIdField;
        private string emailField;
        private string firstNameField;
        private string industryField;
        private System.Nullable<bool> isDeletedField;
        private bool isDeletedFieldSpecified;
        private System.Nullable<bool> isDifferentAnnualRevenueField;
        private bool isDifferentAnnualRevenueFieldSpecified;
        private System.Nullable<bool> isDifferentCityField;
        private bool isDifferentCityFieldSpecified;
        private System.Nullable<bool> isDifferentCompanyDunsNumberField;
        private bool isDifferentCompanyDunsNumberFieldSpecified;
        private System.Nullable<bool> isDifferentCompanyNameField;
        private bool isDifferentCompanyNameFieldSpecified;
        private System.Nullable<bool> isDifferentCountryField;
        private bool isDifferentCountryFieldSpecified;
        private System.Nullable<bool> isDifferentCountryCodeField;
        private bool isDifferentCountryCodeFieldSpecified;
        private System.Nullable<bool> isDifferentDandBCompanyDunsNumberField;
        private bool isDifferentDandBCompanyDunsNumberFieldSpecified;
        private System.Nullable<bool> isDifferentEmailField;
        private bool isDifferentEmailFieldSpecified;
        private System.Nullable<bool> isDifferentFirstNameField;
        private bool isDifferentFirstNameFieldSpecified;
        private System.Nullable<bool> isDifferentIndustryField;
        private bool isDifferentIndustryFieldSpecified;
        private System.Nullable<bool> isDifferentLastNameField;
        private bool isDifferentLastNameFieldSpecified;
        private System.Nullable<bool> isDifferentNumberOfEmployeesField;
        private bool isDifferentNumberOfEmployeesFieldSpecified;
        private System.Nullable<bool> isDifferentPhoneField;
        private bool isDifferentPhoneFieldSpecified;
        private System.Nullable<bool> isDifferentPostalCodeField;
        private bool isDifferentPostalCodeFieldSpecified;
        private System.Nullable<bool> isDifferentStateField;
        private bool isDifferentStateFieldSpecified;
        private System.Nullable<bool> isDifferentStateCodeField;
        private bool isDifferentStateCodeFieldSpecified;
        private System.Nullable<bool> isDifferentStreetField;
        private bool isDifferentStreetFieldSpecified;
        private System.Nullable<bool> isDifferentTitleField;
        private bool isDifferentTitleFieldSpecified;
        private System.Nullable<bool> isFlaggedWrongAddressField;
        private bool isFlaggedWrongAddressFieldSpecified;
        private System.Nullable<bool> isFlaggedWrongAnnualRevenueField;
        private bool isFlaggedWrongAnnualRevenueFieldSpecified;
        private System.Nullable<bool> isFlaggedWrongCompanyDunsNumberField;
        private bool isFlaggedWrongCompanyDunsNumberFieldSpecified;
        private System.Nullable<bool> isFlaggedWrongCompanyNameField;
        private bool isFlaggedWrongCompanyNameFieldSpecified;
        private System.Nullable<bool> isFlaggedWrongEmailField;
        private bool isFlaggedWrongEmailFieldSpecified;
        private System.Nullable<bool> isFlaggedWrongIndustryField;
        private bool isFlaggedWrongIndustryFieldSpecified;
        private System.Nullable<bool> isFlaggedWrongNameField;
        private bool isFlaggedWrongNameFieldSpecified;
        private System.Nullable<bool> isFlaggedWrongNumberOfEmployeesField;
        private bool isFlaggedWrongNumberOfEmployeesFieldSpecified;
        private System.Nullable<bool> isFlaggedWrongPhoneField;
        private bool isFlaggedWrongPhoneFieldSpecified;
        private System.Nullable<bool> isFlaggedWrongTitleField;
        private bool isFlaggedWrongTitleFieldSpecified;
        private System.Nullable<bool> isInactiveField;
        private bool isInactiveFieldSpecified;
        private System.Nullable<bool> isReviewedAddressField;
        private bool isReviewedAddressFieldSpecified;
        private System.Nullable<bool> isReviewedAnnualRevenueField;
        private bool isReviewedAnnualRevenueFieldSpecified;
        private System.Nullable<bool> isReviewedCompanyDunsNumberField;
        private bool isReviewedCompanyDunsNumberFieldSpecified;
        private System.Nullable<bool> isReviewedCompanyNameField;
        private bool isReviewedCompanyNameFieldSpecified;
        private System.Nullable<bool> isReviewedDandBCompanyDunsNumberField;
        private bool isReviewedDandBCompanyDunsNumberFieldSpecified;
        private System.Nullable<bool> isReviewedEmailField;
        private bool isReviewedEmailFieldSpecified;
        private System.Nullable<bool> isReviewedIndustryField;
        private bool isReviewedIndustryFieldSpecified;
        private System.Nullable<bool> isReviewedNameField;
        private bool isReviewedNameFieldSpecified;
        private System.Nullable<bool> isReviewedNumberOfEmployeesField;
        private bool isReviewedNumberOfEmployeesFieldSpecified;
        private System.Nullable<bool> isReviewedPhoneField;
        private bool isReviewedPhoneFieldSpecified;
        private System.Nullable<bool> isReviewedTitleField;
        private bool isReviewedTitleFieldSpecified;
        private System.Nullable<System.DateTime> lastMatchedDateField;
        private bool lastMatchedDateFieldSpecified;
        private User lastModifiedByField;
        private string lastModifiedByIdField;
        private System.Nullable<System.DateTime> lastModifiedDateField;
        private bool lastModifiedDateFieldSpecified;
        private string lastNameField;
        private User lastStatusChangedByField;
        private string lastStatusChangedByIdField;
        private System.Nullable<System.DateTime> lastStatusChangedDateField;
        private bool lastStatusChangedDateFieldSpecified;
        private System.Nullable<double> latitudeField;
        private bool latitudeFieldSpecified;
        private Lead leadField;
        private string leadIdField;
        private System.Nullable<double> longitudeField;
        private bool longitudeFieldSpecified;
        private string nameField;
        private System.Nullable<int> numberOfEmployeesField;
        private bool numberOfEmployeesFieldSpecified;
        private string phoneField;
        private string postalCodeField;
        private string stateField;
        private string streetField;
        private System.Nullable<System.DateTime> systemModstampField;
        private bool systemModstampFieldSpecified;
        private string titleField;
        private UserRecordAccess userRecordAccessField;

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public address Address {
            get { return addressField; }
            set { addressField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<double> AnnualRevenue {
            get { return annualRevenueField; }
            set { annualRevenueField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool AnnualRevenueSpecified {
            get { return annualRevenueFieldSpecified; }
            set { annualRevenueFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string City {
            get { return cityField; }
            set { cityField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> CleanedByJob {
            get { return cleanedByJobField; }
            set { cleanedByJobField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool CleanedByJobSpecified {
            get { return cleanedByJobFieldSpecified; }
            set { cleanedByJobFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> CleanedByUser {
            get { return cleanedByUserField; }
            set { cleanedByUserField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool CleanedByUserSpecified {
            get { return cleanedByUserFieldSpecified; }
            set { cleanedByUserFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string CompanyDunsNumber {
            get { return companyDunsNumberField; }
            set { companyDunsNumberField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string CompanyName {
            get { return companyNameField; }
            set { companyNameField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string ContactStatusDataDotCom {
            get { return contactStatusDataDotComField; }
            set { contactStatusDataDotComField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Country {
            get { return countryField; }
            set { countryField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public User CreatedBy {
            get { return createdByField; }
            set { createdByField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string CreatedById {
            get { return createdByIdField; }
            set { createdByIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<System.DateTime> CreatedDate {
            get { return createdDateField; }
            set { createdDateField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool CreatedDateSpecified {
            get { return createdDateFieldSpecified; }
            set { createdDateFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string DandBCompanyDunsNumber {
            get { return dandBCompanyDunsNumberField; }
            set { dandBCompanyDunsNumberField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string DataDotComCompanyId {
            get { return dataDotComCompanyIdField; }
            set { dataDotComCompanyIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string DataDotComId {
            get { return dataDotComIdField; }
            set { dataDotComIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Email {
            get { return emailField; }
            set { emailField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string FirstName {
            get { return firstNameField; }
            set { firstNameField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Industry {
            get { return industryField; }
            set { industryField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDeleted {
            get { return isDeletedField; }
            set { isDeletedField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDeletedSpecified {
            get { return isDeletedFieldSpecified; }
            set { isDeletedFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentAnnualRevenue {
            get { return isDifferentAnnualRevenueField; }
            set { isDifferentAnnualRevenueField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentAnnualRevenueSpecified {
            get { return isDifferentAnnualRevenueFieldSpecified; }
            set { isDifferentAnnualRevenueFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentCity {
            get { return isDifferentCityField; }
            set { isDifferentCityField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentCitySpecified {
            get { return isDifferentCityFieldSpecified; }
            set { isDifferentCityFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentCompanyDunsNumber {
            get { return isDifferentCompanyDunsNumberField; }
            set { isDifferentCompanyDunsNumberField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentCompanyDunsNumberSpecified {
            get { return isDifferentCompanyDunsNumberFieldSpecified; }
            set { isDifferentCompanyDunsNumberFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentCompanyName {
            get { return isDifferentCompanyNameField; }
            set { isDifferentCompanyNameField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentCompanyNameSpecified {
            get { return isDifferentCompanyNameFieldSpecified; }
            set { isDifferentCompanyNameFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentCountry {
            get { return isDifferentCountryField; }
            set { isDifferentCountryField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentCountrySpecified {
            get { return isDifferentCountryFieldSpecified; }
            set { isDifferentCountryFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentCountryCode {
            get { return isDifferentCountryCodeField; }
            set { isDifferentCountryCodeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentCountryCodeSpecified {
            get { return isDifferentCountryCodeFieldSpecified; }
            set { isDifferentCountryCodeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentDandBCompanyDunsNumber {
            get { return isDifferentDandBCompanyDunsNumberField; }
            set { isDifferentDandBCompanyDunsNumberField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentDandBCompanyDunsNumberSpecified {
            get { return isDifferentDandBCompanyDunsNumberFieldSpecified; }
            set { isDifferentDandBCompanyDunsNumberFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentEmail {
            get { return isDifferentEmailField; }
            set { isDifferentEmailField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentEmailSpecified {
            get { return isDifferentEmailFieldSpecified; }
            set { isDifferentEmailFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentFirstName {
            get { return isDifferentFirstNameField; }
            set { isDifferentFirstNameField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentFirstNameSpecified {
            get { return isDifferentFirstNameFieldSpecified; }
            set { isDifferentFirstNameFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentIndustry {
            get { return isDifferentIndustryField; }
            set { isDifferentIndustryField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentIndustrySpecified {
            get { return isDifferentIndustryFieldSpecified; }
            set { isDifferentIndustryFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentLastName {
            get { return isDifferentLastNameField; }
            set { isDifferentLastNameField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentLastNameSpecified {
            get { return isDifferentLastNameFieldSpecified; }
            set { isDifferentLastNameFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentNumberOfEmployees {
            get { return isDifferentNumberOfEmployeesField; }
            set { isDifferentNumberOfEmployeesField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentNumberOfEmployeesSpecified {
            get { return isDifferentNumberOfEmployeesFieldSpecified; }
            set { isDifferentNumberOfEmployeesFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentPhone {
            get { return isDifferentPhoneField; }
            set { isDifferentPhoneField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentPhoneSpecified {
            get { return isDifferentPhoneFieldSpecified; }
            set { isDifferentPhoneFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentPostalCode {
            get { return isDifferentPostalCodeField; }
            set { isDifferentPostalCodeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentPostalCodeSpecified {
            get { return isDifferentPostalCodeFieldSpecified; }
            set { isDifferentPostalCodeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentState {
            get { return isDifferentStateField; }
            set { isDifferentStateField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentStateSpecified {
            get { return isDifferentStateFieldSpecified; }
            set { isDifferentStateFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentStateCode {
            get { return isDifferentStateCodeField; }
            set { isDifferentStateCodeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentStateCodeSpecified {
            get { return isDifferentStateCodeFieldSpecified; }
            set { isDifferentStateCodeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentStreet {
            get { return isDifferentStreetField; }
            set { isDifferentStreetField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentStreetSpecified {
            get { return isDifferentStreetFieldSpecified; }
            set { isDifferentStreetFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsDifferentTitle {
            get { return isDifferentTitleField; }
            set { isDifferentTitleField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDifferentTitleSpecified {
            get { return isDifferentTitleFieldSpecified; }
            set { isDifferentTitleFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsFlaggedWrongAddress {
            get { return isFlaggedWrongAddressField; }
            set { isFlaggedWrongAddressField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFlaggedWrongAddressSpecified {
            get { return isFlaggedWrongAddressFieldSpecified; }
            set { isFlaggedWrongAddressFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsFlaggedWrongAnnualRevenue {
            get { return isFlaggedWrongAnnualRevenueField; }
            set { isFlaggedWrongAnnualRevenueField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFlaggedWrongAnnualRevenueSpecified {
            get { return isFlaggedWrongAnnualRevenueFieldSpecified; }
            set { isFlaggedWrongAnnualRevenueFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsFlaggedWrongCompanyDunsNumber {
            get { return isFlaggedWrongCompanyDunsNumberField; }
            set { isFlaggedWrongCompanyDunsNumberField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFlaggedWrongCompanyDunsNumberSpecified {
            get { return isFlaggedWrongCompanyDunsNumberFieldSpecified; }
            set { isFlaggedWrongCompanyDunsNumberFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsFlaggedWrongCompanyName {
            get { return isFlaggedWrongCompanyNameField; }
            set { isFlaggedWrongCompanyNameField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFlaggedWrongCompanyNameSpecified {
            get { return isFlaggedWrongCompanyNameFieldSpecified; }
            set { isFlaggedWrongCompanyNameFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsFlaggedWrongEmail {
            get { return isFlaggedWrongEmailField; }
            set { isFlaggedWrongEmailField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFlaggedWrongEmailSpecified {
            get { return isFlaggedWrongEmailFieldSpecified; }
            set { isFlaggedWrongEmailFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsFlaggedWrongIndustry {
            get { return isFlaggedWrongIndustryField; }
            set { isFlaggedWrongIndustryField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFlaggedWrongIndustrySpecified {
            get { return isFlaggedWrongIndustryFieldSpecified; }
            set { isFlaggedWrongIndustryFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsFlaggedWrongName {
            get { return isFlaggedWrongNameField; }
            set { isFlaggedWrongNameField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFlaggedWrongNameSpecified {
            get { return isFlaggedWrongNameFieldSpecified; }
            set { isFlaggedWrongNameFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsFlaggedWrongNumberOfEmployees {
            get { return isFlaggedWrongNumberOfEmployeesField; }
            set { isFlaggedWrongNumberOfEmployeesField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFlaggedWrongNumberOfEmployeesSpecified {
            get { return isFlaggedWrongNumberOfEmployeesFieldSpecified; }
            set { isFlaggedWrongNumberOfEmployeesFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsFlaggedWrongPhone {
            get { return isFlaggedWrongPhoneField; }
            set { isFlaggedWrongPhoneField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFlaggedWrongPhoneSpecified {
            get { return isFlaggedWrongPhoneFieldSpecified; }
            set { isFlaggedWrongPhoneFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsFlaggedWrongTitle {
            get { return isFlaggedWrongTitleField; }
            set { isFlaggedWrongTitleField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFlaggedWrongTitleSpecified {
            get { return isFlaggedWrongTitleFieldSpecified; }
            set { isFlaggedWrongTitleFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsInactive {
            get { return isInactiveField; }
            set { isInactiveField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsInactiveSpecified {
            get { return isInactiveFieldSpecified; }
            set { isInactiveFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedAddress {
            get { return isReviewedAddressField; }
            set { isReviewedAddressField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedAddressSpecified {
            get { return isReviewedAddressFieldSpecified; }
            set { isReviewedAddressFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedAnnualRevenue {
            get { return isReviewedAnnualRevenueField; }
            set { isReviewedAnnualRevenueField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedAnnualRevenueSpecified {
            get { return isReviewedAnnualRevenueFieldSpecified; }
            set { isReviewedAnnualRevenueFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedCompanyDunsNumber {
            get { return isReviewedCompanyDunsNumberField; }
            set { isReviewedCompanyDunsNumberField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedCompanyDunsNumberSpecified {
            get { return isReviewedCompanyDunsNumberFieldSpecified; }
            set { isReviewedCompanyDunsNumberFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedCompanyName {
            get { return isReviewedCompanyNameField; }
            set { isReviewedCompanyNameField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedCompanyNameSpecified {
            get { return isReviewedCompanyNameFieldSpecified; }
            set { isReviewedCompanyNameFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedDandBCompanyDunsNumber {
            get { return isReviewedDandBCompanyDunsNumberField; }
            set { isReviewedDandBCompanyDunsNumberField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedDandBCompanyDunsNumberSpecified {
            get { return isReviewedDandBCompanyDunsNumberFieldSpecified; }
            set { isReviewedDandBCompanyDunsNumberFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedEmail {
            get { return isReviewedEmailField; }
            set { isReviewedEmailField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedEmailSpecified {
            get { return isReviewedEmailFieldSpecified; }
            set { isReviewedEmailFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedIndustry {
            get { return isReviewedIndustryField; }
            set { isReviewedIndustryField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedIndustrySpecified {
            get { return isReviewedIndustryFieldSpecified; }
            set { isReviewedIndustryFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedName {
            get { return isReviewedNameField; }
            set { isReviewedNameField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedNameSpecified {
            get { return isReviewedNameFieldSpecified; }
            set { isReviewedNameFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedNumberOfEmployees {
            get { return isReviewedNumberOfEmployeesField; }
            set { isReviewedNumberOfEmployeesField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedNumberOfEmployeesSpecified {
            get { return isReviewedNumberOfEmployeesFieldSpecified; }
            set { isReviewedNumberOfEmployeesFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedPhone {
            get { return isReviewedPhoneField; }
            set { isReviewedPhoneField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedPhoneSpecified {
            get { return isReviewedPhoneFieldSpecified; }
            set { isReviewedPhoneFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<bool> IsReviewedTitle {
            get { return isReviewedTitleField; }
            set { isReviewedTitleField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReviewedTitleSpecified {
            get { return isReviewedTitleFieldSpecified; }
            set { isReviewedTitleFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<System.DateTime> LastMatchedDate {
            get { return lastMatchedDateField; }
            set { lastMatchedDateField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LastMatchedDateSpecified {
            get { return lastMatchedDateFieldSpecified; }
            set { lastMatchedDateFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public User LastModifiedBy {
            get { return lastModifiedByField; }
            set { lastModifiedByField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string LastModifiedById {
            get { return lastModifiedByIdField; }
            set { lastModifiedByIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<System.DateTime> LastModifiedDate {
            get { return lastModifiedDateField; }
            set { lastModifiedDateField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LastModifiedDateSpecified {
            get { return lastModifiedDateFieldSpecified; }
            set { lastModifiedDateFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string LastName {
            get { return lastNameField; }
            set { lastNameField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public User LastStatusChangedBy {
            get { return lastStatusChangedByField; }
            set { lastStatusChangedByField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string LastStatusChangedById {
            get { return lastStatusChangedByIdField; }
            set { lastStatusChangedByIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<System.DateTime> LastStatusChangedDate {
            get { return lastStatusChangedDateField; }
            set { lastStatusChangedDateField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LastStatusChangedDateSpecified {
            get { return lastStatusChangedDateFieldSpecified; }
            set { lastStatusChangedDateFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<double> Latitude {
            get { return latitudeField; }
            set { latitudeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LatitudeSpecified {
            get { return latitudeFieldSpecified; }
            set { latitudeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public Lead Lead {
            get { return leadField; }
            set { leadField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string LeadId {
            get { return leadIdField; }
            set { leadIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<double> Longitude {
            get { return longitudeField; }
            set { longitudeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LongitudeSpecified {
            get { return longitudeFieldSpecified; }
            set { longitudeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Name {
            get { return nameField; }
            set { nameField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<int> NumberOfEmployees {
            get { return numberOfEmployeesField; }
            set { numberOfEmployeesField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool NumberOfEmployeesSpecified {
            get { return numberOfEmployeesFieldSpecified; }
            set { numberOfEmployeesFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Phone {
            get { return phoneField; }
            set { phoneField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string PostalCode {
            get { return postalCodeField; }
            set { postalCodeField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string State {
            get { return stateField; }
            set { stateField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Street {
            get { return streetField; }
            set { streetField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Nullable<System.DateTime> SystemModstamp {
            get { return systemModstampField; }
            set { systemModstampField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SystemModstampSpecified {
            get { return systemModstampFieldSpecified; }
            set { systemModstampFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Title {
            get { return titleField; }
            set { titleField = value; }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public UserRecordAccess UserRecordAccess {
            get { return userRecordAccessField; }
            set { userRecordAccessField = value; }
        }

        public LeadCleanInfo() {
        }
    }
}
