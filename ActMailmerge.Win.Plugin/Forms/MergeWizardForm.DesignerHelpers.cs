/*
 * Static helpers that each do one step of building this form's interface: cast an object-typed
 * target to one WinForms or DevExpress type, then set one property, read one sub-object or
 * collection, append items, or attach one event handler. The getters return collections and option
 * objects typed as object, and the matching Add or Set helper casts them back, so a build sequence
 * alternates get and add calls. No helper keeps state; every effect lands on the objects passed
 * in. For helpers that take a target, a wrong type throws InvalidCastException at the cast before
 * anything changes, and a null target throws NullReferenceException at the member access.
 * NoInlining keeps each helper a separate call frame.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Act.Core.Utlities;
using Act.UI;
using ActMailmerge.Core;
using ActMailmerge.Localization;
using ActMailmerge.Logger;
using ActMailmerge.OpenXML;
using ActMailmerge.Shared;
using ActMailmerge.Shared.Model;
using ActMailmerge.Win.Plugin.Forms.SelectDataSources;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraWizard;

namespace ActMailmerge.Win.Plugin.Forms {
    public partial class MergeWizardForm : RibbonForm {
        /// <summary>
        /// The runtime array must be a BarItem[] or an array of a derived item type. An object[]
        /// holding bar items still fails the cast, because array casts check the array's own type,
        /// not its elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBarItems(object target, object value) {
            ((BarItems)target).AddRange((BarItem[])value);
        }

        /// <summary>
        /// The value is written as given. Nothing here compares it with the ids of items already
        /// added to the ribbon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRibbonMaxItemId(object target, int value) {
            ((RibbonControl)target).MaxItemId = value;
        }

        /// <summary>
        /// Returns the ribbon's page-category options typed as object. SetPageCategoryShowCaptions
        /// takes this object and casts it to RibbonPageCategoryOptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageCategoryOptions(object target) {
            return ((RibbonControl)target).OptionsPageCategories;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageCategoryShowCaptions(object target, bool value) {
            ((RibbonPageCategoryOptions)target).ShowCaptions = value;
        }

        /// <summary>
        /// The enum value is stored unchanged. Because it is passed as a typed enum, no unboxing or
        /// parsing happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPopupShowMode(object target, PopupShowMode value) {
            ((RibbonControl)target).PopupShowMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRibbonStyle(object target, RibbonControlStyle value) {
            ((RibbonControl)target).RibbonStyle = value;
        }

        /// <summary>
        /// DefaultBoolean has three states. True and False force the button on or off, and Default
        /// leaves the choice to the ribbon. The same pattern holds for the other ribbon Show*
        /// setters below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowApplicationButton(object target, DefaultBoolean value) {
            ((RibbonControl)target).ShowApplicationButton = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowDisplayOptionsMenuButton(object target, DefaultBoolean value) {
            ((RibbonControl)target).ShowDisplayOptionsMenuButton = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowExpandCollapseButton(object target, DefaultBoolean value) {
            ((RibbonControl)target).ShowExpandCollapseButton = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowMoreCommandsButton(object target, DefaultBoolean value) {
            ((RibbonControl)target).ShowMoreCommandsButton = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowPageHeadersInFormCaption(object target, DefaultBoolean value) {
            ((RibbonControl)target).ShowPageHeadersInFormCaption = value;
        }

        /// <summary>
        /// ShowPageHeadersMode and ShowPageKeyTipsMode are separate enums, so the two display modes
        /// set by this setter and the next are independent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageHeadersDisplayMode(object target, ShowPageHeadersMode value) {
            ((RibbonControl)target).ShowPageHeadersMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageKeyTipsDisplayMode(object target, ShowPageKeyTipsMode value) {
            ((RibbonControl)target).ShowPageKeyTipsMode = value;
        }

        /// <summary>
        /// This setter and the next write plain booleans on the ribbon itself. The quick access
        /// toolbar's own customize item is set through GetRibbonToolbar and
        /// SetQatCustomizeItemVisible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetQatLocationSelectorVisible(object target, bool value) {
            ((RibbonControl)target).ShowQatLocationSelector = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolbarCustomizeItemVisible(object target, bool value) {
            ((RibbonControl)target).ShowToolbarCustomizeItem = value;
        }

        /// <summary>
        /// Returns the ribbon's quick access toolbar as object. SetQatCustomizeItemVisible casts it
        /// to RibbonQuickAccessToolbar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRibbonToolbar(object target) {
            return ((RibbonControl)target).Toolbar;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetQatCustomizeItemVisible(object target, bool value) {
            ((RibbonQuickAccessToolbar)target).ShowCustomizeItem = value;
        }

        /// <summary>
        /// Returns the live child collection, not a copy, so AddControlToCollection changes the
        /// control directly. Adding a control that already has another parent moves it out of that
        /// parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlChildren(object target) {
            return ((Control)target).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlToCollection(object target, object value) {
            ((Control.ControlCollection)target).Add((Control)value);
        }

        /// <summary>
        /// Docked siblings are laid out by their order in the parent's Controls collection. The
        /// order of AddControlToCollection calls therefore decides which docked control takes the
        /// edge first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlDock(object target, DockStyle value) {
            ((Control)target).Dock = value;
        }

        /// <summary>
        /// Returns the wizard's live page collection. AddWizardPages appends to it in array order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWizardPages(object target) {
            return ((WizardControl)target).Pages;
        }

        /// <summary>
        /// As with AddBarItems, the runtime array type must be BaseWizardPage[] or an array of a
        /// derived page type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWizardPages(object target, object value) {
            ((WizardPageCollection)target).AddRange((BaseWizardPage[])value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWizardSize(object target, Size value) {
            ((WizardControl)target).Size = value;
        }

        /// <summary>
        /// The handler must already be a WizardPageChangedEventHandler. A delegate of another type
        /// with the same signature still fails the cast. Attaching the same handler twice makes it
        /// run twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachSelectedPageChangedHandler(object target, object handler) {
            ((WizardControl)target).SelectedPageChanged += (WizardPageChangedEventHandler)handler;
        }

        /// <summary>
        /// The changing event is raised before the page switch; its arguments let the handler stop
        /// the switch. The changed event above is raised after the switch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachSelectedPageChangingHandler(object target, object handler) {
            ((WizardControl)target).SelectedPageChanging += (WizardPageChangingEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachControlClickHandler(object target, object handler) {
            ((Control)target).Click += (EventHandler)handler;
        }

        /// <summary>
        /// A null value passes the cast and is assigned. Any non-null value must implement
        /// IDXMenuManager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEditMenuManager(object target, object value) {
            ((BaseEdit)target).MenuManager = (DevExpress.Utils.Menu.IDXMenuManager)value;
        }

        /// <summary>
        /// The flag is set on the repository item, so it applies to every editor that uses this
        /// item's settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRepositoryItemReadOnly(object target, bool value) {
            ((RepositoryItem)target).ReadOnly = value;
        }

        /// <summary>
        /// This setter and the next three each write one navigation flag on a single wizard page.
        /// Each page carries its own flags, so they must be set page by page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageAllowBack(object target, bool value) {
            ((BaseWizardPage)target).AllowBack = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageAllowCancel(object target, bool value) {
            ((BaseWizardPage)target).AllowCancel = value;
        }

        /// <summary>
        /// Sorting is a setting on the combo box repository item and applies wherever that item is
        /// used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboBoxSorted(object target, bool value) {
            ((RepositoryItemComboBox)target).Sorted = value;
        }

        /// <summary>
        /// TextEditStyles controls whether the text box part of a button edit can be typed in, is
        /// disabled, or is hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonEditTextStyle(object target, TextEditStyles value) {
            ((RepositoryItemButtonEdit)target).TextEditStyle = value;
        }

        /// <summary>
        /// The value must be a string or null; any other object fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckEditCaption(object target, object value) {
            ((BaseRepositoryItemCheckEdit)target).Caption = (string)value;
        }

        /// <summary>
        /// Returns the check edit's CheckBoxOptions as object. SetCheckBoxStyle casts it back to
        /// set its Style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCheckBoxOptions(object target) {
            return ((RepositoryItemCheckEdit)target).CheckBoxOptions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxStyle(object target, CheckBoxStyle value) {
            ((DevExpress.XtraEditors.CheckBoxOptions)target).Style = value;
        }

        /// <summary>
        /// Check edits that share the same RadioGroupIndex behave as a mutually exclusive group.
        /// This helper writes the index unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioGroupIndex(object target, int value) {
            ((RepositoryItemCheckEdit)target).RadioGroupIndex = value;
        }

        /// <summary>
        /// TabStop is set on the editor control, not on a repository item, so it affects only this
        /// one editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEditTabStop(object target, bool value) {
            ((BaseEdit)target).TabStop = value;
        }

        /// <summary>
        /// The handler must be an EventHandler; it runs each time the Checked value changes,
        /// including changes made from code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachCheckedChangedHandler(object target, object handler) {
            ((CheckEdit)target).CheckedChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageAllowFinish(object target, bool value) {
            ((BaseWizardPage)target).AllowFinish = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageAllowNext(object target, bool value) {
            ((BaseWizardPage)target).AllowNext = value;
        }

        /// <summary>
        /// Returns the ribbon's page collection typed as object; AddRibbonPages appends to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRibbonPages(object target) {
            return ((RibbonControl)target).Pages;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRibbonPages(object target, object value) {
            ((RibbonPageCollection)target).AddRange((RibbonPage[])value);
        }

        /// <summary>
        /// Returns the ribbon's repository item collection. AddRepositoryItems appends
        /// RepositoryItem arrays to it; the array cast rule is the same as in AddBarItems.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRibbonRepositoryItems(object target) {
            return ((RibbonControl)target).RepositoryItems;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRepositoryItems(object target, object value) {
            ((RepositoryItemCollection)target).AddRange((RepositoryItem[])value);
        }

        /// <summary>
        /// The name is set on the bar item, not on its links. Name, caption and tag setters here
        /// all target BarItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBarItemName(object target, object value) {
            ((BarItem)target).Name = (string)value;
        }

        /// <summary>
        /// Returns the container item's link collection. AddBarItemLink and
        /// AddBarItemLinkWithCaption cast it to BarItemLinkCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContainerItemLinks(object target) {
            return ((BarCustomContainerItem)target).ItemLinks;
        }

        /// <summary>
        /// Returns the new link as object so the caller can configure it. Both the item and the
        /// caption are cast before Add is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddBarItemLinkWithCaption(object target, object item, object caption) {
            return ((BarItemLinkCollection)target).Add((BarItem)item, (string)caption);
        }

        /// <summary>
        /// Same as AddBarItemLinkWithCaption but uses the one-argument Add overload, and also
        /// returns the created link.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddBarItemLink(object target, object item) {
            return ((BarItemLinkCollection)target).Add((BarItem)item);
        }

        /// <summary>
        /// Tag takes any object, including null, so no cast is applied to the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBarItemTag(object target, object value) {
            ((BarItem)target).Tag = value;
        }

        /// <summary>
        /// Any RepositoryItem subtype passes the cast, and so does null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBarEditItemEdit(object target, object value) {
            ((BarEditItem)target).Edit = (RepositoryItem)value;
        }

        /// <summary>
        /// Returns the container's persisted link list. AddLinkPersistInfos appends a
        /// LinkPersistInfo array to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLinksPersistInfo(object target) {
            return ((BarLinkContainerItem)target).LinksPersistInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinkPersistInfos(object target, object value) {
            ((LinksInfo)target).AddRange((LinkPersistInfo[])value);
        }

        /// <summary>
        /// Returns the gallery owned by the ribbon gallery item. The column count, groups and image
        /// size helpers all cast it to BaseGallery.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBarGallery(object target) {
            return ((RibbonGalleryBarItem)target).Gallery;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGalleryColumnCount(object target, int value) {
            ((BaseGallery)target).ColumnCount = value;
        }

        /// <summary>
        /// Returns the gallery's group collection; AddGalleryItemGroups appends a GalleryItemGroup
        /// array to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGalleryGroups(object target) {
            return ((BaseGallery)target).Groups;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGalleryItemGroups(object target, object value) {
            ((GalleryItemGroupCollection)target).AddRange((GalleryItemGroup[])value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGalleryImageSize(object target, Size value) {
            ((BaseGallery)target).ImageSize = value;
        }

        /// <summary>
        /// Returns a ribbon page's group collection; AddPageGroups appends RibbonPageGroup arrays
        /// to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageGroups(object target) {
            return ((RibbonPage)target).Groups;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPageGroups(object target, object value) {
            ((RibbonPageGroupCollection)target).AddRange((RibbonPageGroup[])value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageName(object target, object value) {
            ((RibbonPage)target).Name = (string)value;
        }

        /// <summary>
        /// This setter and the next four fill in one ReduceOperation field each. They write the
        /// values as given, with no check that GroupName names a group on the page or that
        /// ItemLinkIndex and ItemLinksCount fall within that group's links.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReduceOperationBehavior(object target, ReduceOperationBehavior value) {
            ((ReduceOperation)target).Behavior = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReduceOperationGroupName(object target, object value) {
            ((ReduceOperation)target).GroupName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReduceOperationItemLinkIndex(object target, int value) {
            ((ReduceOperation)target).ItemLinkIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReduceOperationItemLinksCount(object target, int value) {
            ((ReduceOperation)target).ItemLinksCount = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReduceOperationType(object target, ReduceOperationType value) {
            ((ReduceOperation)target).Operation = value;
        }

        /// <summary>
        /// Returns the page's reduce-operation collection. AddReduceOperation adds one fully
        /// configured operation to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageReduceOperations(object target) {
            return ((RibbonPage)target).ReduceOperations;
        }

        /// <summary>
        /// Returns the int that the collection's Add yields for the new entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddReduceOperation(object target, object value) {
            return ((ReduceOperationCollection)target).Add((ReduceOperation)value);
        }

        /// <summary>
        /// As with the ribbon's Show* setters, DefaultBoolean.Default leaves the choice to the
        /// group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupCaptionButtonVisible(object target, DefaultBoolean value) {
            ((RibbonPageGroup)target).CaptionButtonVisible = value;
        }

        /// <summary>
        /// Returns the group's link collection, which feeds AddBarItemLink or
        /// AddBarItemLinkWithCaption in the same way as GetContainerItemLinks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGroupItemLinks(object target) {
            return ((RibbonPageGroup)target).ItemLinks;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupName(object target, object value) {
            ((RibbonPageGroup)target).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBarItemCaption(object target, object value) {
            ((BarItem)target).Caption = (string)value;
        }

        /// <summary>
        /// Text is set on the page group, while SetGroupName sets its Name; the two are set
        /// separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupText(object target, object value) {
            ((RibbonPageGroup)target).Text = (string)value;
        }

        /// <summary>
        /// Scaling compares these design dimensions with the current ones. With AutoScaleMode.Font
        /// and dimensions of (6, 13), a current font measuring (12, 26) doubles child sizes and
        /// positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object target, SizeF value) {
            ((ContainerControl)target).AutoScaleDimensions = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object target, AutoScaleMode value) {
            ((ContainerControl)target).AutoScaleMode = value;
        }

        /// <summary>
        /// ClientSize is the area inside the borders and caption, so the outer window ends up
        /// larger than this value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormClientSize(object target, Size value) {
            ((Form)target).ClientSize = value;
        }

        /// <summary>
        /// Has the same body as GetControlChildren and returns the same live collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContainerControls(object target) {
            return ((Control)target).Controls;
        }

        /// <summary>
        /// Returns the form's icon options as object. SetImageOptionsSvgImage needs an ImageOptions
        /// instance, so this object must be of that type for the pair to work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormIconOptions(object target) {
            return ((XtraForm)target).IconOptions;
        }

        /// <summary>
        /// Takes no target and returns the resource typed as object. SetImageOptionsSvgImage
        /// accepts it only if it is an SvgImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMailImage() {
            return ActMailmerge.Win.Plugin.Properties.Resources.Mail;
        }

        /// <summary>
        /// Both casts are checked: the target must be an ImageOptions and the value an SvgImage or
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageOptionsSvgImage(object target, object value) {
            ((DevExpress.Utils.ImageOptions)target).SvgImage = (DevExpress.Utils.Svg.SvgImage)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName2(object target, object value) {
            ((Control)target).Name = (string)value;
        }

        /// <summary>
        /// The ribbon is cast to RibbonControl and the form to RibbonForm, so a plain Form target
        /// fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormRibbon(object target, object value) {
            ((RibbonForm)target).Ribbon = (RibbonControl)value;
        }

        /// <summary>
        /// StartPosition takes effect when the form is first shown, so setting it afterwards does
        /// not move a form that is already visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormStartPosition(object target, FormStartPosition value) {
            ((Form)target).StartPosition = value;
        }

        /// <summary>
        /// The Load handler runs once, before the form is first displayed; attaching it twice runs
        /// it twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachFormLoadHandler(object target, object handler) {
            ((Form)target).Load += (EventHandler)handler;
        }

        /// <summary>
        /// Ends an ISupportInitialize batch. It should follow a BeginInit on the same object, which
        /// applies the properties set between the two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInit3(object target) {
            ((ISupportInitialize)target).EndInit();
        }

        /// <summary>
        /// With performLayout true, any layout pending since suspension runs at once; with false,
        /// the suspension is only lifted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object target, bool performLayout) {
            ((Control)target).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Has the same body as ReapplyControlLayout; both force a layout pass on the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object target) {
            ((Control)target).PerformLayout();
        }

        /// <summary>
        /// Same call as ResumeControlLayout, but the target must be an XtraForm, so a plain Control
        /// fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object target, bool performLayout) {
            ((XtraForm)target).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReapplyControlLayout(object target) {
            ((Control)target).PerformLayout();
        }
    }
}
