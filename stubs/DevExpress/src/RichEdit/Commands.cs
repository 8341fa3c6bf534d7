// Stand-in for the DevExpress RichEdit commands and command-factory service.
using System;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.Utils.Commands
{
    public abstract class Command
    {
        public void Execute()
        {
            ExecuteCore();
        }

        protected abstract void ExecuteCore();
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public enum RichEditCommandId
    {
        FileOpen,
        FileSave,
        FileSaveAs,
        ShowAllFieldCodes
    }

    public abstract class RichEditCommand : DevExpress.Utils.Commands.Command
    {
        protected RichEditCommand(IRichEditControl control)
        {
            Control = control;
        }

        public IRichEditControl Control { get; }
    }

    public abstract class LoadDocumentCommand : RichEditCommand
    {
        protected LoadDocumentCommand(IRichEditControl control) : base(control)
        {
        }
    }

    public abstract class SaveDocumentCommand : RichEditCommand
    {
        protected SaveDocumentCommand(IRichEditControl control) : base(control)
        {
        }
    }

    public abstract class SaveDocumentAsCommand : RichEditCommand
    {
        protected SaveDocumentAsCommand(IRichEditControl control) : base(control)
        {
        }
    }

    public class ShowAllFieldCodesCommand : RichEditCommand
    {
        public ShowAllFieldCodesCommand(IRichEditControl control) : base(control)
        {
        }

        protected override void ExecuteCore()
        {
            ((RichEditControl)Control).ShowFieldCodes = true;
        }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    using DevExpress.XtraRichEdit.Commands;

    public interface IRichEditCommandFactoryService
    {
        RichEditCommand CreateCommand(RichEditCommandId id);
    }

    /// <summary>
    /// The control's own service: of the file commands it has none, which a replacing service
    /// supplies.
    /// </summary>
    internal class RichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        private readonly RichEditControl _control;

        public RichEditCommandFactoryService(RichEditControl control)
        {
            _control = control;
        }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            if (id == RichEditCommandId.ShowAllFieldCodes)
            {
                return new ShowAllFieldCodesCommand(_control);
            }
            // Here every id except ShowAllFieldCodes throws. DevExpress's built-in service creates
            // a command for each id, the file commands included.
            throw new NotSupportedException("The RichEdit stand-in has no built-in command " + id);
        }
    }
}
