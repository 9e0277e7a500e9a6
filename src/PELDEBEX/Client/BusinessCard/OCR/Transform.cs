/*
 * Turns a card's fields into company and contact records, and merges such records into stored
 * ones. Conversion copies each field's text unchanged, multi-line values included. It yields null
 * when the card lacks the field that decides the record. The merge methods read the stored record
 * by id and build a new record in which each non-empty card value wins. FilterDuplicatedEmails
 * rewrites the card's Email field in place, so a conversion run afterwards copies the cleaned
 * list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Client.BusinessCard.OCR {
    public class Transform {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// 去掉重复的电子邮件地址；地址无效时抛出异常，消息为该地址
        /// </summary>
        public static void FilterDuplicatedEmails(CardInfo card) {
            if(!card.Contains(CardRecordType.Email))
                return;
            List<string> emails = new List<string>();
            // Splitting on both CR and LF and dropping empty entries treats \r\n, \n and \r
            // endings alike.
            foreach(string line in card[CardRecordType.Email].Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
                string email = line.Trim();
                // Lines of only spaces trim to empty and are skipped.
                if(email.Length == 0)
                    continue;
                // The first bad line ends the method before the card is rewritten, so the Email
                // field stays as it was.
                if(!EmailPattern.IsMatch(email))
                    throw new FormatException(email);
                if(!emails.Exists(e => string.Equals(e, email, StringComparison.OrdinalIgnoreCase)))
                    emails.Add(email);
            }
            // If every line was blank, the field becomes an empty string rather than being
            // removed.
            card[CardRecordType.Email] = string.Join(Environment.NewLine, emails);
        }

        public static CompanyLong CardInfoToCompany(CardInfo card) {
            string name = Field(card, CardRecordType.Company);
            // Without a company name no company is made; an address, phone or fax alone is not
            // enough.
            if(string.IsNullOrEmpty(name))
                return null;
            return new CompanyLong {
                Company = new Company {
                    CompanyName = name,
                    Address = Field(card, CardRecordType.Address),
                    Tel = Field(card, CardRecordType.Tel),
                    Fax = Field(card, CardRecordType.Fax)
                }
            };
        }

        public static ContactLong CardInfoToContact(CardInfo card) {
            string firstName = Field(card, CardRecordType.FirstName);
            string lastName = Field(card, CardRecordType.LastName);
            // Either name is enough, so a card with only a last name still gives a contact.
            if(string.IsNullOrEmpty(firstName) && string.IsNullOrEmpty(lastName))
                return null;
            return new ContactLong {
                Contact = new Contact {
                    FirstName = firstName,
                    LastName = lastName,
                    Title = Field(card, CardRecordType.Title),
                    Tel = Field(card, CardRecordType.Tel),
                    Email = Field(card, CardRecordType.Email)
                }
            };
        }

        /// <summary>
        /// 名片中非空的值替换已保存的值，空的保留已保存的值
        /// </summary>
        public static CompanyLong MergeCompany(CompanyLong companyLong, Guid id) {
            // An id that is not stored throws KeyNotFoundException through CompanyDB.Get. Example:
            // a card with Tel '222' and an empty Fax, merged over a stored Fax '111', gives Tel
            // '222' and Fax '111'.
            Company stored = CompanyDB.Get(id).Company;
            Company company = companyLong.Company;
            return new CompanyLong {
                Company = new Company {
                    Id = id,
                    CompanyName = Merge(company.CompanyName, stored.CompanyName),
                    Address = Merge(company.Address, stored.Address),
                    Tel = Merge(company.Tel, stored.Tel),
                    Fax = Merge(company.Fax, stored.Fax)
                }
            };
        }

        public static ContactLong MergeContact(ContactLong contactLong, Guid id) {
            Contact stored = ContactDB.Get(id).Contact;
            Contact contact = contactLong.Contact;
            return new ContactLong {
                Contact = new Contact {
                    Id = id,
                    FirstName = Merge(contact.FirstName, stored.FirstName),
                    LastName = Merge(contact.LastName, stored.LastName),
                    Title = Merge(contact.Title, stored.Title),
                    Tel = Merge(contact.Tel, stored.Tel),
                    Email = Merge(contact.Email, stored.Email)
                }
            };
        }

        private static string Field(CardInfo card, CardRecordType type) {
            return card.Contains(type) ? card[type] : null;
        }

        /// <summary>
        /// Null and empty both fall back to the stored value, so a card cannot clear a stored
        /// field. A stored Title 'CEO' survives a card Title of ''.
        /// </summary>
        private static string Merge(string value, string stored) {
            return string.IsNullOrEmpty(value) ? stored : value;
        }
    }
}
