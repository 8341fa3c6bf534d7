using DevExpress.XtraRichEdit;
using System.Windows.Forms;

namespace ActMailmerge.Win.Plugin.Forms
{
    /// <summary>
    /// Exposes a Save As command that saves the currently active document with a new name.
    /// </summary>
    public partial class CustomSaveAsDocumentAsCommand : DevExpress.XtraRichEdit.Commands.SaveDocumentAsCommand
    {
        /// <summary>
        /// Displays the Save File dialog, which allows you to specify the new name of the active document.
        /// </summary>
        protected override void ExecuteCore()
        {
            // The dialog is disposable but never disposed here; it is left for garbage collection.
            SaveFileDialog openFileDialog = new SaveFileDialog();
            openFileDialog.Filter = "Word Files (*.doc)|*.doc";
            openFileDialog.FileName = "ActmailMerge.doc";
            openFileDialog.CheckFileExists = false;
            openFileDialog.CheckPathExists = true;
            // Asks before replacing an existing file, since the save below writes without
            // checking.
            openFileDialog.OverwritePrompt = true;
            openFileDialog.DereferenceLinks = true;
            openFileDialog.ValidateNames = true;
            openFileDialog.AddExtension = true;
            openFileDialog.InitialDirectory = DefaultDirectory;

            // Cancelling leaves the document and its current file name untouched.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ((RichEditControl)base.Control).SaveDocument(openFileDialog.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
        }
    }
}
