/*
 * Saves the editor's document in .doc format, either straight to the control's current file name
 * or to a location chosen in a save dialog. A successful save clears the control's modified flag.
 * Cancelling the dialog leaves both the document and the flag unchanged.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using System.Windows.Forms;

namespace ActMailmerge.Win.Plugin.Forms
{
    public partial class CustomSaveDocumentCommand : SaveDocumentCommand
    {
        /// <summary>
        /// Overrides the method that executes the implement custom save as .doc process.
        /// </summary>
        protected override void ExecuteCore()
        {
            RichEditControl control = (RichEditControl)base.Control;
            string str = control.Options.DocumentSaveOptions.CurrentFileName;

            // A current file name that is empty, null or not yet on disk goes to the dialog
            // instead of being written directly.
            if (System.IO.File.Exists(str))
            {
                control.SaveDocument(str, DevExpress.XtraRichEdit.DocumentFormat.Doc);
                control.Modified = false;
                return;
            }

            SaveFileDialog dialog3 = new SaveFileDialog();
            dialog3.Filter = "Word Files (*.doc)|*.doc";
            dialog3.FileName = "ActmailMerge.doc";
            dialog3.CheckFileExists = false;
            dialog3.CheckPathExists = true;
            dialog3.OverwritePrompt = true;
            dialog3.DereferenceLinks = true;
            dialog3.ValidateNames = true;
            dialog3.AddExtension = true;
            dialog3.InitialDirectory = DefaultDirectory;

            if (dialog3.ShowDialog() == DialogResult.OK)
            {
                control.SaveDocument(dialog3.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
                control.Modified = false;
            }
        }
    }
}
