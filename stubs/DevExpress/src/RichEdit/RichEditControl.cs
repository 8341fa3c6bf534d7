// Stand-in for the DevExpress RichEdit control: a read-only text view of a document of the
// stand-in engine, with field codes or results, whose caret sets the document's caret position.
// Its commands come from a replaceable command-factory service.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.XtraRichEdit
{
    public interface IRichEditControl
    {
    }

    public class DocumentSaveOptions
    {
        public string CurrentFileName { get; set; }
    }

    public class RichEditControlOptions
    {
        public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions();
        public MailMergeOptions MailMerge { get; } = new MailMergeOptions();
    }

    public class RichEditControl : UserControl, IRichEditControl
    {
        private readonly RichEditDocumentServer _server = new RichEditDocumentServer();
        /// <summary>
        /// The view is a plain read-only TextBox, so unlike the DevExpress control it cannot be
        /// typed into and shows no formatting; the document changes only through its API, and each
        /// change redraws the whole text.
        /// </summary>
        private readonly TextBox _view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, BackColor = Color.White, Font = new Font(FontFamily.GenericSansSerif, 10) };
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        private readonly List<int> _positions = new List<int>();
        private bool _modified;
        private bool _showFieldCodes;

        public RichEditControl()
        {
            Controls.Add(_view);
            _view.Click += (s, e) => TakeCaret();
            _view.KeyUp += (s, e) => TakeCaret();
            // Only the command factory is registered here, so GetService gives null for the other
            // services the DevExpress control supplies on its own.
            _services[typeof(IRichEditCommandFactoryService)] = new RichEditCommandFactoryService(this);
            Watch();
        }

        public Document Document => _server.Document;
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public event EventHandler ModifiedChanged;

        public bool Modified
        {
            get { return _modified; }
            set
            {
                if (_modified != value)
                {
                    _modified = value;
                    ModifiedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Whether fields show their codes, in braces, instead of their results.
        /// </summary>
        public bool ShowFieldCodes
        {
            get { return _showFieldCodes; }
            set { _showFieldCodes = value; ShowDocument(); }
        }

        public T GetService<T>()
        {
            return _services.TryGetValue(typeof(T), out object service) ? (T)service : default(T);
        }

        public void ReplaceService<T>(T service)
        {
            _services[typeof(T)] = service;
        }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            return GetService<IRichEditCommandFactoryService>().CreateCommand(id);
        }

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            _server.LoadDocument(fileName, format);
            Watch();
        }

        public void LoadDocumentTemplate(string fileName, DocumentFormat format)
        {
            _server.LoadDocumentTemplate(fileName, format);
            Watch();
        }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            _server.SaveDocument(fileName, format);
            Options.DocumentSaveOptions.CurrentFileName = fileName;
        }

        private void Watch()
        {
            Document.Changed += (s, e) =>
            {
                Modified = true;
                ShowDocument();
            };
            ShowDocument();
        }

        private void ShowDocument()
        {
            var text = new StringBuilder();
            var fields = new Stack<bool>();
            _positions.Clear();
            for (int i = 0; i < Document.Nodes.Count; i++)
            {
                Node node = Document.Nodes[i];
                string shown = "";
                if (node.Kind == NodeKind.FieldStart)
                {
                    fields.Push(true);
                    shown = _showFieldCodes ? "{" : "";
                }
                else if (node.Kind == NodeKind.FieldSeparator)
                {
                    fields.Pop();
                    fields.Push(false);
                    shown = _showFieldCodes ? "}" : "";
                }
                else if (node.Kind == NodeKind.FieldEnd)
                {
                    fields.Pop();
                }
                else if (fields.Count == 0 || fields.Peek() == _showFieldCodes)
                {
                    shown = node.Kind == NodeKind.ParagraphEnd || node.Char == '\v' || node.Char == '\f' ? "\r\n" : node.Char.ToString();
                }
                text.Append(shown);
                foreach (char c in shown)
                {
                    _positions.Add(i);
                }
            }
            _view.Text = text.ToString();
        }

        private void TakeCaret()
        {
            int shown = _view.SelectionStart;
            Document.CaretPosition = new DocumentPosition(shown < _positions.Count ? _positions[shown] : Document.Nodes.Count - 1);
        }
    }
}
