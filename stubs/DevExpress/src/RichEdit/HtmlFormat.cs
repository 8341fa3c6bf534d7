// Stand-in for the RichEdit engine's HTML reader and its HTML / MHT writer (MIME through MimeKit).
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit.API.Native;
using MimeKit;

namespace DevExpress.XtraRichEdit
{
    internal static class HtmlFormat
    {
        /// <summary>
        /// Reads the text of an HTML page: block ends become paragraphs, markup is dropped.
        /// </summary>
        public static Document Read(string html)
        {
            string text = Regex.Replace(html ?? "", "<(head|style|script)[^>]*>.*?</\\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, "\\s+", " ");
            text = Regex.Replace(text, "<br[^>]*>|</(p|div|li|tr|h[1-6])>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            var document = new Document();
            document.AppendText(string.Join("\n", text.Split('\n').Select(line => line.Trim())).Trim('\n'));
            return document;
        }

        /// <summary>
        /// Only text, paragraphs, line and page breaks and hyperlinks are written; the DevExpress
        /// exporter also writes character and paragraph formatting as CSS.
        /// </summary>
        public static string Write(Document document)
        {
            var html = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body><p>");
            foreach (Paragraph paragraph in document.Paragraphs)
            {
                if (paragraph.Index > 0)
                {
                    html.Append("</p>\r\n<p>");
                }
                int position = paragraph.Range.Start.Position;
                foreach (Hyperlink link in document.Hyperlinks.Where(l => l.Field.Range.Start.Position >= position && l.Field.Range.End.Position < paragraph.Range.End.Position))
                {
                    html.Append(Encode(document.GetText(document.CreateRange(new DocumentPosition(position), link.Field.Range.Start.Position - position))));
                    html.Append("<a href=\"" + WebUtility.HtmlEncode(link.NavigateUri) + "\">" + Encode(document.GetText(link.Field.ResultRange)) + "</a>");
                    position = link.Field.Range.End.Position;
                }
                html.Append(Encode(document.GetText(document.CreateRange(new DocumentPosition(position), paragraph.Range.End.Position - position)).TrimEnd('\r', '\n')));
            }
            return html.Append("</p></body></html>").ToString();
        }

        private static string Encode(string text)
        {
            return WebUtility.HtmlEncode(text).Replace("\f", "<br style=\"page-break-before:always\">").Replace("\v", "<br>").Replace("\r\n", "<br>");
        }

        /// <summary>
        /// A web archive: the page as the root of a multipart/related MIME message.
        /// </summary>
        public static void WriteMht(Document document, string path)
        {
            var message = new MimeMessage();
            var related = new MultipartRelated();
            // Only the page goes into the archive: no images or other related parts are added
            // beside it.
            related.Add(new TextPart("html") { Text = Write(document) });
            message.Body = related;
            message.WriteTo(path);
        }
    }
}
