using ActMailmerge.Win.Plugin.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using System.Windows.Forms;

namespace ActMailmerge.Win.Plugin.Forms
{
    public partial class CustomOpenDocumentCommand : LoadDocumentCommand
    {
        /// <summary>
        /// Displays the Open File dialog box allowing you to select a file to open in the RichEditControl.
        /// </summary>
        protected override void ExecuteCore()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Word Files (*.doc)|*.doc";
            // The dialog refuses a typed name that is missing on disk, so the load call gets an
            // existing file.
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.DereferenceLinks = true;
            dialog.ValidateNames = true;
            dialog.AddExtension = true;
            OpenFileDialog openFileDialog = dialog;
            openFileDialog.InitialDirectory = DefaultDirectory;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                ((RichEditControl)base.Control).LoadDocumentTemplate(openFileDialog.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
                RichEditControl control = (RichEditControl)base.Control;
                control.Options.DocumentSaveOptions.CurrentFileName = (string)openFileDialog.FileName;
                // Reset after loading so the fresh template does not count as edited.
                control.Modified = false;
                // Field codes are shown so merge fields appear as codes rather than their results.
                new ShowAllFieldCodesCommand(base.Control).Execute();
            }
        }
    }
}
