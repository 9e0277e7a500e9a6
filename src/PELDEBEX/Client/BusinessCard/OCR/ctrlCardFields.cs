/*
 * A user control that shows a card's recognized fields on three tabs: name, phone and address.
 * Each tab hosts a field sub-control, and each sub-control is filled from a CardInfo or cleared.
 * The name sub-control's NameChanged is passed on as this control's NameChanged. The tab titles
 * follow the language service, and the control unsubscribes from it in Dispose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.BaseTabControl;

namespace PELDEBEX.Client.BusinessCard.OCR {
    public partial class ctrlCardFields : XtraUserControl {
        private ctrlFieldAddress ctrlFieldAddress;
        private ctrlFieldName ctrlFieldName;
        private ctrlFieldPhone ctrlFieldPhone;
        private ImageList imageListTab;
        private ctrlBaseTabControl ctrlBaseTabControl;
        private XtraTabPage tabName;
        private XtraTabPage tabAddr;
        private XtraTabPage tabPhone;
        private IContainer components = null;

        /// <summary>
        /// The order matters. InitControls needs the tab control created by InitializeComponent,
        /// and InitEvents needs the ctrlFieldName that InitControls creates.
        /// </summary>
        public ctrlCardFields() {
            this.InitializeComponent();
            this.InitControls();
            this.InitEvents();
        }

        public event EventHandler NameChanged;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                // The language event is static, so without this it would keep a reference to the
                // disposed control and go on calling it.
                LanguageService.OnLanguageChanged -= new LanguageChangedDlg(OnLanguageChanged);
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitControls() {
            ctrlFieldName = new ctrlFieldName { Dock = DockStyle.Fill };
            // The starting title comes from a decoded Base64 string and is replaced by localized
            // text when the language service is enabled. ImageIndex values 0 to 2 match the three
            // images in imageListTab.
            tabName = new XtraTabPage { Text = TextUtilities.DecodeBase64Unicode("TgBhAG0AZQA="), ImageIndex = 0 };
            tabName.Controls.Add(ctrlFieldName);
            ctrlBaseTabControl.TabPages.Add(tabName);
            ctrlFieldPhone = new ctrlFieldPhone { Dock = DockStyle.Fill };
            tabPhone = new XtraTabPage { Text = TextUtilities.DecodeBase64Unicode("UABoAG8AbgBlAA=="), ImageIndex = 1 };
            tabPhone.Controls.Add(ctrlFieldPhone);
            ctrlBaseTabControl.TabPages.Add(tabPhone);
            ctrlFieldAddress = new ctrlFieldAddress { Dock = DockStyle.Fill };
            tabAddr = new XtraTabPage { Text = TextUtilities.DecodeBase64Unicode("QQBkAGQAcgBlAHMAcwA="), ImageIndex = 2 };
            tabAddr.Controls.Add(ctrlFieldAddress);
            ctrlBaseTabControl.TabPages.Add(tabAddr);
            if(ctrlBaseTabControl.TabPages.Count != 0)
                ctrlBaseTabControl.SelectedTabPageIndex = 0;

            UpdateControlsLanguageText();
        }

        private void InitEvents() {
            ctrlFieldName.NameChanged += this.onNameChanged;
            LanguageService.OnLanguageChanged += new LanguageChangedDlg(this.OnLanguageChanged);
        }

        public void showCard(CardInfo info) {
            // Photo cards are shown read-only: the sub-controls are still filled, but the whole
            // control is disabled.
            this.Enabled = !info.IfPhoto;
            ctrlFieldName.showCard(info);
            ctrlFieldPhone.showCard(info);
            ctrlFieldAddress.showCard(info);
        }

        public void resetCard() {
            // Disables editing and clears all three sub-controls.
            this.Enabled = false;
            ctrlFieldName.resetCard();
            ctrlFieldPhone.resetCard();
            ctrlFieldAddress.resetCard();
        }

        private void onNameChanged(object sender, EventArgs args) {
            // Raised with this control as sender and null event args, not the sub-control's
            // arguments.
            if(this.NameChanged != null)
                this.NameChanged(this, null);
        }

        private void OnLanguageChanged(object sender,string language) {
            // The language event may come from another thread; BeginInvoke runs the update on the
            // UI thread and does not wait for it.
            if(this.InvokeRequired) {
                this.BeginInvoke(new UpdateControlsLanguageTextDlg( UpdateControlsLanguageText));
            }
            else {
                UpdateControlsLanguageText();
            }
        }

        private void UpdateControlsLanguageText() {
            // When localization is off, the tabs keep the decoded default titles set in
            // InitControls.
            if(!LanguageService.Enabled)
                return;
            tabName.Text = LanguageService.GetString("language_name");
            tabPhone.Text = LanguageService.GetString("language_phone");
            tabAddr.Text = LanguageService.GetString("language_address");
        }

        /// <summary>
        /// Creates the image list of tab icons from resources and a 570×300 tab control anchored on
        /// all four sides.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlCardFields));
            this.imageListTab = new System.Windows.Forms.ImageList(this.components);
            this.ctrlBaseTabControl = new ctrlBaseTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlBaseTabControl)).BeginInit();
            this.SuspendLayout();
            this.imageListTab.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTab.ImageStream")));
            this.imageListTab.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTab.Images.SetKeyName(0, "");
            this.imageListTab.Images.SetKeyName(1, "");
            this.imageListTab.Images.SetKeyName(2, "");
            this.ctrlBaseTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlBaseTabControl.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ctrlBaseTabControl.Images = this.imageListTab;
            this.ctrlBaseTabControl.Location = new System.Drawing.Point(0, 0);
            this.ctrlBaseTabControl.Name = "ctrlBaseTabControl";
            this.ctrlBaseTabControl.Size = new System.Drawing.Size(570, 300);
            this.ctrlBaseTabControl.TabIndex = 0;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.ctrlBaseTabControl);
            this.Name = TextUtilities.DecodeBase64Unicode("YwB0AHIAbABDAGEAcgBkAEYAaQBlAGwAZABzAA==");
            this.Size = new System.Drawing.Size(570, 300);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlBaseTabControl)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
