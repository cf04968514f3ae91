using System.Xml.Serialization;

namespace RenneVo.Salesforce.SFDC {

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sobject.enterprise.soap.sforce.com")]
public class PermissionSetLicense : sObject {
    
    private User createdByField;
    
    private string createdByIdField;
    
    private System.Nullable<System.DateTime> createdDateField;

    private bool createdDateFieldSpecified;
    
    private string developerNameField;
    
    private System.Nullable<System.DateTime> expirationDateField;

    private bool expirationDateFieldSpecified;
    
    private QueryResult grantedByLicensesField;
    
    private System.Nullable<bool> isDeletedField;

    private bool isDeletedFieldSpecified;
    
    private string languageField;
    
    private User lastModifiedByField;
    
    private string lastModifiedByIdField;
    
    private System.Nullable<System.DateTime> lastModifiedDateField;

    private bool lastModifiedDateFieldSpecified;
    
    private string masterLabelField;
    
    private System.Nullable<bool> maximumPermissionsActivateContractField;

    private bool maximumPermissionsActivateContractFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsActivateOrderField;

    private bool maximumPermissionsActivateOrderFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsAllowEmailICField;

    private bool maximumPermissionsAllowEmailICFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsAllowUniversalSearchField;

    private bool maximumPermissionsAllowUniversalSearchFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsAllowViewKnowledgeField;

    private bool maximumPermissionsAllowViewKnowledgeFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsApiEnabledField;

    private bool maximumPermissionsApiEnabledFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsAssignPermissionSetsField;

    private bool maximumPermissionsAssignPermissionSetsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsAssignTopicsField;

    private bool maximumPermissionsAssignTopicsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsAuthorApexField;

    private bool maximumPermissionsAuthorApexFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsBulkApiHardDeleteField;

    private bool maximumPermissionsBulkApiHardDeleteFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCanInsertFeedSystemFieldsField;

    private bool maximumPermissionsCanInsertFeedSystemFieldsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCanUseNewDashboardBuilderField;

    private bool maximumPermissionsCanUseNewDashboardBuilderFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsChatterFileLinkField;

    private bool maximumPermissionsChatterFileLinkFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsChatterForSharePointField;

    private bool maximumPermissionsChatterForSharePointFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsChatterInternalUserField;

    private bool maximumPermissionsChatterInternalUserFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsChatterInviteExternalUsersField;

    private bool maximumPermissionsChatterInviteExternalUsersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsChatterOwnGroupsField;

    private bool maximumPermissionsChatterOwnGroupsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsConfigCustomRecsField;

    private bool maximumPermissionsConfigCustomRecsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsConnectOrgToEnvironmentHubField;

    private bool maximumPermissionsConnectOrgToEnvironmentHubFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsContentAdministratorField;

    private bool maximumPermissionsContentAdministratorFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsConvertLeadsField;

    private bool maximumPermissionsConvertLeadsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCreateCustomizeDashboardsField;

    private bool maximumPermissionsCreateCustomizeDashboardsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCreateCustomizeFiltersField;

    private bool maximumPermissionsCreateCustomizeFiltersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCreateCustomizeReportsField;

    private bool maximumPermissionsCreateCustomizeReportsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCreateDashboardFoldersField;

    private bool maximumPermissionsCreateDashboardFoldersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCreatePackagingField;

    private bool maximumPermissionsCreatePackagingFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCreateReportFoldersField;

    private bool maximumPermissionsCreateReportFoldersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCreateTopicsField;

    private bool maximumPermissionsCreateTopicsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCreateWorkspacesField;

    private bool maximumPermissionsCreateWorkspacesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCustomMobileAppsAccessField;

    private bool maximumPermissionsCustomMobileAppsAccessFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCustomSidebarOnAllPagesField;

    private bool maximumPermissionsCustomSidebarOnAllPagesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsCustomizeApplicationField;

    private bool maximumPermissionsCustomizeApplicationFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsDeleteActivatedContractField;

    private bool maximumPermissionsDeleteActivatedContractFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsDeleteTopicsField;

    private bool maximumPermissionsDeleteTopicsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsDistributeFromPersWkspField;

    private bool maximumPermissionsDistributeFromPersWkspFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditActivatedOrdersField;

    private bool maximumPermissionsEditActivatedOrdersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditBrandTemplatesField;

    private bool maximumPermissionsEditBrandTemplatesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditCaseCommentsField;

    private bool maximumPermissionsEditCaseCommentsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditEventField;

    private bool maximumPermissionsEditEventFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditHtmlTemplatesField;

    private bool maximumPermissionsEditHtmlTemplatesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditKnowledgeField;

    private bool maximumPermissionsEditKnowledgeFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditMyDashboardsField;

    private bool maximumPermissionsEditMyDashboardsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditMyReportsField;

    private bool maximumPermissionsEditMyReportsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditOppLineItemUnitPriceField;

    private bool maximumPermissionsEditOppLineItemUnitPriceFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditPublicDocumentsField;

    private bool maximumPermissionsEditPublicDocumentsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditPublicTemplatesField;

    private bool maximumPermissionsEditPublicTemplatesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditReadonlyFieldsField;

    private bool maximumPermissionsEditReadonlyFieldsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditTaskField;

    private bool maximumPermissionsEditTaskFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEditTopicsField;

    private bool maximumPermissionsEditTopicsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEmailAdministrationField;

    private bool maximumPermissionsEmailAdministrationFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEmailMassField;

    private bool maximumPermissionsEmailMassFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEmailSingleField;

    private bool maximumPermissionsEmailSingleFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEmailTemplateManagementField;

    private bool maximumPermissionsEmailTemplateManagementFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsEnableNotificationsField;

    private bool maximumPermissionsEnableNotificationsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsExportReportField;

    private bool maximumPermissionsExportReportFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsFlowUFLRequiredField;

    private bool maximumPermissionsFlowUFLRequiredFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsForceTwoFactorField;

    private bool maximumPermissionsForceTwoFactorFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsGovernNetworksField;

    private bool maximumPermissionsGovernNetworksFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsIdentityConnectField;

    private bool maximumPermissionsIdentityConnectFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsIdentityEnabledField;

    private bool maximumPermissionsIdentityEnabledFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsImportLeadsField;

    private bool maximumPermissionsImportLeadsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsImportPersonalField;

    private bool maximumPermissionsImportPersonalFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsInstallPackagingField;

    private bool maximumPermissionsInstallPackagingFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageAnalyticSnapshotsField;

    private bool maximumPermissionsManageAnalyticSnapshotsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageAuthProvidersField;

    private bool maximumPermissionsManageAuthProvidersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageBusinessHourHolidaysField;

    private bool maximumPermissionsManageBusinessHourHolidaysFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageCallCentersField;

    private bool maximumPermissionsManageCallCentersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageCasesField;

    private bool maximumPermissionsManageCasesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageCategoriesField;

    private bool maximumPermissionsManageCategoriesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageChatterMessagesField;

    private bool maximumPermissionsManageChatterMessagesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageContentPermissionsField;

    private bool maximumPermissionsManageContentPermissionsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageContentPropertiesField;

    private bool maximumPermissionsManageContentPropertiesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageContentTypesField;

    private bool maximumPermissionsManageContentTypesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageCustomPermissionsField;

    private bool maximumPermissionsManageCustomPermissionsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageCustomReportTypesField;

    private bool maximumPermissionsManageCustomReportTypesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageDashbdsInPubFoldersField;

    private bool maximumPermissionsManageDashbdsInPubFoldersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageDataCategoriesField;

    private bool maximumPermissionsManageDataCategoriesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageDataIntegrationsField;

    private bool maximumPermissionsManageDataIntegrationsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageDynamicDashboardsField;

    private bool maximumPermissionsManageDynamicDashboardsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageEmailClientConfigField;

