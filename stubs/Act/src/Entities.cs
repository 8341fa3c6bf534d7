// Stand-in for the host CRM's entities and field descriptors, read from the JSON database file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Act.Framework.Contacts;
using Act.Framework.Database;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;
using Newtonsoft.Json.Linq;

namespace Act.Framework.Database
{
    public enum FieldDataType
    {
        Character,
        Email,
        Phone,
        ShortDate,
        LongDate,
        Time
    }
}

namespace Act.Framework.Entities
{
    public class Entity
    {
        public Entity(Guid id, JObject fields)
        {
            ID = id;
            Fields = fields ?? new JObject();
        }

        public Guid ID { get; }

        /// <summary>
        /// Field values by display name.
        /// </summary>
        public JObject Fields { get; }

        public string Name => (string)Fields["Name"] ?? "";

        public override string ToString()
        {
            return Name;
        }
    }
}

namespace Act.Framework.MutableEntities
{
    public class MutableEntityFieldDescriptor
    {
        public MutableEntityFieldDescriptor(string displayName, FieldDataType type)
        {
            DisplayName = displayName;
            ACTFieldType = type;
        }

        public string DisplayName { get; }
        public FieldDataType ACTFieldType { get; }

        public object GetValue(Entity entity)
        {
            JToken value = entity?.Fields.Properties().FirstOrDefault(p => string.Equals(p.Name, DisplayName, StringComparison.OrdinalIgnoreCase))?.Value;
            if (value == null || value.Type == JTokenType.Null)
            {
                return null;
            }
            if (ACTFieldType == FieldDataType.ShortDate || ACTFieldType == FieldDataType.LongDate || ACTFieldType == FieldDataType.Time)
            {
                return (DateTime)value;
            }
            return (string)value;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public abstract class EntityList<T> : List<T> where T : Entity
    {
        protected EntityList(IEnumerable<T> items) : base(items)
        {
        }
    }
}

namespace Act.Shared.Collections
{
    public class SortCriteria
    {
        public SortCriteria(MutableEntityFieldDescriptor field, ListSortDirection direction)
        {
            Field = field;
            Direction = direction;
        }

        public MutableEntityFieldDescriptor Field { get; }
        public ListSortDirection Direction { get; }

        /// <summary>
        /// Orders entities by the first criterion's field.
        /// </summary>
        public static IEnumerable<T> Sort<T>(IEnumerable<T> items, SortCriteria[] criteria) where T : Entity
        {
            // This stub sorts by the first criterion alone and compares values as text, so dates
            // order by their string form. A real framework sort applies each criterion given.
            SortCriteria first = criteria?.FirstOrDefault();
            if (first == null)
            {
                return items;
            }
            Func<T, string> key = e => first.Field.GetValue(e)?.ToString() ?? "";
            return first.Direction == ListSortDirection.Ascending ? items.OrderBy(key) : items.OrderByDescending(key);
        }
    }
}

namespace Act.Framework.Contacts
{
    public class Contact : Entity
    {
        public Contact(Guid id, JObject fields) : base(id, fields)
        {
        }

        public string FullName => string.Join(" ", new[] { (string)Fields["First Name"], (string)Fields["Last Name"] }.Where(s => !string.IsNullOrEmpty(s)));

        public string EmailAddress => (string)Fields["E-mail"];

        /// <summary>
        /// The contact's e-mail address, or null when it has none.
        /// </summary>
        public string ValidEmailAddress
        {
            get
            {
                string email = (string)Fields["E-mail"];
                return string.IsNullOrWhiteSpace(email) ? null : email;
            }
        }

        public override string ToString()
        {
            return FullName;
        }
    }

    public class ContactList : EntityList<Contact>
    {
        public ContactList(IEnumerable<Contact> contacts) : base(contacts)
        {
        }
    }

    public class ContactFieldDescriptor : MutableEntityFieldDescriptor
    {
        public ContactFieldDescriptor(string displayName, FieldDataType type) : base(displayName, type)
        {
        }
    }

    public class ContactManager
    {
        private readonly ContactFieldDescriptor[] _fields;
        private readonly List<Contact> _contacts;

        public ContactManager(JObject fields, JArray contacts)
        {
            _fields = (fields ?? new JObject()).Properties().Select(p => new ContactFieldDescriptor(p.Name, (FieldDataType)Enum.Parse(typeof(FieldDataType), (string)p.Value))).ToArray();
            _contacts = (contacts ?? new JArray()).Cast<JObject>().Select(c => new Contact((Guid)c["ID"], c)).ToList();
        }

        public Contact Find(Guid id)
        {
            return _contacts.FirstOrDefault(c => c.ID == id);
        }

        public ContactFieldDescriptor[] GetContactFieldDescriptors()
        {
            return _fields;
        }

        public MutableEntityFieldDescriptor[] GetMutableEntityFieldDescriptors()
        {
            return _fields;
        }

        /// <summary>
        /// Finds a field by its display name; a name the database does not hold is refused.
        /// </summary>
        public ContactFieldDescriptor GetContactFieldDescriptor(string name, bool byDisplayName)
        {
            // This stub ignores byDisplayName and always matches against display names, trimmed
            // and case-insensitive. The real framework matches the field's real name when that
            // flag is false.
            ContactFieldDescriptor field = _fields.FirstOrDefault(f => string.Equals(f.DisplayName, name?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (field == null)
            {
                throw new ArgumentException("Unknown contact field: " + name);
            }
            return field;
        }

        public ContactList GetContacts(SortCriteria[] sort)
        {
            return new ContactList(SortCriteria.Sort(_contacts, sort));
        }

        public ContactList GetContactsByID(SortCriteria[] sort, Guid[] ids)
        {
            return new ContactList(SortCriteria.Sort(_contacts.Where(c => ids.Contains(c.ID)), sort));
        }
    }
}

namespace Act.Framework.Entities
{
    /// <summary>
    /// An entity that holds contacts of the database, such as a group or a company.
    /// </summary>
    public abstract class ContactSet : Entity
    {
        private readonly Func<ContactList> _contacts;

