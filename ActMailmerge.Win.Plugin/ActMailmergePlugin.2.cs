namespace ActMailmerge.Win.Plugin
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Act.Framework;
    using Act.Framework.MutableEntities;
    using Act.Framework.Roles;
    using Act.UI;
    using Act.UI.Core;
    using ActMailmerge.Core;
    using Logging;
    using Enums;
    using Forms;
    using Localization;
    using Classes;
    using System.Data;
    using System.IO;
    using System.Diagnostics;

    // Plugin that adds the mail merge commands to the menus of the running ACT! instance
    public class ActMailmergePlugin : IPlugin
    {
        // This is an allocated variable to hold the Reference to the running ACT Instance
        private ActApplication actApp;

        // Flag that gets set to true when the plugin has been loaded
        private bool IsLoaded { get; set; }

        // Gets a value indicating if any part of the plugin is enabled for this computer
        private bool IsEnabled
        {
            get
            {
                // The value is read on every access, so a changed preference takes effect the next
                // time a view loads after logon.
                return this.IsMailmergeEnabled();
            }
        }

        // Called when the plugin is loaded; registers the event handlers
        public void OnLoad(ActApplication actApp)
        {
            // Save a reference to the ActApplication object running the plugin
            this.actApp = actApp;

            // Register the event handler that will be called when the user logs off
            actApp.BeforeLogoff += new EventHandler(BeforeLogoff);

            // Register for the CurrentViewLoaded event
            actApp.CurrentViewLoaded += new EventHandler(_actApp_CurrentViewLoaded);

            // Register the event handler that will be called when the user logs on
            actApp.AfterLogon += new EventHandler(AfterLogon);
        }

        // Event handler that is fired after the current view of ACT has been loaded
        private void _actApp_CurrentViewLoaded(object sender, EventArgs e)
        {
            // Setup our menus
            try
            {
                // Unsubscribing first makes this handler run at most once per logon, even when
                // later views load. AfterLogon subscribes it again for the next session.
                this.actApp.CurrentViewLoaded -= new EventHandler(this._actApp_CurrentViewLoaded);

                // This guard stops a second build if the event fires again before the handler has
                // been removed.
                if (this.IsLoaded)
                {
                    return;
                }

                // Check to see if any part of the plugin is enabled for this computer
                if (this.IsEnabled == true)
                {
                    // If the plugin is supposed to be enabled for this user with this computer, then Initialize the plugin
                    this.MenuSetup();

                    // Finally, set the IsLoaded flag to true
                    this.IsLoaded = true;
                }
                else
                {
                    // Otherwise, log that the plugin has not been enbled.
                    Logger.Instance.Log(Strings.MailMerge_Page_Load_NotEnabled, LogLevel.Info);
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack, is logged. IsLoaded stays false
                // after a failure.
                Logger.Instance.Log(Strings.MailMerge_Page_Load_Error_Loading + ": " + ex.ToString(), LogLevel.Error);
            }
        }

        // This function checks to see if the Mailmerge plugin has been enabled for this computer
        // by reading a Boolean user preference.
        private bool IsMailmergeEnabled()
        {
            // If the preference has never been set, the default of false applies, so the plugin
            // adds no menus.
            return actApp.ActFramework.Preferences.UserPreferences.GetBoolValue("XsRecolor dll", false);
        }

        // Called when the plugin is unloaded
        public void OnUnLoad()
        {
        }

        // Called when a user has logged on. This is where we can add in our new menu commands
        private void AfterLogon(object Sender, EventArgs e)
        {
            // Re-arming here together with clearing IsLoaded means the menus are rebuilt once for
            // each logon. A different user may have a different preference or role.
            this.actApp.CurrentViewLoaded += new EventHandler(_actApp_CurrentViewLoaded);
            this.IsLoaded = false;
        }

        // Called when a user is logging off of ACT! This is where the menu commands will be removed
        private void CleanupWriteMenu(string suffix = "")
        {
            this.RemoveMenuItem("URN://MailMerge/" + suffix);
            this.RemoveMenuItem(Strings.MailMerge_Page_Load_Email + suffix);
            this.RemoveMenuItem(Strings.MailMerge_Page_Load_Word + suffix);
            this.RemoveMenuItem(Strings.ActMailmergePlugin_Init_Letter + suffix);
            this.RemoveMenuItem(Strings.ActMailmergePlugin_Init_Memo + suffix);
            this.RemoveMenuItem(Strings.ActMailmergePlugin_Init_Fax_Cover_Page + suffix);
            this.RemoveMenuItem(Strings.ActMailmergePlugin_Init_Mail_Merge + suffix);
            this.RemoveMenuItem(Strings.ActMailmergePlugin_Init_Templates + suffix);
            this.RemoveMenuItem(Strings.ActMailmergePlugin_Init_Email_Message + suffix);
            this.RemoveMenuItem(Strings.ActMailmergePlugin_Init_Email_Settings + suffix);
            this.RemoveMenuItem(Strings.ActMailmergePlugin_Init_Manage_Templates + suffix);
        }

        // Adding menu items
        private void MenuSetup()
        {
            try
            {
                // Existing items are removed before any are added, so a repeated setup never
                // leaves stale or duplicate commands. An empty suffix targets the plain URNs that
                // MenuSetup uses.
                this.CleanupWriteMenu("");

                this.AddMenuItem(Strings.ActMailmergePlugin_Init_Email_Message, Strings.ActMailmergePlugin_Init_Email_Message, null, false, this.WriteEmail);
                this.AddMenuItem(Strings.ActMailmergePlugin_Init_Letter, Strings.ActMailmergePlugin_Init_Letter, null, false, this.WriteBasicLetter);
                this.AddMenuItem(Strings.ActMailmergePlugin_Init_Memo, Strings.ActMailmergePlugin_Init_Memo, null, false, this.WriteBasicMemo);
                this.AddMenuItem(Strings.ActMailmergePlugin_Init_Fax_Cover_Page, Strings.ActMailmergePlugin_Init_Fax_Cover_Page, null, false, this.WriteBasicFax);
                // This entry uses the no-op handler and serves as a heading with a separator above
                // it. The Word and Email merges follow it.
                this.AddMenuItem(Strings.ActMailmergePlugin_Init_Mail_Merge, Strings.ActMailmergePlugin_Init_Mail_Merge, null, true, this.Blank);
                this.AddMenuItem(Strings.MailMerge_Page_Load_Word, Strings.MailMerge_Page_Load_Word, null, false, this.Merge2Word);
                this.AddMenuItem(Strings.MailMerge_Page_Load_Email, Strings.MailMerge_Page_Load_Email, null, false, this.Merge2Email);
                // This is another heading entry with no action.
                this.AddMenuItem(Strings.ActMailmergePlugin_Init_Templates, Strings.ActMailmergePlugin_Init_Templates, null, false, this.Blank);

                // Only administrators, managers and standard users may manage templates
                if (this.actApp.ActFramework.CurrentUser.Role == this.actApp.ActFramework.Roles.Role_Administrator
                    || this.actApp.ActFramework.CurrentUser.Role == this.actApp.ActFramework.Roles.Role_Manager
                    || this.actApp.ActFramework.CurrentUser.Role == this.actApp.ActFramework.Roles.Role_Standard)
                {
                    // Every other role gets no Manage Templates entry. The explicit removal also
                    // clears an entry that a previous logon with a different role may have left.
                    this.AddMenuItem(Strings.ActMailmergePlugin_Init_Manage_Templates, Strings.ActMailmergePlugin_Init_Manage_Templates, null, false, this.ManageTemplates);
                }
                else
                {
                    this.RemoveMenuItem(Strings.ActMailmergePlugin_Init_Manage_Templates);
                }

                this.AddMenuItem(Strings.TemplateConverter_LoadStrings_Template_Converter, Strings.TemplateConverter_LoadStrings_Template_Converter, null, false, this.TemplateConverter);

                // This item carries a separator, which sets Email Settings apart from the template
                // commands above it.
                this.AddMenuItem(Strings.ActMailmergePlugin_Init_Email_Settings, Strings.ActMailmergePlugin_Init_Email_Settings, null, true, this.EmailSettings);
            }
            catch (Exception e)
            {
                // Only the message is logged, not the stack. An exception stops the remaining
                // items from being added, while the items already added stay.
                Logger.Instance.Log(Strings.MailMerge_Page_Load_Error_Creating_Menu + ": " + e.Message, LogLevel.Error);
            }
        }

        private void TemplateConverter(string commandId)
        {
            using (Mailmerge4Act.Plugin.ConvertTemplateForm f = new Mailmerge4Act.Plugin.ConvertTemplateForm())
            {
                // The form is modal and is disposed when it closes.
                f.ShowDialog();
            }
        }

        // Event handler that is called when the Email Settings menu command is pressed
        private void EmailSettings(string commandId)
        {
            using (SettingsForm f = new SettingsForm())
            {
                f.ShowDialog();
            }
        }

        // Event handler that is called when the Manage Templates menu command is pressed
        private void ManageTemplates(string commandId)
        {
            try
            {
                // The merge table holds columns only and no data. The template path in the temp
                // folder is fixed, so every call uses the same file name.
                System.Data.DataTable dt = new MergeHelper(this.actApp.ActFramework, Path.Combine(Path.GetTempPath(), "act_mgt_template.rtf")).CreateMergeTableNoData();
                using (MailMergeForm f = new MailMergeForm(Helpers.GetTemplatesFolder()))
                {
                    f.DataSource = dt;
                    f.TablesAndFields = this.GenerateTablesAndFieldsList();
                    // The Open flag is set before ShowDialog so that the form starts in open mode.
                    f.Open = true;
                    f.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Errors appear to the user in a message box and are not logged.
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Generate Tables and Fields
        private Dictionary<string, List<string>> GenerateTablesAndFieldsList()
        {
            Dictionary<string, List<string>> res = new Dictionary<string, List<string>>();
            try
            {
                // Display names are used, so the field list follows the labels shown in Act!
                // rather than internal column names.
                List<MutableEntityFieldDescriptor> descriptors = this.actApp.ActFramework.Contacts.GetMutableEntityFieldDescriptors().ToList();

                List<string> listContact = new List<string>();
                foreach (MutableEntityFieldDescriptor d in descriptors)
                {
                    listContact.Add(d.DisplayName);
                }

                // Both keys point to the same list instance. As a result, Company shows the
                // contact field names, and a change to one list shows in the other.
                res.Add("Contact", listContact);
                res.Add("Company", listContact);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // On failure, the result is empty, or it holds whatever keys were added before the
            // exception, after the user has seen the error.
            return res;
        }

        // Event handler that is called when the Bulk Email menu command is pressed
        private void Merge2Email(string commandId)
        {
            using (MergeWizardForm fm = new MergeWizardForm(MergeType.Email))
            {
                // The wizard is modal, and the merge type is fixed to Email for this command.
                fm.ShowDialog();
            }
        }

        // Event handler that is called when the Bulk Word menu command is pressed
        private void Merge2Word(string commandId)
        {
            using (MergeWizardForm fm = new MergeWizardForm(MergeType.Word))
            {
                // The wizard is modal, and the merge type is fixed to Word for this command.
                fm.ShowDialog();
            }
        }

        // Event handler for menu commands that perform no action
        private void Blank(string commandId)
        {
        }

        // Event handler that is called when the Letters Fax menu command is pressed
        private void WriteBasicFax(string commandId)
        {
            string strNewFileName = string.Empty;
            try
            {
                using (SaveFileDialog d = new SaveFileDialog
                {
                    Filter = "Word Documents (*.docx)|*.docx",
                    DefaultExt = ".docx",
                    AddExtension = true,
                    OverwritePrompt = true,
                    FileName = Strings.ActMailmergePlugin_Init_Fax_Cover_Page
                })
                {
                    // If the user cancels, nothing is merged or written.
                    if (d.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    MergeHelper helper = new MergeHelper(this.actApp.ActFramework, MergeHelper.GetTempFolder());
                    // When no contact is current, the merge runs against the current user's ID
                    // instead. The ID is turned into a string and parsed back, which yields a
                    // Guid.
                    Guid contactId = Guid.Parse((this.actApp.ApplicationState.CurrentContact != null ? this.actApp.ApplicationState.CurrentContact.ID : this.actApp.ActFramework.CurrentUser.ID).ToString());

                    var memoTempFilePath = helper.PerformGenericMergeToWord(Strings.Description_MMTYPE10, contactId);
                    strNewFileName = d.FileName;
                    // Overwrite is allowed because the save dialog has already asked the user to
                    // confirm replacing a file. The temporary merge output is deleted only after
                    // the copy succeeds.
                    File.Copy(memoTempFilePath, strNewFileName, true);
                    File.Delete(memoTempFilePath);

                    // The saved document opens in whatever application is associated with .docx on
                    // this machine.
                    Process.Start(strNewFileName);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Event handler that is called when the Letters Memo menu command is pressed
        private void WriteBasicMemo(string commandId)
        {
            string strNewFileName = string.Empty;
            try
            {
                using (SaveFileDialog d = new SaveFileDialog
                {
                    Filter = "Word Documents (*.docx)|*.docx",
                    DefaultExt = ".docx",
                    AddExtension = true,
                    OverwritePrompt = true,
                    FileName = Strings.ActMailmergePlugin_Init_Memo
                })
                {
                    if (d.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    MergeHelper helper = new MergeHelper(this.actApp.ActFramework, MergeHelper.GetTempFolder());
                    // As with the fax, the contact id falls back to the current user when no
                    // contact is selected.
                    Guid contactId = Guid.Parse((this.actApp.ApplicationState.CurrentContact != null ? this.actApp.ApplicationState.CurrentContact.ID : this.actApp.ActFramework.CurrentUser.ID).ToString());

                    var memoTempFilePath = helper.PerformGenericMergeToWord(Strings.Description_MMTYPE11, contactId);
                    strNewFileName = d.FileName;
                    // The copy overwrites the chosen file, and the temporary file is removed
                    // afterwards.
                    File.Copy(memoTempFilePath, strNewFileName, true);
                    File.Delete(memoTempFilePath);

                    Process.Start(strNewFileName);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Event handler that is called when the Letters Basic menu command is pressed
        private void WriteBasicLetter(string commandId)
        {
            string strNewFileName = string.Empty;
            try
            {
                using (SaveFileDialog d = new SaveFileDialog
                {
                    Filter = "Word Documents (*.docx)|*.docx",
                    DefaultExt = ".docx",
                    AddExtension = true,
                    OverwritePrompt = true,
                    FileName = Strings.ActMailmergePlugin_Init_Letter
                })
                {
                    if (d.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    MergeHelper helper = new MergeHelper(this.actApp.ActFramework, MergeHelper.GetTempFolder());
                    // As with the fax, the contact id falls back to the current user when no
                    // contact is selected.
                    Guid contactId = Guid.Parse((this.actApp.ApplicationState.CurrentContact != null ? this.actApp.ApplicationState.CurrentContact.ID : this.actApp.ActFramework.CurrentUser.ID).ToString());

                    var letterTempFilePath = helper.PerformGenericMergeToWord(Strings.Description_MMTYPE12, contactId);
                    strNewFileName = d.FileName;
                    // The copy overwrites the chosen file, and the temporary file is removed
                    // afterwards.
                    File.Copy(letterTempFilePath, strNewFileName, true);
                    File.Delete(letterTempFilePath);

                    Process.Start(strNewFileName);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Event handler that is called when the Email menu command is pressed
        private void WriteEmail(string commandId)
        {
            // This reads the current contact's address directly. The address is placed in a
            // mailto: link that the system's default mail handler opens.
            string email = (string)(this.actApp.ApplicationState.CurrentContact.ValidEmailAddress);
            Process.Start("mailto:" + email);
        }

        // Event handler that is called when the user logs off. This is where we need to remove any menu commands we added
        private void BeforeLogoff(object Sender, EventArgs e)
        {
            {
                try
                {
                    CleanupWriteMenu();
                }
                catch
                {
                }
            }
        }

        // Helper function to add a new menu item
        private void AddMenuItem(string urn, string MenuText, Icon icon, bool HasSeparator, CommandHandler Handler)
        {
            try
            {
                // First check to see if the URN already exists. If it does, then remove it first
                if (this.MenuItemExists(urn) == true)
                {
                    // Removing an existing URN before re-adding keeps one button per command. It
                    // also re-registers the handler cleanly.
                    this.RemoveMenuItem(urn);
                }

                // Get the parent Control Urn
                var parentMenu = this.actApp.Explorer.CommandBarCollection["MenuBar"].ControlCollection[this.GetParentControlURN(urn)];

                // Next, create the new CommandBarButton
                CommandBarButton tb;
                // The URN doubles as the command id, so RegisterCommand and RevokeCommand must use
                // the same string.
                tb = new CommandBarButton(MenuText, MenuText, null, urn);

                // Set the remaining parameters
                tb.DisplayStyle = CommandBarControl.ItemDisplayStyle.TextOnly;
                if (icon != null)
                {
                    tb.Icon = icon;
                }

                tb.HasSeparator = HasSeparator;

                // Register the command handler with ACT!
                this.actApp.RegisterCommand(urn, new CommandHandler(Handler));

                // Add our command item to the menu
                parentMenu.AddSubItem(tb);
            }
            catch (Exception)
            {
            }
        }

        // Helper function to check to see if a URN already exists
        private bool MenuItemExists(string urn)
        {
            return this.actApp.Explorer.CommandBarCollection["MenuBar"].ControlCollection[urn] != null;
        }

        // Helper Function to return the Parent container from a URN
        private string GetParentControlURN(string urn)
        {
            // Everything before the last '/' names the parent control. For example, "A/B/C" gives
            // "A/B". A URN with no '/' makes LastIndexOf return -1, so Substring throws. The catch
            // in AddMenuItem then skips that item without any message.
            return urn.Substring(0, urn.LastIndexOf("/"));
        }

        // Strip the Last /
        public static string StripAfterLastSlash(string input)
        {
            // Always return the original string if input is null or empty
            if (string.IsNullOrEmpty(input))
            {
                // A null input is returned as null, and an empty input is returned as empty.
                // Neither causes an exception.
                return input;
            }

            // Find the position of the last '/' character
            int lastSlashIndex = input.LastIndexOf('/');

            // If a '/' character exists, return the substring up to that position
            if (lastSlashIndex != -1)
            {
                // The result drops the slash itself. For example, "A/B/C" gives "A/B", and "A/"
                // gives "A".
                return input.Substring(0, lastSlashIndex);
            }

            // If no '/' character is found, return the original string
            return input;
        }

        // Returns the parent of a menu based on the URN
        private CommandBarControl GetParentMenu(string urn)
        {
            // This recursion walks up one segment per call. When no '/' is left,
            // StripAfterLastSlash returns its input unchanged. The parentUrn == urn test below
            // then ends the search, so the loop cannot run forever.
            string parentUrn = StripAfterLastSlash(urn);

            CommandBarControl parentMenu = (CommandBarControl)this.actApp.Explorer.CommandBarCollection["MenuBar"].ControlCollection[parentUrn];

            // Not found, continue with the next parent up
            if (parentMenu == null)
            {
                // No further parent left, give up
                if (string.IsNullOrEmpty(parentUrn) || parentUrn == urn)
                {
                    return null;
                }

                return this.GetParentMenu(parentUrn);
            }

            // Good, we found it, return the parent
            return parentMenu;
        }

        // Helper function to remove a menu item
        private void RemoveMenuItem(string urn)
        {
            try
            {
                // revoke the command
                this.actApp.RevokeCommand(urn);

                // Find the menu item
                CommandBarControl childMenu;
                childMenu = (CommandBarControl)this.actApp.Explorer.CommandBarCollection["MenuBar"].ControlCollection[urn];

                // Get the parent menu
                CommandBarControl parentMenu;
                parentMenu = this.GetParentMenu(urn);

                // now remove the subitem from the parent menu
                if (parentMenu != null)
                {
                    // Removal happens only when some ancestor control was found. Otherwise the
                    // child stays where it is.
                    parentMenu.RemoveSubItem(childMenu);
                }
            }
            catch
            {
            }
        }
    }
}
