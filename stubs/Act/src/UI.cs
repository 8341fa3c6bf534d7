// Stand-in for the host CRM's UI API (Act.UI, Act.UI.Core): the application object the add-in is
// handed, its current contact and lookup, its command registry and its "Connected Menus" tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Act.Framework;
using Act.Framework.ApplicationState;
using Act.Framework.Contacts;
using Act.UI.Core;

namespace Act.Framework.ApplicationState
{
    public class ActApplicationState
    {
        public Contact CurrentContact { get; set; }
        public ContactList CurrentContactList { get; set; }
    }
}

namespace Act.UI
{
    public delegate void CommandHandler(string commandId);

    public interface IPlugin
    {
        void OnLoad(ActApplication actApp);
        void OnUnLoad();
    }

    public class ActApplication
    {
        private readonly Dictionary<string, CommandHandler> _commands = new Dictionary<string, CommandHandler>();

        public ActApplication(ActFramework framework)
        {
            ActFramework = framework;
            Instance = this;
        }

        public static ActApplication Instance { get; private set; }
        public ActFramework ActFramework { get; }
        public ActApplicationState ApplicationState { get; } = new ActApplicationState();
        public Explorer Explorer { get; } = new Explorer();

        public event EventHandler AfterLogon;
        public event EventHandler CurrentViewLoaded;
        public event EventHandler BeforeLogoff;

        public void RegisterCommand(string urn, CommandHandler handler)
        {
            _commands[urn] = handler;
        }

        public void RevokeCommand(string urn)
        {
            _commands.Remove(urn);
        }

        /// <summary>
        /// Runs the command registered for the URN; false when there is none.
        /// </summary>
        public bool RunCommand(string urn)
        {
            if (!_commands.TryGetValue(urn, out CommandHandler handler))
            {
                return false;
            }
            handler(urn);
            return true;
        }

        public void RaiseAfterLogon()
        {
            AfterLogon?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseCurrentViewLoaded()
        {
            CurrentViewLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseBeforeLogoff()
        {
            BeforeLogoff?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Explorer
    {
        public CommandBarCollection CommandBarCollection { get; } = new CommandBarCollection();
    }

    public class CommandBarCollection
    {
        private readonly Dictionary<string, CommandBar> _bars = new Dictionary<string, CommandBar>();

        public CommandBar this[string name]
        {
            get
            {
                if (!_bars.TryGetValue(name, out CommandBar bar))
                {
                    bar = new CommandBar();
                    _bars[name] = bar;
                }
                return bar;
            }
        }
    }

    public class CommandBar
    {
        public ControlCollection ControlCollection { get; } = new ControlCollection();
    }

    /// <summary>
    /// The top-level controls of a command bar; the indexer finds a control by URN at any depth.
    /// </summary>
    public class ControlCollection : List<CommandBarControl>
    {
        public CommandBarControl this[string urn] => Find(this, urn);

        private static CommandBarControl Find(IEnumerable<CommandBarControl> controls, string urn)
        {
            foreach (CommandBarControl control in controls)
            {
                CommandBarControl found = control.CommandUrn == urn ? control : Find(control.SubItems, urn);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}

namespace Act.UI.Core
{
    public class CommandBarControl
    {
        public enum ItemDisplayStyle
        {
            DisplayTextOnly
        }

        public CommandBarControl(string text, string commandUrn)
        {
            Text = text;
            CommandUrn = commandUrn;
        }

        public string Text { get; }
        public string CommandUrn { get; }
        public ItemDisplayStyle DisplayStyle { get; set; }
        public Icon Icon { get; set; }
        public bool HasSeparator { get; set; }
        public List<CommandBarControl> SubItems { get; } = new List<CommandBarControl>();

        public void AddSubItem(CommandBarControl item)
        {
            SubItems.Add(item);
        }

        public void RemoveSubItem(CommandBarControl item)
        {
            SubItems.Remove(item);
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        public CommandBarButton(string text, string toolTip, Image image, string commandUrn, string shortcut, object tag) : base(text, commandUrn)
        {
        }
    }
}
