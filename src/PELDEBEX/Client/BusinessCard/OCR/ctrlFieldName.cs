/*
 * A panel for the name, title and company fields. It renames the card and raises NameChanged when
 * the first or last name is edited.
 */
using System;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Client.BusinessCard.OCR {
    public class ctrlFieldName : ctrlFieldBase {
        public ctrlFieldName() {
            this.AddField(CardRecordType.FirstName, false);
            this.AddField(CardRecordType.LastName, false);
            this.AddField(CardRecordType.Title, false);
            this.AddField(CardRecordType.Company, false);
        }

        public event EventHandler NameChanged;

        protected override void OnCardEdited(CardInfo card, CardRecordType type) {
            if(type != CardRecordType.FirstName && type != CardRecordType.LastName)
                return;
            // The name is built from both boxes as Contact.ToString builds it, so 'Ann' and ''
            // give 'Ann'.
            Contact contact = new Contact { FirstName = this.FieldText(CardRecordType.FirstName), LastName = this.FieldText(CardRecordType.LastName) };
            card.CardDetail.Name = contact.ToString();
            if(this.NameChanged != null)
                this.NameChanged(this, EventArgs.Empty);
        }
    }
}
