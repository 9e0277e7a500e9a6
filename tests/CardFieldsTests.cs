/*
 * Tests the card field panel. They cover filling and clearing its boxes, edits flowing back into
 * the card, renaming after a name edit, tab titles following a language change, and removing a
 * card's files. Boxes are found by control name, which AddField sets to the field type.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.BusinessCard.OCR;
using PELDEBEX.Client.Language;
using Xunit;

namespace PELDEBEX.Client.BusinessCard.Tests {
    public class CardFieldsTests {
        private static CardInfo Card() {
            CardInfo card = new CardInfo();
            card[CardRecordType.FirstName] = "Wei";
            card[CardRecordType.LastName] = "Wang";
            card[CardRecordType.Tel] = "123\r\n456";
            card[CardRecordType.Address] = "1 Road";
            return card;
        }

        private static TextBox Box(Control panel, CardRecordType type) {
            // Single fails when a field type has no box or more than one, so each lookup also
            // checks that the field appears exactly once in the panel.
            return (TextBox)panel.Controls.Find(type.ToString(), true).Single();
        }

        [Fact]
        public void ShowCardFillsTheTabsAndAPhotoDisablesThePanel() {
            using(ctrlCardFields panel = new ctrlCardFields()) {
                CardInfo card = Card();
                panel.showCard(card);

                Assert.True(panel.Enabled);
                Assert.Equal("Wei", Box(panel, CardRecordType.FirstName).Text);
                Assert.Equal(string.Empty, Box(panel, CardRecordType.Title).Text);
                Assert.Equal("123\r\n456", Box(panel, CardRecordType.Tel).Text);
                Assert.Equal("1 Road", Box(panel, CardRecordType.Address).Text);
                // Filling the boxes must not count as an edit.
                Assert.False(card.IfInfoChanged);

                card.IfPhoto = true;
                panel.showCard(card);
                Assert.False(panel.Enabled);
            }
        }

        [Fact]
        public void ResetCardEmptiesAndDisablesAndLeavesTheCard() {
            using(ctrlCardFields panel = new ctrlCardFields()) {
                CardInfo card = Card();
                panel.showCard(card);
                panel.resetCard();

                Assert.False(panel.Enabled);
                Assert.Equal(string.Empty, Box(panel, CardRecordType.FirstName).Text);
                Assert.Equal(string.Empty, Box(panel, CardRecordType.Address).Text);
                // resetCard empties only the boxes; the card keeps its values and stays unmarked.
                Assert.Equal("Wei", card[CardRecordType.FirstName]);
                Assert.False(card.IfInfoChanged);
            }
        }

        [Fact]
        public void EditReachesTheCardAndANameEditRenamesIt() {
            using(ctrlCardFields panel = new ctrlCardFields()) {
                CardInfo card = Card();
                int raised = 0;
                panel.NameChanged += delegate { raised++; };
                panel.showCard(card);

                // Setting Text fires TextChanged, which writes into the attached card. A Fax edit
                // marks the card changed but raises no NameChanged.
                Box(panel, CardRecordType.Fax).Text = "789";
                Assert.Equal("789", card[CardRecordType.Fax]);
                Assert.True(card.IfInfoChanged);
                Assert.Equal(0, raised);

                Box(panel, CardRecordType.LastName).Text = "Li";
                // The first name stays and the last name becomes Li, so the card's name is rebuilt
                // from both and NameChanged fires once.
                Assert.Equal("Wei Li", card.ToString());
                Assert.Equal(1, raised);
            }
        }

        [Fact]
        public void LanguageChangeRetitlesTheTabs() {
            // Loading one language before the panel exists and another after it checks that tabs
            // retitle on the change event, not only at construction. Both language files must be
            // in the Language folder, or ChangeLanguage throws.
            LanguageService.ChangeLanguage("en");
            using(ctrlCardFields panel = new ctrlCardFields()) {
                LanguageService.ChangeLanguage("zh-CN");

                TabControl tabs = (TabControl)panel.Controls[0];
                Assert.Equal(new[] { "姓名", "电话", "地址" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            }
        }

        [Fact]
        public void DeleteFilesRemovesTheCardsFilesAndSkipsAMissingOne() {
            string front = Path.GetTempFileName();
            string xml = Path.GetTempFileName();
            // The back image path names a file that does not exist, so DeleteFiles must pass over
            // it without failing. The front path given to the constructor is deleted too.
            CardInfo card = new CardInfo(front) { PathImgBack = front + ".missing", PathXml = xml };

            card.DeleteFiles();

            Assert.False(File.Exists(front));
            Assert.False(File.Exists(xml));
            Assert.Null(card.PathXml);
        }
    }
}
