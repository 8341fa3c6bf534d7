// Stand-in for the DevExpress RichEdit bar items and ribbon pages. The file items run their
// command through the control's command-factory service; the formatting items, which the
// add-in declares but never creates, are names only.
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.XtraRichEdit.UI
{
    public class RichEditBarController : Component, ISupportInitialize
    {
        public RichEditBarController(IContainer container)
        {
            container?.Add(this);
        }

        public RichEditControl Control { get; set; }
        public List<RichEditCommandBarItem> BarItems { get; } = new List<RichEditCommandBarItem>();

        public void BeginInit()
        {
        }

        /// <summary>
        /// Links the bar items to the control.
        /// </summary>
        public void EndInit()
        {
            BarItems.ForEach(item => item.Control = Control);
        }
    }

    public abstract class RichEditCommandBarItem : BarButtonItem
    {
        internal RichEditControl Control { get; set; }
        protected abstract RichEditCommandId CommandId { get; }

        protected override void OnClick()
        {
            // Control stays null until the controller's EndInit, so a click before then does
            // nothing. In this stub, the control's own command service throws
            // NotSupportedException for the file commands unless another factory service replaces
            // it. DevExpress's built-in service opens and saves files itself.
            Control?.CreateCommand(CommandId).Execute();
            base.OnClick();
        }
    }

    public class FileOpenItem : RichEditCommandBarItem
    {
        protected override RichEditCommandId CommandId => RichEditCommandId.FileOpen;
    }

    public class FileSaveItem : RichEditCommandBarItem
    {
        protected override RichEditCommandId CommandId => RichEditCommandId.FileSave;
    }

    public class FileSaveAsItem : RichEditCommandBarItem
    {
        protected override RichEditCommandId CommandId => RichEditCommandId.FileSaveAs;
    }

    public class HomeRibbonPage : RibbonPage
    {
    }

    public class ClipboardRibbonPageGroup : RibbonPageGroup
    {
    }

    public class EditingRibbonPageGroup : RibbonPageGroup
    {
    }

    public class FontRibbonPageGroup : RibbonPageGroup
    {
    }

    public class ParagraphRibbonPageGroup : RibbonPageGroup
    {
    }

    public class StylesRibbonPageGroup : RibbonPageGroup
    {
    }

    public class AddSpacingAfterParagraphItem : BarButtonItem
    {
    }

    public class AddSpacingBeforeParagraphItem : BarButtonItem
    {
    }

    public class CapitalizeEachWordCaseItem : BarButtonItem
    {
    }

    public class ChangeFontColorItem : BarButtonItem
    {
    }

    public class ChangeFontHighlightColorItem : BarButtonItem
    {
    }

    public class ChangeFontNameItem : BarButtonItem
    {
    }

    public class ChangeFontSizeItem : BarButtonItem
    {
    }

    public class ChangeParagraphBackColorItem : BarButtonItem
    {
    }

    public class ChangeParagraphLineSpacingItem : BarButtonItem
    {
    }

    public class ChangeTextCaseItem : BarButtonItem
    {
    }

    public class ClearFormattingItem : BarButtonItem
    {
    }

    public class CopyItem : BarButtonItem
    {
    }

    public class CutItem : BarButtonItem
    {
    }

    public class DecreaseIndentItem : BarButtonItem
    {
    }

    public class FindItem : BarButtonItem
    {
    }

    public class FontSizeDecreaseItem : BarButtonItem
    {
    }

    public class FontSizeIncreaseItem : BarButtonItem
    {
    }

    public class GalleryChangeStyleItem : BarButtonItem
    {
    }

    public class IncreaseIndentItem : BarButtonItem
    {
    }

    public class MakeTextLowerCaseItem : BarButtonItem
    {
    }

    public class MakeTextUpperCaseItem : BarButtonItem
    {
    }

    public class PasteItem : BarButtonItem
    {
    }

    public class PasteSpecialItem : BarButtonItem
    {
    }

    public class RemoveSpacingAfterParagraphItem : BarButtonItem
    {
    }

    public class RemoveSpacingBeforeParagraphItem : BarButtonItem
    {
    }

    public class ReplaceItem : BarButtonItem
    {
    }

    public class RtlDecreaseIndentItem : BarButtonItem
    {
    }

    public class RtlIncreaseIndentItem : BarButtonItem
    {
    }

    public class RtlToggleBulletedListItem : BarButtonItem
    {
    }

    public class RtlToggleMultiLevelListItem : BarButtonItem
    {
    }

    public class RtlToggleNumberingListItem : BarButtonItem
    {
    }

    public class SetDoubleParagraphSpacingItem : BarButtonItem
    {
    }

    public class SetSesquialteralParagraphSpacingItem : BarButtonItem
    {
    }

    public class SetSingleParagraphSpacingItem : BarButtonItem
    {
    }

    public class ShowLineSpacingFormItem : BarButtonItem
    {
    }

    public class ToggleBulletedListItem : BarButtonItem
    {
    }

    public class ToggleFontBoldItem : BarButtonItem
    {
    }

    public class ToggleFontDoubleStrikeoutItem : BarButtonItem
    {
    }

    public class ToggleFontDoubleUnderlineItem : BarButtonItem
    {
    }

    public class ToggleFontItalicItem : BarButtonItem
    {
    }

    public class ToggleFontStrikeoutItem : BarButtonItem
    {
    }

    public class ToggleFontSubscriptItem : BarButtonItem
    {
    }

    public class ToggleFontSuperscriptItem : BarButtonItem
    {
    }

    public class ToggleFontUnderlineItem : BarButtonItem
    {
    }

    public class ToggleMultiLevelListItem : BarButtonItem
    {
    }

    public class ToggleNumberingListItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentArabicJustifyGroupItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentArabicJustifyItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentCenterItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentDistributeItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentJustifyHighItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentJustifyItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentJustifyLowItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentJustifyMediumItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentLeftItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentRightItem : BarButtonItem
    {
    }

    public class ToggleParagraphAlignmentThaiDistributeItem : BarButtonItem
    {
    }

    public class ToggleParagraphLeftToRightItem : BarButtonItem
    {
    }

    public class ToggleParagraphRightToLeftItem : BarButtonItem
    {
    }

    public class ToggleShowWhitespaceItem : BarButtonItem
    {
    }

    public class ToggleTextCaseItem : BarButtonItem
    {
    }
}

namespace DevExpress.XtraRichEdit.Design
{
    public class RepositoryItemFontEditRichEdit : RepositoryItem
    {
    }

    public class RepositoryItemRichEditFontSizeEdit : RepositoryItem
    {
    }
}
