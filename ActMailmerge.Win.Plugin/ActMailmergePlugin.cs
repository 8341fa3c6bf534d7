/*
 * Replaces the Act! Write menu's built-in document and mail merge entries with this add-in's own
 * commands. These open merge wizards, template tools and settings dialogs, or produce one Word
 * letter, memo or fax cover for the current contact. OnLoad subscribes to the logon, view-loaded
 * and logoff events. After a logon, the first view load runs menu setup and config loading once,
 * guarded by IsLoaded and by a user preference. Each menu entry is keyed by a URN: its handler is
 * registered under that URN and its button goes under the parent URN, and the entries are removed
 * again before logoff.
 */
using Act.Framework.ApplicationState;
using Act.Framework.Entities;
using Act.UI;
using Act.UI.Core;
using ActMailmerge.Core;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Logging;
using ActMailmerge.Win.Plugin.Classes;
using ActMailmerge.Win.Plugin.Enums;
using ActMailmerge.Win.Plugin.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using Mailmerge4Act.Plugin;
using WinForms = System.Windows.Forms;

namespace ActMailmerge.Win.Plugin
{
    public class ActMailmergePlugin : IPlugin
    {
        #region Class Variables

        /// <summary>
        /// Assigned in OnLoad and used by every other member, so no handler can work before OnLoad
        /// has run.
        /// </summary>
        private ActApplication _actApp;
        private bool _addedNavBarButtons;
        /// <summary>
        /// Set by LoadConfig, which falls back to an empty ConfigItem when the manager returns
        /// null, and replaced when the predefined forms dialog closes with OK.
        /// </summary>
        private ConfigItem _config;
        /// <summary>
        /// Reset to false on each logon and set to true only after menu setup and config loading
        /// both finish, so setup succeeds at most once per logon.
        /// </summary>
        private bool IsLoaded { get; set; }

        /// <summary>
        /// Reads the preference on every access instead of caching it, so a changed preference is
        /// seen at the next setup attempt.
        /// </summary>
        private bool IsEnabled
        {
            get { return IsMailmergeEnabled(); }
        }

        #endregion

        #region Implementation of IPlugin

        /// <summary>
        /// Called by the Act! Framework when the Plugin is loaded
        /// </summary>
        /// <param name="actApp"></param>
        public void OnLoad(ActApplication actApp)
        {
            _actApp = actApp;
            _actApp.BeforeLogoff += new EventHandler(BeforeLogoff);

            // Subscribing here as well as in AfterLogon attaches the setup handler for the first
            // view load after the plugin is loaded.
            _actApp.CurrentViewLoaded += new EventHandler(_actApp_CurrentViewLoaded);

            _actApp.AfterLogon += new EventHandler(AfterLogon);
        }

        /// <summary>
        /// Detaches itself before doing anything, so it runs once per subscription; AfterLogon
        /// attaches it again. When the preference is off it returns with IsLoaded still false and
        /// stays detached until the next logon.
        /// </summary>
        void _actApp_CurrentViewLoaded(object sender, EventArgs e)
        {
            try
            {
                _actApp.CurrentViewLoaded -= _actApp_CurrentViewLoaded;
                if (IsLoaded)
                {
                    return;
                }

                if (!IsEnabled)
                {
                    Logger.Instance.Log("New Mailmerge not enabled.", LogLevel.WARNING);
                    return;
                }

                // Menus are built before the config is read; the menu handlers only read _config
                // when the user invokes them.
                MenuSetup();
                LoadConfig();

                IsLoaded = true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Error in ActApp_AfterLogon - " + ex.ToString(), LogLevel.ERROR);
            }
        }

        private void LoadConfig()
        {
            // The configuration is kept per user and per database: the manager is given the config
            // folder, the current user's ID as text and the current database.
            ConfigManager manager = new ConfigManager(Helpers.ConfigFolder, _actApp.ActFramework.CurrentUser.ID.ToString(), _actApp.ActFramework.CurrentDatabase);
            _config = manager.LoadConfig() ?? new ConfigItem();
        }

        private bool IsMailmergeEnabled()
        {
            // The preference defaults to false, so the add-in changes nothing unless
            // "GENERAL/NEWMAILMERGE" is set for the user.
            return _actApp.ActFramework.Preferences.UserPreferences.GetBoolValue("GENERAL/NEWMAILMERGE", false);
        }

        /// <summary>
        /// Called by the Act! Framework when the Plugin is unloaded
        /// </summary>
        public void OnUnLoad()
        {
        }

        #endregion

        #region Event Handlers

        #region Act! Application Events