        protected ContactSet(Guid id, JObject fields, ContactManager contacts) : base(id, fields)
        {
            _contacts = () => contacts.GetContactsByID(null, fields["Contacts"].Select(c => (Guid)c).ToArray());
        }

        public ContactList GetContacts(SortCriteria[] sort)
        {
            return new ContactList(SortCriteria.Sort(_contacts(), sort));
        }
    }

    /// <summary>
    /// The groups or companies of the database, each listed with its "Name".
    /// </summary>
    public abstract class ContactSetManager<T> where T : ContactSet
    {
        private readonly List<T> _sets;

        protected ContactSetManager(JArray sets, Func<JObject, T> create)
        {
            _sets = (sets ?? new JArray()).Cast<JObject>().Select(create).ToList();
        }

        public MutableEntityFieldDescriptor GetFieldDescriptor(string name, bool byName)
        {
            // This stub ignores both arguments and always returns a "Name" text field, whereas the
            // real framework returns the descriptor of the field asked for.
            return new MutableEntityFieldDescriptor("Name", FieldDataType.Character);
        }

        protected IEnumerable<T> Sets(SortCriteria[] sort, Guid[] ids = null)
        {
            return SortCriteria.Sort(_sets.Where(s => ids == null || ids.Contains(s.ID)), sort);
        }
    }
}

namespace Act.Framework.Groups
{
    public class Group : ContactSet
    {
        public Group(Guid id, JObject fields, ContactManager contacts) : base(id, fields, contacts)
        {
        }
    }

    public class GroupList : EntityList<Group>
    {
        public GroupList(IEnumerable<Group> groups) : base(groups)
        {
        }
    }

    public class GroupManager : ContactSetManager<Group>
    {
        public GroupManager(ContactManager contacts, JArray groups) : base(groups, g => new Group((Guid)g["ID"], g, contacts))
        {
        }

        public GroupList GetGroups(SortCriteria[] sort)
        {
            return new GroupList(Sets(sort));
        }

        public GroupList GetGroupsByID(SortCriteria[] sort, Guid[] ids)
        {
            return new GroupList(Sets(sort, ids));
        }
    }
}

namespace Act.Framework.Companies
{
    public class Company : ContactSet
    {
        public Company(Guid id, JObject fields, ContactManager contacts) : base(id, fields, contacts)
        {
        }
    }

    public class CompanyList : EntityList<Company>
    {
        public CompanyList(IEnumerable<Company> companies) : base(companies)
        {
        }
    }

    public class CompanyManager : ContactSetManager<Company>
    {
        public CompanyManager(ContactManager contacts, JArray companies) : base(companies, c => new Company((Guid)c["ID"], c, contacts))
        {
        }

        public CompanyList GetCompanies(SortCriteria[] sort)
        {
            return new CompanyList(Sets(sort));
        }

        public CompanyList GetCompaniesByID(SortCriteria[] sort, Guid[] ids)
        {
            return new CompanyList(Sets(sort, ids));
        }
    }
}

namespace Act.Framework.Opportunities
{
    public class Opportunity : Entity
    {
        public Opportunity(Guid id, JObject fields) : base(id, fields)
        {
        }
    }

    public class OpportunityFieldDescriptor : MutableEntityFieldDescriptor
    {
        public OpportunityFieldDescriptor(string displayName, FieldDataType type) : base(displayName, type)
        {
        }
    }

    /// <summary>
    /// The stand-in's database holds no opportunities.
    /// </summary>
    public class OpportunityManager
    {
        public OpportunityFieldDescriptor[] GetOpportunityFieldDescriptors()
        {
            // This stub always returns no fields, whereas a real database defines fields for
            // opportunities.
            return new OpportunityFieldDescriptor[0];
        }

        public MutableEntityFieldDescriptor[] GetMutableEntityFieldDescriptors()
        {
            return new MutableEntityFieldDescriptor[0];
        }
    }
}

namespace Act.Framework.CustomEntities
{
    public class CustomSubEntity : Entity
    {
        public CustomSubEntity(Guid id, JObject fields, string entityName) : base(id, fields)
        {
            EntityName = entityName;
        }

        public string EntityName { get; }
    }

    public class CustomEntityDescriptor
    {
    }

    public class CustomEntityFieldDescriptor : MutableEntityFieldDescriptor
    {
        public CustomEntityFieldDescriptor(string displayName, FieldDataType type) : base(displayName, type)
        {
        }
    }

    public class SubEntityManager<T> where T : CustomSubEntity
    {
        public MutableEntityFieldDescriptor[] GetMutableEntityFieldDescriptors()
        {
            return new MutableEntityFieldDescriptor[0];
        }

        public CustomEntityFieldDescriptor[] GetCustomEntityFieldDescriptors()
        {
            return new CustomEntityFieldDescriptor[0];
        }
    }

    /// <summary>
    /// The stand-in's database holds no custom entities: every name is refused.
    /// </summary>
    public class CustomEntityManager
    {
        public CustomEntityDescriptor GetEntityDescriptor(string name)
        {
            // This stub throws for every name, whereas the real framework returns the descriptor
            // of a custom entity the database defines.
            throw new ArgumentException("Unknown custom entity: " + name);
        }

        public SubEntityManager<T> GetSubEntityManager<T>(CustomEntityDescriptor descriptor) where T : CustomSubEntity
        {
            return new SubEntityManager<T>();
        }
    }
}
