/*
 * A field panel with a single multi-line Address box.
 */
namespace PELDEBEX.Client.BusinessCard.OCR {
    public class ctrlFieldAddress : ctrlFieldBase {
        public ctrlFieldAddress() {
            this.AddField(CardRecordType.Address, true);
        }
    }
}
