/*
 * Static one-line wrappers that take untyped object arguments, cast them to a concrete OAuth,
 * WinForms or DevExpress type, and perform a single property set, event subscription or call. The
 * OAuth group lets a caller subscribe to OAuthManager's completion event, start sign-in for an
 * email type, read the result from OAuthCompletedEventArgs, and persist the tokens through
 * SaveConfig. The other groups follow designer-style form building. BeginInitControl and the
 * Suspend helpers open a batch of property setters, and EndInitControl and ResumeControlLayout
 * close it. No state is kept here, so every effect lands on the object passed in, and a wrong
 * argument type throws InvalidCastException at the cast.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Core.OAuth;
using ActMailmerge.Localization;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraWaitForm;

#endregion

namespace ActMailmerge.Win.Plugin.Forms;

public partial class SettingsForm : RibbonForm
{
    #region OAuth

    /// <summary>
    /// Delegate removal matches by equality, so the handler must equal the one given to
    /// AddOAuthCompletedHandler; otherwise nothing is removed and the old handler keeps firing.
    /// </summary>
    internal static void RemoveOAuthCompletedHandler(object manager, object handler)
    {
        ((OAuthManager) manager).OnOAuthCompleted -= (OAuthManager.OAuthCompletedEventHandler) handler;
    }

    /// <summary>
    /// The handler must be an OAuthManager.OAuthCompletedEventHandler, because a plain EventHandler
    /// fails the cast. Subscribing the same handler twice makes it run twice per completion.
    /// </summary>
    internal static void AddOAuthCompletedHandler(object manager, object handler)
    {
        ((OAuthManager) manager).OnOAuthCompleted += (OAuthManager.OAuthCompletedEventHandler) handler;
    }

    /// <summary>
    /// Subscribe with AddOAuthCompletedHandler before calling this, since a handler added after an
    /// event is raised never sees that event.
    /// </summary>
    internal static void InvokeStartOAuth(object manager, EmailType emailType)
    {
        ((OAuthManager) manager).StartOAuth(emailType);
    }

    internal static bool GetOAuthIsError(object args)
    {
        // Gates the result handling: callers should check this before reading tokens or error
        // details.
        return ((OAuthCompletedEventArgs) args).IsError;
    }

    internal static object GetOAuthTokens(object args)
    {
        // Returned untyped so it can be handed straight to SaveOAuthConfig, which casts it back to
        // OAuthTokens.
        return ((OAuthCompletedEventArgs) args).OAuthTokens;
    }

    internal static object GetLocalizedText(int id)
    {
        // The result comes back as object; ConcatStrings and ShowMessage cast it back to string.
        return Localization2.StringResources.GetString(id);
    }

    internal static object GetErrorDetailsJson(object args)
    {
        // Read from the same args object as IsError, and meaningful for the error path.
        return ((OAuthCompletedEventArgs) args).ErrorDetailsJson;
    }

    internal static object ConcatStrings(object first, object second)
    {
        // string.Concat treats a null argument as empty, so ConcatStrings(null, "x") yields "x". A
        // non-string argument throws at the cast.
        return string.Concat((string) first, (string) second);
    }

    internal static DialogResult ShowMessage(object text)
    {
        // Only the text is given, so the box has no caption and only an OK button, and it returns
        // DialogResult.OK when closed.
        return MessageBox.Show((string) text);
    }

    internal static object GetAuthTokens(object args)
    {
        // Reads the same OAuthTokens property as GetOAuthTokens.
        return ((OAuthCompletedEventArgs) args).OAuthTokens;
    }

    internal static bool SaveOAuthConfig(object manager, object tokens)
    {
        // Passes on SaveConfig's bool so the caller can choose between the success message and an
        // error.
        return ((OAuthManager) manager).SaveConfig((OAuthTokens) tokens);
    }

    internal static object GetAuthSuccessMessage()
    {
        // Localized text from the Strings resource class, shown after tokens are saved.
        return Strings.AuthenticatedSuccessfully;
    }

    internal static object GetTokenRefreshFailedMessage()
    {
        // Localized text telling the user to sign in again when a token refresh fails.
        return Strings.OAuthTokenCouldNotBeRefreshedPleaseClickTheSignInButtonToLogInToYourAccountAndTryAgain;
    }

    #endregion

    #region Form and Controls

    /// <summary>
    /// The page is cast to XtraTabPage and the control to XtraTabControl; this selects the page by
    /// object reference, not by index.
    /// </summary>
    internal static void SetSelectedTabPage(object tabControl, object tabPage)
    {
        ((XtraTabControl) tabControl).SelectedTabPage = (XtraTabPage) tabPage;
    }

    /// <summary>
    /// Works for any IDisposable, such as a components container.
    /// </summary>
    internal static void DisposeObject(object disposable)
    {
        ((IDisposable) disposable).Dispose();
    }

    /// <summary>
    /// Dispose(bool) is protected on Form, but it can be called here on another SettingsForm
    /// instance because this code is inside SettingsForm. Passing true also releases managed
    /// resources.
    /// </summary>
    internal static void DisposeForm(object form, bool disposing)
    {
        ((SettingsForm) form).Dispose(disposing);
    }

    internal static Type ResolveType(RuntimeTypeHandle handle)
    {
        // Turns a runtime type handle back into a Type, so typeof(SettingsForm).TypeHandle yields
        // the SettingsForm Type.
        return Type.GetTypeFromHandle(handle);
    }

    /// <summary>
    /// Every BeginInit must be matched by EndInitControl on the same object, or the control's
    /// initialization stays open.
    /// </summary>
    internal static void BeginInitControl(object control)
    {
        ((ISupportInitialize) control).BeginInit();
    }

    /// <summary>
    /// Layout suspension nests by count, so each call needs a matching ResumeControlLayout before
    /// layout runs again.
    /// </summary>
    internal static void SuspendControlLayout(object control)
    {
        ((Control) control).SuspendLayout();
    }

    internal static object GetTextEditProperties(object edit)
    {
        // Returns the repository item that holds the editor's settings. The password and mask
        // helpers below cast it to RepositoryItemTextEdit.
        return ((TextEdit) edit).Properties;
    }

    internal static object GetSpinEditProperties(object edit)
    {
        // A SpinEdit's properties derive from the text and button edit repository items, so the
        // same object also works with GetButtonEditButtons and the mask helpers.
        return ((SpinEdit) edit).Properties;
    }

    /// <summary>
    /// Takes an XtraForm rather than any Control, so a plain Control argument throws.
    /// </summary>
    internal static void SuspendFormLayout(object form)
    {
        ((XtraForm) form).SuspendLayout();
    }

    internal static void SetRibbonPageName(object page, object name)
    {
        ((RibbonPage) page).Name = (string) name;
    }

    internal static void SetRibbonPageText(object page, object text)
    {
        ((RibbonPage) page).Text = (string) text;
    }

    internal static void SetControlLocation(object control, Point location)
    {
        ((Control) control).Location = location;
    }

    internal static void SetControlName(object control, object name)
    {
        ((Control) control).Name = (string) name;
    }

    internal static void SetControlSize(object control, Size size)
    {
        ((Control) control).Size = size;
    }

    /// <summary>
    /// TabIndex sets the focus order among siblings; lower values are reached first with the Tab
    /// key.
    /// </summary>
    internal static void SetControlTabIndex(object control, int tabIndex)
    {
        ((Control) control).TabIndex = tabIndex;
    }

    /// <summary>
    /// The handler must be an EventHandler, and it is added on top of any existing subscribers.
    /// </summary>
    internal static void AddControlClickHandler(object control, object handler)
    {
        ((Control) control).Click += (EventHandler) handler;
    }

    internal static object GetControlCollection(object control)
    {
        return ((Control) control).Controls;
    }

    /// <summary>
    /// Adding a control that already has a parent moves it into this collection and out of the old
    /// one.
    /// </summary>
    internal static void AddControlToCollection(object collection, object control)
    {
        ((Control.ControlCollection) collection).Add((Control) control);
    }

    internal static void SetControlAutoSize(object control, bool autoSize)
    {
        ((Control) control).AutoSize = autoSize;
    }

    internal static void SetButtonVisualStyleBackColor(object button, bool useVisualStyleBackColor)
    {
        ((ButtonBase) button).UseVisualStyleBackColor = useVisualStyleBackColor;
    }

    /// <summary>
    /// CheckedChanged fires on both checking and unchecking. When the selection moves within a
    /// radio group, the handler runs for the old button and the new one, so it should read Checked.
    /// </summary>
    internal static void AddRadioCheckedChangedHandler(object radioButton, object handler)
    {
        ((RadioButton) radioButton).CheckedChanged += (EventHandler) handler;
    }

    internal static object GetTabControlAppearance(object tabControl)
    {
        return ((XtraTabControl) tabControl).Appearance;
    }

    /// <summary>
    /// SystemColors.Control follows the Windows color scheme, not a fixed value.
    /// </summary>
    internal static Color GetControlBackColor()
    {
        return SystemColors.Control;
    }

    /// <summary>
    /// DevExpress uses this BackColor only when the appearance's Options.UseBackColor is true,
    /// which is why SetAppearanceUseBackColor exists alongside it.
    /// </summary>
    internal static void SetAppearanceBackColor(object appearance, Color color)
    {
        ((AppearanceObject) appearance).BackColor = color;
    }

    internal static object GetAppearanceOptions(object appearance)
    {
        return ((AppearanceObject) appearance).Options;
    }

    internal static void SetAppearanceUseBackColor(object options, bool useBackColor)
    {
        ((AppearanceOptions) options).UseBackColor = useBackColor;
    }

    internal static object GetTabPages(object tabControl)
    {
        return ((XtraTabControl) tabControl).TabPages;
    }

    /// <summary>
    /// Needs a real XtraTabPage[]; a list or a differently typed array fails the cast.
    /// </summary>
    internal static void AddTabPages(object collection, object pages)
    {
        ((XtraTabPageCollection) collection).AddRange((XtraTabPage[]) pages);
    }

    internal static object GetTabPageAppearance(object tabPage)
    {
        return ((XtraTabPage) tabPage).Appearance;
    }

    internal static object GetPageClientAppearance(object pageAppearance)
    {
        // PageClient is the appearance of the page body, as opposed to its header.
        return ((PageAppearance) pageAppearance).PageClient;
    }

    internal static void SetTabPageSize(object tabPage, Size size)
    {
        ((XtraTabPage) tabPage).Size = size;
    }

    internal static void SetCheckEditStyle(object properties, CheckStyles checkStyle)
    {
        ((RepositoryItemCheckEdit) properties).CheckStyle = checkStyle;
    }

    internal static void SetCheckEditRadioGroupIndex(object properties, int radioGroupIndex)
    {
        ((RepositoryItemCheckEdit) properties).RadioGroupIndex = radioGroupIndex;
    }

    internal static void SetEditTabStop(object edit, bool tabStop)
    {
        ((BaseEdit) edit).TabStop = tabStop;
    }

    internal static void SetEditValue(object edit, object value)
    {
        ((BaseEdit) edit).EditValue = value;
    }

    /// <summary>
    /// When true, typed characters are shown as the system password character.
    /// </summary>
    internal static void SetTextEditUseSystemPasswordChar(object properties, bool useSystemPasswordChar)
    {
        ((RepositoryItemTextEdit) properties).UseSystemPasswordChar = useSystemPasswordChar;
    }

    internal static object GetButtonEditButtons(object properties)
    {
        return ((RepositoryItemButtonEdit) properties).Buttons;
    }

    /// <summary>
    /// Needs an EditorButton[] array, in the same way as AddTabPages.
    /// </summary>
    internal static void AddEditorButtons(object collection, object buttons)
    {
        ((EditorButtonCollection) collection).AddRange((EditorButton[]) buttons);
    }

    /// <summary>
    /// False limits the spin editor to whole numbers.
    /// </summary>
    internal static void SetSpinEditIsFloatValue(object properties, bool isFloatValue)
    {
        ((RepositoryItemSpinEdit) properties).IsFloatValue = isFloatValue;
    }

    internal static object GetTextEditMaskSettings(object properties)
    {
        return ((RepositoryItemTextEdit) properties).MaskSettings;
    }

    /// <summary>
    /// Settings are set by string key on DevExpress's generic MaskSettings, so the object must come
    /// from GetTextEditMaskSettings.
    /// </summary>
    internal static void SetMaskSettings(object maskSettings, object key, object value)
    {
        ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>) maskSettings).Set((string) key, value);
    }

    internal static void SetSpinEditMaxValue(object properties, decimal maxValue)
    {
        ((RepositoryItemSpinEdit) properties).MaxValue = maxValue;
    }

    /// <summary>
    /// Minimum and maximum are decimals, matching the editor's value type.
    /// </summary>
    internal static void SetSpinEditMinValue(object properties, decimal minValue)
    {
        ((RepositoryItemSpinEdit) properties).MinValue = minValue;
    }

    internal static object GetStyleControlAppearance(object control)
    {
        return ((BaseStyleControl) control).Appearance;
    }

    internal static Color GetTransparentColor()
    {
        // Used with GetStyleControlAppearance so a control's background shows through to its
        // parent.
        return Color.Transparent;
    }

    internal static void SetProgressPanelContentAlignment(object progressPanel, System.Drawing.ContentAlignment alignment)
    {
        ((ProgressPanel) progressPanel).ContentAlignment = alignment;
    }

    internal static void SetProgressPanelAnimationType(object progressPanel, WaitingAnimatorType animationType)
    {
        ((ProgressPanel) progressPanel).WaitAnimationType = animationType;
    }

    /// <summary>
    /// False keeps the radio button out of the Tab-key order.
    /// </summary>
    internal static void SetRadioTabStop(object radioButton, bool tabStop)
    {
        ((RadioButton) radioButton).TabStop = tabStop;
    }

    #endregion

    #region Ribbon

    internal static void SetBarItemCaption(object item, object caption)
    {
        ((BarItem) item).Caption = (string) caption;
    }

    /// <summary>
    /// Item ids are integers set one by one here; SetRibbonMaxItemId sets the ribbon's counter for
    /// assigning ids.
    /// </summary>
    internal static void SetBarItemId(object item, int id)
    {
        ((BarItem) item).Id = id;
    }

    internal static void SetBarItemName(object item, object name)
    {
        ((BarItem) item).Name = (string) name;
    }

    internal static object GetRibbonExpandCollapseItem(object ribbon)
    {
        // Built-in item owned by the ribbon, returned so it can be included in the AddBarItems
        // range.
        return ((RibbonControl) ribbon).ExpandCollapseItem;
    }

    internal static object GetRibbonItems(object ribbon)
    {
        return ((RibbonControl) ribbon).Items;
    }

    /// <summary>
    /// Needs a BarItem[] array, in the same way as the other AddRange wrappers.
    /// </summary>
    internal static void AddBarItems(object items, object barItems)
    {
        ((BarItems) items).AddRange((BarItem[]) barItems);
    }

    internal static void SetRibbonMaxItemId(object ribbon, int maxItemId)
    {
        ((RibbonControl) ribbon).MaxItemId = maxItemId;
    }

    internal static object GetRibbonOptionsPageCategories(object ribbon)
    {
        return ((RibbonControl) ribbon).OptionsPageCategories;
    }

    internal static void SetPageCategoryShowCaptions(object options, bool showCaptions)
    {
        ((RibbonPageCategoryOptions) options).ShowCaptions = showCaptions;
    }

    internal static void SetRibbonPopupShowMode(object ribbon, DevExpress.XtraBars.PopupShowMode popupShowMode)
    {
        ((RibbonControl) ribbon).PopupShowMode = popupShowMode;
    }

    internal static void SetRibbonStyle(object ribbon, RibbonControlStyle ribbonStyle)
    {
        ((RibbonControl) ribbon).RibbonStyle = ribbonStyle;
    }

    /// <summary>
    /// DefaultBoolean has three states; Default leaves the choice to the ribbon rather than forcing
    /// True or False.
    /// </summary>
    internal static void SetRibbonShowApplicationButton(object ribbon, DefaultBoolean value)
    {
        ((RibbonControl) ribbon).ShowApplicationButton = value;
    }

    internal static void SetRibbonShowDisplayOptionsMenuButton(object ribbon, DefaultBoolean value)
    {
        ((RibbonControl) ribbon).ShowDisplayOptionsMenuButton = value;
    }

    internal static void SetRibbonShowExpandCollapseButton(object ribbon, DefaultBoolean value)
    {
        ((RibbonControl) ribbon).ShowExpandCollapseButton = value;
    }

    internal static void SetRibbonShowMoreCommandsButton(object ribbon, DefaultBoolean value)
    {
        ((RibbonControl) ribbon).ShowMoreCommandsButton = value;
    }

    internal static void SetRibbonShowPageHeadersInFormCaption(object ribbon, DefaultBoolean value)
    {
        ((RibbonControl) ribbon).ShowPageHeadersInFormCaption = value;
    }

    internal static void SetRibbonShowPageHeadersMode(object ribbon, ShowPageHeadersMode mode)
    {
        ((RibbonControl) ribbon).ShowPageHeadersMode = mode;
    }

    internal static void SetRibbonShowPageKeyTipsMode(object ribbon, ShowPageKeyTipsMode mode)
    {
        ((RibbonControl) ribbon).ShowPageKeyTipsMode = mode;
    }

    internal static void SetRibbonShowQatLocationSelector(object ribbon, bool value)
    {
        ((RibbonControl) ribbon).ShowQatLocationSelector = value;
    }

    internal static void SetRibbonShowToolbarCustomizeItem(object ribbon, bool value)
    {
        ((RibbonControl) ribbon).ShowToolbarCustomizeItem = value;
    }

    internal static object GetRibbonToolbar(object ribbon)
    {
        return ((RibbonControl) ribbon).Toolbar;
    }

    internal static void SetQuickAccessShowCustomizeItem(object toolbar, bool value)
    {
        ((RibbonQuickAccessToolbar) toolbar).ShowCustomizeItem = value;
    }

    #endregion

    #region Form Setup

    /// <summary>
    /// Gives the design-time font or DPI metrics; together with the mode from
    /// SetContainerAutoScaleMode, the runtime scales controls by the ratio to the current metrics.
    /// </summary>
    internal static void SetContainerAutoScaleDimensions(object container, SizeF dimensions)
    {
        ((ContainerControl) container).AutoScaleDimensions = dimensions;
    }

    internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode)
    {
        ((ContainerControl) container).AutoScaleMode = mode;
    }

    /// <summary>
    /// ClientSize excludes the border and caption, so the outer window ends up larger than this
    /// size.
    /// </summary>
    internal static void SetFormClientSize(object form, Size size)
    {
        ((Form) form).ClientSize = size;
    }

    internal static object GetFormControls(object control)
    {
        return ((Control) control).Controls;
    }

    internal static void SetFormBorderStyle(object form, FormBorderStyle borderStyle)
    {
        ((Form) form).FormBorderStyle = borderStyle;
    }

    internal static object GetFormIconOptions(object form)
    {
        return ((XtraForm) form).IconOptions;
    }

    internal static object GetResourceObject(object resourceManager, object name)
    {
        // ResourceManager.GetObject returns null for an unknown name, and SetFormIcon would then
        // set a null icon.
        return ((ResourceManager) resourceManager).GetObject((string) name);
    }

    internal static void SetFormIcon(object iconOptions, object icon)
    {
        ((BaseFormIconOptions) iconOptions).Icon = (Icon) icon;
    }

    internal static object GetMailIcon()
    {
        // Icon from the project's Properties.Resources, an alternative to a ResourceManager
        // lookup.
        return Properties.Resources.Mail;
    }

    /// <summary>
    /// The image options object is supplied by the caller, and the image must be a DevExpress
    /// SvgImage.
    /// </summary>
    internal static void SetImageOptionsSvgImage(object imageOptions, object svgImage)
    {
        ((DevExpress.Utils.ImageOptions) imageOptions).SvgImage = (DevExpress.Utils.Svg.SvgImage) svgImage;
    }

    internal static void SetFormMaximizeBox(object form, bool maximizeBox)
    {
        ((Form) form).MaximizeBox = maximizeBox;
    }

    internal static void SetFormMinimizeBox(object form, bool minimizeBox)
    {
        ((Form) form).MinimizeBox = minimizeBox;
    }

    internal static void SetFormName(object control, object name)
    {
        ((Control) control).Name = (string) name;
    }

    /// <summary>
    /// Attaches the ribbon to the RibbonForm so the two are linked, typically with the ribbon drawn
    /// in the form's caption area.
    /// </summary>
    internal static void SetFormRibbon(object form, object ribbon)
    {
        ((RibbonForm) form).Ribbon = (RibbonControl) ribbon;
    }

    internal static void SetFormStartPosition(object form, FormStartPosition startPosition)
    {
        ((Form) form).StartPosition = startPosition;
    }

    /// <summary>
    /// Load runs once, before the form is first shown, so handlers added after that never run.
    /// </summary>
    internal static void AddFormLoadHandler(object form, object handler)
    {
        ((Form) form).Load += (EventHandler) handler;
    }

    /// <summary>
    /// Closes the BeginInitControl batch, which applies the deferred initialization.
    /// </summary>
    internal static void EndInitControl(object control)
    {
        ((ISupportInitialize) control).EndInit();
    }

    /// <summary>
    /// Passing true runs any pending layout right away; false leaves it until the next layout
    /// request.
    /// </summary>
    internal static void ResumeControlLayout(object control, bool performLayout)
    {
        ((Control) control).ResumeLayout(performLayout);
    }

    #endregion
}
