namespace RenneVo.Salesforce.SFDC {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:enterprise.soap.sforce.com")]
    public partial class address : location {
        
        private string cityField;
        
        private string countryField;
        
        private string countryCodeField;
        
        private string postalCodeField;
        
        private string stateField;
        
        private string stateCodeField;
        
        private string streetField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string countryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string postalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string stateCode {
            get {
                return this.stateCodeField;
            }
            set {
                this.stateCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
	public partial class DandBCompany : sObject {

		private QueryResult accountsField;

		private address addressField;

		private string cityField;

		private string companyCurrencyIsoCodeField;

		private string countryField;

		private string countryAccessCodeField;

		private User createdByField;

		private string createdByIdField;

		private System.Nullable<System.DateTime> createdDateField;

		private bool createdDateFieldSpecified;

		private string currencyCodeField;

		private string descriptionField;

		private string domesticUltimateBusinessNameField;

		private string domesticUltimateDunsNumberField;

		private string dunsNumberField;

		private System.Nullable<double> employeesHereField;

		private bool employeesHereFieldSpecified;

		private string employeesHereReliabilityField;

		private System.Nullable<double> employeesTotalField;

		private bool employeesTotalFieldSpecified;

		private string employeesTotalReliabilityField;

		private System.Nullable<int> familyMembersField;

		private bool familyMembersFieldSpecified;

		private string faxField;

		private string fifthNaicsField;

		private string fifthNaicsDescField;

		private string fifthSicField;

		private string fifthSicDescField;

		private string fipsMsaCodeField;

		private string fipsMsaDescField;

		private string fourthNaicsField;

		private string fourthNaicsDescField;

		private string fourthSicField;

		private string fourthSicDescField;

		private string geoCodeAccuracyField;

		private string globalUltimateBusinessNameField;

		private string globalUltimateDunsNumberField;

		private System.Nullable<double> globalUltimateTotalEmployeesField;

		private bool globalUltimateTotalEmployeesFieldSpecified;

		private string importExportAgentField;

		private System.Nullable<bool> isDeletedField;

		private bool isDeletedFieldSpecified;

		private User lastModifiedByField;

		private string lastModifiedByIdField;

		private System.Nullable<System.DateTime> lastModifiedDateField;

		private bool lastModifiedDateFieldSpecified;

		private string latitudeField;

		private QueryResult leadsField;

		private string legalStatusField;

		private string locationStatusField;

		private string longitudeField;

		private address mailingAddressField;

		private string mailingCityField;

		private string mailingCountryField;

		private string mailingPostalCodeField;

		private string mailingStateField;

        private string mailingStreetField;

		private string marketingPreScreenField;

		private string marketingSegmentationClusterField;

		private string minorityOwnedField;

		private string nameField;

		private string nationalIdField;

		private string nationalIdTypeField;

		private string outOfBusinessField;

		private string ownOrRentField;

		private string parentOrHqBusinessNameField;

		private string parentOrHqDunsNumberField;

		private string phoneField;

		private string postalCodeField;

		private string primaryNaicsField;

		private string primaryNaicsDescField;

		private string primarySicField;

		private string primarySicDescField;

		private string publicIndicatorField;

		private System.Nullable<double> salesVolumeField;

		private bool salesVolumeFieldSpecified;

		private string salesVolumeReliabilityField;

		private string secondNaicsField;

		private string secondNaicsDescField;

		private string secondSicField;

		private string secondSicDescField;

		private string sixthNaicsField;

		private string sixthNaicsDescField;

		private string sixthSicField;

		private string sixthSicDescField;

		private string smallBusinessField;

		private string stateField;

		private string stockExchangeField;

		private string stockSymbolField;

		private string streetField;

		private string subsidiaryField;

		private System.Nullable<System.DateTime> systemModstampField;

		private bool systemModstampFieldSpecified;

		private string thirdNaicsField;

		private string thirdNaicsDescField;

		private string thirdSicField;

		private string thirdSicDescField;

		private string tradeStyle1Field;

		private string tradeStyle2Field;

		private string tradeStyle3Field;

		private string tradeStyle4Field;

		private string tradeStyle5Field;

		private string uRLField;

		private string usTaxIdField;

		private UserRecordAccess userRecordAccessField;

		private string womenOwnedField;

		private string yearStartedField;

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public QueryResult Accounts {
			get {
				return this.accountsField;
			}
			set {
				this.accountsField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public address Address {
			get {
				return this.addressField;
			}
			set {
				this.addressField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string City {
			get {
				return this.cityField;
			}
			set {
				this.cityField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string CompanyCurrencyIsoCode {
			get {
				return this.companyCurrencyIsoCodeField;
			}
			set {
				this.companyCurrencyIsoCodeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Country {
			get {
				return this.countryField;
			}
			set {
				this.countryField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string CountryAccessCode {
			get {
				return this.countryAccessCodeField;
			}
			set {
				this.countryAccessCodeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public User CreatedBy {
			get {
				return this.createdByField;
			}
			set {
				this.createdByField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string CreatedById {
			get {
				return this.createdByIdField;
			}
			set {
				this.createdByIdField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public System.Nullable<System.DateTime> CreatedDate {
			get {
				return this.createdDateField;
			}
			set {
				this.createdDateField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CreatedDateSpecified {
			get {
				return this.createdDateFieldSpecified;
			}
			set {
				this.createdDateFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string CurrencyCode {
			get {
				return this.currencyCodeField;
			}
			set {
				this.currencyCodeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string DomesticUltimateBusinessName {
			get {
				return this.domesticUltimateBusinessNameField;
			}
			set {
				this.domesticUltimateBusinessNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string DomesticUltimateDunsNumber {
			get {
				return this.domesticUltimateDunsNumberField;
			}
			set {
				this.domesticUltimateDunsNumberField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string DunsNumber {
			get {
				return this.dunsNumberField;
			}
			set {
				this.dunsNumberField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public System.Nullable<double> EmployeesHere {
			get {
				return this.employeesHereField;
			}
			set {
				this.employeesHereField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool EmployeesHereSpecified {
			get {
				return this.employeesHereFieldSpecified;
			}
			set {
				this.employeesHereFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string EmployeesHereReliability {
			get {
				return this.employeesHereReliabilityField;
			}
			set {
				this.employeesHereReliabilityField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public System.Nullable<double> EmployeesTotal {
			get {
				return this.employeesTotalField;
			}
			set {
				this.employeesTotalField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool EmployeesTotalSpecified {
			get {
				return this.employeesTotalFieldSpecified;
			}
			set {
				this.employeesTotalFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string EmployeesTotalReliability {
			get {
				return this.employeesTotalReliabilityField;
			}
			set {
				this.employeesTotalReliabilityField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public System.Nullable<int> FamilyMembers {
			get {
				return this.familyMembersField;
			}
			set {
				this.familyMembersField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FamilyMembersSpecified {
			get {
				return this.familyMembersFieldSpecified;
			}
			set {
				this.familyMembersFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Fax {
			get {
				return this.faxField;
			}
			set {
				this.faxField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FifthNaics {
			get {
				return this.fifthNaicsField;
			}
			set {
				this.fifthNaicsField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FifthNaicsDesc {
			get {
				return this.fifthNaicsDescField;
			}
			set {
				this.fifthNaicsDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FifthSic {
			get {
				return this.fifthSicField;
			}
			set {
				this.fifthSicField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FifthSicDesc {
			get {
				return this.fifthSicDescField;
			}
			set {
				this.fifthSicDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FipsMsaCode {
			get {
				return this.fipsMsaCodeField;
			}
			set {
				this.fipsMsaCodeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FipsMsaDesc {
			get {
				return this.fipsMsaDescField;
			}
			set {
				this.fipsMsaDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FourthNaics {
			get {
				return this.fourthNaicsField;
			}
			set {
				this.fourthNaicsField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FourthNaicsDesc {
			get {
				return this.fourthNaicsDescField;
			}
			set {
				this.fourthNaicsDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FourthSic {
			get {
				return this.fourthSicField;
			}
			set {
				this.fourthSicField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FourthSicDesc {
			get {
				return this.fourthSicDescField;
			}
			set {
				this.fourthSicDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string GeoCodeAccuracy {
			get {
				return this.geoCodeAccuracyField;
			}
			set {
				this.geoCodeAccuracyField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string GlobalUltimateBusinessName {
			get {
				return this.globalUltimateBusinessNameField;
			}
			set {
				this.globalUltimateBusinessNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string GlobalUltimateDunsNumber {
			get {
				return this.globalUltimateDunsNumberField;
			}
			set {
				this.globalUltimateDunsNumberField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public System.Nullable<double> GlobalUltimateTotalEmployees {
			get {
				return this.globalUltimateTotalEmployeesField;
			}
			set {
				this.globalUltimateTotalEmployeesField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool GlobalUltimateTotalEmployeesSpecified {
			get {
				return this.globalUltimateTotalEmployeesFieldSpecified;
			}
			set {
				this.globalUltimateTotalEmployeesFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ImportExportAgent {
			get {
				return this.importExportAgentField;
			}
			set {
				this.importExportAgentField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public System.Nullable<bool> IsDeleted {
			get {
				return this.isDeletedField;
			}
			set {
				this.isDeletedField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsDeletedSpecified {
			get {
				return this.isDeletedFieldSpecified;
			}
			set {
				this.isDeletedFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public User LastModifiedBy {
			get {
				return this.lastModifiedByField;
			}
			set {
				this.lastModifiedByField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string LastModifiedById {
			get {
				return this.lastModifiedByIdField;
			}
			set {
				this.lastModifiedByIdField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public System.Nullable<System.DateTime> LastModifiedDate {
			get {
				return this.lastModifiedDateField;
			}
			set {
				this.lastModifiedDateField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LastModifiedDateSpecified {
			get {
				return this.lastModifiedDateFieldSpecified;
			}
			set {
				this.lastModifiedDateFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Latitude {
			get {
				return this.latitudeField;
			}
			set {
				this.latitudeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public QueryResult Leads {
			get {
				return this.leadsField;
			}
			set {
				this.leadsField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string LegalStatus {
			get {
				return this.legalStatusField;
			}
			set {
				this.legalStatusField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string LocationStatus {
			get {
				return this.locationStatusField;
			}
			set {
				this.locationStatusField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Longitude {
			get {
				return this.longitudeField;
			}
			set {
				this.longitudeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public address MailingAddress {
			get {
				return this.mailingAddressField;
			}
			set {
				this.mailingAddressField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MailingCity {
			get {
				return this.mailingCityField;
			}
			set {
				this.mailingCityField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MailingCountry {
			get {
				return this.mailingCountryField;
			}
			set {
				this.mailingCountryField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MailingPostalCode {
			get {
				return this.mailingPostalCodeField;
			}
			set {
				this.mailingPostalCodeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MailingState {
			get {
				return this.mailingStateField;
			}
			set {
				this.mailingStateField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MailingStreet {
			get {
				return this.mailingStreetField;
			}
			set {
				this.mailingStreetField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MarketingPreScreen {
			get {
				return this.marketingPreScreenField;
			}
			set {
				this.marketingPreScreenField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MarketingSegmentationCluster {
			get {
				return this.marketingSegmentationClusterField;
			}
			set {
				this.marketingSegmentationClusterField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MinorityOwned {
			get {
				return this.minorityOwnedField;
			}
			set {
				this.minorityOwnedField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string NationalId {
			get {
				return this.nationalIdField;
			}
			set {
				this.nationalIdField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string NationalIdType {
			get {
				return this.nationalIdTypeField;
			}
			set {
				this.nationalIdTypeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string OutOfBusiness {
			get {
				return this.outOfBusinessField;
			}
			set {
				this.outOfBusinessField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string OwnOrRent {
			get {
				return this.ownOrRentField;
			}
			set {
				this.ownOrRentField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ParentOrHqBusinessName {
			get {
				return this.parentOrHqBusinessNameField;
			}
			set {
				this.parentOrHqBusinessNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ParentOrHqDunsNumber {
			get {
				return this.parentOrHqDunsNumberField;
			}
			set {
				this.parentOrHqDunsNumberField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Phone {
			get {
				return this.phoneField;
			}
			set {
				this.phoneField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PostalCode {
			get {
				return this.postalCodeField;
			}
			set {
				this.postalCodeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PrimaryNaics {
			get {
				return this.primaryNaicsField;
			}
			set {
				this.primaryNaicsField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PrimaryNaicsDesc {
			get {
				return this.primaryNaicsDescField;
			}
			set {
				this.primaryNaicsDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PrimarySic {
			get {
				return this.primarySicField;
			}
			set {
				this.primarySicField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PrimarySicDesc {
			get {
				return this.primarySicDescField;
			}
			set {
				this.primarySicDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PublicIndicator {
			get {
				return this.publicIndicatorField;
			}
			set {
				this.publicIndicatorField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public System.Nullable<double> SalesVolume {
			get {
				return this.salesVolumeField;
			}
			set {
				this.salesVolumeField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SalesVolumeSpecified {
			get {
				return this.salesVolumeFieldSpecified;
			}
			set {
				this.salesVolumeFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SalesVolumeReliability {
			get {
				return this.salesVolumeReliabilityField;
			}
			set {
				this.salesVolumeReliabilityField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SecondNaics {
			get {
				return this.secondNaicsField;
			}
			set {
				this.secondNaicsField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SecondNaicsDesc {
			get {
				return this.secondNaicsDescField;
			}
			set {
				this.secondNaicsDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SecondSic {
			get {
				return this.secondSicField;
			}
			set {
				this.secondSicField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SecondSicDesc {
			get {
				return this.secondSicDescField;
			}
			set {
				this.secondSicDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SixthNaics {
			get {
				return this.sixthNaicsField;
			}
			set {
				this.sixthNaicsField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SixthNaicsDesc {
			get {
				return this.sixthNaicsDescField;
			}
			set {
				this.sixthNaicsDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SixthSic {
			get {
				return this.sixthSicField;
			}
			set {
				this.sixthSicField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SixthSicDesc {
			get {
				return this.sixthSicDescField;
			}
			set {
				this.sixthSicDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SmallBusiness {
			get {
				return this.smallBusinessField;
			}
			set {
				this.smallBusinessField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string State {
			get {
				return this.stateField;
			}
			set {
				this.stateField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string StockExchange {
			get {
				return this.stockExchangeField;
			}
			set {
				this.stockExchangeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string StockSymbol {
			get {
				return this.stockSymbolField;
			}
			set {
				this.stockSymbolField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Street {
			get {
				return this.streetField;
			}
			set {
				this.streetField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Subsidiary {
			get {
				return this.subsidiaryField;
			}
			set {
				this.subsidiaryField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public System.Nullable<System.DateTime> SystemModstamp {
			get {
				return this.systemModstampField;
			}
			set {
				this.systemModstampField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SystemModstampSpecified {
			get {
				return this.systemModstampFieldSpecified;
			}
			set {
				this.systemModstampFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ThirdNaics {
			get {
				return this.thirdNaicsField;
			}
			set {
				this.thirdNaicsField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ThirdNaicsDesc {
			get {
				return this.thirdNaicsDescField;
			}
			set {
				this.thirdNaicsDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ThirdSic {
			get {
				return this.thirdSicField;
			}
			set {
				this.thirdSicField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ThirdSicDesc {
			get {
				return this.thirdSicDescField;
			}
			set {
				this.thirdSicDescField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle1 {
			get {
				return this.tradeStyle1Field;
			}
			set {
				this.tradeStyle1Field = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle2 {
			get {
				return this.tradeStyle2Field;
			}
			set {
				this.tradeStyle2Field = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle3 {
			get {
				return this.tradeStyle3Field;
			}
			set {
				this.tradeStyle3Field = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle4 {
			get {
				return this.tradeStyle4Field;
			}
			set {
				this.tradeStyle4Field = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle5 {
			get {
				return this.tradeStyle5Field;
			}
			set {
				this.tradeStyle5Field = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string URL {
			get {
				return this.uRLField;
			}
			set {
				this.uRLField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string UsTaxId {
			get {
				return this.usTaxIdField;
			}
			set {
				this.usTaxIdField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public UserRecordAccess UserRecordAccess {
			get {
				return this.userRecordAccessField;
			}
			set {
				this.userRecordAccessField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string WomenOwned {
			get {
				return this.womenOwnedField;
			}
			set {
				this.womenOwnedField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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
