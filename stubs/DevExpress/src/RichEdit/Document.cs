// Stand-in for the DevExpress RichEdit document API: a document is a flat list of nodes (characters,
// paragraph marks and field marks); positions are indexes into that list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.XtraRichEdit.API.Native
{
    internal enum NodeKind
    {
        Text,
        ParagraphEnd,
        FieldStart,
        FieldSeparator,
        FieldEnd
    }

    internal class Node
    {
        public NodeKind Kind;
        public char Char;
        public bool Locked;

        public Node Clone()
        {
            return (Node)MemberwiseClone();
        }
    }

    public class DocumentPosition
    {
        public DocumentPosition(int position)
        {
            Position = position;
        }

        internal int Position { get; }
    }

    public class DocumentRange
    {
        internal DocumentRange(Document document, int start, int end)
        {
            Document = document;
            Start = new DocumentPosition(start);
            End = new DocumentPosition(end);
        }

        internal Document Document { get; }
        public DocumentPosition Start { get; }
        public DocumentPosition End { get; }
    }

    public class Document
    {
        internal readonly List<Node> Nodes = new List<Node> { new Node { Kind = NodeKind.ParagraphEnd } };
        internal readonly List<Bookmark> BookmarkList = new List<Bookmark>();
        private readonly Dictionary<Node, Field> _fields = new Dictionary<Node, Field>();

        public DocumentRange Range => new DocumentRange(this, 0, Nodes.Count);
        public string Text => GetText(Range);
        public FieldCollection Fields => new FieldCollection(this);
        public ParagraphCollection Paragraphs => new ParagraphCollection(this);
        public BookmarkCollection Bookmarks => new BookmarkCollection(this);
        public HyperlinkCollection Hyperlinks => new HyperlinkCollection(this);
        public DocumentPosition CaretPosition { get; set; } = new DocumentPosition(0);

        /// <summary>
        /// Raised when the content changes.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// This stub holds nothing back: Changed is raised at each insert and each removal, even
        /// between BeginUpdate and EndUpdate. DevExpress defers the control's updates until
        /// EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public DocumentRange CreateRange(DocumentPosition start, int length)
        {
            return new DocumentRange(this, start.Position, start.Position + length);
        }

        /// <summary>
        /// The text of the range: paragraph marks as line breaks, field codes only where the range
        /// starts inside the same code.
        /// </summary>
        public string GetText(DocumentRange range)
        {
            var text = new StringBuilder();
            Stack<bool> fields = FieldStack(range.Start.Position);
            int depth = fields.Count(inCode => inCode);
            for (int i = range.Start.Position; i < Math.Min(range.End.Position, Nodes.Count); i++)
            {
                Node node = Nodes[i];
                if (node.Kind == NodeKind.Text || node.Kind == NodeKind.ParagraphEnd)
                {
                    if (fields.Count(inCode => inCode) == depth)
                    {
                        text.Append(node.Kind == NodeKind.ParagraphEnd ? "\r\n" : node.Char.ToString());
                    }
                }
                else
                {
                    Step(fields, node.Kind);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// The fields open at the position, innermost on top: true while in a field's code.
        /// </summary>
        private Stack<bool> FieldStack(int position)
        {
            var fields = new Stack<bool>();
            for (int i = 0; i < position && i < Nodes.Count; i++)
            {
                Step(fields, Nodes[i].Kind);
            }
            return fields;
        }

        private static void Step(Stack<bool> fields, NodeKind kind)
        {
            if (kind == NodeKind.FieldStart)
            {
                fields.Push(true);
            }
            else if (kind == NodeKind.FieldSeparator && fields.Count > 0)
            {
                fields.Pop();
                fields.Push(false);
            }
            else if (kind == NodeKind.FieldEnd && fields.Count > 0)
            {
                fields.Pop();
            }
        }

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            var nodes = new List<Node>();
            foreach (char c in (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n'))
            {
                nodes.Add(c == '\n' ? new Node { Kind = NodeKind.ParagraphEnd } : new Node { Kind = NodeKind.Text, Char = c });
            }
            InsertNodes(position.Position, nodes);
            return new DocumentRange(this, position.Position, position.Position + nodes.Count);
        }

        /// <summary>
        /// Appends before the final paragraph mark; a form feed is a page break.
        /// </summary>
        public DocumentRange AppendText(string text)
        {
            return InsertText(new DocumentPosition(Nodes.Count - 1), text);
        }

        public void Replace(DocumentRange range, string text)
        {
            Delete(range);
            InsertText(range.Start, text);
        }

        public void Delete(DocumentRange range)
        {
            int start = range.Start.Position;
            int end = Math.Min(range.End.Position, Nodes.Count - 1);
            if (end > start)
            {
                RemoveNodes(start, end - start);
            }
        }

        /// <summary>
        /// Appends the content of a range of another document; its final paragraph mark is left out.
        /// </summary>
        public DocumentRange AppendDocumentContent(DocumentRange source)
        {
            int end = Math.Min(source.End.Position, source.Document.Nodes.Count - 1);
            var nodes = source.Document.Nodes.Skip(source.Start.Position).Take(end - source.Start.Position).Select(n => n.Clone()).ToList();
            int start = Nodes.Count - 1;
            InsertNodes(start, nodes);
            return new DocumentRange(this, start, start + nodes.Count);
        }

        internal void InsertNodes(int position, IList<Node> nodes)
        {
            Nodes.InsertRange(position, nodes);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A bookmark on a removed node moves to the node that follows the removed ones.
        /// </summary>
        internal void RemoveNodes(int start, int count)
        {
            var removed = new HashSet<Node>(Nodes.Skip(start).Take(count));
            Nodes.RemoveRange(start, count);
            foreach (Bookmark bookmark in BookmarkList.Where(b => removed.Contains(b.Anchor)))
            {
                bookmark.Anchor = Nodes[Math.Min(start, Nodes.Count - 1)];
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal Document Clone()
        {
            var copy = new Document();
            copy.Nodes.Clear();
            var map = new Dictionary<Node, Node>();
            foreach (Node node in Nodes)
            {
                map[node] = node.Clone();
                copy.Nodes.Add(map[node]);
            }
            copy.BookmarkList.AddRange(BookmarkList.Select(b => new Bookmark(copy, b.Name, map[b.Anchor])));
            return copy;
        }

        internal Field FieldAt(Node start)
        {
            if (!_fields.TryGetValue(start, out Field field))
            {
                field = new Field(this, start);
                _fields[start] = field;
            }
            return field;
        }
    }

    public class Field
    {
        private readonly Document _document;
        private readonly Node _start;

        internal Field(Document document, Node start)
        {
            _document = document;
            _start = start;
        }

        public bool Locked
        {
            get { return _start.Locked; }
            set { _start.Locked = value; }
        }

        public DocumentRange Range => Marks((s, sep, e) => new DocumentRange(_document, s, e + 1));
        public DocumentRange CodeRange => Marks((s, sep, e) => new DocumentRange(_document, s + 1, sep));
        public DocumentRange ResultRange => Marks((s, sep, e) => new DocumentRange(_document, sep + 1, e));

        private DocumentRange Marks(Func<int, int, int, DocumentRange> range)
        {
            int start = _document.Nodes.IndexOf(_start);
            int separator = -1;
            int depth = 0;
            for (int i = start; i < _document.Nodes.Count; i++)
            {
                NodeKind kind = _document.Nodes[i].Kind;
                if (kind == NodeKind.FieldStart)
                {
                    depth++;
                }
                else if (kind == NodeKind.FieldSeparator && depth == 1)
                {
                    separator = i;
                }
                else if (kind == NodeKind.FieldEnd && --depth == 0)
                {
                    return range(start, separator, i);
                }
            }
            throw new InvalidOperationException("The field has no end.");
        }
    }

    public class FieldCollection : IEnumerable<Field>
    {
        private readonly Document _document;
        private readonly List<Field> _fields;

        internal FieldCollection(Document document)
        {
            _document = document;
            _fields = document.Nodes.Where(n => n.Kind == NodeKind.FieldStart).Select(document.FieldAt).ToList();
        }

        public int Count => _fields.Count;
        public Field this[int index] => _fields[index];

        public Field Create(DocumentPosition position, string code)
        {
            var nodes = new List<Node> { new Node { Kind = NodeKind.FieldStart } };
            nodes.AddRange(code.Select(c => new Node { Kind = NodeKind.Text, Char = c }));
            nodes.Add(new Node { Kind = NodeKind.FieldSeparator });
            nodes.Add(new Node { Kind = NodeKind.FieldEnd });
            _document.InsertNodes(position.Position, nodes);
            return _document.FieldAt(nodes[0]);
        }

        public IEnumerator<Field> GetEnumerator()
        {
            return _fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Paragraph
    {
        internal Paragraph(int index, DocumentRange range)
        {
            Index = index;
            Range = range;
        }

        public int Index { get; }

        /// <summary>
        /// The paragraph's content with its paragraph mark.
        /// </summary>
        public DocumentRange Range { get; }
    }

    public class ParagraphCollection : IEnumerable<Paragraph>
    {
        private readonly List<Paragraph> _paragraphs = new List<Paragraph>();

        internal ParagraphCollection(Document document)
        {
            int start = 0;
            for (int i = 0; i < document.Nodes.Count; i++)
            {
                if (document.Nodes[i].Kind == NodeKind.ParagraphEnd)
                {
                    _paragraphs.Add(new Paragraph(_paragraphs.Count, new DocumentRange(document, start, i + 1)));
                    start = i + 1;
                }
            }
        }

        public Paragraph Get(DocumentPosition position)
        {
            return _paragraphs.FirstOrDefault(p => position.Position < p.Range.End.Position) ?? _paragraphs.Last();
        }

        public IEnumerator<Paragraph> GetEnumerator()
        {
            return _paragraphs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Bookmark
    {
        private readonly Document _document;

        internal Bookmark(Document document, string name, Node anchor)
        {
            _document = document;
            Name = name;
            Anchor = anchor;
        }

        internal Node Anchor { get; set; }
        public string Name { get; }

        public DocumentRange Range
        {
            get
            {
                int position = _document.Nodes.IndexOf(Anchor);
                return new DocumentRange(_document, position, position);
            }
        }
    }

    public class BookmarkCollection
    {
        private readonly Document _document;

        internal BookmarkCollection(Document document)
        {
            _document = document;
        }

        public int Count => _document.BookmarkList.Count;
        public Bookmark this[int index] => _document.BookmarkList[index];

        public Bookmark Create(DocumentRange range, string name)
        {
            // The bookmark keeps only the node at the range's start, so its Range is always empty,
            // however long the range it was created with. A DevExpress bookmark keeps the whole
            // range.
            var bookmark = new Bookmark(_document, name, _document.Nodes[Math.Min(range.Start.Position, _document.Nodes.Count - 1)]);
            _document.BookmarkList.Add(bookmark);
            return bookmark;
        }

        public void Remove(Bookmark bookmark)
        {
            _document.BookmarkList.Remove(bookmark);
        }
    }

    /// <summary>
    /// A HYPERLINK field seen as a link: its code holds the address and, after \o, the tool tip.
    /// </summary>
    public class Hyperlink
    {
        private static readonly Regex CodePattern = new Regex("^\\s*HYPERLINK\\s+(?:\"(?<uri>[^\"]*)\"|(?<uri>\\S+))?(?:.*?\\\\o\\s+\"(?<tip>[^\"]*)\")?", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private readonly Document _document;

        internal Hyperlink(Document document, Field field)
        {
            _document = document;
            Field = field;
        }

        public Field Field { get; }

        public string NavigateUri
        {
            get { return Part("uri"); }
            set { SetCode(value, ToolTip); }
        }

        public string ToolTip
        {
            get { return Part("tip"); }
            set { SetCode(NavigateUri, value); }
        }

        private string Part(string name)
        {
            return CodePattern.Match(_document.GetText(Field.CodeRange)).Groups[name].Value;
        }

        private void SetCode(string uri, string toolTip)
        {
            _document.Replace(Field.CodeRange, HyperlinkCollection.Code(uri, toolTip));
        }
    }

    public class HyperlinkCollection : IEnumerable<Hyperlink>
    {
        private readonly Document _document;
        private readonly List<Hyperlink> _links;

        internal HyperlinkCollection(Document document)
        {
            _document = document;
            _links = document.Fields.Where(f => document.GetText(f.CodeRange).TrimStart().StartsWith("HYPERLINK", StringComparison.OrdinalIgnoreCase)).Select(f => new Hyperlink(document, f)).ToList();
        }

        internal static string Code(string uri, string toolTip)
        {
            return " HYPERLINK \"" + uri + "\"" + (string.IsNullOrEmpty(toolTip) ? "" : " \\o \"" + toolTip + "\"") + " ";
        }

        /// <summary>
        /// Turns the range's text into the result of a new link.
        /// </summary>
        public Hyperlink Create(DocumentRange range)
        {
            string text = _document.GetText(range);
            _document.Delete(range);
            Field field = _document.Fields.Create(range.Start, Code("", ""));
            _document.InsertText(field.ResultRange.Start, text);
            return new Hyperlink(_document, field);
        }

        public IEnumerator<Hyperlink> GetEnumerator()
        {
            return _links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
