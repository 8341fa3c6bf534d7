// Stand-in for the host CRM's supplemental files (templates and attachments folders) and
// histories; each history is appended as a JSON line to a file beside the database.
using System;
using System.IO;
using Act.Framework.Contacts;
using Act.Framework.SupplementalFiles;
using Newtonsoft.Json;

namespace Act.Framework.SupplementalFiles
{
    public enum SupplementalType
    {
        Template,
        Templates = Template,
        AttachmentPath
    }

    public enum AttachmentMate
    {
        History
    }

    public class Attachment
    {
        public Attachment(string displayName, string path)
        {
            DisplayName = displayName;
            Path = path;
        }

        public string DisplayName { get; }
        public string Path { get; }
    }

    public class Workgroup
    {
        private readonly string _templates;
        private readonly string _attachments;

        public Workgroup(string templates, string attachments)
        {
            _templates = templates;
            _attachments = attachments;
        }

        public string GetTypePath(SupplementalType type, bool create)
        {
            string folder = type == SupplementalType.AttachmentPath ? _attachments : _templates;
            if (create)
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }
    }

    public class SupplementalFileManager
    {
        public SupplementalFileManager(string templates, string attachments)
        {
            Workgroup = new Workgroup(templates, attachments);
        }

        public Workgroup Workgroup { get; }

        /// <summary>
        /// Copies the file into the attachments folder under a new unique name.
        /// </summary>
        public Attachment CreateAttachment(AttachmentMate mate, string filePath, string displayName, bool deleteSource)
        {
            string target = Path.Combine(Workgroup.GetTypePath(SupplementalType.AttachmentPath, true), Guid.NewGuid().ToString("N") + Path.GetExtension(filePath));
            File.Copy(filePath, target);
            if (deleteSource)
            {
                File.Delete(filePath);
            }
            return new Attachment(displayName, target);
        }
    }
}

namespace Act.Framework.Histories
{
    public enum SystemHistoryType
    {
        LetterSent,
        EmailSent
    }

    public class HistoryType
    {
        public HistoryType(SystemHistoryType type)
        {
            Type = type;
        }

        public SystemHistoryType Type { get; }

        public override string ToString()
        {
            return Type.ToString();
        }
    }

    public class History
    {
        private readonly string _file;

        internal History(string file)
        {
            _file = file;
        }

        public Guid ContactID { get; set; }
        public string Type { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Regarding { get; set; }
        public string Details { get; set; }
        public string Attachment { get; set; }

        public void Update()
        {
            File.AppendAllText(_file, JsonConvert.SerializeObject(this) + Environment.NewLine);
        }
    }

    public class HistoryManager
    {
        private readonly string _file;

        public HistoryManager(string file)
        {
            _file = file;
        }

        public History CreateHistory(Contact contact, Guid activityId, HistoryType type, bool isPrivate, DateTime start, DateTime end, string regarding, string details, Attachment attachment)
        {
            return new History(_file)
            {
                ContactID = contact.ID,
                Type = type.ToString(),
                Start = start,
                End = end,
                Regarding = regarding,
                Details = details,
                Attachment = attachment?.Path
            };
        }
    }
}