        /// <summary>
        /// Re-attaching the view handler and clearing IsLoaded gives each new logon one fresh setup
        /// attempt on its next view load.
        /// </summary>
        private void AfterLogon(object Sender, EventArgs e)
        {
            _actApp.CurrentViewLoaded += new EventHandler(_actApp_CurrentViewLoaded);
            IsLoaded = false;
        }

        #endregion

        #region Act! MenuSetup Events

        /// <summary>
        /// With an empty suffix this removes the built-in Write entries; with "2" it removes this
        /// add-in's replacements, which reuse the same paths with "2" appended, e.g.
        /// ".../write/letter" becomes ".../write/letter2".
        /// </summary>
        private void CleanupWriteMenu(string suffix = "")
        {
            RemoveMenuItem("act-ui://com.act/application/menu/write/email" + suffix);
            RemoveMenuItem("act-ui://com.act/application/menu/write/emailfromtemplate" + suffix);
            RemoveMenuItem("act-ui://com.act/application/menu/write/letter" + suffix);
            RemoveMenuItem("act-ui://com.act/application/menu/write/memorandum" + suffix);
            RemoveMenuItem("act-ui://com.act/application/menu/write/faxcoverletter" + suffix);
            RemoveMenuItem("act-ui://com.act/application/menu/write/other" + suffix);
            RemoveMenuItem("act-ui://com.act/application/menu/write/new/document" + suffix);
            RemoveMenuItem("act-ui://com.act/application/menu/write/new/template/document" + suffix);
            RemoveMenuItem("act-ui://com.act/application/menu/write/editdocumenttemplate" + suffix);
            RemoveMenuItem("act-ui://com.act/application/menu/write/mailmerge" + suffix);
            RemoveMenuItem("act-ui://com.act/application/menu/write/emailsettings" + suffix);
        }

        private void MenuSetup()
        {
            try
            {
                // Built-in entries are removed before the replacements are added.
                CleanupWriteMenu("");

                AddMenuItem("act-ui://com.act/application/menu/write/email2", Localization.Strings.ActMailmergePlugin_Init_Email_Message, null, false, WriteEmail);
                AddMenuItem("act-ui://com.act/application/menu/write/letter2", Localization.Strings.ActMailmergePlugin_Init_Letter, null, false, WriteBasicLetter);
                AddMenuItem("act-ui://com.act/application/menu/write/memorandum2", Localization.Strings.ActMailmergePlugin_Init_Memo, null, false, WriteBasicMemo);
                AddMenuItem("act-ui://com.act/application/menu/write/faxcoverletter2", Localization.Strings.ActMailmergePlugin_Init_Fax_Cover_Page, null, false, WriteBasicFax);

                // The mail merge entry is a submenu holder with an empty handler. It must be added
                // before its word and email children, because each child looks up its parent by
                // cutting the last segment from its own URN.
                AddMenuItem("act-ui://com.act/application/menu/write/mailmerge2", Localization.Strings.ActMailmergePlugin_Init_Mail_Merge, null, true, Blank);
                AddMenuItem("act-ui://com.act/application/menu/write/mailmerge2/word", Localization.Strings.MailMerge_Page_Load_Word, null, false, Merge2Word);
                AddMenuItem("act-ui://com.act/application/menu/write/mailmerge2/email", Localization.Strings.MailMerge_Page_Load_Email, null, false, Merge2Email);

                AddMenuItem("act-ui://com.act/application/menu/write/editdocumenttemplate2", Localization.Strings.ActMailmergePlugin_Init_Templates, null, false, Blank);

                // Only Administrator, Manager and Standard roles get the template editor. For any
                // other role the entry is removed in case a previous setup left it in place.
                if (_actApp.ActFramework.CurrentUser.Role == _actApp.ActFramework.Roles.Role_Administrator || _actApp.ActFramework.CurrentUser.Role == _actApp.ActFramework.Roles.Role_Manager || _actApp.ActFramework.CurrentUser.Role == _actApp.ActFramework.Roles.Role_Standard)
                {
                    AddMenuItem("act-ui://com.act/application/menu/write/editdocumenttemplate2/editor", Localization.Strings.ActMailmergePlugin_Init_Manage_Templates, null, false, ManageTemplates);
                }
                else
                {
                   RemoveMenuItem("act-ui://com.act/application/menu/write/editdocumenttemplate2/editor");
                }

                // The converter entry is added for every role, unlike the editor above it.
                AddMenuItem("act-ui://com.act/application/menu/write/editdocumenttemplate2/converter", Localization.Strings.TemplateConverter_LoadStrings_Template_Converter, null, false, TemplateConverter);

                
                AddMenuItem("act-ui://com.act/application/menu/write/predefinedForms", Localization.Strings.PredefinedForms, null, false, ShowPredefinedFormsSettings);
                AddMenuItem("act-ui://com.act/application/menu/write/emailsettings2", Localization.Strings.ActMailmergePlugin_Init_Email_Settings, null, true, EmailSettings);

            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Error in MenuSetup - " + ex.Message, LogLevel.ERROR);
            }
        }


