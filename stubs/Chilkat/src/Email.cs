// Stand-in for the Chilkat e-mail object: builds, loads and saves MIME messages with MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;

namespace Chilkat
{
    public class Email : IDisposable
    {
        private readonly MimeMessage _headers = new MimeMessage();
        private readonly List<MimeEntity> _related = new List<MimeEntity>();
        private readonly List<MimeEntity> _attachments = new List<MimeEntity>();
        private string _plainBody;
        private string _htmlBody;
        private string _transferEncoding;

        public string Subject
        {
            get { return _headers.Subject; }
            set { _headers.Subject = value; }
        }

        /// <summary>
        /// "Name&lt;address&gt;" or a bare address.
        /// </summary>
        public string From
        {
            get { return _headers.From.ToString(); }
            set { SetAddresses(_headers.From, value); }
        }

        public string FromAddress
        {
            get { return _headers.From.Mailboxes.FirstOrDefault()?.Address; }
            set { _headers.From.Clear(); _headers.From.Add(MailboxAddress.Parse(value)); }
        }

        public string ReplyTo
        {
            get { return _headers.ReplyTo.ToString(); }
            set { SetAddresses(_headers.ReplyTo, value); }
        }

        /// <summary>
        /// Stored but never read in this stub, so no option set through it changes the message,
        /// unlike Chilkat, where it switches on seldom-used behaviours.
        /// </summary>
        public string UncommonOptions { get; set; }

        /// <summary>
        /// Reads the HTML body where there is one, else the plain-text body; writes the plain-text
        /// body.
        /// </summary>
        public string Body
        {
            get { return _htmlBody ?? _plainBody; }
            set { _plainBody = value; }
        }

        public int NumRelatedItems => _related.Count;

        private static void SetAddresses(InternetAddressList list, string value)
        {
            list.Clear();
            list.Add(InternetAddress.Parse(value));
        }

        public bool AddTo(string name, string address)
        {
            _headers.To.Add(new MailboxAddress(name, address));
            return true;
        }

        public bool AddCC(string name, string address)
        {
            _headers.Cc.Add(new MailboxAddress(name, address));
            return true;
        }

        public bool AddBcc(string name, string address)
        {
            _headers.Bcc.Add(new MailboxAddress(name, address));
            return true;
        }

        public string GetPlainTextBody()
        {
            return _plainBody;
        }

        public string GetHtmlBody()
        {
            return _htmlBody;
        }

        public bool AddPlainTextAlternativeBody(string body)
        {
            _plainBody = body;
            return true;
        }

        public bool AddHtmlAlternativeBody(string body)
        {
            _htmlBody = body;
            return true;
        }

        public void SetHtmlBody(string html)
        {
            _htmlBody = html;
        }

        /// <summary>
        /// A Content-Transfer-Encoding header sets the encoding of the body parts; any other is a
        /// header of the message.
        /// </summary>
        public void AddHeaderField(string name, string value)
        {
            if (string.Equals(name, "Content-Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
            {
                _transferEncoding = value;
            }
            else
            {
                _headers.Headers.Add(name, value);
            }
        }

        public bool AddRelatedData2(byte[] data, string fileName)
        {
            _related.Add(new MimePart(MimeTypes.GetMimeType(fileName)) { Content = new MimeContent(new MemoryStream(data)), FileName = fileName });
            return true;
        }

        public void AddRelatedHeader(int index, string name, string value)
        {
            _related[index].Headers.Replace(name, value);
        }

        public byte[] GetRelatedData(int index)
        {
            using (var data = new MemoryStream())
            {
                ((MimePart)_related[index]).Content.DecodeTo(data);
                return data.ToArray();
            }
        }

        public string GetRelatedContentType(int index)
        {
            return _related[index].ContentType.MimeType;
        }

        public string GetRelatedContentLocation(int index)
        {
            return _related[index].ContentLocation?.ToString() ?? "";
        }

        /// <summary>
        /// Returns the attachment's content type, or null when the file is missing.
        /// </summary>
        public string AddFileAttachment(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            var attachment = new MimePart(MimeTypes.GetMimeType(path))
            {
                Content = new MimeContent(new MemoryStream(File.ReadAllBytes(path))),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = Path.GetFileName(path)
            };
            _attachments.Add(attachment);
            return attachment.ContentType.MimeType;
        }

        /// <summary>
        /// A missing or unparsable file throws from MimeKit here and true is the only result,
        /// unlike Chilkat, which reports a failed load by giving false.
        /// </summary>
        public bool LoadEml(string path)
        {
            MimeMessage message = MimeMessage.Load(path);
            foreach (Header header in message.Headers)
            {
                _headers.Headers.Add(header);
            }
            _plainBody = message.TextBody;
            _htmlBody = message.HtmlBody;
            var related = message.BodyParts.OfType<MimePart>().Where(p => !(p is TextPart) && !p.IsAttachment).ToList();
            _related.AddRange(related);
            _attachments.AddRange(message.Attachments);
            return true;
        }

        /// <summary>
        /// A failed write throws here rather than giving false as Chilkat does.
        /// </summary>
        public bool SaveEml(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            ToMimeMessage().WriteTo(path);
            return true;
        }

        public bool GetMimeSb(StringBuilder sb)
        {
            sb.Clear();
            sb.Append(ToMimeMessage().ToString());
            return true;
        }

        internal MimeMessage ToMimeMessage()
        {
            var builder = new BodyBuilder { TextBody = _plainBody, HtmlBody = _htmlBody };
            _related.ForEach(builder.LinkedResources.Add);
            _attachments.ForEach(builder.Attachments.Add);

            var message = new MimeMessage(_headers.Headers.Where(h => !h.Field.StartsWith("Content-", StringComparison.OrdinalIgnoreCase) && h.Id != HeaderId.MimeVersion));
            message.Body = builder.ToMessageBody();
            if (_transferEncoding != null && MimeKit.Utils.MimeUtils.TryParse(_transferEncoding, out ContentEncoding encoding))
            {
                foreach (TextPart part in message.BodyParts.OfType<TextPart>())
                {
                    part.ContentTransferEncoding = encoding;
                }
            }
            return message;
        }

        /// <summary>
        /// Empty in this stub, which holds only managed MimeKit objects, whereas Chilkat's Dispose
        /// frees its native object.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
