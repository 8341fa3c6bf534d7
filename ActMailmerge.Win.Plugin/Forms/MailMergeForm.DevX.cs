/*
 * Wraps the rich-edit control's command factory so that file Open, Save and Save As produce custom
 * commands tied to a base directory, while the wrapped service still builds all other commands.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace ActMailmerge.Win.Plugin.Forms {
public class CustomRichEditCommandFactoryService : IRichEditCommandFactoryService
{
  readonly IRichEditCommandFactoryService service;

  readonly RichEditControl control;

  readonly string BaseDirectory;
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public CustomRichEditCommandFactoryService(RichEditControl control, IRichEditCommandFactoryService service, string BaseDirectory)
  {
    // The control and the fallback service are required; BaseDirectory is stored without a check
    // and passed to each custom command.
    DevExpress.Utils.Guard.ArgumentNotNull(control, "control");
    DevExpress.Utils.Guard.ArgumentNotNull(service, "service");
    this.control = control;
    this.service = service;
    this.BaseDirectory = BaseDirectory;
  }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public RichEditCommand CreateCommand(RichEditCommandId id)
  {
    if (id == RichEditCommandId.FileSaveAs)
      return new CustomSaveAsDocumentAsCommand(control, BaseDirectory);
    if (id == RichEditCommandId.FileOpen)
      return new CustomOpenDocumentCommand(control, BaseDirectory);
    if (id == RichEditCommandId.FileSave)
      return new CustomSaveDocumentCommand(control, BaseDirectory);
    // Delegating here keeps every other built-in command working unchanged.
    return service.CreateCommand(id);
  }
}
}