    private bool maximumPermissionsManageEmailClientConfigFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageExchangeConfigField;

    private bool maximumPermissionsManageExchangeConfigFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageInteractionField;

    private bool maximumPermissionsManageInteractionFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageInternalUsersField;

    private bool maximumPermissionsManageInternalUsersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageIpAddressesField;

    private bool maximumPermissionsManageIpAddressesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageKnowledgeField;

    private bool maximumPermissionsManageKnowledgeFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageKnowledgeImportExportField;

    private bool maximumPermissionsManageKnowledgeImportExportFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageLeadsField;

    private bool maximumPermissionsManageLeadsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageLoginAccessPoliciesField;

    private bool maximumPermissionsManageLoginAccessPoliciesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageMobileField;

    private bool maximumPermissionsManageMobileFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageNetworksField;

    private bool maximumPermissionsManageNetworksFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManagePasswordPoliciesField;

    private bool maximumPermissionsManagePasswordPoliciesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageProfilesPermissionsetsField;

    private bool maximumPermissionsManageProfilesPermissionsetsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageRemoteAccessField;

    private bool maximumPermissionsManageRemoteAccessFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageReportsInPubFoldersField;

    private bool maximumPermissionsManageReportsInPubFoldersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageRolesField;

    private bool maximumPermissionsManageRolesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageSearchPromotionRulesField;

    private bool maximumPermissionsManageSearchPromotionRulesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageSharingField;

    private bool maximumPermissionsManageSharingFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageSolutionsField;

    private bool maximumPermissionsManageSolutionsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageSynonymsField;

    private bool maximumPermissionsManageSynonymsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageTwoFactorField;

    private bool maximumPermissionsManageTwoFactorFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageUnlistedGroupsField;

    private bool maximumPermissionsManageUnlistedGroupsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsManageUsersField;

    private bool maximumPermissionsManageUsersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsMassInlineEditField;

    private bool maximumPermissionsMassInlineEditFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsMergeTopicsField;

    private bool maximumPermissionsMergeTopicsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsModerateChatterField;

    private bool maximumPermissionsModerateChatterFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsModifyAllDataField;

    private bool maximumPermissionsModifyAllDataFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsModifySecureAgentsField;

    private bool maximumPermissionsModifySecureAgentsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsNewReportBuilderField;

    private bool maximumPermissionsNewReportBuilderFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsPasswordNeverExpiresField;

    private bool maximumPermissionsPasswordNeverExpiresFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsPublishPackagingField;

    private bool maximumPermissionsPublishPackagingFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsResetPasswordsField;

    private bool maximumPermissionsResetPasswordsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsRunFlowField;

    private bool maximumPermissionsRunFlowFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsRunReportsField;

    private bool maximumPermissionsRunReportsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsSalesConsoleField;

    private bool maximumPermissionsSalesConsoleFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsScheduleReportsField;

    private bool maximumPermissionsScheduleReportsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsSendSitRequestsField;

    private bool maximumPermissionsSendSitRequestsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsShareInternalArticlesField;

    private bool maximumPermissionsShareInternalArticlesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsSolutionImportField;

    private bool maximumPermissionsSolutionImportFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsTransferAnyCaseField;

    private bool maximumPermissionsTransferAnyCaseFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsTransferAnyEntityField;

    private bool maximumPermissionsTransferAnyEntityFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsTransferAnyLeadField;

    private bool maximumPermissionsTransferAnyLeadFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsTwoFactorApiField;

    private bool maximumPermissionsTwoFactorApiFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsUseTeamReassignWizardsField;

    private bool maximumPermissionsUseTeamReassignWizardsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewAllDataField;

    private bool maximumPermissionsViewAllDataFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewAllUsersField;

    private bool maximumPermissionsViewAllUsersFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewContentField;

    private bool maximumPermissionsViewContentFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewDataCategoriesField;

    private bool maximumPermissionsViewDataCategoriesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewEncryptedDataField;

    private bool maximumPermissionsViewEncryptedDataFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewEventLogFilesField;

    private bool maximumPermissionsViewEventLogFilesFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewHelpLinkField;

    private bool maximumPermissionsViewHelpLinkFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewMyTeamsDashboardsField;

    private bool maximumPermissionsViewMyTeamsDashboardsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewPublicDashboardsField;

    private bool maximumPermissionsViewPublicDashboardsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewPublicReportsField;

    private bool maximumPermissionsViewPublicReportsFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsViewSetupField;

    private bool maximumPermissionsViewSetupFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsWorkCalibrationUserField;

    private bool maximumPermissionsWorkCalibrationUserFieldSpecified;
    
    private System.Nullable<bool> maximumPermissionsWorkDotComUserPermField;

    private bool maximumPermissionsWorkDotComUserPermFieldSpecified;
    
    private QueryResult permissionSetLicenseAssignmentsField;
    
    private string permissionSetLicenseKeyField;
    
    private string statusField;
    
    private System.Nullable<System.DateTime> systemModstampField;

    private bool systemModstampFieldSpecified;
    
    private System.Nullable<int> totalLicensesField;

    private bool totalLicensesFieldSpecified;
    
    private System.Nullable<int> usedLicensesField;

