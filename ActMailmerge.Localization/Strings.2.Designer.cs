namespace ActMailmerge.Localization {
    using System;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ActMailmerge.Localization.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ActMailmergePlugin_Init_Email_Message {
            get {
                return ResourceManager.GetString("ActMailmergePlugin_Init_Email_Message", resourceCulture);
            }
        }
        
        public static string ActMailmergePlugin_Init_Email_Settings {
            get {
                return ResourceManager.GetString("ActMailmergePlugin_Init_Email_Settings", resourceCulture);
            }
        }
        
        public static string ActMailmergePlugin_Init_Fax_Cover_Page {
            get {
                return ResourceManager.GetString("ActMailmergePlugin_Init_Fax_Cover_Page", resourceCulture);
            }
        }
        
        public static string ActMailmergePlugin_Init_Letter {
            get {
                return ResourceManager.GetString("ActMailmergePlugin_Init_Letter", resourceCulture);
            }
        }
        
        public static string ActMailmergePlugin_Init_Mail_Merge {
            get {
                return ResourceManager.GetString("ActMailmergePlugin_Init_Mail_Merge", resourceCulture);
            }
        }
        
        public static string ActMailmergePlugin_Init_Manage_Templates {
            get {
                return ResourceManager.GetString("ActMailmergePlugin_Init_Manage_Templates", resourceCulture);
            }
        }
        
        public static string ActMailmergePlugin_Init_Memo {
            get {
                return ResourceManager.GetString("ActMailmergePlugin_Init_Memo", resourceCulture);
            }
        }
        
        public static string ActMailmergePlugin_Init_Templates {
            get {
                return ResourceManager.GetString("ActMailmergePlugin_Init_Templates", resourceCulture);
            }
        }
        
        public static string ActMailmergePlugin_Init_Write {
            get {
                return ResourceManager.GetString("ActMailmergePlugin_Init_Write", resourceCulture);
            }
        }
        
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        public static string AuthenticatedSuccessfully {
            get {
                return ResourceManager.GetString("AuthenticatedSuccessfully", resourceCulture);
            }
        }
        
        public static string AuthorizationSuccessfulYouMayCloseThisWebpageAndReturnToTheApp {
            get {
                return ResourceManager.GetString("AuthorizationSuccessfulYouMayCloseThisWebpageAndReturnToTheApp", resourceCulture);
            }
        }
        
        public static string AuthorizationWasNotSuccessfulPleaseCloseThisWebpageAndReturnToTheAppForMoreDetails {
            get {
                return ResourceManager.GetString("AuthorizationWasNotSuccessfulPleaseCloseThisWebpageAndReturnToTheAppForMoreDetails", resourceCulture);
            }
        }
        
        public static string AuthortizationTokensCouldNotBeRefreshedPleaseReAuthorizeAndTryAgain {
            get {
                return ResourceManager.GetString("AuthortizationTokensCouldNotBeRefreshedPleaseReAuthorizeAndTryAgain", resourceCulture);
            }
        }
        
        public static string CAPTION_BACK {
            get {
                return ResourceManager.GetString("CAPTION_BACK", resourceCulture);
            }
        }
        
        public static string CAPTION_CANCEL {
            get {
                return ResourceManager.GetString("CAPTION_CANCEL", resourceCulture);
            }
        }
        
        public static string CAPTION_CLOSE {
            get {
                return ResourceManager.GetString("CAPTION_CLOSE", resourceCulture);
            }
        }
        
        public static string CAPTION_FINISH {
            get {
                return ResourceManager.GetString("CAPTION_FINISH", resourceCulture);
            }
        }
        
        public static string CAPTION_NEXT {
            get {
                return ResourceManager.GetString("CAPTION_NEXT", resourceCulture);
            }
        }
        
        public static string CAPTION_NO {
            get {
                return ResourceManager.GetString("CAPTION_NO", resourceCulture);
            }
        }
        
        public static string CAPTION_SAVE {
            get {
                return ResourceManager.GetString("CAPTION_SAVE", resourceCulture);
            }
        }
        
        public static string CAPTION_YES {
            get {
                return ResourceManager.GetString("CAPTION_YES", resourceCulture);
            }
        }
        
        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        public static string Convert {
            get {
                return ResourceManager.GetString("Convert", resourceCulture);
            }
        }
        
        public static string Debug_Page_Load_Please_select_the_Contacts_for_the_mail_merge {
            get {
                return ResourceManager.GetString("Debug_Page_Load_Please_select_the_Contacts_for_the_mail_merge", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DocumentVariables {
            get {
                return ResourceManager.GetString("DocumentVariables", resourceCulture);
            }
        }
        
        public static string DoYouReallyWishToExitTheTemplateEditorAnyUnsavedChangesWillBeLost {
            get {
                return ResourceManager.GetString("DoYouReallyWishToExitTheTemplateEditorAnyUnsavedChangesWillBeLost", resourceCulture);
            }
        }
        
        public static string EmailEngine_TestSMTPCredential_Test_Email {
            get {
                return ResourceManager.GetString("EmailEngine_TestSMTPCredential_Test_Email", resourceCulture);
            }
        }
        
        public static string EmailEngine_TestSMTPCredential_This_is_a_test_email__If_you_see_this_message__your_email_server_settings_are_correct_ {
            get {
                return ResourceManager.GetString("EmailEngine_TestSMTPCredential_This_is_a_test_email__If_you_see_this_message__your_email_server_settings_are_correct_", resourceCulture);
            }
        }
        
        public static string EMailMessageFromTemplate {
            get {
                return ResourceManager.GetString("EMailMessageFromTemplate", resourceCulture);
            }
        }
        
        public static string EmailSettings_btnSave_Click_alert___0____ {
            get {
                return ResourceManager.GetString("EmailSettings_btnSave_Click_alert___0____", resourceCulture);
            }
        }
        
        public static string EmailSettings_btnTestGoogle_Click_Test_failed__Please_check_your_email_settings_and_try_again {
            get {
                return ResourceManager.GetString("EmailSettings_btnTestGoogle_Click_Test_failed__Please_check_your_email_settings_and_try_again", resourceCulture);
            }
        }
        
        public static string EmailSettings_btnTestGoogle_Click_Test_successful_ {
            get {
                return ResourceManager.GetString("EmailSettings_btnTestGoogle_Click_Test_successful_", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Authentication_Settings {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Authentication_Settings", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Email_Address {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Email_Address", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Email_Settings {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Email_Settings", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Encryption {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Encryption", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Full_Name {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Full_Name", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_General_Settings {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_General_Settings", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Google {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Google", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Microsoft {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Microsoft", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_None {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_None", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Password {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Password", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Please_select_your_email_account_type {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Please_select_your_email_account_type", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Port {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Port", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Sign_in_with_your_Google_account {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Sign_in_with_your_Google_account", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Sign_in_with_your_Microsoft_account {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Sign_in_with_your_Microsoft_account", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_SMTP {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_SMTP", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_SMTP_Server {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_SMTP_Server", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_SSL {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_SSL", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Test_Connection {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Test_Connection", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_TLS {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_TLS", resourceCulture);
            }
        }
        
        public static string EmailSettings_LoadStrings_Username {
            get {
                return ResourceManager.GetString("EmailSettings_LoadStrings_Username", resourceCulture);
            }
        }
        
        public static string FieldName {
            get {
                return ResourceManager.GetString("FieldName", resourceCulture);
            }
        }
        
        public static string FileAttachments {
            get {
                return ResourceManager.GetString("FileAttachments", resourceCulture);
            }
        }
        
        public static string GenericMerge_LoadStrings_Mail_Merge {
            get {
                return ResourceManager.GetString("GenericMerge_LoadStrings_Mail_Merge", resourceCulture);
            }
        }
        
        public static string GenericMerge_LoadStrings_Please_wait___ {
            get {
                return ResourceManager.GetString("GenericMerge_LoadStrings_Please_wait___", resourceCulture);
            }
        }
        
        public static string GenericMerge_OutputHtmlWithDownloadAndClose_Download_Complete {
            get {
                return ResourceManager.GetString("GenericMerge_OutputHtmlWithDownloadAndClose_Download_Complete", resourceCulture);
            }
        }
        
        public static string GenericMerge_OutputHtmlWithDownloadAndClose_This_window_will_close_automatically_in_a_moment___ {
            get {
                return ResourceManager.GetString("GenericMerge_OutputHtmlWithDownloadAndClose_This_window_will_close_automatically_in_a_moment___", resourceCulture);
            }
        }
        
        public static string GenericMerge_OutputHtmlWithDownloadAndClose_Your_download_is_complete_ {
            get {
                return ResourceManager.GetString("GenericMerge_OutputHtmlWithDownloadAndClose_Your_download_is_complete_", resourceCulture);
            }
        }
        
        public static string Insert {
            get {
                return ResourceManager.GetString("Insert", resourceCulture);
            }
        }
        
        public static string InsertMergeField {
            get {
                return ResourceManager.GetString("InsertMergeField", resourceCulture);
            }
        }
        
        public static string InvalidUsernameAndOrPassword {
            get {
                return ResourceManager.GetString("InvalidUsernameAndOrPassword", resourceCulture);
            }
        }
        
        public static string MailMerge_ASPxCallback1_Callback_Initializing_mail_merge_process___ {
            get {
                return ResourceManager.GetString("MailMerge_ASPxCallback1_Callback_Initializing_mail_merge_process___", resourceCulture);
            }
        }
        
        public static string MailMerge_Bg_DoWork_Processing_Contact___0_ {
            get {
                return ResourceManager.GetString("MailMerge_Bg_DoWork_Processing_Contact___0_", resourceCulture);
            }
        }
        
        public static string MailMerge_InitEmail_It_appears_you_have_not_yet_configured_your_email_account_settings__To_set_up_your_account__please_click_Tools___Preferences___E_mail___Configure_Mail_Server {
            get {
                return ResourceManager.GetString("MailMerge_InitEmail_It_appears_you_have_not_yet_configured_your_email_account_settings__To_set_up_your_account__please_click_Tools___Preferences___E_mail___Configure_Mail_Server", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings__Separate_multiple_email_addresses_with_comma_or_semicolon_ {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings__Separate_multiple_email_addresses_with_comma_or_semicolon_", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_All_details_regarding_the_mail_merge_has_been_collected__Please_press_the__Next__button_to_continue_ {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_All_details_regarding_the_mail_merge_has_been_collected__Please_press_the__Next__button_to_continue_", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_BCC_Addresses {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_BCC_Addresses", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Browse___ {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Browse___", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_CC_Addresses {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_CC_Addresses", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_CC_BCC_Settings {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_CC_BCC_Settings", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Confirmation {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Confirmation", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Contact_Settings {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Contact_Settings", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Download_File {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Download_File", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Email_Options {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Email_Options", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Email_Subject {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Email_Subject", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_History_Settings {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_History_Settings", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Mail_Merge {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Mail_Merge", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Mail_merge_is_now_being_performed__Please_wait___ {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Mail_merge_is_now_being_performed__Please_wait___", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Merge_Type {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Merge_Type", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Performing_mail_merge {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Performing_mail_merge", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Please_select_a_valid_record_from_the_list_ {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Please_select_a_valid_record_from_the_list_", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Please_select_the_Contacts_for_the_mail_merge {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Please_select_the_Contacts_for_the_mail_merge", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Please_select_the_record_you_wish_to_use_with_the_mail_merge {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Please_select_the_record_you_wish_to_use_with_the_mail_merge", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Record_History {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Record_History", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Template {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Template", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_Template_Settings {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_Template_Settings", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_The_mail_merge_process_has_been_completed_successfully_ {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_The_mail_merge_process_has_been_completed_successfully_", resourceCulture);
            }
        }
        
        public static string MailMerge_LoadStrings_You_may_click_the_Finish_button_to_return_to_the_previous_page_ {
            get {
                return ResourceManager.GetString("MailMerge_LoadStrings_You_may_click_the_Finish_button_to_return_to_the_previous_page_", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_All_Contacts {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_All_Contacts", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Attach_document_to_history {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Attach_document_to_history", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Current_Contact {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Current_Contact", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Current_Contact_Lookup {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Current_Contact_Lookup", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Email {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Email", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Email_body {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Email_body", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Email_subject {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Email_subject", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Email_subject__body__and_attachment {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Email_subject__body__and_attachment", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Email_subject_and_attachment {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Email_subject_and_attachment", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Email_subject_and_body {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Email_subject_and_body", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_No {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_No", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Selected_Company {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Selected_Company", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Selected_Group {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Selected_Group", resourceCulture);
            }
        }
        
        public static string MailMerge_Page_Load_Word {
            get {
                return ResourceManager.GetString("MailMerge_Page_Load_Word", resourceCulture);
            }
        }
        
        public static string MailMerge_RecordHistory_History_recorded {
            get {
                return ResourceManager.GetString("MailMerge_RecordHistory_History_recorded", resourceCulture);
            }
        }
        
        public static string MailMerge_RecordHistory_Recording_History___ {
            get {
                return ResourceManager.GetString("MailMerge_RecordHistory_Recording_History___", resourceCulture);
            }
        }
        
        public static string MailMerge_SendEmailToContact_Contact_does_not_have_an_email_address__Skipping___ {
            get {
                return ResourceManager.GetString("MailMerge_SendEmailToContact_Contact_does_not_have_an_email_address__Skipping___", resourceCulture);
            }
        }
        
        public static string MailMerge_SendEmailToContact_Email_sent_ {
            get {
                return ResourceManager.GetString("MailMerge_SendEmailToContact_Email_sent_", resourceCulture);
            }
        }
        
        public static string MailMerge_SendEmailToContact_Sending_email_to__ {
            get {
                return ResourceManager.GetString("MailMerge_SendEmailToContact_Sending_email_to__", resourceCulture);
            }
        }
        
        public static string MailMergeComplete {
            get {
                return ResourceManager.GetString("MailMergeComplete", resourceCulture);
            }
        }
        
        public static string MailMergeTemplate {
            get {
                return ResourceManager.GetString("MailMergeTemplate", resourceCulture);
            }
        }
        
        public static string MergeHelper_ConvertLetterFromAdt_Failed_to_convert_Letter_adt {
            get {
                return ResourceManager.GetString("MergeHelper_ConvertLetterFromAdt_Failed_to_convert_Letter_adt", resourceCulture);
            }
        }
        
        public static string MergeHelper_ConvertLetterFromAdt_Letter_adt_was_not_found_ {
            get {
                return ResourceManager.GetString("MergeHelper_ConvertLetterFromAdt_Letter_adt_was_not_found_", resourceCulture);
            }
        }
        
        public static string MergeInProgres {
            get {
                return ResourceManager.GetString("MergeInProgres", resourceCulture);
            }
        }
        
        public static string MyRecord {
            get {
                return ResourceManager.GetString("MyRecord", resourceCulture);
            }
        }
        
        public static string OAuthTokenCouldNotBeRefreshedPleaseClickTheSignInButtonToLogInToYourAccountAndTryAgain {
            get {
                return ResourceManager.GetString("OAuthTokenCouldNotBeRefreshedPleaseClickTheSignInButtonToLogInToYourAccountAndTryAgain", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string OtherDocumentFromTemplate {
            get {
                return ResourceManager.GetString("OtherDocumentFromTemplate", resourceCulture);
            }
        }
        
        public static string Please_select_a_valid_template_ {
            get {
                return ResourceManager.GetString("Please_select_a_valid_template_", resourceCulture);
            }
        }
        
        public static string PleaseEnterYourMicrosoftEmailAddressBeforeExitingThisPage {
            get {
                return ResourceManager.GetString("PleaseEnterYourMicrosoftEmailAddressBeforeExitingThisPage", resourceCulture);
            }
        }
        
        public static string PleaseFinishTheAuthorizationProcessBeforeAttemptingToSendATestEmail {
            get {
                return ResourceManager.GetString("PleaseFinishTheAuthorizationProcessBeforeAttemptingToSendATestEmail", resourceCulture);
            }
        }
        
        public static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        public static string RecordType {
            get {
                return ResourceManager.GetString("RecordType", resourceCulture);
            }
        }
        
        public static string SelectedFile {
            get {
                return ResourceManager.GetString("SelectedFile", resourceCulture);
            }
        }
        
        public static string SignedInAs {
            get {
                return ResourceManager.GetString("SignedInAs", resourceCulture);
            }
        }
        
        public static string TemplateConverter_LoadStrings_Converting_Templates {
            get {
                return ResourceManager.GetString("TemplateConverter_LoadStrings_Converting_Templates", resourceCulture);
            }
        }
        
        public static string TemplateConverter_LoadStrings_Converting_templates__Please_wait___ {
            get {
                return ResourceManager.GetString("TemplateConverter_LoadStrings_Converting_templates__Please_wait___", resourceCulture);
            }
        }
        
        public static string TemplateConverter_LoadStrings_Overwrite_previously_converted_templates {
            get {
                return ResourceManager.GetString("TemplateConverter_LoadStrings_Overwrite_previously_converted_templates", resourceCulture);
            }
        }
        
        public static string TemplateConverter_LoadStrings_Template_Converter {
            get {
                return ResourceManager.GetString("TemplateConverter_LoadStrings_Template_Converter", resourceCulture);
            }
        }
        
        public static string TemplateConverter_LoadStrings_The_template_conversion_process_has_been_completed_successfully_ {
            get {
                return ResourceManager.GetString("TemplateConverter_LoadStrings_The_template_conversion_process_has_been_completed_successfully_", resourceCulture);
            }
        }
        
        public static string TemplateConverter_LoadStrings_The_template_converter_will_convert_all_existing_ADT_templates_into_the_newer_A4TPL_format__To_continue_with_the_conversion_process__please_press_Next_ {
            get {
                return ResourceManager.GetString("TemplateConverter_LoadStrings_The_template_converter_will_convert_all_existing_ADT_templates_into_the_newer_A4TPL_format__To_continue_with_the_conversion_process__please_press_Next_", resourceCulture);
            }
        }
        
        public static string TemplateConverter_LoadStrings_You_may_click_the_Finish_button_to_return_to_the_previous_page_ {
            get {
                return ResourceManager.GetString("TemplateConverter_LoadStrings_You_may_click_the_Finish_button_to_return_to_the_previous_page_", resourceCulture);
            }
        }
        
        public static string TemplateEditor {
            get {
                return ResourceManager.GetString("TemplateEditor", resourceCulture);
            }
        }
        
        public static string TemplatesConvertedSuccessfully {
            get {
                return ResourceManager.GetString("TemplatesConvertedSuccessfully", resourceCulture);
            }
        }
        
        public static string TheTestEmailWasNotSentPleaseCheckTheLogFileForMoreDetails {
            get {
                return ResourceManager.GetString("TheTestEmailWasNotSentPleaseCheckTheLogFileForMoreDetails", resourceCulture);
            }
        }
        
        public static string ToCloseThisWizardClickFinish {
            get {
                return ResourceManager.GetString("ToCloseThisWizardClickFinish", resourceCulture);
            }
        }
        
        public static string UnableToConnectToTheSMTPServer {
            get {
                return ResourceManager.GetString("UnableToConnectToTheSMTPServer", resourceCulture);
            }
        }
        
        public static string YouCanNowSafelyNavigateAwayFromThisPage {
            get {
                return ResourceManager.GetString("YouCanNowSafelyNavigateAwayFromThisPage", resourceCulture);
            }
        }
        
        public static string YouMayEditTheEmailBodyBeforeSendingTheEmail {
            get {
                return ResourceManager.GetString("YouMayEditTheEmailBodyBeforeSendingTheEmail", resourceCulture);
            }
        }
        
        public static string YouMayOptionallyIncludeAttachmentsInYourEmailBelow {
            get {
                return ResourceManager.GetString("YouMayOptionallyIncludeAttachmentsInYourEmailBelow", resourceCulture);
            }
        }
    }
}