        private void ShowPredefinedFormsSettings(string commandId)
        {
            using (PredefinedFormsSettingsForm form = new PredefinedFormsSettingsForm())
            {
                if (form.ShowDialog() == WinForms.DialogResult.OK)
                {
                    LoadConfig();
                }
            }
        }

        private void TemplateConverter(string commandId)
        {
            using (ConvertTemplateForm form = new ConvertTemplateForm())
            {
                form.ShowDialog();
            }
        }

        private void EmailSettings(string commandId)
        {
            using (SettingsForm form = new SettingsForm())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Builds an empty merge table that has only the field structure, then hands it to the
        /// template form together with the field lists and the shared config. Any failure is shown
        /// to the user in a message box.
        /// </summary>
        private void ManageTemplates(string commandId)
        {
            try
            {
                // The helper works in an "AMM\Temp" folder under the system temp path.
                var helper = new MergeHelper(_actApp.ActFramework, Path.Combine(Path.GetTempPath(), @"AMM\Temp"));
                var dt = helper.CreateMergeTableNoData();

                using (MailMergeForm templatesForm = new MailMergeForm(Helpers.GetTemplatesFolder(), _config))
                {
                    templatesForm.DataSource = dt;
                    templatesForm.TablesAndFields = GenerateTablesAndFieldsList();
                    templatesForm.Open = true;
                    templatesForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                WinForms.MessageBox.Show(ex.Message, "", WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns a map from a merge table prefix to the names offered for it. If an exception is
        /// thrown, it is shown and the dictionary is returned with whatever entries were added
        /// before the failure.
        /// </summary>
        private Dictionary<string, List<string>> GenerateTablesAndFieldsList()
        {
            var tableAndFields = new Dictionary<string, List<string>>();

            try
            {
                List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> contactFields = _actApp.ActFramework.Contacts.GetMutableEntityFieldDescriptors().ToList();

                var contactFieldNames = new List<string>();
                foreach (Act.Framework.MutableEntities.MutableEntityFieldDescriptor field in contactFields)
                {
                    // Display names are collected, not internal field names.
                    contactFieldNames.Add(field.DisplayName);
                }

                tableAndFields.Add("CONTACT", contactFieldNames);
                // "@MY" gets the very same list instance as "CONTACT", so a change to one list
                // shows in both.
                tableAndFields.Add("@MY", contactFieldNames);
                // "@FORM" lists the names of the predefined forms held in the loaded config.
                tableAndFields.Add("@FORM", _config.PredefinedFormSettings.Select(x => x.Name).ToList());
            }
            catch (Exception ex)
            {
                WinForms.MessageBox.Show(ex.Message, "", WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
            }

            return tableAndFields;

        }

        /// <summary>
        /// Event Handler for Merge to Email
        /// </summary>
        /// <param name="commandId"></param>
        void Merge2Email(string commandId)
        {
            // The email and Word merges use the same wizard and differ only in the MergeType
            // passed; commandId is not used.
            using (MergeWizardForm wizard = new MergeWizardForm(MergeType.Email))
            {
                wizard.ShowDialog();
            }
        }

        /// <summary>
        /// Event Handler for Merge to Word
        /// </summary>
        /// <param name="commandId"></param>
        void Merge2Word(string commandId)
        {
            using (MergeWizardForm wizard = new MergeWizardForm(MergeType.Word))
            {
                wizard.ShowDialog();
            }
        }

        /// <summary>
        /// Event Handler for Blanks
        /// </summary>
        /// <param name="commandId"></param>
        void Blank(string commandId)
        {
            
        }

        /// <summary>
        /// Event Handler for Basic Fax
        /// </summary>
        /// <param name="commandId"></param>
        private void WriteBasicFax(string commandId)
        {
            try
            {
                // The file name defaults to the localized caption, and AddExtension with
                // DefaultExt appends ".docx" when the user types a bare name.
                using (WinForms.SaveFileDialog sfd = new WinForms.SaveFileDialog
                {
                    Filter = @"Word Document (*.docx)|*.docx",
                    DefaultExt = ".docx",
                    AddExtension = true,
                    OverwritePrompt = true,
                    FileName = Localization.Strings.ActMailmergePlugin_Init_Fax_Cover_Page
                })
                {
                    // Cancelling ends the command before any merge is run, so no temp file is
                    // created.
                    if (sfd.ShowDialog() != WinForms.DialogResult.OK)
                    {
                        return;
                    }

                    MergeHelper helper = new MergeHelper(_actApp.ActFramework, MergeHelper.GetTempFolder());
                    // Uses the selected contact and falls back to the logged-on user's ID when no
                    // contact is current.
                    Guid contactID = _actApp.ApplicationState.CurrentContact?.ID ?? _actApp.ActFramework.CurrentUser.ID;

                    // The generic merge writes to a temp file and returns its path; the predefined
                    // form settings and the current time are passed in with the form name.
                    string sourceFilename = helper.PerformGenericMergeToWord("Fax Cover Page", contactID, _config.PredefinedFormSettings, DateTime.Now);
                    string filename = sfd.FileName;
                    // Overwrite is passed as true because the dialog's OverwritePrompt has already
                    // asked the user about replacing an existing file.
                    File.Copy(sourceFilename, filename, true);

                    // The temp copy is deleted only after the copy succeeds; if the copy throws,
                    // the temp file is left behind and the error is shown.
                    File.Delete(sourceFilename);

                    // Opens the saved document with whatever program the shell associates with its
                    // extension.
                    Process.Start(filename);
                }
            }
            catch (Exception ex)
            {
                WinForms.MessageBox.Show(ex.Message, "", WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event Handler for Basic Memo
        /// </summary>
        /// <param name="commandId"></param>
        private void WriteBasicMemo(string commandId)
        {
            try
            {
                using (WinForms.SaveFileDialog sfd = new WinForms.SaveFileDialog
                {
                    Filter = @"Word Document (*.docx)|*.docx",
                    DefaultExt = ".docx",
                    AddExtension = true,
                    OverwritePrompt = true,
                    FileName = Localization.Strings.ActMailmergePlugin_Init_Memo
                })
                {
                    if (sfd.ShowDialog() != WinForms.DialogResult.OK)
                    {
                        return;
                    }

                    MergeHelper helper = new MergeHelper(_actApp.ActFramework, MergeHelper.GetTempFolder());
                    Guid contactID = _actApp.ApplicationState.CurrentContact?.ID ?? _actApp.ActFramework.CurrentUser.ID;
                    // Same sequence as the fax cover page, with the "Memo" form.
                    string sourceFilename = helper.PerformGenericMergeToWord("Memo", contactID, _config.PredefinedFormSettings, DateTime.Now);
                    string filename = sfd.FileName;
                    File.Copy(sourceFilename, filename, true);

                    File.Delete(sourceFilename);

                    Process.Start(filename);
                }
            }
            catch (Exception ex)
            {
                WinForms.MessageBox.Show(ex.Message, "", WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event Handler for Basic Letter
        /// </summary>
        /// <param name="commandId"></param>
        private void WriteBasicLetter(string commandId)
        {
            try
            {
                using (WinForms.SaveFileDialog sfd = new WinForms.SaveFileDialog
                {
                    Filter = @"Word Document (*.docx)|*.docx",
                    DefaultExt = ".docx",
                    AddExtension = true,
                    OverwritePrompt = true,
                    FileName = Localization.Strings.ActMailmergePlugin_Init_Letter
                })
                {
                    if (sfd.ShowDialog() != WinForms.DialogResult.OK)
                    {
                        return;
                    }

                    MergeHelper helper = new MergeHelper(_actApp.ActFramework, MergeHelper.GetTempFolder());
                    Guid contactID = _actApp.ApplicationState.CurrentContact?.ID ?? _actApp.ActFramework.CurrentUser.ID;

                    // Same sequence as the fax cover page, with the "Letter" form.
                    string sourceFilename = helper.PerformGenericMergeToWord("Letter", contactID, _config.PredefinedFormSettings, DateTime.Now);
                    string filename = sfd.FileName;
                    File.Copy(sourceFilename, filename, true);

                    File.Delete(sourceFilename);

                    Process.Start(filename);
                }
            }
            catch (Exception ex)
            {
                WinForms.MessageBox.Show(ex.Message, "", WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event Handler for New E-Mail Menu Item
        /// </summary>
        /// <param name="commandId"></param>
        private void WriteEmail(string commandId)
        {
            // With no current contact this is null, and concatenation yields the bare "mailto:"
            // URI, which opens an empty new message.
            string email = _actApp.ApplicationState.CurrentContact?.ValidEmailAddress;
            try
            {
                // Starting a mailto URI hands it to the shell, which opens the default mail
                // program.
                Process.Start("mailto:" + email);
            }
            catch (Exception ex)
            {
                WinForms.MessageBox.Show(ex.Message, "", WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
            }
            return;
        }

        #endregion

        private void BeforeLogoff(object Sender, EventArgs e)
        {
            try
            {
                // Removes only this add-in's entries: those ending in "2" and the predefined forms
                // entry; a failure here is swallowed so logoff is never blocked.
                CleanupWriteMenu("2");
                RemoveMenuItem("act-ui://com.act/application/menu/write/predefinedForms");
            }
            catch { }
        }
        #endregion


        #region Method
        /// <summary>
        /// Any existing entry with the same URN is removed first, so running setup again does not
        /// leave duplicate buttons or registrations. Every exception is swallowed, so one failing
        /// entry does not stop the rest of MenuSetup.
        /// </summary>
        private void AddMenuItem(string urn, string MenuText, Icon icon, bool HasSeparator, CommandHandler Handler)
        {
            try
            {
                if (MenuItemExists(urn))
                {
                    RemoveMenuItem(urn);
                }

                // The parent is found only one level up, unlike GetParentMenu, so it must already
                // exist in the "Connected Menus" collection.
                CommandBarControl parentMenu = _actApp.Explorer.CommandBarCollection["Connected Menus"].ControlCollection[GetParentControlURN(urn)];

                // The URN is passed to the button as its command ID, which ties a click to the
                // handler registered under the same URN below.
                CommandBarButton button = new CommandBarButton(MenuText, MenuText, null, urn, null, null);
                button.DisplayStyle = CommandBarControl.ItemDisplayStyle.DisplayTextOnly;
                if (icon != null) button.Icon = icon;
                button.HasSeparator = HasSeparator;

                _actApp.RegisterCommand(urn, Handler.Invoke);
                parentMenu.AddSubItem(button);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Looks up the full URN in the "Connected Menus" control collection; any non-null control
        /// counts as existing.
        /// </summary>
        private bool MenuItemExists(string urn)
        {
            return (_actApp.Explorer.CommandBarCollection["Connected Menus"].ControlCollection[urn] != null);
        }

        /// <summary>
        /// gets the parent control urn
        /// </summary>
        /// <param name="urn"></param>
        /// <returns></returns>
        private string GetParentControlURN(string urn)
        {
            // Cuts the final segment, e.g. ".../write/mailmerge2/word" becomes
            // ".../write/mailmerge2". A URN without a slash gives Substring a length of -1, which
            // throws; AddMenuItem catches that.
            return urn.Substring(0, urn.LastIndexOf("/"));
        }

        /// <summary>
        /// For example, "a/b/c" becomes "a/b", then "a", and "a" comes back unchanged.
        /// </summary>
        public static string StripAfterLastSlash(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input; // Gestisce stringhe vuote o null
            }

            int lastSlashIndex = input.LastIndexOf('/');
            if (lastSlashIndex == -1)
            {
                return input; // Non c'è uno slash, quindi ritorna la stringa originale
            }

            return input.Substring(0, lastSlashIndex); // Ritorna la parte di stringa prima dell'ultimo slash
        }

        /// <summary>
        /// Walks up the URN one segment at a time until a registered control is found. Once no
        /// slash is left StripAfterLastSlash returns its input unchanged, and the walk ends with
        /// null.
        /// </summary>
        private CommandBarControl GetParentMenu(string urn)
        {
            // For ".../editdocumenttemplate2/editor" the first lookup is
            // ".../editdocumenttemplate2"; only if that is missing does it move up to ".../write".
            string parentUrn = StripAfterLastSlash(urn);
            CommandBarControl parentMenu = _actApp.Explorer.CommandBarCollection["Connected Menus"].ControlCollection[parentUrn];

            if (parentMenu == null && parentUrn != urn)
            {
                return GetParentMenu(parentUrn);
            }

            return parentMenu;
        }

        /// <summary>
        /// Revokes the command before touching the menu, so the handler is unregistered even if
        /// finding or removing the button then fails. All exceptions are swallowed, so removing an
        /// entry that is not there has no visible effect for the caller.
        /// </summary>
        private void RemoveMenuItem(string urn)
        {
            try
            {
                _actApp.RevokeCommand(urn);
                CommandBarControl button = _actApp.Explorer.CommandBarCollection["Connected Menus"].ControlCollection[urn];
                // The parent is searched by walking up the URN, which also allows for an
                // intermediate segment that has no registered control.
                CommandBarControl parentMenu = GetParentMenu(urn);
  
                if (parentMenu != null)
                {
                    parentMenu.RemoveSubItem(button);
                }
            }
            catch
            {

            }
        }
        #endregion

    }
}
