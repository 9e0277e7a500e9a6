/*
 * A tab control that adds nothing to XtraTabControl.
 */
using DevExpress.XtraTab;

namespace PELDEBEX.Library.BaseTabControl {
    public class ctrlBaseTabControl : XtraTabControl { }
}
