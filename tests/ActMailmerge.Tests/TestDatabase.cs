/*
 * Builds a throwaway database for one test: each instance makes its own folder under the temp
 * directory, writes a JSON database into it and logs an ActFramework on to that file. The
 * constructor must write the file before LogOn reads it. The database has one user, three contacts
 * of which only two have an e-mail, a group holding two of them and a company holding one. Static
 * helpers let tests build and read documents with DevExpress, pick a loopback port and start a
 * Python aiosmtpd server, polling until it accepts connections.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Act.Framework;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Newtonsoft.Json.Linq;

namespace ActMailmerge.Tests
{
    /// <summary>
    /// A JSON database for the host stand-in in a new folder, with its templates folder.
    /// </summary>
    public class TestDatabase
    {
        /// <summary>
        /// Static, so every instance in the process shares these IDs; tests key settings on UserId
        /// and match contacts against them.
        /// </summary>
        public static readonly Guid UserId = Guid.NewGuid();
        public static readonly Guid MyContactId = Guid.NewGuid();
        public static readonly Guid AnnId = Guid.NewGuid();
        public static readonly Guid BobId = Guid.NewGuid();

        public TestDatabase()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each instance gets a fresh
            // folder under amm-tests.
            Folder = Path.Combine(Path.GetTempPath(), "amm-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "Templates"));
            // The user's ContactID is also the first contact, and Bob has no E-mail. A group merge
            // therefore reaches Ann and Bob, while an e-mail merge of all contacts finds only two
            // addresses.
            File.WriteAllText(DatabaseFile, new JObject
            {
                ["Database"] = Name,
                ["User"] = new JObject { ["ID"] = UserId, ["ContactID"] = MyContactId, ["Role"] = "Administrator" },
                ["Preferences"] = new JObject { ["GENERAL/NEWMAILMERGE"] = true },
                ["ContactFields"] = new JObject { ["First Name"] = "Character", ["Last Name"] = "Character", ["Address 2"] = "Character", ["E-mail"] = "Email" },
                ["Contacts"] = new JArray
                {
                    new JObject { ["ID"] = MyContactId, ["First Name"] = "Mia", ["Last Name"] = "Owner", ["E-mail"] = "mia@example.test" },
                    new JObject { ["ID"] = AnnId, ["First Name"] = "Ann", ["Last Name"] = "Archer", ["E-mail"] = "ann@example.test" },
                    new JObject { ["ID"] = BobId, ["First Name"] = "Bob", ["Last Name"] = "Baker" }
                },
                ["Groups"] = new JArray { new JObject { ["ID"] = Guid.NewGuid(), ["Name"] = "Friends", ["Contacts"] = new JArray(AnnId, BobId) } },
                ["Companies"] = new JArray { new JObject { ["ID"] = Guid.NewGuid(), ["Name"] = "Acme", ["Contacts"] = new JArray(BobId) } }
            }.ToString());
            // Kept after the file is written, because LogOn reads DatabaseFile.
            Framework = new ActFramework();
            Framework.LogOn(DatabaseFile);
        }

        public string Folder { get; }

        /// <summary>
        /// A name of its own, so the add-in's settings of one test are not those of another.
        /// </summary>
        public string Name { get; } = "TestDb" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// These paths are worked out from Folder on each read and are not created here, except
        /// Templates, which the constructor makes.
        /// </summary>
        public string DatabaseFile => Path.Combine(Folder, "TestDb.json");
        public string TemplatesFolder => Path.Combine(Folder, "Templates");
        /// <summary>
        /// Includes Name, so each database has its own histories file.
        /// </summary>
        public string HistoriesFile => Path.Combine(Folder, Name + ".histories.txt");
        public ActFramework Framework { get; }

        /// <summary>
        /// Writes a template whose paragraphs are given as text, with fields written {CODE}.
        /// </summary>
        public string WriteTemplate(string fileName, params string[] paragraphs)
        {
            using (var server = new RichEditDocumentServer())
            {
                Document document = server.Document;
                for (int i = 0; i < paragraphs.Length; i++)
                {
                    if (i > 0)
                    {
                        // Goes only between paragraphs, so two paragraphs give one break and none
                        // trails the last.
                        document.AppendText("\n");
                    }
                    // The first part is the text before any field; each later part is "CODE}rest".
                    // For "Thank you {MERGEFIELD X}." the parts are "Thank you " and "MERGEFIELD
                    // X}.": the first has no '}', so close is -1 and Substring(0) appends it
                    // whole; the second makes a field with code "MERGEFIELD X" and then appends
                    // ".".
                    foreach (string part in paragraphs[i].Split('{'))
                    {
                        int close = part.IndexOf('}');
                        if (close >= 0)
                        {
                            // Appending an empty string returns a range at the current end, so the
                            // field lands after the text written so far.
                            Field field = document.Fields.Create(document.AppendText("").End, part.Substring(0, close));
                            // Gives the field a one-letter result until a merge updates it.
                            document.InsertText(field.ResultRange.Start, "x");
                        }
                        document.AppendText(part.Substring(close + 1));
                    }
                }
                string path = Path.Combine(TemplatesFolder, fileName);
                // Always saved in Doc format, whatever extension the file name carries, such as
                // ".a4tpl".
                server.SaveDocument(path, DocumentFormat.Doc);
                return path;
            }
        }

        public static string ReadText(string docx)
        {
            using (var server = new RichEditDocumentServer())
            {
                // Reads the file as OpenXml, so it must hold .docx content.
                server.LoadDocument(docx, DocumentFormat.OpenXml);
                // The text keeps breaks as characters, so tests can compare page breaks as "\f".
                return server.Document.Text;
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port; stopping releases it for the caller to
            // bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Starts Debian's aiosmtpd on loopback, keeping each message it receives in a Maildir; with
        /// a password, it takes mail only after a login as "mia" with that password.
        /// </summary>
        public static Process StartSmtpServer(int port, string maildir, string password = null)
        {
            // Without a password, aiosmtpd's command line runs the Mailbox handler. With one, an
            // inline script gets port, maildir and password as sys.argv[1..3], requires login
            // without TLS, accepts only the login b'mia' with that password, and sleeps 600
            // seconds to keep the process alive while the controller serves.
            string arguments = password == null
                ? $"-m aiosmtpd -n -l 127.0.0.1:{port} -c aiosmtpd.handlers.Mailbox {maildir}"
                : "-c \"import sys, time; from aiosmtpd.controller import Controller; from aiosmtpd.handlers import Mailbox; from aiosmtpd.smtp import AuthResult; "
                    + "Controller(Mailbox(sys.argv[2]), hostname='127.0.0.1', port=int(sys.argv[1]), auth_require_tls=False, auth_required=True, "
                    + $"authenticator=lambda *a: AuthResult(success=(a[4].login, a[4].password) == (b'mia', sys.argv[3].encode()), handled=False)).start(); time.sleep(600)\" {port} {maildir} {password}";
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", arguments) { UseShellExecute = false });
            // Up to 100 tries 100 ms apart, about ten seconds, until a TCP connection succeeds.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // The connection is closed at once; it only shows the server is listening.
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return server;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("aiosmtpd did not start");
        }
    }
}
