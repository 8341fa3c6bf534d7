using ActMailmerge.Localization;

namespace ActMailmerge.Win.Plugin.Classes
{
    /// <summary>
    /// The merge wizard's names for its texts, each read from Strings as its control uses it.
    /// </summary>
    internal static class LocalizationKeys
    {
        internal static string General_AdditionalAddress => Strings.MailMerge_LoadStrings_BCC_Addresses;
        internal static string General_AllAddresses => Strings.MailMerge_LoadStrings__Separate_multiple_email_addresses_with_comma_or_semicolon_;
        internal static string General_Back => Strings.CAPTION_BACK;
        internal static string General_Error => Strings.Error;
        internal static string General_Finish => Strings.CAPTION_FINISH;
        internal static string General_Introduction => Strings.BrowseAndSelectATemplate;
        internal static string General_MainAddress => Strings.MailMerge_LoadStrings_CC_Addresses;
        internal static string General_Next => Strings.CAPTION_NEXT;
        internal static string General_OfdFilter_WordMergeTemplate => "Act4 Template Files (*.a4tpl)|*.a4tpl";
        internal static string General_Preview => Strings.MailMerge_LoadStrings_Confirmation;
        internal static string General_Wellcome => Strings.MailMerge_LoadStrings_You_may_click_the_Finish_button_to_return_to_the_previous_page_;
        internal static string Mailmerge_MergeWizardForm => Strings.MailMerge_LoadStrings_Mail_Merge;
        internal static string Mailmerge_MergeWizardForm_Address => Strings.MailMerge_LoadStrings_CC_BCC_Settings;
        internal static string Mailmerge_MergeWizardForm_AddressSelection => Strings.MailMerge_LoadStrings_Email_Options;
        internal static string Mailmerge_MergeWizardForm_BrowseTemplate => Strings.BrowseAndSelectATemplate;
        internal static string Mailmerge_MergeWizardForm_Companies => Strings.MailMerge_Page_Load_Selected_Company;
        internal static string Mailmerge_MergeWizardForm_ContactTyp => Strings.MailMerge_LoadStrings_Contact_Settings;
        internal static string Mailmerge_MergeWizardForm_DocumentSelection => Strings.MailMerge_LoadStrings_Email_Subject;
        internal static string Mailmerge_MergeWizardForm_Finished => Strings.MailMerge_LoadStrings_The_mail_merge_process_has_been_completed_successfully_;
        internal static string Mailmerge_MergeWizardForm_Groups => Strings.MailMerge_Page_Load_Selected_Group;
        internal static string Mailmerge_MergeWizardForm_Persons => Strings.MailMerge_LoadStrings_History_Settings;
        internal static string Mailmerge_MergeWizardForm_Preview => Strings.Preview;
        internal static string Mailmerge_MergeWizardForm_RequestDeliveryReceipt => Strings.MailMerge_Page_Load_All_Contacts;
        internal static string Mailmerge_MergeWizardForm_RequestReadReceipt => Strings.MailMerge_Page_Load_Current_Contact_Lookup;
        internal static string Mailmerge_MergeWizardForm_Selection => Strings.MailMerge_LoadStrings_Please_select_the_Contacts_for_the_mail_merge;
        internal static string Mailmerge_MergeWizardForm_SendAsHtml => Strings.MailMerge_Page_Load_Current_Contact;
        internal static string Mailmerge_MergeWizardForm_SendMailingListUnsubscribeTag => Strings.MailMerge_LoadStrings_All_details_regarding_the_mail_merge_has_been_collected__Please_press_the__Next__button_to_continue_;
        internal static string Mailmerge_MergeWizardForm_Summary => Strings.MailMergeComplete;
        internal static string Mailmerge_MergeWizardForm_Template => Strings.MailMerge_LoadStrings_Performing_mail_merge;
        internal static string Mailmerge_MergeWizardForm_TemplatePath => Strings.EMailMessageFromTemplate;
        internal static string Mailmerge_MergeWizardForm_Title => Strings.MailMerge_LoadStrings_Mail_Merge;
        internal static string Mailmerge_MergeWizardForm_UseContactForSalutation => Strings.MailMerge_LoadStrings_Record_History;
        internal static string Mailmerge_MergeWizardForm_Waiting => Strings.MailMerge_LoadStrings_Mail_merge_is_now_being_performed__Please_wait___;
        internal static string MergeError_CompanyDescriptorMustBeSelected => Strings.MailMerge_LoadStrings_Please_select_a_valid_record_from_the_list_;
        internal static string MergeError_NoWordTemplateOrNoWorkDescriptorDefined => Strings.Please_select_a_valid_template_;
    }
}
