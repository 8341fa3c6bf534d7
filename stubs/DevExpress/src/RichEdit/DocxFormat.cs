// Stand-in for the RichEdit engine's docx reader and writer, on the DocumentFormat.OpenXml package:
// text, paragraphs, tabs, breaks, fields and hyperlinks; other formatting is dropped.
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using global::DocumentFormat.OpenXml;
using global::DocumentFormat.OpenXml.Packaging;
using W = global::DocumentFormat.OpenXml.Wordprocessing;

namespace DevExpress.XtraRichEdit
{
    internal static class DocxFormat
    {
        public static Document Load(string path)
        {
            var document = new Document();
            document.Nodes.Clear();
            using (WordprocessingDocument package = WordprocessingDocument.Open(path, false))
            {
                MainDocumentPart main = package.MainDocumentPart;
                var reader = new Reader(document.Nodes, main);
                reader.ReadChildren(main.Document.Body);
            }
            if (document.Nodes.Count == 0 || document.Nodes.Last().Kind != NodeKind.ParagraphEnd)
            {
                document.Nodes.Add(new Node { Kind = NodeKind.ParagraphEnd });
            }
            return document;
        }

        private class Reader
        {
            private readonly List<Node> _nodes;
            private readonly MainDocumentPart _main;
            private readonly Stack<bool> _separated = new Stack<bool>();

            public Reader(List<Node> nodes, MainDocumentPart main)
            {
                _nodes = nodes;
                _main = main;
            }

            public void ReadChildren(OpenXmlElement element)
            {
                foreach (OpenXmlElement child in element.ChildElements)
                {
                    Read(child);
                }
            }

            private void Read(OpenXmlElement element)
            {
                switch (element)
                {
                    case W.Paragraph paragraph:
                        ReadChildren(paragraph);
                        Add(NodeKind.ParagraphEnd);
                        break;
                    case W.Text text:
                        AddText(text.Text);
                        break;
                    case W.FieldCode code:
                        AddText(code.Text);
                        break;
                    case W.TabChar _:
                        AddText("\t");
                        break;
                    case W.Break lineBreak:
                        AddText(lineBreak.Type != null && lineBreak.Type.Value == W.BreakValues.Page ? "\f" : "\v");
                        break;
                    case W.FieldChar mark:
                        ReadFieldChar(mark);
                        break;
                    case W.SimpleField simple:
                        Begin(false);
                        AddText(simple.Instruction?.Value);
                        Separate();
                        ReadChildren(simple);
                        End();
                        break;
                    case W.Hyperlink link:
                        string uri = link.Id?.Value == null ? "" : _main.HyperlinkRelationships.FirstOrDefault(r => r.Id == link.Id.Value)?.Uri.OriginalString;
                        Begin(false);
                        AddText(HyperlinkCollection.Code(uri ?? "", link.Tooltip?.Value));
                        Separate();
                        ReadChildren(link);
                        End();
                        break;
                    case W.DeletedRun _:
                    case W.ParagraphProperties _:
                    case W.RunProperties _:
                    case W.SectionProperties _:
                        break;
                    default:
                        // Tables fall through to here, so each cell's paragraphs are read as plain
                        // body paragraphs in order and the table itself is lost, unlike DevExpress
                        // RichEdit, which keeps tables.
                        ReadChildren(element);
                        break;
                }
            }

            private void ReadFieldChar(W.FieldChar mark)
            {
                W.FieldCharValues type = mark.FieldCharType.Value;
                if (type == W.FieldCharValues.Begin)
                {
                    Begin(mark.FieldLock != null && mark.FieldLock.Value);
                }
                else if (type == W.FieldCharValues.Separate)
                {
                    Separate();
                }
                else if (_separated.Count > 0)
                {
                    End();
                }
            }

            private void Begin(bool locked)
            {
                _nodes.Add(new Node { Kind = NodeKind.FieldStart, Locked = locked });
                _separated.Push(false);
            }

            private void Separate()
            {
                _separated.Pop();
                _separated.Push(true);
                Add(NodeKind.FieldSeparator);
            }

            /// <summary>
            /// A field with no result gets its separator here.
            /// </summary>
            private void End()
            {
                if (!_separated.Pop())
                {
                    Add(NodeKind.FieldSeparator);
                }
                Add(NodeKind.FieldEnd);
            }

            private void Add(NodeKind kind)
            {
                _nodes.Add(new Node { Kind = kind });
            }

            private void AddText(string text)
            {
                _nodes.AddRange((text ?? "").Select(c => new Node { Kind = NodeKind.Text, Char = c }));
            }
        }

        public static void Save(Document document, string path)
        {
            using (WordprocessingDocument package = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                var body = new W.Body();
                var paragraph = new W.Paragraph();
                var text = new System.Text.StringBuilder();
                bool inCode = false;
                var fields = new Stack<bool>();

                void Flush()
                {
                    if (text.Length > 0)
                    {
                        OpenXmlElement content = inCode ? (OpenXmlElement)new W.FieldCode(text.ToString()) { Space = SpaceProcessingModeValues.Preserve } : new W.Text(text.ToString()) { Space = SpaceProcessingModeValues.Preserve };
                        paragraph.Append(new W.Run(content));
                        text.Clear();
                    }
                }

                foreach (Node node in document.Nodes)
                {
                    if (node.Kind == NodeKind.Text && node.Char != '\f' && node.Char != '\t' && node.Char != '\v')
                    {
                        text.Append(node.Char);
                        continue;
                    }
                    Flush();
                    switch (node.Kind)
                    {
                        case NodeKind.ParagraphEnd:
                            body.Append(paragraph);
                            paragraph = new W.Paragraph();
                            break;
                        case NodeKind.FieldStart:
                            paragraph.Append(new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.Begin, FieldLock = node.Locked ? true : (bool?)null }));
                            fields.Push(true);
                            break;
                        case NodeKind.FieldSeparator:
                            paragraph.Append(new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.Separate }));
                            fields.Pop();
                            fields.Push(false);
                            break;
                        case NodeKind.FieldEnd:
                            paragraph.Append(new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.End }));
                            fields.Pop();
                            break;
                        default:
                            paragraph.Append(new W.Run(node.Char == '\t' ? (OpenXmlElement)new W.TabChar() : new W.Break { Type = node.Char == '\f' ? W.BreakValues.Page : W.BreakValues.TextWrapping }));
                            break;
                    }
                    inCode = fields.Count > 0 && fields.Peek();
                }
                package.AddMainDocumentPart().Document = new W.Document(body);
            }
        }
    }
}
