// Stand-in for the DevExpress RichEdit document server: loads, saves and mail-merges documents of
// the stand-in engine.
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat
    {
        Undefined,
        OpenXml,
        Doc,
        Mht,
        Html
    }

    public class MailMergeStartedEventArgs : EventArgs
    {
    }

    public class MailMergeRecordFinishedEventArgs : EventArgs
    {
        public MailMergeRecordFinishedEventArgs(Document recordDocument)
        {
            RecordDocument = recordDocument;
        }

        public Document RecordDocument { get; }
    }

    public delegate void MailMergeStartedEventHandler(object sender, MailMergeStartedEventArgs e);

    public delegate void MailMergeRecordFinishedEventHandler(object sender, MailMergeRecordFinishedEventArgs e);

    public class MailMergeOptions
    {
        public object DataSource { get; set; }
    }

    public class RichEditDocumentServerOptions
    {
        public MailMergeOptions MailMerge { get; } = new MailMergeOptions();
    }

    public class RichEditDocumentServer : IDisposable
    {
        private static readonly Regex MergeFieldPattern = new Regex("^\\s*MERGEFIELD\\s+(?:\"(?<name>[^\"]*)\"|(?<name>\\S+))", RegexOptions.IgnoreCase);

        public Document Document { get; private set; } = new Document();
        public RichEditDocumentServerOptions Options { get; } = new RichEditDocumentServerOptions();
        public event MailMergeStartedEventHandler MailMergeStarted;
        public event MailMergeRecordFinishedEventHandler MailMergeRecordFinished;

        public string Text => Document.Text;

        public string HtmlText
        {
            get { return HtmlFormat.Write(Document); }
            set { Document = HtmlFormat.Read(value); }
        }

        /// <summary>
        /// Every format but HTML and MHT is read as docx content.
        /// </summary>
        public void LoadDocument(string fileName, DocumentFormat format = DocumentFormat.Undefined)
        {
            Document = format == DocumentFormat.Html ? HtmlFormat.Read(System.IO.File.ReadAllText(fileName)) : DocxFormat.Load(fileName);
        }

        public void LoadDocumentTemplate(string fileName, DocumentFormat format)
        {
            LoadDocument(fileName, format);
        }

        public void CreateNewDocument(bool raiseInvalidOperation = false)
        {
            Document = new Document();
        }

        /// <summary>
        /// Mht writes a web archive, Html a page; every other format writes docx content.
        /// </summary>
        public void SaveDocument(string fileName, DocumentFormat format)
        {
            Save(Document, fileName, format);
        }

        internal static void Save(Document document, string fileName, DocumentFormat format)
        {
            if (format == DocumentFormat.Mht)
            {
                HtmlFormat.WriteMht(document, fileName);
            }
            else if (format == DocumentFormat.Html)
            {
                System.IO.File.WriteAllText(fileName, HtmlFormat.Write(document));
            }
            else
            {
                DocxFormat.Save(document, fileName);
            }
        }

        /// <summary>
        /// This stand-in renders no pages, so it writes no PDF.
        /// </summary>
        public void ExportToPdf(string fileName)
        {
            throw new NotSupportedException("The RichEdit stand-in does not export PDF.");
        }

        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, whereas in DevExpress they hold back
        /// layout and change notifications until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        /// <summary>
        /// Merges every row of the data source: each MERGEFIELD "NAME" becomes the text of the row's
        /// NAME column; the records follow each other on new pages.
        /// </summary>
        public void MailMerge(string fileName, DocumentFormat format)
        {
            MailMergeStarted?.Invoke(this, new MailMergeStartedEventArgs());
            var result = new Document();
            // Only a DataTable or a DataView is read as the data source here, and any other source
            // leaves table null so the loop throws; DevExpress also merges lists and other
            // bindable sources.
            DataTable table = (Options.MailMerge.DataSource as DataTable) ?? (Options.MailMerge.DataSource as DataView)?.ToTable();
            foreach (DataRow row in table.Rows)
            {
                Document record = Document.Clone();
                foreach (Field field in record.Fields.Reverse())
                {
                    Match name = MergeFieldPattern.Match(record.GetText(field.CodeRange));
                    if (name.Success)
                    {
                        DocumentRange range = field.Range;
                        string column = name.Groups["name"].Value;
                        record.Replace(range, table.Columns.Contains(column) ? Convert.ToString(row[column]) : "");
                    }
                }
                MailMergeRecordFinished?.Invoke(this, new MailMergeRecordFinishedEventArgs(record));
                if (table.Rows.IndexOf(row) > 0)
                {
                    result.AppendText("\f");
                }
                result.AppendDocumentContent(record.Range);
            }
            Save(result, fileName, format);
        }

        public void Dispose()
        {
        }
    }
}
