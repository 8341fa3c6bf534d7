/*
 * Builds one-row merge tables from Act contact, opportunity and custom-entity fields and runs
 * DevExpress mail merges of .docx templates into a temp folder kept per database and per user.
 * PerformGenericMergeToWord finds a template in the workgroup Mailmerge folder, converting the
 * template file first when no .docx exists. PerformMergeToWord then loads the contact,
 * CreateMergeTable fills the columns and PerformMailMergeToWord writes the merged file. A separate
 * batch path shares the _richEditServer field: InitializeForMerge2Document must run first, then
 * AppendDocumentForMerge2Word once per document, then a save or PDF export, and finally Dispose.
 * Other helpers convert a result to MHT, read its plain text or attach it to a contact history.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Act.Framework;
using Act.Shared.Collections;
using Act.Framework.Contacts;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using Act.Framework.SupplementalFiles;
using Act.Framework.Opportunities;
using Act.Framework.CustomEntities;
using Act.Framework.Histories;
using ActMailmerge.Logging;
using DevExpress.XtraRichEdit;
using System.IO;
using DevExpress.XtraRichEdit.API.Native;
using ActMailmerge.Localization;

namespace ActMailmerge.Core
{
	#region Summary
	/// <summary>
	/// MergeHelper: helps performing mail merges.
	/// This version uses Act.Framework and DevExpress rich text control.
	/// </summary>
	#endregion
	public class MergeHelper : IDisposable
	{
		#region Implementation

		#region Constructor/Destructor

        /// <summary>
        /// The temp folder is the given base folder plus a "&lt;database&gt;-&lt;user ID&gt;"
        /// subfolder, so different databases and users never share result files. CreateDirectory
        /// also creates any missing parent folders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MergeHelper(ActFramework actFwk, string tempFolder)
		{
			this.actFwk = actFwk;
			this.tempFolder = Path.Combine(tempFolder, string.Format("{0}-{1}", actFwk.CurrentDatabase, actFwk.CurrentUser.ID));
			if (!Directory.Exists(this.tempFolder))
				Directory.CreateDirectory(this.tempFolder);

			logger = Logger.Instance;
		}
		#endregion Constructor/Destructor

		#region Methods - Public

		#region Paths handling

		/// <summary>
		/// Returns the temp folder.
		/// </summary>
		/// <returns>the temp folder.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTempFolder()
		{
			// Static, so callers can work out the base folder before a MergeHelper exists and pass
			// it to the constructor.
			return Path.Combine(Path.GetTempPath(), @"act\ActMailmerge\MergeFiles");
		}

		/// <summary>
		/// Returns the Mailmerge templates folder of the workgroup,
		/// ending with a backslash.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTemplatesFolder()
		{
			string path = "";

			// GetTypePath is expected to return a non-empty path, because the trailing-character
			// check below calls Substring on its last character.
			path = actFwk.SupplementalFileManager.Workgroup.GetTypePath(SupplementalType.Mailmerge, true);

			// The trailing backslash is added only when missing, so callers can append a bare file
			// name.
			if (!path.Substring(path.Length - 1, 1).Equals(@"\"))
				path = path + @"\";

			return path;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public string RemoveTemplateFilesFolderFromPath(string path)
		{
			// Only the first segment is removed: "Mailmerge\Sub\Letter.docx" gives
			// "Sub\Letter.docx". With no backslash IndexOf returns -1, and the whole path comes
			// back unchanged.
			int index = path.IndexOf('\\');
			return path.Substring(index + 1, path.Length - index - 1);
		}

		#endregion

		#region Doc Convert & Save functions

		/// <summary>
		/// Appends a document file to the richedit document server.
		/// </summary>
		/// <param name="fileName">the document to append</param>
		/// <param name="counter">the batch number</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void AppendDocumentForMerge2Word(string fileName, int counter)
		{
			// The file is loaded into a throwaway control so that only its content range is copied
			// into the shared batch document.
			RichEditControl control = new RichEditControl();
			control.LoadDocument(fileName, DocumentFormat.OpenXml);
			// A counter of 0 marks the first document, which gets no separator. Each later one is
			// preceded by character 12, the form-feed control character, so consecutive documents
			// stay apart.
			if (counter != 0)
			{
				string borderText;
				char c = (char)12;
				borderText = c.ToString();

				_richEditServer.Document.AppendText(borderText);
			}
			// Requires InitializeForMerge2Document to have been called first, because
			// _richEditServer stays null until then. The temporary RichEditControl is disposed
			// once its content is appended.
			_richEditServer.Document.AppendDocumentContent(control.Document.Range);
			control.Dispose();
		}

        /// <summary>
        /// Save RichEdit DocumentServer as docx document
        /// </summary>
        /// <param name="fileName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveDocumentForMerge2Word(string fileName)
		{
			// Writes everything appended so far as OpenXml. Call it after the appends and before
			// Dispose, which sets the server to null.
			_richEditServer.SaveDocument(fileName, DocumentFormat.OpenXml);
		}

        /// <summary>
        /// Save RichEdit DocumentServer as pdf document
        /// </summary>
        /// <param name="fileName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveDocumentAsPdf(string fileName)
		{
			// Exports the same accumulated batch content as PDF, under the same ordering rule as
			// the .docx save.
			_richEditServer.ExportToPdf(fileName);
		}
		#endregion
		
        #region Merge helper functions
		#region MergeToWord
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetMainSupplementalFolder(string folderPath)
		{
			int index;

			// TrimEnd removes every trailing backslash, not just one, before the parent folder is
			// cut off.
			if (folderPath.EndsWith(@"\"))
				folderPath = folderPath.TrimEnd(new char[] { '\\' });

			index = folderPath.LastIndexOf('\\');

			// Returns the parent folder: "C:\Docs\Mailmerge\" becomes "C:\Docs\Mailmerge" and then
			// "C:\Docs". The path must contain a backslash, or Substring gets a length of -1 and
			// throws.
			return folderPath.Substring(0, index);
		}

        /// <summary>
        /// Works like GetTemplatesFolder, but for any supplemental type, and also guarantees a
        /// trailing backslash.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSupplementalFolder(SupplementalType type)
		{
			string path = "";

			path = actFwk.SupplementalFileManager.Workgroup.GetTypePath(type, true);

			if (!path.Substring(path.Length - 1, 1).Equals(@"\"))
				path = path + @"\";

			return path;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string PerformMergeToWord(String templatePath, Guid contactId)
		{
			string resultFile = "";
			DataTable table = null;

			// Loads the single contact by ID with no sort criteria and takes the first result.
			Contact contact = actFwk.Contacts.GetContactsByID(new SortCriteria[] { }, new Guid[] { contactId })[0];
			// The current user's own contact becomes the "my record" source. No opportunity or
			// custom entity is passed, so those columns stay blank or unset.
			table = CreateMergeTable(actFwk.CurrentUser.Contact, contact, null, null);

			try
			{
				resultFile = PerformMailMergeToWord(templatePath, table);
			}
			finally
			{
				// The table is disposed even when the merge throws. The returned path points at
				// the file written in the temp folder.
				if (table != null)
					table.Dispose();
			}
			return resultFile;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string PerformGenericMergeToWord(string actTemplateName, Guid contactId)
		{
			string templatesFolder;
			string templateFilePath;

			templatesFolder = GetTemplatesFolder();

			// The .docx is looked for directly in the workgroup templates folder. When it is
			// missing, conversion is expected to write it there before the merge opens it.
			templateFilePath = Path.Combine(templatesFolder, actTemplateName + ".docx");
			if (!File.Exists(templateFilePath))
			{
				ConvertAdtTemplate(templatesFolder, actTemplateName);
			}

			return PerformMergeToWord(templateFilePath, contactId);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConvertAdtTemplate(string templateFilePath, bool overwrite)
		{
			// Converts only when no .docx with the same base name sits beside the source, or when
			// overwrite is set. The output goes to the source's own directory.
			if (!(File.Exists(Path.ChangeExtension(templateFilePath, ".docx"))) || overwrite)
			{
				// A false result from the converter becomes an exception carrying the localized
				// message and the source path.
				if (TemplateConverter.ConvertFile(actFwk, templateFilePath, Path.GetDirectoryName(templateFilePath)))
					return;
				else
					throw new Exception(String.Format(ActMailmerge.Localization.Strings.MergeHelper_ConvertLetterFromAdt_Failed_to_convert_Letter_adt, templateFilePath));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConvertAdtTemplate(string templatesFolder, string actTemplateName)
		{
			// The source name is the template name plus the localized template extension, resolved
			// inside the given folder.
			string templateFilePath = Path.Combine(templatesFolder, actTemplateName +
						ActMailmerge.Localization.Strings.OtherStrings_TemplateFileExtension);

			// A missing source throws before conversion is attempted. A failed conversion throws
			// below. Both messages name the file without its folder.
			if (!(File.Exists(templateFilePath)))
				throw new Exception(String.Format(ActMailmerge.Localization.Strings.MergeHelper_ConvertLetterFromAdt_Letter_adt_was_not_found_,
				   actTemplateName + ActMailmerge.Localization.Strings.OtherStrings_TemplateFileExtension));

			if (TemplateConverter.ConvertFile(actFwk, templateFilePath, templatesFolder))
				return;
			else
				throw new Exception(String.Format(ActMailmerge.Localization.Strings.MergeHelper_ConvertLetterFromAdt_Failed_to_convert_Letter_adt,
					actTemplateName + ActMailmerge.Localization.Strings.OtherStrings_TemplateFileExtension));
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string PerformMailMergeToWord(String TemplateFilePath, DataTable table)
		{
			string fileName;

			// The name is a localized prefix plus the user ID plus the document extension. Each
			// user therefore has one fixed result file, which every merge replaces.
			fileName = ActMailmerge.Localization.Strings.AppStrings_MergeFile + actFwk.CurrentUser.ID.ToString() +
				ActMailmerge.Localization.Strings.OtherStrings_DocumentFileExtension;

			string resultPath = Path.Combine(tempFolder, fileName);
			RichEditDocumentServer server = new RichEditDocumentServer();
			try
			{
				try
				{
					// A failed delete of the previous result is ignored here.
					if (File.Exists(resultPath))
						File.Delete(resultPath);
				}
				catch { }
				// The template is loaded as OpenXml. The server is created per call, so it is
				// separate from the shared batch server.
				server.LoadDocumentTemplate(TemplateFilePath, DocumentFormat.OpenXml);

				server.BeginUpdate();

				// The table normally holds one row from CreateMergeTable, so the merge produces
				// one record.
				server.Options.MailMerge.DataSource = table;

				// The merged output goes straight to resultPath. The template held by the server
				// is not changed on disk.
				server.MailMerge(resultPath, DocumentFormat.OpenXml);

				server.EndUpdate();
			}
			finally
			{
				// Disposed in finally, so a failed load or merge still releases the server. On
				// success the path is returned to the caller.
				server.Dispose();
			}
			return resultPath;
		}

		/// <summary>
		/// Returns all contact fields
		/// </summary>
		/// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MutableEntityFieldDescriptor> GetContactFieldDescriptors()
		{
			return actFwk.Contacts.GetMutableEntityFieldDescriptors().ToList();
		}

		/// <summary>
		/// Returns all custom entity fields
		/// </summary>
		/// <param name="tableName">the custom entity name to return its fields</param>
		/// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MutableEntityFieldDescriptor> GetCustomFieldDescriptors(string tableName)
		{
			// An unknown entity name or any lookup failure is swallowed, and an empty list is
			// returned instead of an exception.
			try {

				CustomEntityDescriptor ed = actFwk.CustomEntities.GetEntityDescriptor(tableName);
				return actFwk.CustomEntities.GetSubEntityManager<CustomSubEntity>(ed).GetMutableEntityFieldDescriptors().ToList();

			} catch {
				// Return empty if does not exist
			}

			return new List<MutableEntityFieldDescriptor>();		
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable CreateMergeTable(Contact myRecord, Contact contact, Opportunity opp, CustomSubEntity MainEntity)
		{
			// The table is returned even if building it fails partway, so callers may get columns
			// with no row.
			DataTable table = new DataTable();
			
			try
			{
				// Descriptors are fetched once here. The value lookups below fetch them again for
				// each column.
				ContactFieldDescriptor[] cfd = actFwk.Contacts.GetContactFieldDescriptors();
				OpportunityFieldDescriptor[] ofd = actFwk.Opportunities.GetOpportunityFieldDescriptors();

				List<MutableEntityFieldDescriptor> ced = null;
				Dictionary<CustomSubEntity, List<MutableEntityFieldDescriptor>> customeds = null;

				// Only the main entity is registered in customeds, so custom values can come from
				// that entity alone.
				if (MainEntity != null) {
							
					ced = GetCustomFieldDescriptors(MainEntity.EntityName);

					customeds = new Dictionary<CustomSubEntity, List<MutableEntityFieldDescriptor>>();
					customeds.Add(MainEntity, ced);
				}

				foreach (MutableEntityFieldDescriptor fd in cfd)
				{
					// Each contact field gets two columns, one per localized prefix, with the
					// display name upper-cased. The Contains checks stop two descriptors with the
					// same upper-cased name from triggering a duplicate-column exception.
					if (!(table.Columns.Contains(ActMailmerge.Localization.Strings.AppStrings_SquareBrackets + fd.DisplayName.ToUpper())))
						table.Columns.Add(ActMailmerge.Localization.Strings.AppStrings_SquareBrackets + fd.DisplayName.ToUpper());
					if (!(table.Columns.Contains(ActMailmerge.Localization.Strings.AppStrings_CurlyBrackets + fd.DisplayName.ToUpper())))
						table.Columns.Add(ActMailmerge.Localization.Strings.AppStrings_CurlyBrackets + fd.DisplayName.ToUpper());
				}

				foreach (MutableEntityFieldDescriptor fd in ofd)
				{
					// Opportunity fields get a single column each, built from the curly-bracket
					// prefix plus the localized opportunities segment.
					if (!(table.Columns.Contains(ActMailmerge.Localization.Strings.AppStrings_CurlyBrackets + ActMailmerge.Localization.Strings.AppStrings_Opportunities + fd.DisplayName.ToUpper())))
						table.Columns.Add(ActMailmerge.Localization.Strings.AppStrings_CurlyBrackets + ActMailmerge.Localization.Strings.AppStrings_Opportunities + fd.DisplayName.ToUpper());
				}

				DataRow row = table.NewRow();
				foreach (DataColumn col in table.Columns)
				{
					// Each column name is split at ':'. The upper-cased part before it picks the
					// data source, and localArray[1] is the field display name, matched
					// case-insensitively later.
					string[] localArray = col.ColumnName.Split(':');
					// The scope tests run in order, and the first match wins: contact, my record,
					// opportunity, then the main custom entity.
					if (localArray[0].ToUpper().Equals(ActMailmerge.Localization.Strings.AppStrings_Contact))
					{
						row[col.ColumnName] = GetContactFieldValue(localArray[1], contact);
					}
					else if (localArray[0].ToUpper().Equals(ActMailmerge.Localization.Strings.AppStrings_MyContactRecord))
					{
						row[col.ColumnName] = GetContactFieldValue(localArray[1], myRecord);
					}
					else if (localArray[0].ToUpper().Equals(ActMailmerge.Localization.Strings.AppStrings_OtherTables))
					{
						row[col.ColumnName] = GetOpportunityFieldValue(localArray[1], opp);
					}
					else if (localArray[0].ToUpper() == MainEntity?.EntityName?.ToUpper()) {
						row[col.ColumnName] = GetCustomFieldValue(localArray[1], MainEntity.EntityName, MainEntity);
					}
					else if (!localArray[0].ToUpper().Equals(ActMailmerge.Localization.Strings.AppStrings_Custom) && customeds != null)
					{
						// Compares each registered entity name with the scope, ignoring case, and
						// writes a value only on a match.
						foreach (CustomSubEntity entity in customeds?.Keys)
						{
							if (entity.EntityName.ToUpper() == localArray[0].ToUpper())
							{
								row[col.ColumnName] = GetCustomFieldValue(localArray[1], entity.EntityName, entity);
							}
						}
					}
				}


				// The single filled row is added only after every column has been handled. An
				// exception before this leaves the table without rows.
				table.Rows.Add(row);

				this.logger.Log(ActMailmerge.Localization.Strings.MergeHelper_CreateMailMergeTable_Merge_Table_is_Ready);
			}
			catch (Exception e)
			{
				// Failures are logged at exception level, and the partly built table is still
				// returned.
				logger.Log(ActMailmerge.Localization.Strings.OtherStrings_AssertString + e.ToString(), LogLevel.EXCEPTION);
			}
			return table;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetCustomFieldValue(string fieldName, string TableName, CustomSubEntity en)
		{
			// When the field is not found the descriptor is null, and GetValue then yields "".
			MutableEntityFieldDescriptor fd = GetCEFDByTableAndFieldName(fieldName, TableName);
			return GetValue(fd, en);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetValue(MutableEntityFieldDescriptor fd, Entity en)
		{
			// A null descriptor or a null value gives "", so a missing field never reaches the
			// table as null.
			object result = null;

			if (fd != null)
			{
				result = fd.GetValue(en);
				if (result == null)
					return "";

				// Date and Timestamp values become short date strings in the current culture. Time
				// values become long time strings. Anything else uses ToString.
				if (fd.ACTFieldType == Act.Framework.Database.FieldDataType.Date ||
					fd.ACTFieldType == Act.Framework.Database.FieldDataType.Timestamp)
				{
					DateTime lResult = (DateTime)fd.GetValue(en);
					return lResult.ToShortDateString();
				}
				else if (fd.ACTFieldType == Act.Framework.Database.FieldDataType.Time)
				{
					DateTime dluResult = (DateTime)fd.GetValue(en);
					return dluResult.ToLongTimeString();
				}

				return result.ToString();
			}
			return "";
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MutableEntityFieldDescriptor GetCEFDByTableAndFieldName(string FieldDisplayName, string tableName)
		{
			//get descriptor field based on the FieldDisplayName		
			try
			{
				// An unknown table name or a failed lookup is caught below. Only the exception
				// message is logged, and null is returned.
				CustomEntityDescriptor entityDesc = actFwk.CustomEntities.GetEntityDescriptor(tableName);

				CustomEntityFieldDescriptor[] result = actFwk.CustomEntities.GetSubEntityManager<CustomSubEntity>(entityDesc).GetCustomEntityFieldDescriptors();

				for (int i = 0; i < result.Length; i++)
				{
					CustomEntityFieldDescriptor fd = result[i];
					// Returns the first field whose display name matches, ignoring case.
					if (fd.DisplayName.ToLower().Equals(FieldDisplayName.ToLower()))
						return (MutableEntityFieldDescriptor)fd;
				}
			}
			catch (Exception e)
			{
				logger.Log(ActMailmerge.Localization.Strings.MergeHelper_GetFieldByName + e.Message);
			}
			return null;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable CreateMergeTableNoData()
		{
			// Builds column headers only and adds no rows, so the result describes the available
			// merge fields without any data.
			DataTable table = null;
			logger.Log(ActMailmerge.Localization.Strings.MergeHelper_CreateMailMergeTable_Empty_Merge_Table_is_Ready);
			table = new DataTable();
			try
			{
				foreach (MutableEntityFieldDescriptor fd in GetContactFieldDescriptors())
				{
					// Unlike CreateMergeTable, display names keep their original case here.
					if (!(table.Columns.Contains(ActMailmerge.Localization.Strings.AppStrings_SquareBrackets + fd.DisplayName)))
						table.Columns.Add(ActMailmerge.Localization.Strings.AppStrings_SquareBrackets + fd.DisplayName);
					if (!(table.Columns.Contains(ActMailmerge.Localization.Strings.AppStrings_CurlyBrackets + fd.DisplayName)))
						table.Columns.Add(ActMailmerge.Localization.Strings.AppStrings_CurlyBrackets + fd.DisplayName);
				}
				
				// One extra logo column follows the contact columns. Adding a name that already
				// exists would throw and be caught below.
				table.Columns.Add(ActMailmerge.Localization.Strings.AppStrings_Logo);
				
				logger.Log(ActMailmerge.Localization.Strings.MergeHelper_CreateMailMergeTable_Merge_Table_is_Ready);
			}
			catch (Exception e)
			{
				logger.Log(ActMailmerge.Localization.Strings.OtherStrings_AssertString + e.ToString(), LogLevel.EXCEPTION);
			}
			return table;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MutableEntityFieldDescriptor GetOppFD(string displayName)
		{
			// Opportunity descriptors are fetched again on every call. The first case-insensitive
			// match wins, or null is returned.
			MutableEntityFieldDescriptor[] result = actFwk.Opportunities.GetMutableEntityFieldDescriptors();

			for (int i = 0; i < result.Length; i++)
			{
				MutableEntityFieldDescriptor fd = result[i];
				if (fd.DisplayName.ToLower().Equals(displayName.ToLower()))
					return fd;
			}
			return null;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetOpportunityFieldValue(string fieldName, Opportunity opp)
		{

			// A missing opportunity or unknown field yields "". A null Date or Timestamp value
			// yields null instead.
			if (opp == null)
			{
				//no opportunity is defined
				return "";
			}
			MutableEntityFieldDescriptor fd = GetOppFD(fieldName);

			if (fd == null)
			{
				return "";
			}

			object result = null;
			// Date and Timestamp values are returned as short date strings. All other types come
			// back as the raw object, with no special time formatting.
			if (fd.ACTFieldType != Act.Framework.Database.FieldDataType.Date
				&& fd.ACTFieldType != Act.Framework.Database.FieldDataType.Timestamp)
				result = fd.GetValue(opp);
			else
			{
				result = fd.GetValue(opp);
				if (result == null)
					return null;
				else
				{
					DateTime opportunityUpdatedByDate = (DateTime)result;
					return opportunityUpdatedByDate.ToShortDateString();
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private ContactFieldDescriptor GetContactFD(string displayName)
		{
			// Contact descriptors are fetched again on every call. The first case-insensitive
			// match is returned, or null.
			ContactFieldDescriptor[] result = actFwk.Contacts.GetContactFieldDescriptors();
			for (int i = 0; i < result.Length; i++)
			{
				ContactFieldDescriptor fd = result[i];
				if (fd.DisplayName.ToLower().Equals(displayName.ToLower()))
					return fd;
			}
			return null;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetContactFieldValue(string fieldName, Contact c)
		{
			ContactFieldDescriptor fd;
			string result;
			object val;
			DateTime date;

			// Any exception during lookup or conversion gives "". So does a null contact, an
			// unknown field or a null value, and the method never returns null.
			try
			{
				if (c == null)
				{
					result = "";
				}
				else
				{
					fd = GetContactFD(fieldName);
					if (fd != null)
					{
						// Only Date and Timestamp fields get short-date formatting. Time and all
						// other types use ToString.
						if (fd.ACTFieldType == Act.Framework.Database.FieldDataType.Date ||
							fd.ACTFieldType == Act.Framework.Database.FieldDataType.Timestamp)
						{
							val = fd.GetValue(c);
							if (val != null)
							{
								date = (DateTime)val;
								result = date.ToShortDateString();
							}
							else
								result = "";
						}
						else
						{
							val = fd.GetValue(c);
							if (val != null)
								result = val.ToString();
							else
								result = "";
						}

					}
					else
						result = "";
				}
			}
			catch
			{
				return "";
			}
			return result;
		}

		#endregion

		#region MergeToRichEditDocServer
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeForMerge2Document()
		{
			// Creates the shared batch document. AppendDocumentForMerge2Word,
			// SaveDocumentForMerge2Word and SaveDocumentAsPdf all need this server.
			_richEditServer = new RichEditDocumentServer();
			_richEditServer.CreateNewDocument(false);
		}
		#endregion
		#endregion

		#region Dispose

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
		{
			// Only the batch server is released. Setting it to null makes a second Dispose call
			// return early.
			RichEditDocumentServer temp = _richEditServer;
			if (temp == null)
				return;
			temp.Dispose();
			_richEditServer = null;
		}
		#endregion


		#region Merge standalone

		#region no records

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void ConvertToMht(string resultFile)
		{
			// The local server hides the field of the same name, so converting here leaves the
			// shared batch document untouched.
			RichEditDocumentServer _richEditServer = new RichEditDocumentServer();
			try
			{
				_richEditServer.LoadDocument(resultFile, DocumentFormat.OpenXml);
				// The OpenXml file is overwritten in place with MHT content, and its file name and
				// extension stay the same.
				_richEditServer.SaveDocument(resultFile, DocumentFormat.Mht);
			}
			finally
			{
				if (_richEditServer != null)
					_richEditServer.Dispose();
			}
		}

		#endregion

		#region records

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void RecordLetterToHistory(string fileName, string attachmentPath, Contact contact, HistoryType historyType)
		{

			// Create a History with the specified file as an attachment
			Attachment att = actFwk.SupplementalFileManager.CreateAttachment(AttachmentMate.History, attachmentPath, fileName, false);

			// fileName names the attachment and is also passed as a history text argument. Start
			// and end are both the current time. Update writes the history to the database.
			actFwk.Histories.CreateHistory(contact, Guid.Empty, historyType, false, DateTime.Now, DateTime.Now, fileName, "", att).Update();

		}

		/// <summary>
		/// Returns the body of post mail
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTextBody(string resultFile)
		{
			// Loads the merged OpenXml file and returns only its plain text, with all formatting
			// dropped.
			RichEditDocumentServer rdSrv = new RichEditDocumentServer();
			try
			{
				rdSrv.LoadDocument(resultFile, DocumentFormat.OpenXml);
				return rdSrv.Document.Text;
			}
			finally
			{
				if (rdSrv != null)
					rdSrv.Dispose();
			}
		}

		#endregion

		#endregion
		#endregion
		#endregion
		#region Members

		#region Attributes

		/// <summary>
		/// The framework connection supplies the database name, the current user, field descriptors
		/// and supplemental-file paths.
		/// </summary>
		private readonly ActFramework actFwk;
		/// <summary>
		/// A per-database, per-user folder that the constructor guarantees exists. Every merge
		/// result is written here.
		/// </summary>
		private readonly string tempFolder;
		private Logger logger = null;
		/// <summary>
		/// Null until InitializeForMerge2Document runs, and set back to null by Dispose.
		/// </summary>
		private RichEditDocumentServer _richEditServer = null;

		#endregion

		#endregion
	}
}
