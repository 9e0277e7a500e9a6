/*
 * Tests saving a card to the address book. A first save asks nothing. A repeat save answered Yes
 * merges, No adds new records, and Cancel stores nothing. Repeated emails are kept once, and bad
 * cards are refused. The constructor empties ClusterServer's shared tables, and MessageBoxes
 * answers each prompt in turn while counting them.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Client.BusinessCard.OCR;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using Xunit;

namespace PELDEBEX.Client.BusinessCard.Tests {
    public class CoreTests {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. The static
        /// tables would otherwise carry records from one test into the next.
        /// </summary>
        public CoreTests() {
            ClusterServer.Companies.Clear();
            ClusterServer.Contacts.Clear();
            ClusterServer.Relations.Clear();
        }

        private static CardInfo Card(string company, string firstName, string lastName) {
            CardInfo card = new CardInfo();
            card[CardRecordType.Company] = company;
            card[CardRecordType.FirstName] = firstName;
            card[CardRecordType.LastName] = lastName;
            return card;
        }

        /// <summary>
        /// Saves the card answering its message boxes in turn, and checks that it asked exactly that many.
        /// </summary>
        private static bool Save(CardInfo card, params DialogResult[] answers) {
            using(MessageBoxes boxes = new MessageBoxes(answers)) {
                bool saved = Core.SaveToAddressBook(null, card);
                Assert.Equal(answers.Length, boxes.Shown);
                return saved;
            }
        }

        [Fact]
        public void NewCardSavesCompanyContactAndRelationWithoutAsking() {
            Assert.True(Save(Card("Acme", "Wei", "Wang")));

            CompanyLong company = Assert.Single(ClusterServer.Companies.Values);
            ContactLong contact = Assert.Single(ClusterServer.Contacts.Values);
            Assert.Equal("Acme", company.Company.CompanyName);
            Assert.Equal("Wei Wang", contact.Contact.ToString());
            EntityRelationItem relation = Assert.Single(ClusterServer.Relations);
            Assert.Equal(company.Company.Id, relation.FromId);
            Assert.Equal(contact.Contact.Id, relation.ToId);
        }

        [Fact]
        public void SavingAgainAnsweredYesUpdatesWithTheStoredValuesKept() {
            CardInfo first = Card("Acme", "Wei", "Wang");
            first[CardRecordType.Fax] = "111";
            first[CardRecordType.Title] = "CEO";
            Save(first);
            CardInfo again = Card("Acme", "Wei", "Wang");
            again[CardRecordType.Tel] = "222";
            again[CardRecordType.Title] = string.Empty;

            // Both prompts answered Yes keep one company and one contact and merge into them. Fax
            // 111 stays, Tel 222 is added, and Title CEO survives the empty card value.
            Assert.True(Save(again, DialogResult.Yes, DialogResult.Yes));

            Company company = Assert.Single(ClusterServer.Companies.Values).Company;
            Contact contact = Assert.Single(ClusterServer.Contacts.Values).Contact;
            Assert.Equal(new[] { "111", "222" }, new[] { company.Fax, company.Tel });
            Assert.Equal(new[] { "CEO", "222" }, new[] { contact.Title, contact.Tel });
            // No second relation is added for a pair already linked.
            Assert.Single(ClusterServer.Relations);
        }

        [Fact]
        public void SavingAgainAnsweredNoAddsSecondRecords() {
            Save(Card("Acme", "Wei", "Wang"));

            // Answering No to both prompts stores the same card again as a new company and
            // contact, linked to each other.
            Assert.True(Save(Card("Acme", "Wei", "Wang"), DialogResult.No, DialogResult.No));

            Assert.Equal(2, ClusterServer.Companies.Count);
            Assert.Equal(2, ClusterServer.Contacts.Count);
            Assert.Equal(2, ClusterServer.Relations.Count);
        }

        [Fact]
        public void CancelSavesNothing() {
            Save(Card("Acme", "Wei", "Wang"));
            CardInfo again = Card("Acme", "Wei", "Wang");
            again[CardRecordType.Tel] = "222";

            // Cancel at the first prompt ends the save after that single box, and the stored phone
            // numbers stay null.
            Assert.False(Save(again, DialogResult.Cancel));

            Assert.Null(Assert.Single(ClusterServer.Companies.Values).Company.Tel);
            Assert.Null(Assert.Single(ClusterServer.Contacts.Values).Contact.Tel);
        }

        [Fact]
        public void ContactOfAnotherCompanyAnsweredNoGetsNoNewRelation() {
            Save(Card("Acme", "Wei", "Wang"));
            Guid acme = Assert.Single(ClusterServer.Companies.Values).Company.Id;

            // With a new company name, the save still asks twice. No, then Yes, leaves one
            // contact, still linked only to the first company.
            Assert.True(Save(Card("Beta", "Wei", "Wang"), DialogResult.No, DialogResult.Yes));

            Assert.Equal(acme, Assert.Single(ClusterServer.Relations).FromId);
            Assert.Single(ClusterServer.Contacts);
        }

        [Fact]
        public void RepeatedEmailAddressesAreKeptOnce() {
            CardInfo card = Card("Acme", "Wei", "Wang");
            // The second address differs only in letter case, so it is dropped and the other two
            // keep their order.
            card[CardRecordType.Email] = "wei@acme.example\r\nWEI@acme.example\r\nwang@acme.example";

            Assert.True(Save(card));

            Assert.Equal("wei@acme.example" + Environment.NewLine + "wang@acme.example", Assert.Single(ClusterServer.Contacts.Values).Contact.Email);
        }

        [Fact]
        public void BadAddressOrNeitherCompanyNorNameSavesNothing() {
            CardInfo badEmail = Card("Acme", "Wei", "Wang");
            badEmail[CardRecordType.Email] = "wei@acme.example\r\nnot an address";
            CardInfo noName = new CardInfo();
            noName[CardRecordType.Tel] = "222";

            // A bad address ends the save after one box answered OK. A card with neither company
            // nor name shows three boxes, the last answered OK, before refusing.
            Assert.False(Save(badEmail, DialogResult.OK));
            Assert.False(Save(noName, DialogResult.Yes, DialogResult.Yes, DialogResult.OK));

            // Neither refused card leaves a record behind.
            Assert.Empty(ClusterServer.Companies);
            Assert.Empty(ClusterServer.Contacts);
        }
    }
}
