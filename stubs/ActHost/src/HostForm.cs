// Stand-in for the host CRM's main window: logs the user on, loads the add-in, lists the contacts
// (the selected one is the current contact, all of them the lookup) and draws its menu bar from
// the "Connected Menus" controls; a click runs the command registered for the entry's URN.
using System;
using System.Linq;
using System.Windows.Forms;
using Act.Framework;
using Act.Framework.Contacts;
using Act.UI;
using Act.UI.Core;
using ActMailmerge.Win.Plugin;

namespace ActHost
{
    public class HostForm : Form
    {
        public const string WriteMenu = "act-ui://com.act/application/menu/write";

        private static readonly string[] HostWriteEntries =
        {
            "email", "emailfromtemplate", "letter", "memorandum", "faxcoverletter", "other", "new", "new/document", "new/template",
            "new/template/document", "editdocumenttemplate", "mailmerge", "emailsettings"
        };

        private readonly ListBox _contacts = new ListBox { Dock = DockStyle.Fill };

        public HostForm(string databaseFile)
        {
            ShellOpen.Install();
            Text = "Host";
            Width = 640;
            Height = 480;
            Controls.Add(_contacts);
            Controls.Add(MenuBar);
            MainMenuStrip = MenuBar;

            var framework = new ActFramework();
            framework.LogOn(databaseFile);
            App = new ActApplication(framework);
            ContactList contacts = framework.Contacts.GetContacts(null);
            App.ApplicationState.CurrentContactList = contacts;
            _contacts.Items.AddRange(contacts.ToArray());
            _contacts.SelectedIndexChanged += (s, e) => App.ApplicationState.CurrentContact = (Contact)_contacts.SelectedItem;
            _contacts.SelectedIndex = contacts.FindIndex(c => c.ID != framework.CurrentUser.ContactID);

            Plugin = new ActMailmergePlugin();
            Plugin.OnLoad(App);
            LogOn();
        }

        public ActApplication App { get; }
        public IPlugin Plugin { get; }
        public MenuStrip MenuBar { get; } = new MenuStrip();

        /// <summary>
        /// The host's own Write menu is laid anew at each logon, then the add-in hears of it.
        /// </summary>
        public void LogOn()
        {
            Act.UI.ControlCollection menus = App.Explorer.CommandBarCollection["Connected Menus"].ControlCollection;
            menus.Clear();
            menus.Add(new CommandBarControl("Write", WriteMenu));
            foreach (string entry in HostWriteEntries)
            {
                string urn = WriteMenu + "/" + entry;
                menus[urn.Substring(0, urn.LastIndexOf('/'))].AddSubItem(new CommandBarControl(entry, urn));
            }
            App.RaiseAfterLogon();
            App.RaiseCurrentViewLoaded();
            DrawMenus();
        }

        public void LogOff()
        {
            App.RaiseBeforeLogoff();
            DrawMenus();
        }

        public void DrawMenus()
        {
            MenuBar.Items.Clear();
            var host = new ToolStripMenuItem("Host");
            host.DropDownItems.Add("Log off", null, (s, e) => LogOff());
            host.DropDownItems.Add("Log on", null, (s, e) => LogOn());
            MenuBar.Items.Add(host);
            foreach (CommandBarControl control in App.Explorer.CommandBarCollection["Connected Menus"].ControlCollection)
            {
                MenuBar.Items.Add(MenuItem(control));
            }
        }

        private ToolStripMenuItem MenuItem(CommandBarControl control)
        {
            var item = new ToolStripMenuItem(control.Text) { Name = control.CommandUrn };
            item.Click += (s, e) => App.RunCommand(control.CommandUrn);
            foreach (CommandBarControl sub in control.SubItems)
            {
                if (sub.HasSeparator)
                {
                    item.DropDownItems.Add(new ToolStripSeparator());
                }
                item.DropDownItems.Add(MenuItem(sub));
            }
            return item;
        }
    }
}
