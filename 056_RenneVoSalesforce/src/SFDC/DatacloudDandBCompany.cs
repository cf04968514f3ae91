namespace RenneVo.Salesforce.SFDC
{
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
	public class DatacloudDandBCompany : sObject
	{
		private string cityField;

		private string companyCurrencyIsoCodeField;

		private string companyIdField;

		private string countryField;

		private string countryAccessCodeField;

		private string currencyCodeField;

		private string descriptionField;

		private string domesticUltimateBusinessNameField;

		private string domesticUltimateDunsNumberField;

		private string dunsNumberField;

		private double?employeesHereField;

		private bool employeesHereFieldSpecified;

		private string employeesHereReliabilityField;

		private double?employeesTotalField;

		private bool employeesTotalFieldSpecified;

		private string employeesTotalReliabilityField;

		private string externalIdField;

		private int?familyMembersField;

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

		private double?globalUltimateTotalEmployeesField;

		private bool globalUltimateTotalEmployeesFieldSpecified;

		private string importExportAgentField;

		private bool?isOwnedField;

		private bool isOwnedFieldSpecified;

		private bool?isParentField;

		private bool isParentFieldSpecified;

		private string latitudeField;

		private string legalStatusField;

		private string locationStatusField;

		private string longitudeField;

		private string mailingCityField;

		private string mailingCountryField;

		private string mailingStateField;

		private string mailingStreetField;

		private string mailingZipField;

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

		private string primaryNaicsField;

		private string primaryNaicsDescField;

		private string primarySicField;

		private string primarySicDescField;

		private string publicIndicatorField;

		private double?salesVolumeField;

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

		private string womenOwnedField;

		private string yearStartedField;

		private string zipField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string City
		{
			get
			{
				return this.cityField;
			}
			set
			{
				this.cityField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string CompanyCurrencyIsoCode
		{
			get
			{
				return this.companyCurrencyIsoCodeField;
			}
			set
			{
				this.companyCurrencyIsoCodeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string CompanyId
		{
			get
			{
				return this.companyIdField;
			}
			set
			{
				this.companyIdField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Country
		{
			get
			{
				return this.countryField;
			}
			set
			{
				this.countryField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string CountryAccessCode
		{
			get
			{
				return this.countryAccessCodeField;
			}
			set
			{
				this.countryAccessCodeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string CurrencyCode
		{
			get
			{
				return this.currencyCodeField;
			}
			set
			{
				this.currencyCodeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Description
		{
			get
			{
				return this.descriptionField;
			}
			set
			{
				this.descriptionField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string DomesticUltimateBusinessName
		{
			get
			{
				return this.domesticUltimateBusinessNameField;
			}
			set
			{
				this.domesticUltimateBusinessNameField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string DomesticUltimateDunsNumber
		{
			get
			{
				return this.domesticUltimateDunsNumberField;
			}
			set
			{
				this.domesticUltimateDunsNumberField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string DunsNumber
		{
			get
			{
				return this.dunsNumberField;
			}
			set
			{
				this.dunsNumberField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public double? EmployeesHere
		{
			get
			{
				return this.employeesHereField;
			}
			set
			{
				this.employeesHereField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool EmployeesHereSpecified
		{
			get
			{
				return this.employeesHereFieldSpecified;
			}
			set
			{
				this.employeesHereFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string EmployeesHereReliability
		{
			get
			{
				return this.employeesHereReliabilityField;
			}
			set
			{
				this.employeesHereReliabilityField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public double? EmployeesTotal
		{
			get
			{
				return this.employeesTotalField;
			}
			set
			{
				this.employeesTotalField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool EmployeesTotalSpecified
		{
			get
			{
				return this.employeesTotalFieldSpecified;
			}
			set
			{
				this.employeesTotalFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string EmployeesTotalReliability
		{
			get
			{
				return this.employeesTotalReliabilityField;
			}
			set
			{
				this.employeesTotalReliabilityField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ExternalId
		{
			get
			{
				return this.externalIdField;
			}
			set
			{
				this.externalIdField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public int? FamilyMembers
		{
			get
			{
				return this.familyMembersField;
			}
			set
			{
				this.familyMembersField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FamilyMembersSpecified
		{
			get
			{
				return this.familyMembersFieldSpecified;
			}
			set
			{
				this.familyMembersFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Fax
		{
			get
			{
				return this.faxField;
			}
			set
			{
				this.faxField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FifthNaics
		{
			get
			{
				return this.fifthNaicsField;
			}
			set
			{
				this.fifthNaicsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FifthNaicsDesc
		{
			get
			{
				return this.fifthNaicsDescField;
			}
			set
			{
				this.fifthNaicsDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FifthSic
		{
			get
			{
				return this.fifthSicField;
			}
			set
			{
				this.fifthSicField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FifthSicDesc
		{
			get
			{
				return this.fifthSicDescField;
			}
			set
			{
				this.fifthSicDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FipsMsaCode
		{
			get
			{
				return this.fipsMsaCodeField;
			}
			set
			{
				this.fipsMsaCodeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FipsMsaDesc
		{
			get
			{
				return this.fipsMsaDescField;
			}
			set
			{
				this.fipsMsaDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FourthNaics
		{
			get
			{
				return this.fourthNaicsField;
			}
			set
			{
				this.fourthNaicsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FourthNaicsDesc
		{
			get
			{
				return this.fourthNaicsDescField;
			}
			set
			{
				this.fourthNaicsDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FourthSic
		{
			get
			{
				return this.fourthSicField;
			}
			set
			{
				this.fourthSicField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string FourthSicDesc
		{
			get
			{
				return this.fourthSicDescField;
			}
			set
			{
				this.fourthSicDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string GeoCodeAccuracy
		{
			get
			{
				return this.geoCodeAccuracyField;
			}
			set
			{
				this.geoCodeAccuracyField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string GlobalUltimateBusinessName
		{
			get
			{
				return this.globalUltimateBusinessNameField;
			}
			set
			{
				this.globalUltimateBusinessNameField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string GlobalUltimateDunsNumber
		{
			get
			{
				return this.globalUltimateDunsNumberField;
			}
			set
			{
				this.globalUltimateDunsNumberField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public double? GlobalUltimateTotalEmployees
		{
			get
			{
				return this.globalUltimateTotalEmployeesField;
			}
			set
			{
				this.globalUltimateTotalEmployeesField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool GlobalUltimateTotalEmployeesSpecified
		{
			get
			{
				return this.globalUltimateTotalEmployeesFieldSpecified;
			}
			set
			{
				this.globalUltimateTotalEmployeesFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ImportExportAgent
		{
			get
			{
				return this.importExportAgentField;
			}
			set
			{
				this.importExportAgentField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public bool? IsOwned
		{
			get
			{
				return this.isOwnedField;
			}
			set
			{
				this.isOwnedField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsOwnedSpecified
		{
			get
			{
				return this.isOwnedFieldSpecified;
			}
			set
			{
				this.isOwnedFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public bool? IsParent
		{
			get
			{
				return this.isParentField;
			}
			set
			{
				this.isParentField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsParentSpecified
		{
			get
			{
				return this.isParentFieldSpecified;
			}
			set
			{
				this.isParentFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Latitude
		{
			get
			{
				return this.latitudeField;
			}
			set
			{
				this.latitudeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string LegalStatus
		{
			get
			{
				return this.legalStatusField;
			}
			set
			{
				this.legalStatusField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string LocationStatus
		{
			get
			{
				return this.locationStatusField;
			}
			set
			{
				this.locationStatusField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Longitude
		{
			get
			{
				return this.longitudeField;
			}
			set
			{
				this.longitudeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MailingCity
		{
			get
			{
				return this.mailingCityField;
			}
			set
			{
				this.mailingCityField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MailingCountry
		{
			get
			{
				return this.mailingCountryField;
			}
			set
			{
				this.mailingCountryField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MailingState
		{
			get
			{
				return this.mailingStateField;
			}
			set
			{
				this.mailingStateField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MailingStreet
		{
			get
			{
				return this.mailingStreetField;
			}
			set
			{
				this.mailingStreetField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MailingZip
		{
			get
			{
				return this.mailingZipField;
			}
			set
			{
				this.mailingZipField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MarketingPreScreen
		{
			get
			{
				return this.marketingPreScreenField;
			}
			set
			{
				this.marketingPreScreenField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MarketingSegmentationCluster
		{
			get
			{
				return this.marketingSegmentationClusterField;
			}
			set
			{
				this.marketingSegmentationClusterField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string MinorityOwned
		{
			get
			{
				return this.minorityOwnedField;
			}
			set
			{
				this.minorityOwnedField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string NationalId
		{
			get
			{
				return this.nationalIdField;
			}
			set
			{
				this.nationalIdField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string NationalIdType
		{
			get
			{
				return this.nationalIdTypeField;
			}
			set
			{
				this.nationalIdTypeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string OutOfBusiness
		{
			get
			{
				return this.outOfBusinessField;
			}
			set
			{
				this.outOfBusinessField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string OwnOrRent
		{
			get
			{
				return this.ownOrRentField;
			}
			set
			{
				this.ownOrRentField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ParentOrHqBusinessName
		{
			get
			{
				return this.parentOrHqBusinessNameField;
			}
			set
			{
				this.parentOrHqBusinessNameField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ParentOrHqDunsNumber
		{
			get
			{
				return this.parentOrHqDunsNumberField;
			}
			set
			{
				this.parentOrHqDunsNumberField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Phone
		{
			get
			{
				return this.phoneField;
			}
			set
			{
				this.phoneField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PrimaryNaics
		{
			get
			{
				return this.primaryNaicsField;
			}
			set
			{
				this.primaryNaicsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PrimaryNaicsDesc
		{
			get
			{
				return this.primaryNaicsDescField;
			}
			set
			{
				this.primaryNaicsDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PrimarySic
		{
			get
			{
				return this.primarySicField;
			}
			set
			{
				this.primarySicField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PrimarySicDesc
		{
			get
			{
				return this.primarySicDescField;
			}
			set
			{
				this.primarySicDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string PublicIndicator
		{
			get
			{
				return this.publicIndicatorField;
			}
			set
			{
				this.publicIndicatorField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public double? SalesVolume
		{
			get
			{
				return this.salesVolumeField;
			}
			set
			{
				this.salesVolumeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SalesVolumeSpecified
		{
			get
			{
				return this.salesVolumeFieldSpecified;
			}
			set
			{
				this.salesVolumeFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SalesVolumeReliability
		{
			get
			{
				return this.salesVolumeReliabilityField;
			}
			set
			{
				this.salesVolumeReliabilityField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SecondNaics
		{
			get
			{
				return this.secondNaicsField;
			}
			set
			{
				this.secondNaicsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SecondNaicsDesc
		{
			get
			{
				return this.secondNaicsDescField;
			}
			set
			{
				this.secondNaicsDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SecondSic
		{
			get
			{
				return this.secondSicField;
			}
			set
			{
				this.secondSicField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SecondSicDesc
		{
			get
			{
				return this.secondSicDescField;
			}
			set
			{
				this.secondSicDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SixthNaics
		{
			get
			{
				return this.sixthNaicsField;
			}
			set
			{
				this.sixthNaicsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SixthNaicsDesc
		{
			get
			{
				return this.sixthNaicsDescField;
			}
			set
			{
				this.sixthNaicsDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SixthSic
		{
			get
			{
				return this.sixthSicField;
			}
			set
			{
				this.sixthSicField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SixthSicDesc
		{
			get
			{
				return this.sixthSicDescField;
			}
			set
			{
				this.sixthSicDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SmallBusiness
		{
			get
			{
				return this.smallBusinessField;
			}
			set
			{
				this.smallBusinessField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string State
		{
			get
			{
				return this.stateField;
			}
			set
			{
				this.stateField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string StockExchange
		{
			get
			{
				return this.stockExchangeField;
			}
			set
			{
				this.stockExchangeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string StockSymbol
		{
			get
			{
				return this.stockSymbolField;
			}
			set
			{
				this.stockSymbolField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Street
		{
			get
			{
				return this.streetField;
			}
			set
			{
				this.streetField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Subsidiary
		{
			get
			{
				return this.subsidiaryField;
			}
			set
			{
				this.subsidiaryField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ThirdNaics
		{
			get
			{
				return this.thirdNaicsField;
			}
			set
			{
				this.thirdNaicsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ThirdNaicsDesc
		{
			get
			{
				return this.thirdNaicsDescField;
			}
			set
			{
				this.thirdNaicsDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ThirdSic
		{
			get
			{
				return this.thirdSicField;
			}
			set
			{
				this.thirdSicField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string ThirdSicDesc
		{
			get
			{
				return this.thirdSicDescField;
			}
			set
			{
				this.thirdSicDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle1
		{
			get
			{
				return this.tradeStyle1Field;
			}
			set
			{
				this.tradeStyle1Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle2
		{
			get
			{
				return this.tradeStyle2Field;
			}
			set
			{
				this.tradeStyle2Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle3
		{
			get
			{
				return this.tradeStyle3Field;
			}
			set
			{
				this.tradeStyle3Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle4
		{
			get
			{
				return this.tradeStyle4Field;
			}
			set
			{
				this.tradeStyle4Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle5
		{
			get
			{
				return this.tradeStyle5Field;
			}
			set
			{
				this.tradeStyle5Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string URL
		{
			get
			{
				return this.uRLField;
			}
			set
			{
				this.uRLField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string UsTaxId
		{
			get
			{
				return this.usTaxIdField;
			}
			set
			{
				this.usTaxIdField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string WomenOwned
		{
			get
			{
				return this.womenOwnedField;
			}
			set
			{
				this.womenOwnedField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string YearStarted
		{
			get
			{
				return this.yearStartedField;
			}
			set
			{
				this.yearStartedField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Zip
		{
			get
			{
				return this.zipField;
			}
			set
			{
				this.zipField = value;
			}
		}
	}
}
