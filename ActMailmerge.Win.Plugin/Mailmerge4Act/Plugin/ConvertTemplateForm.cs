/*
 * Finds the Act templates folder and walks it recursively, passing every file with the legacy
 * template extension to MergeHelper.ConvertAdtTemplate. The flow starts when the user presses Next
 * on the welcome page and the wizard moves forward onto the conversion page. The page-changed
 * handler then runs the whole walk synchronously on the UI thread. On success it moves on to the
 * completion page. On any exception it shows the message and steps back to the welcome page. The
 * overwrite checkbox on that page is the only user setting, and it is read for each file as it is
 * converted.
 */
using ActMailmerge.Core;
using ActMailmerge.Localization;
using ActMailmerge.Logging;
using ActMailmerge.Win.Plugin.Classes;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Mailmerge4Act.Plugin
{
    /// <summary>
    /// Wizard that converts every legacy template under the templates folder, including subfolders.
    /// </summary>
    public class ConvertTemplateForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Fetched from the Act UI singleton when the form is constructed; only its ActFramework is
        /// used, to build the MergeHelper for each run.
        /// </summary>
        Act.UI.ActApplication _actApplication = Act.UI.ActApplication.Instance;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.BarStaticItem barStaticItem;
        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage;
        private DevExpress.XtraWizard.CompletionWizardPage wizardCompletionPage1;
        private DevExpress.XtraWizard.WizardPage wizardConversionProcess;
        private DevExpress.XtraEditors.LabelControl labelConversionProgress;
        private DevExpress.XtraWizard.WizardPage wizardWelcome;
        private DevExpress.XtraEditors.LabelControl labelWelcomeMessage;
        private DevExpress.XtraEditors.CheckEdit checkBoxOverwrite;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBar;

        public ConvertTemplateForm()
        {
            InitializeComponent();
        }

        private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
        }

        private void wizardControl_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            // Runs only when arriving forward on the conversion page. That page disables Back,
            // Next, Finish and Cancel, so navigation happens only through the index changes below.
            if (e.Page == wizardConversionProcess && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // The first exception from any file or directory call ends the whole walk, so
                // later files are not attempted and only that one message is shown.
                try
                {
                    PerformConversion();
                    // Pages run welcomeWizardPage (hidden), wizardWelcome,
                    // wizardConversionProcess, completion, so +1 moves to the completion page and
                    // -1 returns to wizardWelcome.
                    wizardControl.SelectedPageIndex += 1;
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Stepping back to the welcome page lets the user change the overwrite option;
                    // pressing Next again restarts the walk from the top folder.
                    wizardControl.SelectedPageIndex -= 1;
                }
            }
        }

        /// <summary>
        /// A new MergeHelper is built for each run and shared by every file in that run; it also
        /// resolves the templates folder for the Templates supplemental type.
        /// </summary>
        private void PerformConversion()
        {
            MergeHelper helper = new MergeHelper(_actApplication.ActFramework, Helpers.TempFolder);
            string templatesFolder = helper.GetSupplementalFolder(Act.Framework.SupplementalFiles.SupplementalType.Templates);
            ProcessAdtFiles(templatesFolder, helper);
        }

        /// <summary>
        /// Recursion has no depth limit. For a root holding a.adt and sub/b.adt, a.adt is
        /// converted, then sub is visited and b.adt is converted.
        /// </summary>
        void ProcessAdtFiles(string templatesFolder, MergeHelper mergeHelper)
        {
            // The extension match ignores case. Only files directly in this folder are taken here,
            // and subfolders are handled below.
            var files = Directory.GetFiles(templatesFolder).Where(file => Path.GetExtension(file).Equals(Strings.Global_AdtTemplateExtension, StringComparison.OrdinalIgnoreCase)).ToList();
            foreach (var file in files)
                ProcessFile(file, mergeHelper);

            // Files in a folder are converted before any of its subfolders are visited, depth
            // first.
            string[] directories = Directory.GetDirectories(templatesFolder);
            for (int i = 0; i < directories.Length; i++)
                ProcessAdtFiles(directories[i], mergeHelper);
        }
        void ProcessFile(string file, MergeHelper mergeHelper)
        {
            string filename = Path.GetFileName(file);
            // The file is logged before conversion, so if a conversion throws, the last log entry
            // names the file that failed.
            ActMailmerge.Logging.Logger.Instance.Log(Strings.Global_LogConversion + Strings.Global_Colon + filename);
            // The full path is passed, and the checkbox value is read again for every file.
            mergeHelper.ConvertAdtTemplate(file, checkBoxOverwrite.Checked);
            // Conversion runs on the UI thread, so messages are pumped after each file to keep the
            // marquee bar and form responsive.
            Application.DoEvents();
        }

        /// <summary>
        /// If localization fails, the error is shown but the form still opens with the texts set in
        /// InitializeComponent.
        /// </summary>
        private void ConvertTemplateForm_Load(object sender, EventArgs e)
        {
            try
            {
                LoadStrings();
            }
            catch (System.Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// These assignments repeat those in InitializeComponent, so the localized text is applied
        /// again when the form loads.
        /// </summary>
        private void LoadStrings()
        {
            wizardWelcome.Text = Strings.TemplateConverter_LoadStrings_Template_Converter;
            labelWelcomeMessage.Text = Strings.TemplateConverter_LoadStrings_The_template_converter_will_convert_all_existing_ADT_templates_into_the_newer_A4TPL_format__To_continue_with_the_conversion_process__please_press_Next_;
            checkBoxOverwrite.Text = Strings.TemplateConverter_LoadStrings_Overwrite_previously_converted_templates;
            wizardCompletionPage1.FinishText = Strings.TemplateConverter_LoadStrings_The_template_conversion_process_has_been_completed_successfully_;
        }

        /// <summary>
        /// Only components is disposed here; the base form disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order given to Pages.AddRange sets the page indexes that the page-changed handler
        /// steps through with +1 and -1. Reordering or adding pages would send it to the wrong
        /// page.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertTemplateForm));
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardCompletionPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardConversionProcess = new DevExpress.XtraWizard.WizardPage();
            this.labelConversionProgress = new DevExpress.XtraEditors.LabelControl();
            this.wizardWelcome = new DevExpress.XtraWizard.WizardPage();
            this.checkBoxOverwrite = new DevExpress.XtraEditors.CheckEdit();
            this.labelWelcomeMessage = new DevExpress.XtraEditors.LabelControl();
            this.marqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wizardConversionProcess.SuspendLayout();
            this.wizardWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxOverwrite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ribbonPage1";
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.barStaticItem});
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 2;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.OptionsPageCategories.ShowCaptions = false;
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl.ShowQatLocationSelector = false;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new System.Drawing.Size(612, 32);
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // barStaticItem
            // 
            this.barStaticItem.Caption = "barStaticItem";
            this.barStaticItem.Id = 1;
            this.barStaticItem.Name = "barStaticItem";
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.welcomeWizardPage);
            this.wizardControl.Controls.Add(this.wizardCompletionPage1);
            this.wizardControl.Controls.Add(this.wizardConversionProcess);
            this.wizardControl.Controls.Add(this.wizardWelcome);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage,
            this.wizardWelcome,
            this.wizardConversionProcess,
            this.wizardCompletionPage1});
            this.wizardControl.Size = new System.Drawing.Size(612, 477);
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.welcomeWizardPage.Size = new System.Drawing.Size(395, 345);
            this.welcomeWizardPage.Visible = false;
            // 
            // wizardCompletionPage1
            // 
            this.wizardCompletionPage1.AllowBack = false;
            this.wizardCompletionPage1.FinishText = Strings.TemplateConverter_LoadStrings_The_template_conversion_process_has_been_completed_successfully_;
            this.wizardCompletionPage1.Name = "wizardCompletionPage1";
            this.wizardCompletionPage1.ProceedText = "";
            this.wizardCompletionPage1.Size = new System.Drawing.Size(395, 368);
            this.wizardCompletionPage1.Text = "";
            // 
            // wizardConversionProcess
            // 
            this.wizardConversionProcess.AllowBack = false;
            this.wizardConversionProcess.AllowCancel = false;
            this.wizardConversionProcess.AllowFinish = false;
            this.wizardConversionProcess.AllowNext = false;
            this.wizardConversionProcess.Controls.Add(this.marqueeProgressBar);
            this.wizardConversionProcess.Controls.Add(this.labelConversionProgress);
            this.wizardConversionProcess.DescriptionText = "";
            this.wizardConversionProcess.Name = "wizardConversionProcess";
            this.wizardConversionProcess.Size = new System.Drawing.Size(580, 334);
            this.wizardConversionProcess.Text = "Converting templates";
            // 
            // labelConversionProgress
            // 
            this.labelConversionProgress.Location = new System.Drawing.Point(13, 17);
            this.labelConversionProgress.Name = "labelConversionProgress";
            this.labelConversionProgress.Size = new System.Drawing.Size(172, 13);
            this.labelConversionProgress.TabIndex = 1;
            this.labelConversionProgress.Text = "Converting templates, please wait...";
            // 
            // wizardWelcome
            // 
            this.wizardWelcome.AllowBack = false;
            this.wizardWelcome.Controls.Add(this.checkBoxOverwrite);
            this.wizardWelcome.Controls.Add(this.labelWelcomeMessage);
            this.wizardWelcome.DescriptionText = "";
            this.wizardWelcome.Name = "wizardWelcome";
            this.wizardWelcome.Size = new System.Drawing.Size(580, 334);
            this.wizardWelcome.Text = Strings.TemplateConverter_LoadStrings_Template_Converter;
            // 
            // checkBoxOverwrite
            // 
            this.checkBoxOverwrite.Location = new System.Drawing.Point(3, 51);
            this.checkBoxOverwrite.MenuManager = this.ribbonControl;
            this.checkBoxOverwrite.Name = "checkBoxOverwrite";
            this.checkBoxOverwrite.Properties.Caption = Strings.TemplateConverter_LoadStrings_Overwrite_previously_converted_templates;
            this.checkBoxOverwrite.Size = new System.Drawing.Size(356, 20);
            this.checkBoxOverwrite.TabIndex = 1;
            // 
            // labelWelcomeMessage
            // 
            this.labelWelcomeMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelWelcomeMessage.Location = new System.Drawing.Point(3, 12);
            this.labelWelcomeMessage.Name = "labelWelcomeMessage";
            this.labelWelcomeMessage.Size = new System.Drawing.Size(574, 13);
            this.labelWelcomeMessage.TabIndex = 0;
            this.labelWelcomeMessage.Text = Strings.TemplateConverter_LoadStrings_The_template_converter_will_convert_all_existing_ADT_templates_into_the_newer_A4TPL_format__To_continue_with_the_conversion_process__please_press_Next_;
            // 
            // marqueeProgressBar
            // 
            this.marqueeProgressBar.Location = new System.Drawing.Point(13, 45);
            this.marqueeProgressBar.MenuManager = this.ribbonControl;
            this.marqueeProgressBar.Name = "marqueeProgressBar";
            this.marqueeProgressBar.Size = new System.Drawing.Size(564, 18);
            this.marqueeProgressBar.TabIndex = 2;
            // 
            // ConvertTemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 509);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.ribbonControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconOptions.SvgImage = ActMailmerge.Win.Plugin.Properties.Resources.Mail;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConvertTemplateForm";
            this.Ribbon = this.ribbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Strings.TemplateConverter_LoadStrings_Template_Converter;
            this.Load += new System.EventHandler(this.ConvertTemplateForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wizardConversionProcess.ResumeLayout(false);
            this.wizardConversionProcess.PerformLayout();
            this.wizardWelcome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxOverwrite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
