namespace RenneVo.Salesforce.SFDC
{
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:sobject.enterprise.soap.sforce.com")]
	public class DatacloudCompany : sObject
	{
		private int?activeContactsField;

		private bool activeContactsFieldSpecified;

		private double?annualRevenueField;

		private bool annualRevenueFieldSpecified;

		private string cityField;

		private string companyIdField;

		private string countryField;

		private string descriptionField;

		private string dunsNumberField;

		private string externalIdField;

		private string faxField;

		private string industryField;

		private bool?isInactiveField;

		private bool isInactiveFieldSpecified;

		private bool?isOwnedField;

		private bool isOwnedFieldSpecified;

		private string naicsCodeField;

		private string naicsDescField;

		private string nameField;

		private int?numberOfEmployeesField;

		private bool numberOfEmployeesFieldSpecified;

		private string ownershipField;

		private string phoneField;

		private string sicField;

		private string sicDescField;

		private string siteField;

		private string stateField;

		private string streetField;

		private string tickerSymbolField;

		private string tradeStyleField;

		private System.DateTime?updatedDateField;

		private bool updatedDateFieldSpecified;

		private string websiteField;

		private string yearStartedField;

		private string zipField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public int? ActiveContacts
		{
			get
			{
				return this.activeContactsField;
			}
			set
			{
				this.activeContactsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ActiveContactsSpecified
		{
			get
			{
				return this.activeContactsFieldSpecified;
			}
			set
			{
				this.activeContactsFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public double? AnnualRevenue
		{
			get
			{
				return this.annualRevenueField;
			}
			set
			{
				this.annualRevenueField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool AnnualRevenueSpecified
		{
			get
			{
				return this.annualRevenueFieldSpecified;
			}
			set
			{
				this.annualRevenueFieldSpecified = value;
			}
		}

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
		public string Industry
		{
			get
			{
				return this.industryField;
			}
			set
			{
				this.industryField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public bool? IsInactive
		{
			get
			{
				return this.isInactiveField;
			}
			set
			{
				this.isInactiveField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsInactiveSpecified
		{
			get
			{
				return this.isInactiveFieldSpecified;
			}
			set
			{
				this.isInactiveFieldSpecified = value;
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
		public string NaicsCode
		{
			get
			{
				return this.naicsCodeField;
			}
			set
			{
				this.naicsCodeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string NaicsDesc
		{
			get
			{
				return this.naicsDescField;
			}
			set
			{
				this.naicsDescField = value;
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
		public int? NumberOfEmployees
		{
			get
			{
				return this.numberOfEmployeesField;
			}
			set
			{
				this.numberOfEmployeesField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool NumberOfEmployeesSpecified
		{
			get
			{
				return this.numberOfEmployeesFieldSpecified;
			}
			set
			{
				this.numberOfEmployeesFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Ownership
		{
			get
			{
				return this.ownershipField;
			}
			set
			{
				this.ownershipField = value;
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
		public string Sic
		{
			get
			{
				return this.sicField;
			}
			set
			{
				this.sicField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string SicDesc
		{
			get
			{
				return this.sicDescField;
			}
			set
			{
				this.sicDescField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Site
		{
			get
			{
				return this.siteField;
			}
			set
			{
				this.siteField = value;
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
		public string TickerSymbol
		{
			get
			{
				return this.tickerSymbolField;
			}
			set
			{
				this.tickerSymbolField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TradeStyle
		{
			get
			{
				return this.tradeStyleField;
			}
			set
			{
				this.tradeStyleField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public System.DateTime? UpdatedDate
		{
			get
			{
				return this.updatedDateField;
			}
			set
			{
				this.updatedDateField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool UpdatedDateSpecified
		{
			get
			{
				return this.updatedDateFieldSpecified;
			}
			set
			{
				this.updatedDateFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string Website
		{
			get
			{
				return this.websiteField;
			}
			set
			{
				this.websiteField = value;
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
