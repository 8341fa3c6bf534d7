// Stand-in for the host CRM's data API: the database is one JSON file; the templates and
// attachments folders and the histories file lie beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.CustomEntities;
using Act.Framework.Groups;
using Act.Framework.Histories;
using Act.Framework.Opportunities;
using Act.Framework.SupplementalFiles;
using Newtonsoft.Json.Linq;

namespace Act.Framework
{
    public class ActFramework
    {
        public string CurrentDatabase { get; private set; }
        public User CurrentUser { get; private set; }
        public RoleManager Roles { get; } = new RoleManager();
        public PreferenceManager Preferences { get; private set; }
        public ContactManager Contacts { get; private set; }
        public OpportunityManager Opportunities { get; } = new OpportunityManager();
        public CustomEntityManager CustomEntities { get; } = new CustomEntityManager();
        public GroupManager Groups { get; private set; }
        public CompanyManager Companies { get; private set; }
        public SupplementalFileManager SupplementalFileManager { get; private set; }
        public HistoryManager Histories { get; private set; }

        /// <summary>
        /// Opens the JSON database file and logs its user on.
        /// </summary>
        public void LogOn(string databaseFile)
        {
            // This stub reads the whole database from one JSON file and takes no user name or
            // password, whereas the real framework logs a user on to a database server with those
            // credentials.
            string folder = Path.GetDirectoryName(Path.GetFullPath(databaseFile));
            JObject db = JObject.Parse(File.ReadAllText(databaseFile));

            CurrentDatabase = (string)db["Database"];
            Contacts = new ContactManager((JObject)db["ContactFields"], (JArray)db["Contacts"]);
            Groups = new GroupManager(Contacts, (JArray)db["Groups"]);
            Companies = new CompanyManager(Contacts, (JArray)db["Companies"]);
            Preferences = new PreferenceManager((JObject)db["Preferences"]);
            SupplementalFileManager = new SupplementalFileManager(Path.Combine(folder, (string)db["TemplatesFolder"] ?? "Templates"), Path.Combine(folder, (string)db["AttachmentsFolder"] ?? "Attachments"));
            Histories = new HistoryManager(Path.Combine(folder, CurrentDatabase + ".histories.txt"));

            JObject user = (JObject)db["User"];
            Guid contactId = (Guid)user["ContactID"];
            CurrentUser = new User((Guid)user["ID"], contactId, Contacts.Find(contactId), (string)user["Role"]);
        }
    }

    public class User
    {
        public User(Guid id, Guid contactId, Contact contact, string role)
        {
            ID = id;
            ContactID = contactId;
            Contact = contact;
            Role = role;
        }

        public Guid ID { get; }
        public Guid ContactID { get; }
        public Contact Contact { get; }
        public string Role { get; }
    }

    public class RoleManager
    {
        public string Role_Administrator => "Administrator";
        public string Role_Manager => "Manager";
        public string Role_Standard => "Standard";
    }

    public class PreferenceManager
    {
        public PreferenceManager(JObject values)
        {
            UserPreferences = new Preferences(values ?? new JObject());
        }

        public Preferences UserPreferences { get; }
    }

    public class Preferences
    {
        private readonly JObject _values;

        public Preferences(JObject values)
        {
            _values = values;
        }

        public bool GetBoolValue(string name, bool defaultValue)
        {
            JToken value = _values[name];
            return value == null ? defaultValue : (bool)value;
        }
    }
}
