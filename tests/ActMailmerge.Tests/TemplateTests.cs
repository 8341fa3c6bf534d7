/*
 * Drives the template editor and the template converter through HostSession. The editor test
 * inserts a contact field and a predefined form link into a converted template, saves it, and then
 * merges a letter from it. The converter test runs the wizard over a templates tree with
 * subfolders: first without overwrite, then with it, then against a file that cannot be read.
 * CodesOf reads a template back as its text followed by its field codes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraWizard;
using Xunit;

namespace ActMailmerge.Tests
{
    public class TemplateTests
    {
        [Fact]
        public void EditorInsertsAFieldAndAFormLinkSavesAndTheLetterMergesThem()
        {
            using (var session = new HostSession())
            {
                var config = new ConfigItem();
                config.PredefinedFormSettings.Add(new PredefinedFormSetting { Id = Guid.NewGuid(), Name = "Survey", Url = "http://forms.test/survey" });
                // The form is saved under the same temp path, user and database the add-in reads,
                // and the add-in then logs on again.
                new ConfigManager(Path.Combine(Path.GetTempPath(), "ActMailmerge"), TestDatabase.UserId.ToString(), session.Db.Name).SaveConfig(config);
                session.Host.LogOn();
                // In "Dear , see " position 5 lies just before the comma, where the first name
                // goes.
                string template = session.Db.WriteTemplate("Letter.a4tpl", "Dear , see ");

                // The handlers run in turn. ChooseFile picks the template, When waits for the
                // insert dialog, and "No" answers the exit question.
                Dialogs dialogs = session.Click("editdocumenttemplate2/editor", Dialogs.ChooseFile(template), Dialogs.When(() => Application.OpenForms["InsertMergeFieldForm"] != null, form =>
                {
                    Form insert = Application.OpenForms.Cast<Form>().Single(f => f.Name == "InsertMergeFieldForm");
                    Document document = Dialogs.Find<RichEditControl>(form, "editor").Document;
                    document.CaretPosition = new DocumentPosition(5);
                    Dialogs.Find<ComboBoxEdit>(insert, "cbTables").SelectedItem = "CONTACT";
                    Dialogs.Find<ListBoxControl>(insert, "lbFields").SelectedItem = "First Name";
                    Dialogs.Click(Strings.Insert)(insert);
                    document.CaretPosition = document.AppendText("").End;
                    Dialogs.Find<ComboBoxEdit>(insert, "cbTables").SelectedItem = "@FORM";
                    Dialogs.Find<ListBoxControl>(insert, "lbFields").SelectedItem = "Survey";
                    Dialogs.Click(Strings.Insert)(insert);

                    // The first Close asks whether to exit and gets "No", so the editor stays
                    // open. After saving through the ribbon, the second Close shuts it without
                    // asking, so only one message is recorded.
                    form.Close();
                    Assert.True(form.Visible);
                    ((ToolStrip)Dialogs.Find<Control>(form, "ribbonControl1")).Items["fileSaveItem"].PerformClick();
                    form.Close();
                }), Dialogs.Click("No"));

                Assert.Equal(new[] { Strings.DoYouReallyWishToExitTheTemplateEditorAnyUnsavedChangesWillBeLost }, dialogs.Messages);
                string letter = Path.Combine(session.Db.Folder, "letter.docx");
                session.Click("letter2", Dialogs.ChooseFile(letter));
                using (var server = new RichEditDocumentServer())
                {
                    server.LoadDocument(letter, DocumentFormat.OpenXml);
                    // The @FORM entry is inserted as a link showing the form's name. Its URL gets
                    // ?contactId because it had no query yet.
                    Assert.Equal("Dear Ann, see Survey\r\n", server.Document.Text);
                    Assert.Equal("http://forms.test/survey?contactId=" + TestDatabase.AnnId, server.Document.Hyperlinks.Single().NavigateUri);
                }
            }
        }

        [Fact]
        public void ConverterConvertsTheTemplatesTreeKeepingOrOverwritingAndStopsOnAFailure()
        {
            using (var session = new HostSession())
            {
                // A subfolder checks that the converter walks the whole tree.
                Directory.CreateDirectory(Path.Combine(session.Db.TemplatesFolder, "sub"));
                session.Db.WriteTemplate("A.adt", "A {DOCVARIABLE [ACTFIELD]First Name}");
                session.Db.WriteTemplate("sub/B.adt", "B {DOCVARIABLE [ACTFIELD]Last Name}");
                // An existing B.a4tpl is there to show whether the converter keeps it or
                // overwrites it.
                session.Db.WriteTemplate("sub/B.a4tpl", "kept");
                // convert returns a handler that sets the overwrite box and clicks Next to reach
                // the completion page, then clicks Next again to finish.
                Action<Form> convert(bool overwrite) => form =>
                {
                    Dialogs.Find<CheckEdit>(form, "checkBoxOverwrite").Checked = overwrite;
                    Dialogs.Find<Button>(form, "wizardNextButton").PerformClick();
                    Assert.Equal("wizardCompletionPage1", Dialogs.Find<WizardControl>(form, "wizardControl").SelectedPage.Name);
                    Dialogs.Find<Button>(form, "wizardNextButton").PerformClick();
                };

                session.Click("editdocumenttemplate2/converter", convert(false));
                // The DOCVARIABLE [ACTFIELD] field becomes a MERGEFIELD with a CONTACT: prefix and
                // an upper-cased name.
                Assert.Equal("A \r\n| MERGEFIELD \"CONTACT:FIRST NAME\" ", CodesOf(Path.Combine(session.Db.TemplatesFolder, "A.a4tpl")));
                Assert.Equal("kept\r\n", TestDatabase.ReadText(Path.Combine(session.Db.TemplatesFolder, "sub", "B.a4tpl")));

                session.Click("editdocumenttemplate2/converter", convert(true));
                Assert.Equal("B \r\n| MERGEFIELD \"CONTACT:LAST NAME\" ", CodesOf(Path.Combine(session.Db.TemplatesFolder, "sub", "B.a4tpl")));

                // An .adt that is not a template makes the conversion fail. The wizard then stays
                // on its welcome page and shows one message.
                File.WriteAllText(Path.Combine(session.Db.TemplatesFolder, "Bad.adt"), "not a template");
                Dialogs dialogs = session.Click("editdocumenttemplate2/converter", form =>
                {
                    Dialogs.Find<Button>(form, "wizardNextButton").PerformClick();
                    Assert.Equal("wizardWelcome", Dialogs.Find<WizardControl>(form, "wizardControl").SelectedPage.Name);
                    form.Close();
                });
                Assert.Single(dialogs.Messages);
            }
        }

        /// <summary>
        /// The template's text, then its field codes.
        /// </summary>
        private static string CodesOf(string template)
        {
            using (var server = new RichEditDocumentServer())
            {
                server.LoadDocument(template, DocumentFormat.Doc);
                Document document = server.Document;
                return document.Text + "|" + string.Join(",", document.Fields.Select(f => document.GetText(f.CodeRange)));
            }
        }
    }
}
