/*
 * Produces merged Word letters for Act contacts with the DevExpress RichEdit engine.
 * PerformGenericMergeToWord and PerformMergeToWord look up one contact. CreateMergeTable then
 * builds a one-row DataTable whose column names ("CONTACT:", "@MY:", "OPPORTUNITY:" plus an
 * uppercased field name) match the MERGEFIELD names that TemplateConverter writes.
 * PerformMailMergeToWord merges a template into a per-user temp .docx and post-processes DATE
 * fields and form hyperlinks, while its two event handlers mark and then remove paragraphs whose
 * merge fields came out blank. A separate path joins several documents:
 * InitializeForMerge2Document must run before AppendDocumentForMerge2Word,
 * SaveDocumentForMerge2Word and SaveDocumentAsPdf, which all share _docServer until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework;
using ActMailmerge.Logging;
using Act.Framework.Contacts;
using System.IO;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System.Data;
using Act.Framework.CustomEntities;
using Act.Framework.Opportunities;
using Act.Framework.SupplementalFiles;
using Act.Framework.Histories;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Localization;

namespace ActMailmerge.Core
{
    public class MergeHelper : IDisposable
    {
        private readonly ActFramework _actFwk;
        private readonly string _tempFolder;

        Logger logger = Logger.Instance;
        /// <summary>
        /// Holds the combined document for the append/save/PDF path; it is null until
        /// InitializeForMerge2Document and again after Dispose, and those methods use it without a
        /// null check.
        /// </summary>
        private RichEditDocumentServer _docServer;

        public MergeHelper(ActFramework actFwk, string tempFolder)
        {
            _actFwk = actFwk;

            // Gives each database and user their own subfolder, e.g. tempFolder "C:\T", database
            // "Db1" and user ID U become "C:\T\Db1\U", so temp files of different users do not
            // collide.
            _tempFolder = Path.Combine(tempFolder, string.Format(@"{0}\{1}", _actFwk.CurrentDatabase, _actFwk.CurrentUser.ID));
            if (!Directory.Exists(_tempFolder))
            {
                Directory.CreateDirectory(_tempFolder);
            }
        }

        public static string GetTempFolder()
        {
            // Static and independent of any instance; it only builds the path "<user
            // temp>\AMM\Temp" and does not create the folder.
            return Path.Combine(Path.GetTempPath(), @"AMM\Temp");

        }

        public string GetTemplatesFolder()
        {
            var folder = _actFwk.SupplementalFileManager.Workgroup.GetTypePath(SupplementalType.Template, true);
            // Guarantees a trailing backslash so callers can append a file name directly; an empty
            // path would make Substring(-1, 1) throw ArgumentOutOfRangeException.
            if (!folder.Substring(folder.Length - 1, 1).Equals("\\"))
            {
                folder = folder + @"\";
            }

            return folder;
        }

        public string RemoveTemplateFilesFolderFromPath(string path)
        {
            // Drops everything up to and including the first backslash, e.g. "Templates\Sub\a.adt"
            // gives "Sub\a.adt"; with no backslash IndexOf returns -1 and the whole string comes
            // back.
            var index = path.IndexOf('\\');
            return path.Substring(index + 1, path.Length - index - 1);
        }

        /// <summary>
        /// Appends one saved .docx to the shared document; counter only matters as zero or nonzero,
        /// so the first file starts at the top and each later one is preceded by a page break.
        /// </summary>
        public void AppendDocumentForMerge2Word(string fileName, int counter)
        {

            RichEditControl tmpRichEdit = new RichEditControl();
            tmpRichEdit.LoadDocument(fileName, DocumentFormat.OpenXml);

            if (counter != 0)
            {
                string pageBreakChar = ((char)12).ToString();
                _docServer.Document.AppendText(pageBreakChar);
            }
            _docServer.Document.AppendDocumentContent(tmpRichEdit.Document.Range);
            tmpRichEdit.Dispose();
        }

        public void SaveDocumentForMerge2Word(string fileName)
        {
            _docServer.SaveDocument(fileName, DocumentFormat.OpenXml);
        }

        public void SaveDocumentAsPdf(string fileName)
        {
            _docServer.ExportToPdf(fileName);
        }

        /// <summary>
        /// Returns the parent folder, e.g. "C:\A\Templates\" is trimmed to "C:\A\Templates" and
        /// yields "C:\A"; TrimEnd removes every trailing backslash, and a path with none left makes
        /// Substring(0, -1) throw.
        /// </summary>
        public string GetMainSupplementalFolder(string folderPath)
        {
            if (folderPath.EndsWith(@"\"))
            {
                folderPath = folderPath.TrimEnd('\\');
            }
            var index = folderPath.LastIndexOf('\\');
            return folderPath.Substring(0, index);
        }

        public string GetSupplementalFolder(SupplementalType type)
        {
            var folder = _actFwk.SupplementalFileManager.Workgroup.GetTypePath(type, true);
            if (!folder.Substring(folder.Length - 1, 1).Equals("\\"))
            {
                folder = folder + @"\";
            }

            return folder;
        }

        public string PerformMergeToWord(string templatePath, Guid contactId, List<PredefinedFormSetting> formSettings, DateTime clientNow)
        {
            // Fetches the single contact by ID with no sort criteria and takes the first element
            // of the result.
            var con = _actFwk.Contacts.GetContactsByID(new Act.Shared.Collections.SortCriteria[] { }, new Guid[] { contactId })[0];

            var filename = "";

            // The current user's own contact fills the "@MY:" columns; no opportunity or custom
            // entity is passed, so those columns get empty strings. The table is disposed once the
            // merged file is on disk.
            using (DataTable table = CreateMergeTable(_actFwk.CurrentUser.Contact, con, null, null))
            {
                filename = PerformMailMergeToWord(templatePath, table, contactId, formSettings, clientNow);
            }

            return filename;
        }

        public string PerformGenericMergeToWord(string actTemplateName, Guid contactId, List<PredefinedFormSetting> formSettings, DateTime clientNow)
        {
            string supplementalFolder = GetTemplatesFolder();
            // Templates are used in .a4tpl form, e.g. "Letter" becomes "<folder>\Letter.a4tpl";
            // when that is missing, "<folder>\Letter.adt" is converted first, and the conversion
            // writes the .a4tpl beside it.
            string templateFilePath = Path.Combine(supplementalFolder, actTemplateName + ".a4tpl");
            if (!File.Exists(templateFilePath))
            {
                ConvertAdtTemplate(supplementalFolder, actTemplateName);
            }

            return PerformMergeToWord(templateFilePath, contactId, formSettings, clientNow);
        }

        public void ConvertAdtTemplate(string templateFilePath, bool overwrite)
        {
            // Conversion is skipped when the .a4tpl already exists unless overwrite is set;
            // TemplateConverter writes its output next to the source, so the destination folder is
            // the source's own folder.
            string newFileName = Path.ChangeExtension(templateFilePath, "a4tpl");
            if (File.Exists(newFileName) && !overwrite)
            {
                return;
            }

            bool converted = TemplateConverter.ConvertFile(_actFwk, templateFilePath, Path.GetDirectoryName(templateFilePath)); 
            if (!converted)
            {
                throw new Exception(string.Format(Strings.MergeHelper_ConvertLetterFromAdt_Failed_to_convert_Letter_adt, templateFilePath));
            }
        }

        public void ConvertAdtTemplate(string templatesFolder, string actTemplateName)
        {
            // This overload requires the .adt to exist and throws with a localized message
            // otherwise, as it also does when ConvertFile returns false.
            string originalTemplate = Path.Combine(templatesFolder, actTemplateName + ".adt");
            if (!File.Exists(originalTemplate))
            {
                throw new Exception(string.Format(Strings.MergeHelper_ConvertLetterFromAdt_Letter_adt_was_not_found_, actTemplateName+".adt"));
            }

            bool converted = TemplateConverter.ConvertFile(_actFwk, originalTemplate, templatesFolder);
            if (!converted)
            {
                throw new Exception(string.Format(Strings.MergeHelper_ConvertLetterFromAdt_Failed_to_convert_Letter_adt, actTemplateName+".adt"));
            }
        }

        public string GetTempFileName()
        {
            // One fixed name per user, "<tempFolder>\amm_<userID>.docx", so every merge overwrites
            // that user's previous result.
            return Path.Combine(_tempFolder, "amm_" + _actFwk.CurrentUser.ID.ToString() + ".docx");
        }

        /// <summary>
        /// Maps the AM/PM markers of a Word date format string to .NET ones
        /// </summary>
        /// <param name="wordFormat">String to be mapped, example "h:mm AM/PM"</param>
        /// <returns>Mapped string, example "h:mm tt"</returns>
        private string MapWordDateFormatToDotNet(string wordFormat)
        {
            wordFormat = wordFormat.Replace("AM/PM", "tt").Replace("am/pm", "tt");
            wordFormat = wordFormat.Replace("A/P", "t").Replace("a/p", "t");
            return wordFormat;
        }

        public string PerformMailMergeToWord(string TemplateFilePath, DataTable table, Guid contactId, List<PredefinedFormSetting> formSettings, DateTime clientNow)
        {
            var fileName = GetTempFileName();

            using (var docServer = new RichEditDocumentServer())
            {
                try
                {
                    // A failed delete is swallowed; MailMerge below then writes to the same path.
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }
                catch 
                {
                }

                // The template is read in Doc format, which is the format TemplateConverter saves
                // .a4tpl files in.
                docServer.LoadDocumentTemplate(TemplateFilePath, DocumentFormat.Doc);
                docServer.BeginUpdate();

                docServer.Options.MailMerge.DataSource = table;

                // Removing before adding leaves exactly one subscription per handler, so each
                // record is processed once.
                docServer.MailMergeRecordFinished -= DocServer_MailMergeRecordFinished;
                docServer.MailMergeRecordFinished += DocServer_MailMergeRecordFinished;

                docServer.MailMergeStarted -= DocServer_MailMergeStarted;
                docServer.MailMergeStarted += DocServer_MailMergeStarted;

                // MailMerge produces one record per table row; CreateMergeTable yields a single
                // row. The result is then reloaded from disk so its fields and links can be
                // edited.
                docServer.MailMerge(fileName, DocumentFormat.OpenXml);
                docServer.EndUpdate();

                docServer.LoadDocument(fileName, DocumentFormat.OpenXml);

                var changed = false;

                Document document = docServer.Document;
                document.BeginUpdate();

                // DATE fields are evaluated where this code runs, so their results are replaced
                // with clientNow and the field is locked; locking keeps a later field update from
                // recomputing the value.
                foreach (Field field in document.Fields)
                {
                    var fieldCode = document.GetText(field.CodeRange).TrimStart();

                    if (fieldCode.StartsWith("DATE", StringComparison.OrdinalIgnoreCase))
                    {
                        var format = "g"; // general short date/time format pattern; example "6/15/2009 1:45 PM" for en-US locale

                        // DATE \@ "H:mm:ss" - hours:minutes:seconds
                        // DATE [switch] [date-time picture] \* general-format switch
                        var at = fieldCode.IndexOf(@"\@");
                        if (at > -1)
                        {
                            // Takes the text after \@ as the picture; it ends at its closing quote
                            // or at the next switch, such as \* MERGEFORMAT.
                            var pattern = fieldCode.Substring(at + 2).Trim().Trim('"');
                            // Example: code DATE \@ "h:mm AM/PM" \* MERGEFORMAT leaves h:mm AM/PM"
                            // \* MERGEFORMAT after the Trims, the split keeps h:mm AM/PM, and the
                            // mapping gives "h:mm tt".
                            pattern = pattern.Split('"', '\\')[0].Trim();
                            format = MapWordDateFormatToDotNet(pattern);
                        }

                        document.Replace(field.ResultRange, clientNow.ToString(format));
                        field.Locked = true;

                        changed = true;
                    }
                }

                document.EndUpdate();
                // Links whose tooltip is "@FORM" are matched against formSettings by exact URL;
                // unmatched ones become "#", and matched ones get the contact ID, e.g. a URL with
                // no query gains "?contactId=<id>". The marker tooltip is cleared in both cases.
                foreach (Hyperlink l in docServer.Document.Hyperlinks)
                {
                    if (l.ToolTip == "@FORM") //Links de formularios personalizados
                    {
                        changed = true;

                        PredefinedFormSetting setting = formSettings.FirstOrDefault(x => x.Url == l.NavigateUri.ToString());
                        if (setting == null)
                        {
                            l.NavigateUri = "#";
                            l.ToolTip = "";
                        }
                        else
                        {
                            l.NavigateUri = AddQueryParam(setting.Url.Trim(), "contactId=" + contactId.ToString());
                            l.ToolTip = "";
                        }
                    }
                }

                // The merged file is saved again only when a DATE field or form link was edited;
                // otherwise it stays as MailMerge wrote it.
                if (changed)
                {
                    docServer.SaveDocument(fileName, DocumentFormat.OpenXml);
                }
            }

            return fileName;
        }

        /// <summary>
        /// Runs on the template before records are merged and puts a zero-length bookmark at the
        /// start of each paragraph containing a MERGEFIELD, named MERGEFIELD_PARAGRAPH0, 1, and so
        /// on. paragraphCreated ensures that a paragraph with several fields gets only one
        /// bookmark. The record handler looks for these names.
        /// </summary>
        private void DocServer_MailMergeStarted(object sender, MailMergeStartedEventArgs e)
        {
            var i = 0;
            List<int> paragraphCreated = new List<int>();
            Document d = (sender as RichEditDocumentServer).Document;
            foreach (Field field in d.Fields)
            {
                string fieldCode = d.GetText(field.CodeRange).TrimStart().ToUpper();
                Paragraph p = d.Paragraphs.Get(field.Range.Start);
                if (fieldCode.StartsWith("MERGEFIELD") && !paragraphCreated.Contains(p.Index))
                {
                    d.Bookmarks.Create(d.CreateRange(p.Range.Start, 0), "MERGEFIELD_PARAGRAPH" + i);
                    paragraphCreated.Add(p.Index);
                    i++;
                }
            }
        }

        private void DocServer_MailMergeRecordFinished(object sender, MailMergeRecordFinishedEventArgs e)
        {
            // Walks backwards because bookmarks are removed inside the loop. A marked paragraph
            // left holding only whitespace, e.g. an address line whose fields were all empty, is
            // deleted, and the marker bookmark is then removed so it does not remain in the
            // output.
            for (int i = e.RecordDocument.Bookmarks.Count - 1; i >= 0; i--)
            {
                Bookmark bookmark = e.RecordDocument.Bookmarks[i];
                if (bookmark.Name.StartsWith("MERGEFIELD_PARAGRAPH"))
                {
                    Paragraph p = e.RecordDocument.Paragraphs.Get(bookmark.Range.End);
                    if (string.IsNullOrWhiteSpace(e.RecordDocument.GetText(p.Range)))
                    {
                        e.RecordDocument.Delete(p.Range);
                    }

                    e.RecordDocument.Bookmarks.Remove(bookmark);
                }
            }
        }

        public static string AddQueryParam(string url, string param)
        {
            var uriBuilder = new UriBuilder(url);
            var query = uriBuilder.Query;
            if (String.IsNullOrEmpty(query) || query == "?")
            {
                uriBuilder.Query = param;
            }
            else
            {
                // Assumes param not already escaped
                uriBuilder.Query = query.TrimStart('?') + "&" + param;
            }
            return uriBuilder.Uri.ToString();
        }

        public List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> GetContactFieldDescriptors()
        {
            return _actFwk.Contacts.GetMutableEntityFieldDescriptors().ToList();
        }

        public List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> GetCustomFieldDescriptors(string tableName)
        {
            // Any exception from the entity lookup yields an empty list instead of propagating.
            try
            {
                var cd = _actFwk.CustomEntities.GetEntityDescriptor(tableName);
                return _actFwk.CustomEntities.GetSubEntityManager<CustomSubEntity>(cd).GetMutableEntityFieldDescriptors().ToList();
            }
            catch
            {

            }
            return new List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor>();
        }

        public DataTable CreateMergeTable(Contact myRecord, Contact contact, Opportunity opp, CustomSubEntity MainEntity)
        {
            // The table is returned even when building fails partway; the error is only logged, so
            // callers may receive a table with missing columns or no row.
            DataTable tbl = new DataTable();
            try
            {

                Act.Framework.Contacts.ContactFieldDescriptor[] tmpContactFieldDescriptor = _actFwk.Contacts.GetContactFieldDescriptors();
                Act.Framework.Opportunities.OpportunityFieldDescriptor[] tmpOpportunityFieldDescriptor = _actFwk.Opportunities.GetOpportunityFieldDescriptors();
                List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> tmpMainEntityCustomFieldDescriptor = null;
                Dictionary<CustomSubEntity, List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor>> tmpRelatedEntityCustomFieldDescriptor = null;

                // Custom-entity descriptors are gathered only when MainEntity is given, and the
                // MainEntity is the only key put in the dictionary.
                if (MainEntity != null)
                {
                    tmpMainEntityCustomFieldDescriptor = GetCustomFieldDescriptors(MainEntity.EntityName);
                    tmpRelatedEntityCustomFieldDescriptor = new Dictionary<CustomSubEntity, List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor>>();
                    tmpRelatedEntityCustomFieldDescriptor.Add(MainEntity, tmpMainEntityCustomFieldDescriptor);
                }




                foreach (var fd in tmpContactFieldDescriptor)
                {
                    // Names are uppercased, which is the form TemplateConverter writes into
                    // MERGEFIELDs; the Contains checks skip display names that repeat.
                    if (!tbl.Columns.Contains("CONTACT:" + fd.DisplayName.ToUpper()))
                        tbl.Columns.Add("CONTACT:" + fd.DisplayName.ToUpper());

                    if (!tbl.Columns.Contains("@MY:" + fd.DisplayName.ToUpper()))
                      tbl.Columns.Add("@MY:"+ fd.DisplayName.ToUpper());
                }

                foreach (var of in tmpOpportunityFieldDescriptor)
                {
                    if (!tbl.Columns.Contains("OPPORTUNITY:" + of.DisplayName.ToUpper()))
                        tbl.Columns.Add("OPPORTUNITY:" + of.DisplayName.ToUpper());
                }

                DataRow r = tbl.NewRow();

                // Each column name is split at ':' and the first part selects the source. Example:
                // "CONTACT:FIRST NAME" calls GetContactFieldValue("FIRST NAME", contact), where
                // the name is matched case-insensitively. For a display name containing ':',
                // ary[1] holds only the text before that colon.
                foreach (DataColumn cln in tbl.Columns)
                {
                    string[] ary = cln.ColumnName.Split(':');
                    if (ary[0].ToUpper() == "CONTACT")
                    {
                        r[cln.ColumnName] = GetContactFieldValue(ary[1], contact);
                    }
                    else if (ary[0].ToUpper() == "@MY" )
                    {
                        r[cln.ColumnName] = GetContactFieldValue(ary[1], myRecord);
                    }
                    else if (ary[0].ToUpper() == "OPPORTUNITY")
                    {
                        r[cln.ColumnName] = GetOpportunityFieldValue(ary[1], opp);
                    }
                    else if (ary[0].ToUpper() == MainEntity?.EntityName?.ToUpper())
                    {
                        r[cln.ColumnName] = GetCustomFieldValue(ary[1], MainEntity.EntityName, MainEntity);
                    }
                    else if (ary[0].ToUpper() == "@FORM")
                    { }
                    else if(tmpRelatedEntityCustomFieldDescriptor != null)
                    {
                        foreach (var rel in tmpRelatedEntityCustomFieldDescriptor?.Keys)
                        {
                            if(rel.EntityName.ToUpper() == ary[0].ToUpper())
                            {
                                r[cln.ColumnName] = GetCustomFieldValue(ary[1], rel.EntityName, rel);
                            }
                        }
                        
                    }
                }
                // Exactly one row is added, so the mail merge produces one record.
                tbl.Rows.Add(r);
                Logger.Instance.Log("Merge table generated successfully.");
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Error in mailmergehelper - CreateMergeTable - " + ex.ToString(), LogLevel.ERROR);
            }
            return tbl;
        }

        public object GetCustomFieldValue(string fieldName, string TableName, CustomSubEntity en)
        {
            // Resolves the field by display name, ignoring case; an unknown field gives a null
            // descriptor and GetValue then returns "".
            var cefd = GetCEFDByTableAndFieldName(fieldName, TableName);
            return GetValue(cefd, en);
        }

        /// <summary>
        /// Dates are formatted with ToShortDateString and times with ToLongTimeString, both in the
        /// current culture; other values use ToString. A null descriptor or value gives "".
        /// </summary>
        public  string GetValue(Act.Framework.MutableEntities.MutableEntityFieldDescriptor fd, Act.Framework.Entities.Entity en)
        {
            object value = null;
            if (fd != null)
            {
                value = fd.GetValue(en);
                if (value != null)
                {
                    if (fd.ACTFieldType == Act.Framework.Database.FieldDataType.ShortDate || fd.ACTFieldType == Act.Framework.Database.FieldDataType.LongDate)
                        return ((DateTime)fd.GetValue(en)).ToShortDateString();
                    else if (fd.ACTFieldType == Act.Framework.Database.FieldDataType.Time)
                        return ((DateTime)fd.GetValue(en)).ToLongTimeString();
                    else
                        return value.ToString();
                }
                else
                    return "";
            }
            else return "";
        }

        /// <summary>
        /// Returns the first field whose display name matches ignoring case; lookup errors are
        /// logged and give null.
        /// </summary>
        public Act.Framework.MutableEntities.MutableEntityFieldDescriptor GetCEFDByTableAndFieldName(string FieldDisplayName, string tableName)
        {
            try
            {
                var cd = _actFwk.CustomEntities.GetEntityDescriptor(tableName);
                foreach (var cefd in _actFwk.CustomEntities.GetSubEntityManager<CustomSubEntity>(cd).GetCustomEntityFieldDescriptors())
                {
                    if (cefd.DisplayName.ToLower() == FieldDisplayName.ToLower())
                    {
                        return cefd;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Error in GetCEFDForTemplate - " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Creates the base merge table to be used in the form without data
        /// </summary>
        public DataTable CreateMergeTableNoData()
        {
            // Only the schema is built, with no rows. Names keep their original casing and the
            // "Contact:" prefix, unlike CreateMergeTable's uppercase "CONTACT:", and one
            // "@LINK2SURVEYS:FORM URL" column is added.
            logger.Log("Creating merge table..");
            DataTable tbl = new DataTable();
            try
            {
                var tmpContactFieldDescriptor = GetContactFieldDescriptors();

                foreach (var fd in tmpContactFieldDescriptor)
                {
                    if (!tbl.Columns.Contains("Contact:" + fd.DisplayName))
                    {
                        tbl.Columns.Add("Contact:" + fd.DisplayName);
                    }

                    if (!tbl.Columns.Contains("@MY:" + fd.DisplayName))
                    {
                        tbl.Columns.Add("@MY:" + fd.DisplayName);
                    }
                }

                tbl.Columns.Add("@LINK2SURVEYS:FORM URL");

                logger.Log("Merge table generated successfully.");
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Error in mailmergehelper - CreateMergeTableNoData - " + ex.ToString(), LogLevel.ERROR);
            }
            return tbl;
        }

        public Act.Framework.MutableEntities.MutableEntityFieldDescriptor GetOppFD(string displayName)
        {
            // Linear, case-insensitive search over all opportunity descriptors, repeated for every
            // opportunity column; the first match wins.
            foreach (var fd in _actFwk.Opportunities.GetMutableEntityFieldDescriptors())
            {
                if (fd.DisplayName.ToLower() == displayName.ToLower())
                {
                    return fd;
                }
            }
            return null;
        }

        public object GetOpportunityFieldValue(string fieldName, Opportunity opp)
        {
            // A contact-only merge passes no opportunity, so every opportunity column gets "".
            if (opp == null)
                return "";

            var FieldDescriptor = GetOppFD(fieldName);
            if (FieldDescriptor == null)
                return "";
            // An empty value yields "", as on the contact path, since DataRow cannot take null.
            if (FieldDescriptor.ACTFieldType == Act.Framework.Database.FieldDataType.ShortDate || FieldDescriptor.ACTFieldType == Act.Framework.Database.FieldDataType.LongDate)
            {
                if (FieldDescriptor != null)
                {
                    // Dates become short date strings; other values are returned as objects and
                    // stored into the row's column.
                    var value = FieldDescriptor.GetValue(opp);
                    if (value != null)
                    {
                        return ((DateTime)value).ToShortDateString();
                    }
                    else
                        return "";

                }
                else
                    return null;
            }
            else
            {
                if (FieldDescriptor != null)
                    return FieldDescriptor.GetValue(opp) ?? "";
                else
                    return null;
            }
        }

        private Act.Framework.Contacts.ContactFieldDescriptor GetContactFD(string displayName)
        {
            // Re-reads every contact descriptor on each call and returns the first display-name
            // match ignoring case, or null.
            foreach (var fd in _actFwk.Contacts.GetContactFieldDescriptors())
            {
                if (fd.DisplayName.ToLower() == displayName.ToLower())
                {
                    return fd;
                }
            }
            return null;
        }

        public string GetContactFieldValue(string fieldName, Contact c)
        {
            // A null contact, an unknown field, a null value or any exception all produce "", so
            // the row always receives a string.
            try
            {
                if (c != null)
                {
                    var FieldDescriptor = GetContactFD(fieldName);

                    if (FieldDescriptor == null)
                        return "";

                    if (FieldDescriptor.ACTFieldType == Act.Framework.Database.FieldDataType.ShortDate || FieldDescriptor.ACTFieldType == Act.Framework.Database.FieldDataType.LongDate)
                    {
                        if (FieldDescriptor != null)
                        {
                            var value = FieldDescriptor.GetValue(c);
                            if (value != null)
                            {
                                return ((DateTime)value).ToShortDateString();
                            }
                            else
                                return "";
                        }
                        else
                            return "";
                    }
                    else
                    {
                        if (FieldDescriptor != null)
                        {
                            var value = FieldDescriptor.GetValue(c);
                            if (value == null)
                                return "";

                            return value.ToString();
                        }
                        else
                            return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {

            }
            return "";
        }

        public void InitializeForMerge2Document()
        {
            // Replaces the shared server with one holding a new empty document, which
            // AppendDocumentForMerge2Word then fills.
            _docServer = new RichEditDocumentServer();
            _docServer.CreateNewDocument(false);
        }

        public void Dispose()
        {
            _docServer?.Dispose();
            // Clearing the reference lets a later InitializeForMerge2Document start afresh and
            // makes repeated Dispose calls harmless.
            _docServer = null;
        }

        public void ConvertToMht(string resultFile)
        {
            using (var tmp = new RichEditDocumentServer())
            {
                // Overwrites the file in place with MHT content, so the path keeps its original
                // extension, e.g. a .docx path now holds MHT.
                tmp.LoadDocument(resultFile, DocumentFormat.OpenXml);
                tmp.SaveDocument(resultFile, DocumentFormat.Mht);
            }

        }

        public void RecordLetterToHistory(string fileName, string attachmentPath, Contact contact, HistoryType historyType, DateTime clientNow)
        {
            // Creates an attachment for the file and a history of the given type on the contact,
            // with clientNow as both times and the file name passed along; Update saves it.
            var att = _actFwk.SupplementalFileManager.CreateAttachment(AttachmentMate.History, attachmentPath, fileName, false);
            var h = _actFwk.Histories.CreateHistory(contact, Guid.Empty, historyType, false, clientNow, clientNow, fileName, "", att);
            h.Update();
        }

        public string GetTextBody(string resultFile)
        {
            using (var tmp = new RichEditDocumentServer())
            {
                tmp.LoadDocument(resultFile, DocumentFormat.OpenXml);
                // Returns only the document's plain text; formatting is dropped.
                return tmp.Document.Text;
            }
        }
    }

}
