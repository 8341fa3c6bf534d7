/*
 * Drives a mail-merge wizard for either a Word merge or an e-mail merge, chosen by the MergeType
 * passed to the constructor. The constructor records the merge type and the running ACT!
 * application, builds the designer controls, then creates an OAuthManager and loads the saved
 * configuration for the current database and user. When the form loads, it loads resource strings,
 * hides the wizard pages the merge type does not use, and fills the history combo with the choices
 * for that type. A second set of rich-edit ribbon items, prefixed Editor, sits beside the first
 * set for a separate ribbon.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraRichEdit.Design;
using ActMailmerge.Win.Plugin.Classes;
using ActMailmerge.Win.Plugin.Enums;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.API.Native;
using ActMailmerge.Core.Configuration;
using Act.UI;
using ActMailmerge.Core.OAuth;

namespace ActMailmerge.Win.Plugin.Forms
{
    /// <summary>
    /// MergeWizardForm class
    /// </summary>
    public partial class MergeWizardForm : RibbonForm
    {
        #region Variables

        /// <summary>
        /// Fixed for the life of the form once the constructor runs. It is read by
        /// HidePagesIfNeeded and LoadComboBoxes to decide which pages stay visible and which
        /// history choices are offered.
        /// </summary>
        private readonly MergeType MergeType;
        private OAuthTokens AuthTokens;
        /// <summary>
        /// Set in the constructor from ActApplication.Instance. Its ActFramework supplies the
        /// current database and user that scope both the OAuth tokens and the loaded configuration.
        /// </summary>
        private Act.UI.ActApplication App;
        /// <summary>
        /// Built once in the constructor from the plugin config folder, the current database and
        /// the current user's ID, so tokens are kept per database and user.
        /// </summary>
        private OAuthManager AuthManager;
        private BackgroundWorker MergeWorker = null;
        private Act.Framework.Contacts.ContactList Contacts;
        /// <summary>
        /// Holds the result of ConfigManager.LoadConfig for the current user and database.
        /// FormSettings reads through it with null-conditional access, so a null config or a null
        /// PredefinedFormSettings list gives an empty list. That fallback list is new on every
        /// access, so anything added to it is not kept.
        /// </summary>
        private ConfigItem ConfigSetting;

        /// <summary>
        /// The predefined forms of the saved settings, for the @FORM links of the template.
        /// </summary>
        private System.Collections.Generic.List<PredefinedFormSetting> FormSettings => ConfigSetting?.PredefinedFormSettings ?? new System.Collections.Generic.List<PredefinedFormSetting>();

        private string StoredText = string.Empty;

        #endregion

        #region Controls

        private IContainer Components;
        private RibbonControl Ribbon;
        private WizardControl Wizard;
        private WelcomeWizardPage WelcomePage;
        private WizardPage TemplateSelectionPage;
        private CompletionWizardPage CompletionPage;
        private LabelControl TemplateLabel;
        private SimpleButton BrowseTemplateButton;
        private TextEdit TemplatePathEdit;
        private WizardPage ContactsPage;
        private GroupControl ContactsGroup;
        private CheckEdit CurrentContactCheck;
        private CheckEdit LookupCheck;
        private CheckEdit AllContactsCheck;
        private CheckEdit GroupCheck;
        private CheckEdit CompanyCheck;
        private GroupControl RecordGroup;
        private ComboBoxEdit RecordCombo;
        private WizardPage EmailOptionsPage;
        private LabelControl SubjectLabel;
        private TextEdit SubjectEdit;
        private GroupControl CcBccGroup;
        private LabelControl CcLabel;
        private TextEdit CcEdit;
        private TextEdit BccEdit;
        private LabelControl BccLabel;
        private LabelControl AddressSeparatorLabel;
        private WizardPage HistoryPage;
        private ComboBoxEdit HistoryCombo;
        private LabelControl HistoryLabel;
        private WizardPage ConfirmationPage;
        private LabelControl ConfirmationLabel;
        private WizardPage ProgressPage;
        private ProgressBarControl ProgressBar;
        private LabelControl ProgressLabel;
        private BarButtonItem HelpButtonItem;
        private BarButtonItem ExitButtonItem;
        private SkinDropDownButtonItem SkinSelectorItem;
        private WizardPage PreviewPage;
        private HomeRibbonPage HomePage;
        private EditingRibbonPageGroup EditingGroup;
        private StylesRibbonPageGroup StylesGroup;
        private ParagraphRibbonPageGroup ParagraphGroup;
        private FontRibbonPageGroup FontGroup;
        private ClipboardRibbonPageGroup ClipboardGroup;
        private BarButtonGroup EditButtonGroup;
        private ChangeFontNameItem FontNameItem;
        private ChangeFontSizeItem FontSizeItem;
        private FontSizeIncreaseItem IncreaseFontSizeItem;
        private BarButtonGroup FontStyleGroup;
        private ToggleFontBoldItem BoldItem;
        private ToggleFontItalicItem ItalicItem;
        private ToggleFontUnderlineItem UnderlineItem;
        private ToggleFontDoubleUnderlineItem DoubleUnderlineItem;
        private ToggleFontStrikeoutItem StrikeoutItem;
        private ToggleFontDoubleStrikeoutItem DoubleStrikeoutItem;
        private ToggleFontSuperscriptItem SuperscriptItem;
        private BarButtonGroup FontColorGroup;
        private ChangeFontColorItem FontColorItem;
        private BarButtonGroup ListGroup;
        private ToggleBulletedListItem BulletedListItem;
        private ToggleNumberingListItem NumberingListItem;
        private ToggleMultiLevelListItem MultiLevelListItem;
        private RtlToggleBulletedListItem RtlBulletedListItem;
        private RtlToggleNumberingListItem RtlNumberingListItem;
        private BarButtonGroup IndentGroup;
        private DecreaseIndentItem OutdentItem;
        private IncreaseIndentItem IndentItem;
        private RtlDecreaseIndentItem RtlOutdentItem;
        private RtlIncreaseIndentItem RtlIndentItem;
        private ToggleParagraphLeftToRightItem LeftToRightItem;
        private ToggleParagraphRightToLeftItem RightToLeftItem;
        private BarButtonGroup AlignmentGroup;
        private ToggleParagraphAlignmentLeftItem AlignLeftItem;
        private ToggleParagraphAlignmentCenterItem AlignCenterItem;
        private ToggleParagraphAlignmentRightItem AlignRightItem;
        private ToggleParagraphAlignmentJustifyItem AlignJustifyItem;
        private ToggleParagraphAlignmentArabicJustifyGroupItem ArabicJustifyGroupItem;
        private ToggleParagraphAlignmentArabicJustifyItem ArabicJustifyItem;
        private ToggleParagraphAlignmentJustifyLowItem AlignJustifyLowItem;
        private ToggleParagraphAlignmentJustifyMediumItem AlignJustifyMediumItem;
        private ToggleParagraphAlignmentJustifyHighItem AlignJustifyHighItem;
        private ToggleParagraphAlignmentDistributeItem AlignDistributeItem;
        private BarButtonGroup SpacingGroup;
        private ChangeParagraphLineSpacingItem LineSpacingItem;
        private SetSingleParagraphSpacingItem SingleSpacingItem;
        private SetSesquialteralParagraphSpacingItem SesquialteralSpacingItem;
        private SetDoubleParagraphSpacingItem DoubleSpacingItem;
        private ShowLineSpacingFormItem LineSpacingFormItem;
        private AddSpacingBeforeParagraphItem AddSpacingBeforeItem;
        private RemoveSpacingBeforeParagraphItem RemoveSpacingBeforeItem;
        private AddSpacingAfterParagraphItem AddSpacingAfterItem;
        private RemoveSpacingAfterParagraphItem RemoveSpacingAfterItem;
        private PasteItem ClipboardPasteItem;
        private CutItem ClipboardCutItem;
        private CopyItem ClipboardCopyItem;
        private PasteSpecialItem ClipboardPasteSpecialItem;
        private FontSizeDecreaseItem DecreaseFontSizeItem;
        private ToggleFontSubscriptItem SubscriptItem;
        private ChangeFontHighlightColorItem HighlightColorItem;
        private MakeTextUpperCaseItem UpperCaseItem;
        private MakeTextLowerCaseItem LowerCaseItem;
        private CapitalizeEachWordCaseItem CapitalizeWordsItem;
        private ToggleTextCaseItem ToggleCaseItem;
        private ChangeTextCaseItem ChangeCaseItem;
        private ClearFormattingItem ClearFormatItem;
        private RtlToggleMultiLevelListItem RtlMultiLevelListItem;
        private ToggleParagraphAlignmentThaiDistributeItem AlignThaiDistributeItem;
        private ToggleShowWhitespaceItem ShowWhitespaceItem;
        private ChangeParagraphBackColorItem ParagraphBackColorItem;
        private GalleryChangeStyleItem StyleGalleryItem;
        private FindItem FindCommandItem;
        private ReplaceItem ReplaceCommandItem;
        /// <summary>
        /// In DevExpress, a RichEditBarController binds rich-edit command bar items to a
        /// RichEditControl, so those items act on the control's document and selection.
        /// </summary>
        private RichEditBarController BarController;
        /// <summary>
        /// A second ribbon, separate from Ribbon. The Editor-prefixed fields below form a full
        /// parallel set of clipboard, font, paragraph, style and find/replace items and pages for
        /// it.
        /// </summary>
        private RibbonControl EditRibbon;
        /// <summary>
        /// The rich-text editing surface of the wizard. The rich-edit command items above operate
        /// on a RichEditControl such as this one.
        /// </summary>
        private RichEditControl Editor;
        private PasteItem EditorPasteItem;
        private CutItem EditorCutItem;
        private CopyItem EditorCopyItem;
        private PasteSpecialItem EditorPasteSpecialItem;
        private BarButtonGroup EditorFontGroup;
        private ChangeFontNameItem EditorFontNameItem;
        private RepositoryItemFontEditRichEdit FontNameRepository;
        private ChangeFontSizeItem EditorFontSizeItem;
        private RepositoryItemRichEditFontSizeEdit FontSizeRepository;
        private FontSizeIncreaseItem EditorFontSizeIncreaseItem;
        private FontSizeDecreaseItem EditorFontSizeDecreaseItem;
        private BarButtonGroup EditorStyleGroup;
        private ToggleFontBoldItem EditorBoldItem;
        private ToggleFontItalicItem EditorItalicItem;
        private ToggleFontUnderlineItem EditorUnderlineItem;
        private ToggleFontDoubleUnderlineItem EditorDoubleUnderlineItem;
        private ToggleFontStrikeoutItem EditorStrikeoutItem;
        private ToggleFontDoubleStrikeoutItem EditorDoubleStrikeoutItem;
        private ToggleFontSuperscriptItem EditorSuperscriptItem;
        private ToggleFontSubscriptItem EditorSubscriptItem;
        private BarButtonGroup EditorColorGroup;
        private ChangeFontColorItem EditorFontColorItem;
        private ChangeFontHighlightColorItem EditorHighlightColorItem;
        private ChangeTextCaseItem EditorChangeCaseItem;
        private MakeTextUpperCaseItem EditorUpperCaseItem;
        private MakeTextLowerCaseItem EditorLowerCaseItem;
        private CapitalizeEachWordCaseItem EditorCapitalizeItem;
        private ToggleTextCaseItem EditorToggleCaseItem;
        private ClearFormattingItem EditorClearFormatItem;
        private BarButtonGroup EditorListGroup;
        private ToggleBulletedListItem EditorBulletedListItem;
        private ToggleNumberingListItem EditorNumberingListItem;
        private ToggleMultiLevelListItem EditorMultiLevelListItem;
        private RtlToggleBulletedListItem EditorRtlBulletedItem;
        private RtlToggleNumberingListItem EditorRtlNumberingItem;
        private RtlToggleMultiLevelListItem EditorRtlMultiLevelItem;
        private BarButtonGroup EditorIndentGroup;
        private DecreaseIndentItem EditorOutdentItem;
        private IncreaseIndentItem EditorIndentItem;
        private RtlDecreaseIndentItem EditorRtlOutdentItem;
        private RtlIncreaseIndentItem EditorRtlIndentItem;
        private ToggleParagraphLeftToRightItem EditorLeftToRightItem;
        private ToggleParagraphRightToLeftItem EditorRightToLeftItem;
        private ToggleShowWhitespaceItem EditorShowWhitespaceItem;
        private BarButtonGroup EditorAlignGroup;
        private ToggleParagraphAlignmentLeftItem EditorAlignLeftItem;
        private ToggleParagraphAlignmentCenterItem EditorAlignCenterItem;
        private ToggleParagraphAlignmentRightItem EditorAlignRightItem;
        private ToggleParagraphAlignmentJustifyItem EditorAlignJustifyItem;
        private ToggleParagraphAlignmentArabicJustifyGroupItem EditorArabicJustifyGroupItem;
        private ToggleParagraphAlignmentArabicJustifyItem EditorArabicJustifyItem;
        private ToggleParagraphAlignmentJustifyLowItem EditorAlignJustifyLowItem;
        private ToggleParagraphAlignmentJustifyMediumItem EditorAlignJustifyMediumItem;
        private ToggleParagraphAlignmentJustifyHighItem EditorAlignJustifyHighItem;
        private ToggleParagraphAlignmentDistributeItem EditorAlignDistributeItem;
        private ToggleParagraphAlignmentThaiDistributeItem EditorAlignThaiDistributeItem;
        private BarButtonGroup EditorSpacingGroup;
        private ChangeParagraphLineSpacingItem EditorLineSpacingItem;
        private SetSingleParagraphSpacingItem EditorSingleSpacingItem;
        private SetSesquialteralParagraphSpacingItem EditorSesquialteralSpacingItem;
        private SetDoubleParagraphSpacingItem EditorDoubleSpacingItem;
        private ShowLineSpacingFormItem EditorLineSpacingFormItem;
        private AddSpacingBeforeParagraphItem EditorAddSpacingBeforeItem;
        private RemoveSpacingBeforeParagraphItem EditorRemoveSpacingBeforeItem;
        private AddSpacingAfterParagraphItem EditorAddSpacingAfterItem;
        private RemoveSpacingAfterParagraphItem EditorRemoveSpacingAfterItem;
        private ChangeParagraphBackColorItem EditorParagraphBackColorItem;
        private GalleryChangeStyleItem EditorStyleGalleryItem;
        private FindItem EditorFindItem;
        private ReplaceItem EditorReplaceItem;
        private HomeRibbonPage EditorHomePage;
        private ClipboardRibbonPageGroup EditorClipboardGroup;
        private FontRibbonPageGroup EditorFontPageGroup;
        private ParagraphRibbonPageGroup EditorParagraphGroup;
        private StylesRibbonPageGroup EditorStylesGroup;
        private EditingRibbonPageGroup EditorEditingGroup;
        private RepositoryItemFontEditRichEdit EditorFontNameRepository;
        private RepositoryItemRichEditFontSizeEdit EditorFontSizeRepository;
        /// <summary>
        /// Distinct from TemplateSelectionPage. HidePagesIfNeeded hides this page for every merge
        /// type.
        /// </summary>
        private WizardPage TemplatePage;
        private LabelControl SummaryLabel;
        private SimpleButton BackButton;
        private SimpleButton NextButton;
        /// <summary>
        /// Attachments are listed here, next to the template and e-mail option controls.
        /// </summary>
        private ListBoxControl AttachmentList;

        #endregion

        #region Constructors

        /// <summary>
        /// MergeWizardForm Constructor
        /// </summary>
        public MergeWizardForm(MergeType mergeType)
        {
            // Stored before InitializeComponent, so the merge type is already fixed when the Load
            // handler later reads it.
            MergeType = mergeType;

            // Read before InitializeComponent, so App is set even if designer code or handlers it
            // wires reach for it early.
            App = ActApplication.Instance;

            // Creates every designer control, including the wizard pages and HistoryCombo that the
            // Load handler changes. Those fields are not usable until this returns.
            InitializeComponent();

            // The tokens and settings are those of the current database and user, as in
            // SettingsForm. This runs after InitializeComponent, so the designer code cannot reach
            // AuthManager.
            AuthManager = new OAuthManager(Helpers.ConfigFolder, App.ActFramework.CurrentDatabase, App.ActFramework.CurrentUser.ID);
            // ConfigManager takes the user ID as a string plus the database, while OAuthManager
            // above takes the ID itself. Both lines reach App.ActFramework.CurrentUser.ID
            // directly, so the form can only be built with a current user. Otherwise the exception
            // comes from the constructor, outside the Load handler's catch.
            ConfigSetting = new ConfigManager(Helpers.ConfigFolder, App.ActFramework.CurrentUser.ID.ToString(), App.ActFramework.CurrentDatabase).LoadConfig();
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// MergeWizardForm_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MergeWizardForm_Load(object sender, EventArgs e)
        {
            // The three steps run in order inside one try. If one throws, the steps after it are
            // skipped. For example, a failure in HidePagesIfNeeded leaves HistoryCombo empty. The
            // error is shown in a message box with a blank caption, and the form still opens.
            try
            {
                // Load resoruce strings
                this.LoadStrings();

                // Hide pages if necessary
                this.HidePagesIfNeeded();

                // Load combo boxes
                this.LoadComboBoxes();
            }
            catch (Exception ex)
            {
                // Show error msge
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// LoadComboBoxes
        /// </summary>
        private void LoadComboBoxes()
        {
            // Add the first ComboItem
            this.HistoryCombo.Properties.Items.Add(Properties.Resources.lblAsSingleDoc_Text);

            // Selecting right after the first Add makes index 0 valid, since exactly one item
            // exists at that point. The single-document choice is therefore the default for every
            // merge type. Items are appended without clearing, so this method expects to run once
            // per form; a second call would duplicate every entry.
            HistoryCombo.SelectedIndex = 0;

            // If we are performing a merge
            if (MergeType == MergeType.Word)
            {
                // For a Word merge the list ends with two entries: 0 = as a single document, 1 =
                // as separate printed documents.
                this.HistoryCombo.Properties.Items.Add(Properties.Resources.lblAsSeparatePrintedDoc_Text);
            }
            // If we are sending emails
            else if (MergeType == MergeType.Email)
            {
                // For an e-mail merge the list ends with three entries: 0 = as a single document,
                // 1 = create e-mails, 2 = send e-mails. A merge type that is neither Word nor
                // Email keeps only entry 0.
                this.HistoryCombo.Properties.Items.Add(Properties.Resources.lblCreateEmails_Text);

                // Added after the create-e-mails item, so send-e-mails is always at index 2 for an
                // e-mail merge.
                this.HistoryCombo.Properties.Items.Add(Properties.Resources.lblSendEmails_Text);
            }
        }

        /// <summary>
        /// HidePagesIfNeeded
        /// </summary>
        private void HidePagesIfNeeded()
        {
            // The e-mail options page (subject, CC and BCC) and the preview page apply only to an
            // e-mail merge. For a Word merge both are hidden, while an e-mail merge keeps both
            // visible.
            if (MergeType == MergeType.Word)
            {
                EmailOptionsPage.Visible = false;

                PreviewPage.Visible = false;
            }

            // Outside the if, so TemplatePage is hidden whatever the merge type; a merge type of
            // neither Word nor Email hides only this page.
            TemplatePage.Visible = false;
        }

        #endregion
    }
}
