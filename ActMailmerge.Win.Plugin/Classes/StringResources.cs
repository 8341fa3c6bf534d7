/*
 * Maps short names for merge and e-mail messages to localized texts, except the two file-dialog
 * filters, which are fixed strings. Every property is re-read from its source on each access, so
 * nothing is cached here.
 */
using ActMailmerge.Localization;

namespace ActMailmerge.Win.Plugin.Classes
{
    /// <summary>
    /// The merge wizard's names for the texts of its merge and e-mail steps, read from Strings.
    /// </summary>
    internal static class StringResources
    {
        internal static string EMAIL_NOT_CONFIGURED => Strings.MailMerge_InitEmail_It_appears_you_have_not_yet_configured_your_email_account_settings__To_set_up_your_account__please_click_Tools___Preferences___E_mail___Configure_Mail_Server;
        internal static string Merge_NoEmailAddress => Strings.MailMerge_SendEmailToContact_Contact_does_not_have_an_email_address__Skipping___;
        internal static string Merge_PreparingEmail => Strings.MailMerge_SendEmailToContact_Sending_email_to__;
        internal static string Merge_SaveAs => Strings.CAPTION_SAVE;
        /// <summary>
        /// Uses the file-dialog format of description, pipe, then pattern; unlike the other texts,
        /// it is not localized.
        /// </summary>
        internal static string Merge_TemplateFilter => "Act4 Template Files (*.a4tpl)|*.a4tpl";
        /// <summary>
        /// Matches the filter text used by the save dialogs in the plugin's write handlers.
        /// </summary>
        internal static string Merge_WordFilter => @"Word Document (*.docx)|*.docx";
    }
}