    private bool usedLicensesFieldSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public User CreatedBy
    {
        get
        {
            return this.createdByField;
        }
        set
        {
            this.createdByField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string CreatedById
    {
        get
        {
            return this.createdByIdField;
        }
        set
        {
            this.createdByIdField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<System.DateTime> CreatedDate
    {
        get
        {
            return this.createdDateField;
        }
        set
        {
            this.createdDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool CreatedDateSpecified
    {
        get
        {
            return this.createdDateFieldSpecified;
        }
        set
        {
            this.createdDateFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string DeveloperName
    {
        get
        {
            return this.developerNameField;
        }
        set
        {
            this.developerNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
    public System.Nullable<System.DateTime> ExpirationDate
    {
        get
        {
            return this.expirationDateField;
        }
        set
        {
            this.expirationDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ExpirationDateSpecified
    {
        get
        {
            return this.expirationDateFieldSpecified;
        }
        set
        {
            this.expirationDateFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public QueryResult GrantedByLicenses
    {
        get
        {
            return this.grantedByLicensesField;
        }
        set
        {
            this.grantedByLicensesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> IsDeleted
    {
        get
        {
            return this.isDeletedField;
        }
        set
        {
            this.isDeletedField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsDeletedSpecified
    {
        get
        {
            return this.isDeletedFieldSpecified;
        }
        set
        {
            this.isDeletedFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string Language
    {
        get
        {
            return this.languageField;
        }
        set
        {
            this.languageField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public User LastModifiedBy
    {
        get
        {
            return this.lastModifiedByField;
        }
        set
        {
            this.lastModifiedByField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string LastModifiedById
    {
        get
        {
            return this.lastModifiedByIdField;
        }
        set
        {
            this.lastModifiedByIdField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<System.DateTime> LastModifiedDate
    {
        get
        {
            return this.lastModifiedDateField;
        }
        set
        {
            this.lastModifiedDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool LastModifiedDateSpecified
    {
        get
        {
            return this.lastModifiedDateFieldSpecified;
        }
        set
        {
            this.lastModifiedDateFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string MasterLabel
    {
        get
        {
            return this.masterLabelField;
        }
        set
        {
            this.masterLabelField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsActivateContract
    {
        get
        {
            return this.maximumPermissionsActivateContractField;
        }
        set
        {
            this.maximumPermissionsActivateContractField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsActivateContractSpecified
    {
        get
        {
            return this.maximumPermissionsActivateContractFieldSpecified;
        }
        set
        {
            this.maximumPermissionsActivateContractFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsActivateOrder
    {
        get
        {
            return this.maximumPermissionsActivateOrderField;
        }
        set
        {
            this.maximumPermissionsActivateOrderField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsActivateOrderSpecified
    {
        get
        {
            return this.maximumPermissionsActivateOrderFieldSpecified;
        }
        set
        {
            this.maximumPermissionsActivateOrderFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsAllowEmailIC
    {
        get
        {
            return this.maximumPermissionsAllowEmailICField;
        }
        set
        {
            this.maximumPermissionsAllowEmailICField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsAllowEmailICSpecified
    {
        get
        {
            return this.maximumPermissionsAllowEmailICFieldSpecified;
        }
        set
        {
            this.maximumPermissionsAllowEmailICFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsAllowUniversalSearch
    {
        get
        {
            return this.maximumPermissionsAllowUniversalSearchField;
        }
        set
        {
            this.maximumPermissionsAllowUniversalSearchField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsAllowUniversalSearchSpecified
    {
        get
        {
            return this.maximumPermissionsAllowUniversalSearchFieldSpecified;
        }
        set
        {
            this.maximumPermissionsAllowUniversalSearchFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsAllowViewKnowledge
    {
        get
        {
            return this.maximumPermissionsAllowViewKnowledgeField;
        }
        set
        {
            this.maximumPermissionsAllowViewKnowledgeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsAllowViewKnowledgeSpecified
    {
        get
        {
            return this.maximumPermissionsAllowViewKnowledgeFieldSpecified;
        }
        set
        {
            this.maximumPermissionsAllowViewKnowledgeFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsApiEnabled
    {
        get
        {
            return this.maximumPermissionsApiEnabledField;
        }
        set
        {
            this.maximumPermissionsApiEnabledField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsApiEnabledSpecified
    {
        get
        {
            return this.maximumPermissionsApiEnabledFieldSpecified;
        }
        set
        {
            this.maximumPermissionsApiEnabledFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsAssignPermissionSets
    {
        get
        {
            return this.maximumPermissionsAssignPermissionSetsField;
        }
        set
        {
            this.maximumPermissionsAssignPermissionSetsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsAssignPermissionSetsSpecified
    {
        get
        {
            return this.maximumPermissionsAssignPermissionSetsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsAssignPermissionSetsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsAssignTopics
    {
        get
        {
            return this.maximumPermissionsAssignTopicsField;
        }
        set
        {
            this.maximumPermissionsAssignTopicsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsAssignTopicsSpecified
    {
        get
        {
            return this.maximumPermissionsAssignTopicsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsAssignTopicsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsAuthorApex
    {
        get
        {
            return this.maximumPermissionsAuthorApexField;
        }
        set
        {
            this.maximumPermissionsAuthorApexField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsAuthorApexSpecified
    {
        get
        {
            return this.maximumPermissionsAuthorApexFieldSpecified;
        }
        set
        {
            this.maximumPermissionsAuthorApexFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsBulkApiHardDelete
    {
        get
        {
            return this.maximumPermissionsBulkApiHardDeleteField;
        }
        set
        {
            this.maximumPermissionsBulkApiHardDeleteField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsBulkApiHardDeleteSpecified
    {
        get
        {
            return this.maximumPermissionsBulkApiHardDeleteFieldSpecified;
        }
        set
        {
            this.maximumPermissionsBulkApiHardDeleteFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCanInsertFeedSystemFields
    {
        get
        {
            return this.maximumPermissionsCanInsertFeedSystemFieldsField;
        }
        set
        {
            this.maximumPermissionsCanInsertFeedSystemFieldsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCanInsertFeedSystemFieldsSpecified
    {
        get
        {
            return this.maximumPermissionsCanInsertFeedSystemFieldsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCanInsertFeedSystemFieldsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCanUseNewDashboardBuilder
    {
        get
        {
            return this.maximumPermissionsCanUseNewDashboardBuilderField;
        }
        set
        {
            this.maximumPermissionsCanUseNewDashboardBuilderField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCanUseNewDashboardBuilderSpecified
    {
        get
        {
            return this.maximumPermissionsCanUseNewDashboardBuilderFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCanUseNewDashboardBuilderFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsChatterFileLink
    {
        get
        {
            return this.maximumPermissionsChatterFileLinkField;
        }
        set
        {
            this.maximumPermissionsChatterFileLinkField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsChatterFileLinkSpecified
    {
        get
        {
            return this.maximumPermissionsChatterFileLinkFieldSpecified;
        }
        set
        {
            this.maximumPermissionsChatterFileLinkFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsChatterForSharePoint
    {
        get
        {
            return this.maximumPermissionsChatterForSharePointField;
        }
        set
        {
            this.maximumPermissionsChatterForSharePointField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsChatterForSharePointSpecified
    {
        get
        {
            return this.maximumPermissionsChatterForSharePointFieldSpecified;
        }
        set
        {
            this.maximumPermissionsChatterForSharePointFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsChatterInternalUser
    {
        get
        {
            return this.maximumPermissionsChatterInternalUserField;
        }
        set
        {
            this.maximumPermissionsChatterInternalUserField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsChatterInternalUserSpecified
    {
        get
        {
            return this.maximumPermissionsChatterInternalUserFieldSpecified;
        }
        set
        {
            this.maximumPermissionsChatterInternalUserFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsChatterInviteExternalUsers
    {
        get
        {
            return this.maximumPermissionsChatterInviteExternalUsersField;
        }
        set
        {
            this.maximumPermissionsChatterInviteExternalUsersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsChatterInviteExternalUsersSpecified
    {
        get
        {
            return this.maximumPermissionsChatterInviteExternalUsersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsChatterInviteExternalUsersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsChatterOwnGroups
    {
        get
        {
            return this.maximumPermissionsChatterOwnGroupsField;
        }
        set
        {
            this.maximumPermissionsChatterOwnGroupsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsChatterOwnGroupsSpecified
    {
        get
        {
            return this.maximumPermissionsChatterOwnGroupsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsChatterOwnGroupsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsConfigCustomRecs
    {
        get
        {
            return this.maximumPermissionsConfigCustomRecsField;
        }
        set
        {
            this.maximumPermissionsConfigCustomRecsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsConfigCustomRecsSpecified
    {
        get
        {
            return this.maximumPermissionsConfigCustomRecsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsConfigCustomRecsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsConnectOrgToEnvironmentHub
    {
        get
        {
            return this.maximumPermissionsConnectOrgToEnvironmentHubField;
        }
        set
        {
            this.maximumPermissionsConnectOrgToEnvironmentHubField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsConnectOrgToEnvironmentHubSpecified
    {
        get
        {
            return this.maximumPermissionsConnectOrgToEnvironmentHubFieldSpecified;
        }
        set
        {
            this.maximumPermissionsConnectOrgToEnvironmentHubFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsContentAdministrator
    {
        get
        {
            return this.maximumPermissionsContentAdministratorField;
        }
        set
        {
            this.maximumPermissionsContentAdministratorField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsContentAdministratorSpecified
    {
        get
        {
            return this.maximumPermissionsContentAdministratorFieldSpecified;
        }
        set
        {
            this.maximumPermissionsContentAdministratorFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsConvertLeads
    {
        get
        {
            return this.maximumPermissionsConvertLeadsField;
        }
        set
        {
            this.maximumPermissionsConvertLeadsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsConvertLeadsSpecified
    {
        get
        {
            return this.maximumPermissionsConvertLeadsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsConvertLeadsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCreateCustomizeDashboards
    {
        get
        {
            return this.maximumPermissionsCreateCustomizeDashboardsField;
        }
        set
        {
            this.maximumPermissionsCreateCustomizeDashboardsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCreateCustomizeDashboardsSpecified
    {
        get
        {
            return this.maximumPermissionsCreateCustomizeDashboardsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCreateCustomizeDashboardsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCreateCustomizeFilters
    {
        get
        {
            return this.maximumPermissionsCreateCustomizeFiltersField;
        }
        set
        {
            this.maximumPermissionsCreateCustomizeFiltersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCreateCustomizeFiltersSpecified
    {
        get
        {
            return this.maximumPermissionsCreateCustomizeFiltersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCreateCustomizeFiltersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCreateCustomizeReports
    {
        get
        {
            return this.maximumPermissionsCreateCustomizeReportsField;
        }
        set
        {
            this.maximumPermissionsCreateCustomizeReportsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCreateCustomizeReportsSpecified
    {
        get
        {
            return this.maximumPermissionsCreateCustomizeReportsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCreateCustomizeReportsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCreateDashboardFolders
    {
        get
        {
            return this.maximumPermissionsCreateDashboardFoldersField;
        }
        set
        {
            this.maximumPermissionsCreateDashboardFoldersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCreateDashboardFoldersSpecified
    {
        get
        {
            return this.maximumPermissionsCreateDashboardFoldersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCreateDashboardFoldersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCreatePackaging
    {
        get
        {
            return this.maximumPermissionsCreatePackagingField;
        }
        set
        {
            this.maximumPermissionsCreatePackagingField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCreatePackagingSpecified
    {
        get
        {
            return this.maximumPermissionsCreatePackagingFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCreatePackagingFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCreateReportFolders
    {
        get
        {
            return this.maximumPermissionsCreateReportFoldersField;
        }
        set
        {
            this.maximumPermissionsCreateReportFoldersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCreateReportFoldersSpecified
    {
        get
        {
            return this.maximumPermissionsCreateReportFoldersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCreateReportFoldersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCreateTopics
    {
        get
        {
            return this.maximumPermissionsCreateTopicsField;
        }
        set
        {
            this.maximumPermissionsCreateTopicsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCreateTopicsSpecified
    {
        get
        {
            return this.maximumPermissionsCreateTopicsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCreateTopicsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCreateWorkspaces
    {
        get
        {
            return this.maximumPermissionsCreateWorkspacesField;
        }
        set
        {
            this.maximumPermissionsCreateWorkspacesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCreateWorkspacesSpecified
    {
        get
        {
            return this.maximumPermissionsCreateWorkspacesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCreateWorkspacesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCustomMobileAppsAccess
    {
        get
        {
            return this.maximumPermissionsCustomMobileAppsAccessField;
        }
        set
        {
            this.maximumPermissionsCustomMobileAppsAccessField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCustomMobileAppsAccessSpecified
    {
        get
        {
            return this.maximumPermissionsCustomMobileAppsAccessFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCustomMobileAppsAccessFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCustomSidebarOnAllPages
    {
        get
        {
            return this.maximumPermissionsCustomSidebarOnAllPagesField;
        }
        set
        {
            this.maximumPermissionsCustomSidebarOnAllPagesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCustomSidebarOnAllPagesSpecified
    {
        get
        {
            return this.maximumPermissionsCustomSidebarOnAllPagesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCustomSidebarOnAllPagesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsCustomizeApplication
    {
        get
        {
            return this.maximumPermissionsCustomizeApplicationField;
        }
        set
        {
            this.maximumPermissionsCustomizeApplicationField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsCustomizeApplicationSpecified
    {
        get
        {
            return this.maximumPermissionsCustomizeApplicationFieldSpecified;
        }
        set
        {
            this.maximumPermissionsCustomizeApplicationFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsDeleteActivatedContract
    {
        get
        {
            return this.maximumPermissionsDeleteActivatedContractField;
        }
        set
        {
            this.maximumPermissionsDeleteActivatedContractField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsDeleteActivatedContractSpecified
    {
        get
        {
            return this.maximumPermissionsDeleteActivatedContractFieldSpecified;
        }
        set
        {
            this.maximumPermissionsDeleteActivatedContractFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsDeleteTopics
    {
        get
        {
            return this.maximumPermissionsDeleteTopicsField;
        }
        set
        {
            this.maximumPermissionsDeleteTopicsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsDeleteTopicsSpecified
    {
        get
        {
            return this.maximumPermissionsDeleteTopicsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsDeleteTopicsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsDistributeFromPersWksp
    {
        get
        {
            return this.maximumPermissionsDistributeFromPersWkspField;
        }
        set
        {
            this.maximumPermissionsDistributeFromPersWkspField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsDistributeFromPersWkspSpecified
    {
        get
        {
            return this.maximumPermissionsDistributeFromPersWkspFieldSpecified;
        }
        set
        {
            this.maximumPermissionsDistributeFromPersWkspFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditActivatedOrders
    {
        get
        {
            return this.maximumPermissionsEditActivatedOrdersField;
        }
        set
        {
            this.maximumPermissionsEditActivatedOrdersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditActivatedOrdersSpecified
    {
        get
        {
            return this.maximumPermissionsEditActivatedOrdersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditActivatedOrdersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditBrandTemplates
    {
        get
        {
            return this.maximumPermissionsEditBrandTemplatesField;
        }
        set
        {
            this.maximumPermissionsEditBrandTemplatesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditBrandTemplatesSpecified
    {
        get
        {
            return this.maximumPermissionsEditBrandTemplatesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditBrandTemplatesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditCaseComments
    {
        get
        {
            return this.maximumPermissionsEditCaseCommentsField;
        }
        set
        {
            this.maximumPermissionsEditCaseCommentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditCaseCommentsSpecified
    {
        get
        {
            return this.maximumPermissionsEditCaseCommentsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditCaseCommentsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditEvent
    {
        get
        {
            return this.maximumPermissionsEditEventField;
        }
        set
        {
            this.maximumPermissionsEditEventField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditEventSpecified
    {
        get
        {
            return this.maximumPermissionsEditEventFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditEventFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditHtmlTemplates
    {
        get
        {
            return this.maximumPermissionsEditHtmlTemplatesField;
        }
        set
        {
            this.maximumPermissionsEditHtmlTemplatesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditHtmlTemplatesSpecified
    {
        get
        {
            return this.maximumPermissionsEditHtmlTemplatesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditHtmlTemplatesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditKnowledge
    {
        get
        {
            return this.maximumPermissionsEditKnowledgeField;
        }
        set
        {
            this.maximumPermissionsEditKnowledgeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditKnowledgeSpecified
    {
        get
        {
            return this.maximumPermissionsEditKnowledgeFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditKnowledgeFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditMyDashboards
    {
        get
        {
            return this.maximumPermissionsEditMyDashboardsField;
        }
        set
        {
            this.maximumPermissionsEditMyDashboardsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditMyDashboardsSpecified
    {
        get
        {
            return this.maximumPermissionsEditMyDashboardsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditMyDashboardsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditMyReports
    {
        get
        {
            return this.maximumPermissionsEditMyReportsField;
        }
        set
        {
            this.maximumPermissionsEditMyReportsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditMyReportsSpecified
    {
        get
        {
            return this.maximumPermissionsEditMyReportsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditMyReportsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditOppLineItemUnitPrice
    {
        get
        {
            return this.maximumPermissionsEditOppLineItemUnitPriceField;
        }
        set
        {
            this.maximumPermissionsEditOppLineItemUnitPriceField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditOppLineItemUnitPriceSpecified
    {
        get
        {
            return this.maximumPermissionsEditOppLineItemUnitPriceFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditOppLineItemUnitPriceFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditPublicDocuments
    {
        get
        {
            return this.maximumPermissionsEditPublicDocumentsField;
        }
        set
        {
            this.maximumPermissionsEditPublicDocumentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditPublicDocumentsSpecified
    {
        get
        {
            return this.maximumPermissionsEditPublicDocumentsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditPublicDocumentsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditPublicTemplates
    {
        get
        {
            return this.maximumPermissionsEditPublicTemplatesField;
        }
        set
        {
            this.maximumPermissionsEditPublicTemplatesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditPublicTemplatesSpecified
    {
        get
        {
            return this.maximumPermissionsEditPublicTemplatesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditPublicTemplatesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditReadonlyFields
    {
        get
        {
            return this.maximumPermissionsEditReadonlyFieldsField;
        }
        set
        {
            this.maximumPermissionsEditReadonlyFieldsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditReadonlyFieldsSpecified
    {
        get
        {
            return this.maximumPermissionsEditReadonlyFieldsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditReadonlyFieldsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditTask
    {
        get
        {
            return this.maximumPermissionsEditTaskField;
        }
        set
        {
            this.maximumPermissionsEditTaskField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditTaskSpecified
    {
        get
        {
            return this.maximumPermissionsEditTaskFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditTaskFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEditTopics
    {
        get
        {
            return this.maximumPermissionsEditTopicsField;
        }
        set
        {
            this.maximumPermissionsEditTopicsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEditTopicsSpecified
    {
        get
        {
            return this.maximumPermissionsEditTopicsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEditTopicsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEmailAdministration
    {
        get
        {
            return this.maximumPermissionsEmailAdministrationField;
        }
        set
        {
            this.maximumPermissionsEmailAdministrationField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEmailAdministrationSpecified
    {
        get
        {
            return this.maximumPermissionsEmailAdministrationFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEmailAdministrationFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEmailMass
    {
        get
        {
            return this.maximumPermissionsEmailMassField;
        }
        set
        {
            this.maximumPermissionsEmailMassField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEmailMassSpecified
    {
        get
        {
            return this.maximumPermissionsEmailMassFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEmailMassFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEmailSingle
    {
        get
        {
            return this.maximumPermissionsEmailSingleField;
        }
        set
        {
            this.maximumPermissionsEmailSingleField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEmailSingleSpecified
    {
        get
        {
            return this.maximumPermissionsEmailSingleFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEmailSingleFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEmailTemplateManagement
    {
        get
        {
            return this.maximumPermissionsEmailTemplateManagementField;
        }
        set
        {
            this.maximumPermissionsEmailTemplateManagementField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEmailTemplateManagementSpecified
    {
        get
        {
            return this.maximumPermissionsEmailTemplateManagementFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEmailTemplateManagementFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsEnableNotifications
    {
        get
        {
            return this.maximumPermissionsEnableNotificationsField;
        }
        set
        {
            this.maximumPermissionsEnableNotificationsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsEnableNotificationsSpecified
    {
        get
        {
            return this.maximumPermissionsEnableNotificationsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsEnableNotificationsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsExportReport
    {
        get
        {
            return this.maximumPermissionsExportReportField;
        }
        set
        {
            this.maximumPermissionsExportReportField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsExportReportSpecified
    {
        get
        {
            return this.maximumPermissionsExportReportFieldSpecified;
        }
        set
        {
            this.maximumPermissionsExportReportFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsFlowUFLRequired
    {
        get
        {
            return this.maximumPermissionsFlowUFLRequiredField;
        }
        set
        {
            this.maximumPermissionsFlowUFLRequiredField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsFlowUFLRequiredSpecified
    {
        get
        {
            return this.maximumPermissionsFlowUFLRequiredFieldSpecified;
        }
        set
        {
            this.maximumPermissionsFlowUFLRequiredFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsForceTwoFactor
    {
        get
        {
            return this.maximumPermissionsForceTwoFactorField;
        }
        set
        {
            this.maximumPermissionsForceTwoFactorField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsForceTwoFactorSpecified
    {
        get
        {
            return this.maximumPermissionsForceTwoFactorFieldSpecified;
        }
        set
        {
            this.maximumPermissionsForceTwoFactorFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsGovernNetworks
    {
        get
        {
            return this.maximumPermissionsGovernNetworksField;
        }
        set
        {
            this.maximumPermissionsGovernNetworksField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsGovernNetworksSpecified
    {
        get
        {
            return this.maximumPermissionsGovernNetworksFieldSpecified;
        }
        set
        {
            this.maximumPermissionsGovernNetworksFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsIdentityConnect
    {
        get
        {
            return this.maximumPermissionsIdentityConnectField;
        }
        set
        {
            this.maximumPermissionsIdentityConnectField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsIdentityConnectSpecified
    {
        get
        {
            return this.maximumPermissionsIdentityConnectFieldSpecified;
        }
        set
        {
            this.maximumPermissionsIdentityConnectFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsIdentityEnabled
    {
        get
        {
            return this.maximumPermissionsIdentityEnabledField;
        }
        set
        {
            this.maximumPermissionsIdentityEnabledField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsIdentityEnabledSpecified
    {
        get
        {
            return this.maximumPermissionsIdentityEnabledFieldSpecified;
        }
        set
        {
            this.maximumPermissionsIdentityEnabledFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsImportLeads
    {
        get
        {
            return this.maximumPermissionsImportLeadsField;
        }
        set
        {
            this.maximumPermissionsImportLeadsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsImportLeadsSpecified
    {
        get
        {
            return this.maximumPermissionsImportLeadsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsImportLeadsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsImportPersonal
    {
        get
        {
            return this.maximumPermissionsImportPersonalField;
        }
        set
        {
            this.maximumPermissionsImportPersonalField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsImportPersonalSpecified
    {
        get
        {
            return this.maximumPermissionsImportPersonalFieldSpecified;
        }
        set
        {
            this.maximumPermissionsImportPersonalFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsInstallPackaging
    {
        get
        {
            return this.maximumPermissionsInstallPackagingField;
        }
        set
        {
            this.maximumPermissionsInstallPackagingField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsInstallPackagingSpecified
    {
        get
        {
            return this.maximumPermissionsInstallPackagingFieldSpecified;
        }
        set
        {
            this.maximumPermissionsInstallPackagingFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageAnalyticSnapshots
    {
        get
        {
            return this.maximumPermissionsManageAnalyticSnapshotsField;
        }
        set
        {
            this.maximumPermissionsManageAnalyticSnapshotsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageAnalyticSnapshotsSpecified
    {
        get
        {
            return this.maximumPermissionsManageAnalyticSnapshotsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageAnalyticSnapshotsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageAuthProviders
    {
        get
        {
            return this.maximumPermissionsManageAuthProvidersField;
        }
        set
        {
            this.maximumPermissionsManageAuthProvidersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageAuthProvidersSpecified
    {
        get
        {
            return this.maximumPermissionsManageAuthProvidersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageAuthProvidersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageBusinessHourHolidays
    {
        get
        {
            return this.maximumPermissionsManageBusinessHourHolidaysField;
        }
        set
        {
            this.maximumPermissionsManageBusinessHourHolidaysField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageBusinessHourHolidaysSpecified
    {
        get
        {
            return this.maximumPermissionsManageBusinessHourHolidaysFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageBusinessHourHolidaysFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageCallCenters
    {
        get
        {
            return this.maximumPermissionsManageCallCentersField;
        }
        set
        {
            this.maximumPermissionsManageCallCentersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageCallCentersSpecified
    {
        get
        {
            return this.maximumPermissionsManageCallCentersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageCallCentersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageCases
    {
        get
        {
            return this.maximumPermissionsManageCasesField;
        }
        set
        {
            this.maximumPermissionsManageCasesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageCasesSpecified
    {
        get
        {
            return this.maximumPermissionsManageCasesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageCasesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageCategories
    {
        get
        {
            return this.maximumPermissionsManageCategoriesField;
        }
        set
        {
            this.maximumPermissionsManageCategoriesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageCategoriesSpecified
    {
        get
        {
            return this.maximumPermissionsManageCategoriesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageCategoriesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageChatterMessages
    {
        get
        {
            return this.maximumPermissionsManageChatterMessagesField;
        }
        set
        {
            this.maximumPermissionsManageChatterMessagesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageChatterMessagesSpecified
    {
        get
        {
            return this.maximumPermissionsManageChatterMessagesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageChatterMessagesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageContentPermissions
    {
        get
        {
            return this.maximumPermissionsManageContentPermissionsField;
        }
        set
        {
            this.maximumPermissionsManageContentPermissionsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageContentPermissionsSpecified
    {
        get
        {
            return this.maximumPermissionsManageContentPermissionsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageContentPermissionsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageContentProperties
    {
        get
        {
            return this.maximumPermissionsManageContentPropertiesField;
        }
        set
        {
            this.maximumPermissionsManageContentPropertiesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageContentPropertiesSpecified
    {
        get
        {
            return this.maximumPermissionsManageContentPropertiesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageContentPropertiesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageContentTypes
    {
        get
        {
            return this.maximumPermissionsManageContentTypesField;
        }
        set
        {
            this.maximumPermissionsManageContentTypesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageContentTypesSpecified
    {
        get
        {
            return this.maximumPermissionsManageContentTypesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageContentTypesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageCustomPermissions
    {
        get
        {
            return this.maximumPermissionsManageCustomPermissionsField;
        }
        set
        {
            this.maximumPermissionsManageCustomPermissionsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageCustomPermissionsSpecified
    {
        get
        {
            return this.maximumPermissionsManageCustomPermissionsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageCustomPermissionsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageCustomReportTypes
    {
        get
        {
            return this.maximumPermissionsManageCustomReportTypesField;
        }
        set
        {
            this.maximumPermissionsManageCustomReportTypesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageCustomReportTypesSpecified
    {
        get
        {
            return this.maximumPermissionsManageCustomReportTypesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageCustomReportTypesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageDashbdsInPubFolders
    {
        get
        {
            return this.maximumPermissionsManageDashbdsInPubFoldersField;
        }
        set
        {
            this.maximumPermissionsManageDashbdsInPubFoldersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageDashbdsInPubFoldersSpecified
    {
        get
        {
            return this.maximumPermissionsManageDashbdsInPubFoldersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageDashbdsInPubFoldersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageDataCategories
    {
        get
        {
            return this.maximumPermissionsManageDataCategoriesField;
        }
        set
        {
            this.maximumPermissionsManageDataCategoriesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageDataCategoriesSpecified
    {
        get
        {
            return this.maximumPermissionsManageDataCategoriesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageDataCategoriesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageDataIntegrations
    {
        get
        {
            return this.maximumPermissionsManageDataIntegrationsField;
        }
        set
        {
            this.maximumPermissionsManageDataIntegrationsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageDataIntegrationsSpecified
    {
        get
        {
            return this.maximumPermissionsManageDataIntegrationsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageDataIntegrationsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageDynamicDashboards
    {
        get
        {
            return this.maximumPermissionsManageDynamicDashboardsField;
        }
        set
        {
            this.maximumPermissionsManageDynamicDashboardsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageDynamicDashboardsSpecified
    {
        get
        {
            return this.maximumPermissionsManageDynamicDashboardsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageDynamicDashboardsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageEmailClientConfig
    {
        get
        {
            return this.maximumPermissionsManageEmailClientConfigField;
        }
        set
        {
            this.maximumPermissionsManageEmailClientConfigField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageEmailClientConfigSpecified
    {
        get
        {
            return this.maximumPermissionsManageEmailClientConfigFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageEmailClientConfigFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageExchangeConfig
    {
        get
        {
            return this.maximumPermissionsManageExchangeConfigField;
        }
        set
        {
            this.maximumPermissionsManageExchangeConfigField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageExchangeConfigSpecified
    {
        get
        {
            return this.maximumPermissionsManageExchangeConfigFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageExchangeConfigFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageInteraction
    {
        get
        {
            return this.maximumPermissionsManageInteractionField;
        }
        set
        {
            this.maximumPermissionsManageInteractionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageInteractionSpecified
    {
        get
        {
            return this.maximumPermissionsManageInteractionFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageInteractionFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageInternalUsers
    {
        get
        {
            return this.maximumPermissionsManageInternalUsersField;
        }
        set
        {
            this.maximumPermissionsManageInternalUsersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageInternalUsersSpecified
    {
        get
        {
            return this.maximumPermissionsManageInternalUsersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageInternalUsersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageIpAddresses
    {
        get
        {
            return this.maximumPermissionsManageIpAddressesField;
        }
        set
        {
            this.maximumPermissionsManageIpAddressesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageIpAddressesSpecified
    {
        get
        {
            return this.maximumPermissionsManageIpAddressesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageIpAddressesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageKnowledge
    {
        get
        {
            return this.maximumPermissionsManageKnowledgeField;
        }
        set
        {
            this.maximumPermissionsManageKnowledgeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageKnowledgeSpecified
    {
        get
        {
            return this.maximumPermissionsManageKnowledgeFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageKnowledgeFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageKnowledgeImportExport
    {
        get
        {
            return this.maximumPermissionsManageKnowledgeImportExportField;
        }
        set
        {
            this.maximumPermissionsManageKnowledgeImportExportField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageKnowledgeImportExportSpecified
    {
        get
        {
            return this.maximumPermissionsManageKnowledgeImportExportFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageKnowledgeImportExportFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageLeads
    {
        get
        {
            return this.maximumPermissionsManageLeadsField;
        }
        set
        {
            this.maximumPermissionsManageLeadsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageLeadsSpecified
    {
        get
        {
            return this.maximumPermissionsManageLeadsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageLeadsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageLoginAccessPolicies
    {
        get
        {
            return this.maximumPermissionsManageLoginAccessPoliciesField;
        }
        set
        {
            this.maximumPermissionsManageLoginAccessPoliciesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageLoginAccessPoliciesSpecified
    {
        get
        {
            return this.maximumPermissionsManageLoginAccessPoliciesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageLoginAccessPoliciesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageMobile
    {
        get
        {
            return this.maximumPermissionsManageMobileField;
        }
        set
        {
            this.maximumPermissionsManageMobileField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageMobileSpecified
    {
        get
        {
            return this.maximumPermissionsManageMobileFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageMobileFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageNetworks
    {
        get
        {
            return this.maximumPermissionsManageNetworksField;
        }
        set
        {
            this.maximumPermissionsManageNetworksField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageNetworksSpecified
    {
        get
        {
            return this.maximumPermissionsManageNetworksFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageNetworksFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManagePasswordPolicies
    {
        get
        {
            return this.maximumPermissionsManagePasswordPoliciesField;
        }
        set
        {
            this.maximumPermissionsManagePasswordPoliciesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManagePasswordPoliciesSpecified
    {
        get
        {
            return this.maximumPermissionsManagePasswordPoliciesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManagePasswordPoliciesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageProfilesPermissionsets
    {
        get
        {
            return this.maximumPermissionsManageProfilesPermissionsetsField;
        }
        set
        {
            this.maximumPermissionsManageProfilesPermissionsetsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageProfilesPermissionsetsSpecified
    {
        get
        {
            return this.maximumPermissionsManageProfilesPermissionsetsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageProfilesPermissionsetsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageRemoteAccess
    {
        get
        {
            return this.maximumPermissionsManageRemoteAccessField;
        }
        set
        {
            this.maximumPermissionsManageRemoteAccessField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageRemoteAccessSpecified
    {
        get
        {
            return this.maximumPermissionsManageRemoteAccessFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageRemoteAccessFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageReportsInPubFolders
    {
        get
        {
            return this.maximumPermissionsManageReportsInPubFoldersField;
        }
        set
        {
            this.maximumPermissionsManageReportsInPubFoldersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageReportsInPubFoldersSpecified
    {
        get
        {
            return this.maximumPermissionsManageReportsInPubFoldersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageReportsInPubFoldersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageRoles
    {
        get
        {
            return this.maximumPermissionsManageRolesField;
        }
        set
        {
            this.maximumPermissionsManageRolesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageRolesSpecified
    {
        get
        {
            return this.maximumPermissionsManageRolesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageRolesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageSearchPromotionRules
    {
        get
        {
            return this.maximumPermissionsManageSearchPromotionRulesField;
        }
        set
        {
            this.maximumPermissionsManageSearchPromotionRulesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageSearchPromotionRulesSpecified
    {
        get
        {
            return this.maximumPermissionsManageSearchPromotionRulesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageSearchPromotionRulesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageSharing
    {
        get
        {
            return this.maximumPermissionsManageSharingField;
        }
        set
        {
            this.maximumPermissionsManageSharingField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageSharingSpecified
    {
        get
        {
            return this.maximumPermissionsManageSharingFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageSharingFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageSolutions
    {
        get
        {
            return this.maximumPermissionsManageSolutionsField;
        }
        set
        {
            this.maximumPermissionsManageSolutionsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageSolutionsSpecified
    {
        get
        {
            return this.maximumPermissionsManageSolutionsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageSolutionsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageSynonyms
    {
        get
        {
            return this.maximumPermissionsManageSynonymsField;
        }
        set
        {
            this.maximumPermissionsManageSynonymsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageSynonymsSpecified
    {
        get
        {
            return this.maximumPermissionsManageSynonymsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageSynonymsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageTwoFactor
    {
        get
        {
            return this.maximumPermissionsManageTwoFactorField;
        }
        set
        {
            this.maximumPermissionsManageTwoFactorField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageTwoFactorSpecified
    {
        get
        {
            return this.maximumPermissionsManageTwoFactorFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageTwoFactorFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageUnlistedGroups
    {
        get
        {
            return this.maximumPermissionsManageUnlistedGroupsField;
        }
        set
        {
            this.maximumPermissionsManageUnlistedGroupsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageUnlistedGroupsSpecified
    {
        get
        {
            return this.maximumPermissionsManageUnlistedGroupsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageUnlistedGroupsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsManageUsers
    {
        get
        {
            return this.maximumPermissionsManageUsersField;
        }
        set
        {
            this.maximumPermissionsManageUsersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsManageUsersSpecified
    {
        get
        {
            return this.maximumPermissionsManageUsersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsManageUsersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsMassInlineEdit
    {
        get
        {
            return this.maximumPermissionsMassInlineEditField;
        }
        set
        {
            this.maximumPermissionsMassInlineEditField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsMassInlineEditSpecified
    {
        get
        {
            return this.maximumPermissionsMassInlineEditFieldSpecified;
        }
        set
        {
            this.maximumPermissionsMassInlineEditFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsMergeTopics
    {
        get
        {
            return this.maximumPermissionsMergeTopicsField;
        }
        set
        {
            this.maximumPermissionsMergeTopicsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsMergeTopicsSpecified
    {
        get
        {
            return this.maximumPermissionsMergeTopicsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsMergeTopicsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsModerateChatter
    {
        get
        {
            return this.maximumPermissionsModerateChatterField;
        }
        set
        {
            this.maximumPermissionsModerateChatterField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsModerateChatterSpecified
    {
        get
        {
            return this.maximumPermissionsModerateChatterFieldSpecified;
        }
        set
        {
            this.maximumPermissionsModerateChatterFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsModifyAllData
    {
        get
        {
            return this.maximumPermissionsModifyAllDataField;
        }
        set
        {
            this.maximumPermissionsModifyAllDataField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsModifyAllDataSpecified
    {
        get
        {
            return this.maximumPermissionsModifyAllDataFieldSpecified;
        }
        set
        {
            this.maximumPermissionsModifyAllDataFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsModifySecureAgents
    {
        get
        {
            return this.maximumPermissionsModifySecureAgentsField;
        }
        set
        {
            this.maximumPermissionsModifySecureAgentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsModifySecureAgentsSpecified
    {
        get
        {
            return this.maximumPermissionsModifySecureAgentsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsModifySecureAgentsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsNewReportBuilder
    {
        get
        {
            return this.maximumPermissionsNewReportBuilderField;
        }
        set
        {
            this.maximumPermissionsNewReportBuilderField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsNewReportBuilderSpecified
    {
        get
        {
            return this.maximumPermissionsNewReportBuilderFieldSpecified;
        }
        set
        {
            this.maximumPermissionsNewReportBuilderFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsPasswordNeverExpires
    {
        get
        {
            return this.maximumPermissionsPasswordNeverExpiresField;
        }
        set
        {
            this.maximumPermissionsPasswordNeverExpiresField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsPasswordNeverExpiresSpecified
    {
        get
        {
            return this.maximumPermissionsPasswordNeverExpiresFieldSpecified;
        }
        set
        {
            this.maximumPermissionsPasswordNeverExpiresFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsPublishPackaging
    {
        get
        {
            return this.maximumPermissionsPublishPackagingField;
        }
        set
        {
            this.maximumPermissionsPublishPackagingField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsPublishPackagingSpecified
    {
        get
        {
            return this.maximumPermissionsPublishPackagingFieldSpecified;
        }
        set
        {
            this.maximumPermissionsPublishPackagingFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsResetPasswords
    {
        get
        {
            return this.maximumPermissionsResetPasswordsField;
        }
        set
        {
            this.maximumPermissionsResetPasswordsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsResetPasswordsSpecified
    {
        get
        {
            return this.maximumPermissionsResetPasswordsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsResetPasswordsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsRunFlow
    {
        get
        {
            return this.maximumPermissionsRunFlowField;
        }
        set
        {
            this.maximumPermissionsRunFlowField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsRunFlowSpecified
    {
        get
        {
            return this.maximumPermissionsRunFlowFieldSpecified;
        }
        set
        {
            this.maximumPermissionsRunFlowFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsRunReports
    {
        get
        {
            return this.maximumPermissionsRunReportsField;
        }
        set
        {
            this.maximumPermissionsRunReportsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsRunReportsSpecified
    {
        get
        {
            return this.maximumPermissionsRunReportsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsRunReportsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsSalesConsole
    {
        get
        {
            return this.maximumPermissionsSalesConsoleField;
        }
        set
        {
            this.maximumPermissionsSalesConsoleField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsSalesConsoleSpecified
    {
        get
        {
            return this.maximumPermissionsSalesConsoleFieldSpecified;
        }
        set
        {
            this.maximumPermissionsSalesConsoleFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsScheduleReports
    {
        get
        {
            return this.maximumPermissionsScheduleReportsField;
        }
        set
        {
            this.maximumPermissionsScheduleReportsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsScheduleReportsSpecified
    {
        get
        {
            return this.maximumPermissionsScheduleReportsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsScheduleReportsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsSendSitRequests
    {
        get
        {
            return this.maximumPermissionsSendSitRequestsField;
        }
        set
        {
            this.maximumPermissionsSendSitRequestsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsSendSitRequestsSpecified
    {
        get
        {
            return this.maximumPermissionsSendSitRequestsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsSendSitRequestsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsShareInternalArticles
    {
        get
        {
            return this.maximumPermissionsShareInternalArticlesField;
        }
        set
        {
            this.maximumPermissionsShareInternalArticlesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsShareInternalArticlesSpecified
    {
        get
        {
            return this.maximumPermissionsShareInternalArticlesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsShareInternalArticlesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsSolutionImport
    {
        get
        {
            return this.maximumPermissionsSolutionImportField;
        }
        set
        {
            this.maximumPermissionsSolutionImportField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsSolutionImportSpecified
    {
        get
        {
            return this.maximumPermissionsSolutionImportFieldSpecified;
        }
        set
        {
            this.maximumPermissionsSolutionImportFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsTransferAnyCase
    {
        get
        {
            return this.maximumPermissionsTransferAnyCaseField;
        }
        set
        {
            this.maximumPermissionsTransferAnyCaseField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsTransferAnyCaseSpecified
    {
        get
        {
            return this.maximumPermissionsTransferAnyCaseFieldSpecified;
        }
        set
        {
            this.maximumPermissionsTransferAnyCaseFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsTransferAnyEntity
    {
        get
        {
            return this.maximumPermissionsTransferAnyEntityField;
        }
        set
        {
            this.maximumPermissionsTransferAnyEntityField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsTransferAnyEntitySpecified
    {
        get
        {
            return this.maximumPermissionsTransferAnyEntityFieldSpecified;
        }
        set
        {
            this.maximumPermissionsTransferAnyEntityFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsTransferAnyLead
    {
        get
        {
            return this.maximumPermissionsTransferAnyLeadField;
        }
        set
        {
            this.maximumPermissionsTransferAnyLeadField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsTransferAnyLeadSpecified
    {
        get
        {
            return this.maximumPermissionsTransferAnyLeadFieldSpecified;
        }
        set
        {
            this.maximumPermissionsTransferAnyLeadFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsTwoFactorApi
    {
        get
        {
            return this.maximumPermissionsTwoFactorApiField;
        }
        set
        {
            this.maximumPermissionsTwoFactorApiField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsTwoFactorApiSpecified
    {
        get
        {
            return this.maximumPermissionsTwoFactorApiFieldSpecified;
        }
        set
        {
            this.maximumPermissionsTwoFactorApiFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsUseTeamReassignWizards
    {
        get
        {
            return this.maximumPermissionsUseTeamReassignWizardsField;
        }
        set
        {
            this.maximumPermissionsUseTeamReassignWizardsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsUseTeamReassignWizardsSpecified
    {
        get
        {
            return this.maximumPermissionsUseTeamReassignWizardsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsUseTeamReassignWizardsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewAllData
    {
        get
        {
            return this.maximumPermissionsViewAllDataField;
        }
        set
        {
            this.maximumPermissionsViewAllDataField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewAllDataSpecified
    {
        get
        {
            return this.maximumPermissionsViewAllDataFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewAllDataFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewAllUsers
    {
        get
        {
            return this.maximumPermissionsViewAllUsersField;
        }
        set
        {
            this.maximumPermissionsViewAllUsersField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewAllUsersSpecified
    {
        get
        {
            return this.maximumPermissionsViewAllUsersFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewAllUsersFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewContent
    {
        get
        {
            return this.maximumPermissionsViewContentField;
        }
        set
        {
            this.maximumPermissionsViewContentField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewContentSpecified
    {
        get
        {
            return this.maximumPermissionsViewContentFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewContentFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewDataCategories
    {
        get
        {
            return this.maximumPermissionsViewDataCategoriesField;
        }
        set
        {
            this.maximumPermissionsViewDataCategoriesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewDataCategoriesSpecified
    {
        get
        {
            return this.maximumPermissionsViewDataCategoriesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewDataCategoriesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewEncryptedData
    {
        get
        {
            return this.maximumPermissionsViewEncryptedDataField;
        }
        set
        {
            this.maximumPermissionsViewEncryptedDataField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewEncryptedDataSpecified
    {
        get
        {
            return this.maximumPermissionsViewEncryptedDataFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewEncryptedDataFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewEventLogFiles
    {
        get
        {
            return this.maximumPermissionsViewEventLogFilesField;
        }
        set
        {
            this.maximumPermissionsViewEventLogFilesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewEventLogFilesSpecified
    {
        get
        {
            return this.maximumPermissionsViewEventLogFilesFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewEventLogFilesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewHelpLink
    {
        get
        {
            return this.maximumPermissionsViewHelpLinkField;
        }
        set
        {
            this.maximumPermissionsViewHelpLinkField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewHelpLinkSpecified
    {
        get
        {
            return this.maximumPermissionsViewHelpLinkFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewHelpLinkFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewMyTeamsDashboards
    {
        get
        {
            return this.maximumPermissionsViewMyTeamsDashboardsField;
        }
        set
        {
            this.maximumPermissionsViewMyTeamsDashboardsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewMyTeamsDashboardsSpecified
    {
        get
        {
            return this.maximumPermissionsViewMyTeamsDashboardsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewMyTeamsDashboardsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewPublicDashboards
    {
        get
        {
            return this.maximumPermissionsViewPublicDashboardsField;
        }
        set
        {
            this.maximumPermissionsViewPublicDashboardsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewPublicDashboardsSpecified
    {
        get
        {
            return this.maximumPermissionsViewPublicDashboardsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewPublicDashboardsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewPublicReports
    {
        get
        {
            return this.maximumPermissionsViewPublicReportsField;
        }
        set
        {
            this.maximumPermissionsViewPublicReportsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewPublicReportsSpecified
    {
        get
        {
            return this.maximumPermissionsViewPublicReportsFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewPublicReportsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsViewSetup
    {
        get
        {
            return this.maximumPermissionsViewSetupField;
        }
        set
        {
            this.maximumPermissionsViewSetupField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsViewSetupSpecified
    {
        get
        {
            return this.maximumPermissionsViewSetupFieldSpecified;
        }
        set
        {
            this.maximumPermissionsViewSetupFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsWorkCalibrationUser
    {
        get
        {
            return this.maximumPermissionsWorkCalibrationUserField;
        }
        set
        {
            this.maximumPermissionsWorkCalibrationUserField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsWorkCalibrationUserSpecified
    {
        get
        {
            return this.maximumPermissionsWorkCalibrationUserFieldSpecified;
        }
        set
        {
            this.maximumPermissionsWorkCalibrationUserFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<bool> MaximumPermissionsWorkDotComUserPerm
    {
        get
        {
            return this.maximumPermissionsWorkDotComUserPermField;
        }
        set
        {
            this.maximumPermissionsWorkDotComUserPermField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaximumPermissionsWorkDotComUserPermSpecified
    {
        get
        {
            return this.maximumPermissionsWorkDotComUserPermFieldSpecified;
        }
        set
        {
            this.maximumPermissionsWorkDotComUserPermFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public QueryResult PermissionSetLicenseAssignments
    {
        get
        {
            return this.permissionSetLicenseAssignmentsField;
        }
        set
        {
            this.permissionSetLicenseAssignmentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string PermissionSetLicenseKey
    {
        get
        {
            return this.permissionSetLicenseKeyField;
        }
        set
        {
            this.permissionSetLicenseKeyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string Status
    {
        get
        {
            return this.statusField;
        }
        set
        {
            this.statusField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<System.DateTime> SystemModstamp
    {
        get
        {
            return this.systemModstampField;
        }
        set
        {
            this.systemModstampField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SystemModstampSpecified
    {
        get
        {
            return this.systemModstampFieldSpecified;
        }
        set
        {
            this.systemModstampFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<int> TotalLicenses
    {
        get
        {
            return this.totalLicensesField;
        }
        set
        {
            this.totalLicensesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TotalLicensesSpecified
    {
        get
        {
            return this.totalLicensesFieldSpecified;
        }
        set
        {
            this.totalLicensesFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Nullable<int> UsedLicenses
    {
        get
        {
            return this.usedLicensesField;
        }
        set
        {
            this.usedLicensesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool UsedLicensesSpecified
    {
        get
        {
            return this.usedLicensesFieldSpecified;
        }
        set
        {
            this.usedLicensesFieldSpecified = value;
        }
    }
}
}
