// Stand-in for DevExpress's XtraEditors and XtraTab controls, which are not to be had:
// plain Windows Forms underneath, with only the members that this project calls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors {
    public class XtraUserControl : UserControl {
        public XtraUserControl() { this.Appearance = new AppearanceObject(this); }

        public AppearanceObject Appearance { get; private set; }
    }

    public class AppearanceObject {
        private readonly Control m_owner;
        private Font m_font;

        public AppearanceObject(Control owner) {
            this.m_owner = owner;
            this.Options = new AppearanceOptions(this);
        }

        public AppearanceOptions Options { get; private set; }

        public Font Font {
            get { return this.m_font; }
            // Setting Font here leaves Options.UseFont unchanged, so the font reaches the control
            // only once UseFont is true. In DevExpress, setting an appearance's Font also turns
            // UseFont on.
            set { this.m_font = value; this.Apply(); }
        }

        internal void Apply() {
            if(this.Options.UseFont && this.m_font != null)
                this.m_owner.Font = this.m_font;
        }
    }

    public class AppearanceOptions {
        private readonly AppearanceObject m_appearance;
        private bool m_useFont;

        public AppearanceOptions(AppearanceObject appearance) { this.m_appearance = appearance; }

        public bool UseFont {
            get { return this.m_useFont; }
            set { this.m_useFont = value; this.m_appearance.Apply(); }
        }
    }
}

namespace DevExpress.XtraTab {
    public class XtraTabControl : TabControl, ISupportInitialize {
        public object Images {
            get { return this.ImageList; }
            set { this.ImageList = (ImageList)value; }
        }

        public int SelectedTabPageIndex {
            get { return this.SelectedIndex; }
            set { this.SelectedIndex = value; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class XtraTabPage : TabPage { }
}
