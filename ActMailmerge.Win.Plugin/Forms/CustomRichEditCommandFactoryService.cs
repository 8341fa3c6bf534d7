/*
 * Replaces the rich edit control's save-as, open and save commands with versions whose file
 * dialogs start in a given base directory and filter for .a4tpl files, while every other command
 * id goes to the wrapped original factory. Documents are always written and read in Doc format,
 * whatever extension is chosen. The open command records the loaded path as the current file name,
 * so a later save goes back to that file without a dialog.
 */
using DevExpress.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace ActMailmerge.Win.Plugin.Forms
{
    public class CustomRichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        /// <summary>
        /// Original factory, used for every command id not overridden here.
        /// </summary>
        readonly IRichEditCommandFactoryService service;
        readonly RichEditControl control;
        private readonly string baseDirectory;

        /// <summary>
        /// control and service must be non-null; BaseDirectory is stored unchecked and only used as
        /// the dialogs' starting folder.
        /// </summary>
        public CustomRichEditCommandFactoryService(RichEditControl control, IRichEditCommandFactoryService service, string BaseDirectory)
        {
            Guard.ArgumentNotNull(control, "control");
            Guard.ArgumentNotNull(service, "service");
            this.control = control;
            this.service = service;
            baseDirectory = BaseDirectory;
        }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            if (id == RichEditCommandId.FileSaveAs)
            {
                return new CustomSaveAsDocumentAsCommand(control, baseDirectory);
            }
            else if (id == RichEditCommandId.FileOpen)
            {
                return new CustomOpenDocumentCommand(control, baseDirectory);
            }
            else if (id == RichEditCommandId.FileSave)
            {
                return new CustomSaveDocumentCommand(control, baseDirectory);
            }
            else
            {
                // Any other id falls through to the original factory, so the control keeps its
                // default behaviour for those commands.
                return service.CreateCommand(id);
            }
        }
    }



    public class CustomSaveAsDocumentAsCommand : SaveDocumentAsCommand
    {
        private readonly string baseDirectory;

        public CustomSaveAsDocumentAsCommand(IRichEditControl control, string BaseDirectory) : base(control)
        {
            baseDirectory = BaseDirectory;
        }

        protected override void ExecuteCore()
        {
            // FileName seeds a default name, AddExtension appends .a4tpl when the user types none,
            // and OverwritePrompt asks before an existing file is replaced.
            System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog()
            {
                Filter = "Act4 Template Files (*.a4tpl)|*.a4tpl",
                FileName = "Template.a4tpl",
                CheckFileExists = false,
                CheckPathExists = true,
                OverwritePrompt = true,
                DereferenceLinks = true,
                ValidateNames = true,
                AddExtension = true
            };
            fileDialog.InitialDirectory = baseDirectory;
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ((RichEditControl)Control).SaveDocument(fileDialog.FileName, DocumentFormat.Doc);
            }
        }
    }

    public class CustomSaveDocumentCommand : SaveDocumentCommand
    {
        private readonly string baseDirectory;

        public CustomSaveDocumentCommand(IRichEditControl control, string BaseDirectory) : base(control)
        {
            baseDirectory = BaseDirectory;
        }

        /// <summary>
        /// Saves silently when the current file name points at an existing file; otherwise,
        /// including an empty name or a deleted file, it shows the same dialog as save-as.
        /// </summary>
        protected override void ExecuteCore()
        {
            RichEditControl ctrl = (RichEditControl)Control;
            string currentFileName = ctrl.Options.DocumentSaveOptions.CurrentFileName;
            if (System.IO.File.Exists(currentFileName))
            {
                ctrl.SaveDocument(currentFileName, DocumentFormat.Doc);
                // Clearing Modified marks the document as saved, so the control no longer reports
                // unsaved changes.
                ctrl.Modified = false;
            }
            else
            {
                System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog()
                {
                    Filter = "Act4 Template Files (*.a4tpl)|*.a4tpl",
                    FileName = "Template.a4tpl",
                    CheckFileExists = false,
                    CheckPathExists = true,
                    OverwritePrompt = true,
                    DereferenceLinks = true,
                    ValidateNames = true,
                    AddExtension = true
                };
                fileDialog.InitialDirectory = baseDirectory;
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ctrl.SaveDocument(fileDialog.FileName, DocumentFormat.Doc);
                    ctrl.Modified = false;
                }
            }
        }
    }


    public class CustomOpenDocumentCommand : LoadDocumentCommand
    {
        private readonly string baseDirectory;

        public CustomOpenDocumentCommand(IRichEditControl control, string BaseDirectory) : base(control)
        {
            baseDirectory = BaseDirectory;
        }

        protected override void ExecuteCore()
        {
            // CheckFileExists makes the dialog refuse names of files that do not exist.
            System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog()
            {
                Filter = "Act4 Template Files (*.a4tpl)|*.a4tpl",
                CheckFileExists = true,
                CheckPathExists = true,
                DereferenceLinks = true,
                ValidateNames = true,
                AddExtension = true
            };
            fileDialog.InitialDirectory = baseDirectory;
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                RichEditControl ctrl = (RichEditControl)Control;
                ctrl.LoadDocumentTemplate(fileDialog.FileName, DocumentFormat.Doc);
                // Sets the current file name explicitly, so the custom save command finds the file
                // and overwrites it without a dialog.
                ctrl.Options.DocumentSaveOptions.CurrentFileName = fileDialog.FileName;
                ctrl.Modified = false;
                // Switches the view so fields in the loaded template display as their codes
                // instead of their results.
                new ShowAllFieldCodesCommand(Control).Execute();
            }
        }
    }
}
