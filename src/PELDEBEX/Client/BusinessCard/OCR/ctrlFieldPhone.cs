/*
 * A panel with multi-line boxes for phone, fax and email, one value per line.
 */
namespace PELDEBEX.Client.BusinessCard.OCR {
    public class ctrlFieldPhone : ctrlFieldBase {
        public ctrlFieldPhone() {
            this.AddField(CardRecordType.Tel, true);
            this.AddField(CardRecordType.Fax, true);
            this.AddField(CardRecordType.Email, true);
        }
    }
}
