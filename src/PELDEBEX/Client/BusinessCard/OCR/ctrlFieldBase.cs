/*
 * Lays out a label and a text box for each card field, from top to bottom, and keeps the shown
 * card in step with the boxes. Subclasses add their fields in their constructors. showCard fills
 * the boxes and only then attaches the card. Each later edit is written into the card, marks it
 * changed and reaches OnCardEdited.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELDEBEX.Client.BusinessCard.OCR {
    /// <summary>
    /// 名片字段面板：每个字段一个 Label 和一个 TextBox，用户的编辑写入名片
    /// </summary>
    public class ctrlFieldBase : XtraUserControl {
        /// <summary>
        /// This is keyed by field type, so adding the same type twice throws ArgumentException.
        /// </summary>
        private readonly Dictionary<CardRecordType, TextBox> m_textBoxes = new Dictionary<CardRecordType, TextBox>();
        private CardInfo m_card;
        private int m_top = 8;

        protected void AddField(CardRecordType type, bool multiline) {
            Label label = new Label { Text = type.ToString(), Left = 8, Top = this.m_top + 3, Width = 70 };
            TextBox textBox = new TextBox { Name = type.ToString(), Multiline = multiline, Left = 80, Top = this.m_top, Width = 470 };
            if(multiline) {
                textBox.Height = 64;
                textBox.ScrollBars = ScrollBars.Vertical;
            }
            textBox.TextChanged += delegate { this.OnFieldEdited(type, textBox.Text); };
            // A multi-line box moves the next row down by 64 plus 6, that is 70 pixels. A
            // single-line box keeps its default height, so its step depends on the font.
            this.m_top += textBox.Height + 6;
            this.m_textBoxes.Add(type, textBox);
            this.Controls.Add(label);
            this.Controls.Add(textBox);
        }

        protected string FieldText(CardRecordType type) {
            return this.m_textBoxes[type].Text;
        }

        public void showCard(CardInfo card) {
            // Detaching the card first stops the TextChanged events raised by filling the boxes
            // from writing back into the card or setting IfInfoChanged.
            this.m_card = null;
            foreach(KeyValuePair<CardRecordType, TextBox> field in this.m_textBoxes)
                field.Value.Text = card.Contains(field.Key) ? card[field.Key] : string.Empty;
            this.m_card = card;
        }

        public void resetCard() {
            // The card is detached before clearing, so the emptied boxes leave its values
            // untouched.
            this.m_card = null;
            foreach(TextBox textBox in this.m_textBoxes.Values)
                textBox.Text = string.Empty;
        }

        private void OnFieldEdited(CardRecordType type, string text) {
            if(this.m_card == null)
                return;
            this.m_card[type] = text;
            this.m_card.IfInfoChanged = true;
            this.OnCardEdited(this.m_card, type);
        }

        protected virtual void OnCardEdited(CardInfo card, CardRecordType type) { }
    }
}
