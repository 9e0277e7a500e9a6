/*
 * Saves an OCR card to the address book as a company, a contact, or both, with a message box at
 * each uncertain step; it returns true only when the flow ends with no cancel and no error. The
 * steps run in a fixed order: remove duplicate emails, convert the card, confirm any missing part,
 * check an existing contact's company links, insert or update the company, insert or update the
 * contact, then add the company-to-contact relation if it is absent. Steps already written to the
 * server are not undone when a later step returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Entity;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using PELDEBEX.Library.BaseTabControl;
using PELDEBEX.Library.CommonLibrary.Property;
using PELDEBEX.Library.CommonLibrary.Access;
using PELDEBEX.Client.Framework.Property;
using PELDEBEX.Client.Property;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Scan;

namespace PELDEBEX.Client.BusinessCard.OCR {
    public class Core {

        /// <summary>
        /// The sender is passed on unchanged to every database call. Any exception from a save is
        /// shown to the user and turned into false.
        /// </summary>
        public static bool SaveToAddressBook(object sender, CardInfo card) {
            try {
                // This can throw. The exception message becomes the body of the error box, and the
                // localized "excepEmailNotValidate" string becomes its caption.
                Transform.FilterDuplicatedEmails(card);
            }
            catch(Exception e) {
                string strEmailNotValide = LanguageService.GetString("excepEmailNotValidate");
                PELDEBEXMessageBox.Show(e.Message, strEmailNotValide, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            CompanyLong companyLong = Transform.CardInfoToCompany(card);
            ContactLong contactLong = Transform.CardInfoToContact(card);
            // The prompt texts in this method come from resource keys decoded by TextUtilities.
            // Answering No here aborts; Yes goes on with only the contact.
            if(companyLong == null) {
                if(PELDEBEXMessageBox.Show(LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMAA3AA==")), LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMAA4AA==")), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }
            if(contactLong == null) {
                if(PELDEBEXMessageBox.Show(LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMAA5AA==")), LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMQAwAA==")), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }
            // Reached only after the user answered Yes to both prompts above. With both parts
            // null, the user sees two questions, then this notice, and the method returns false.
            if(companyLong == null && contactLong == null) {
                PELDEBEXMessageBox.Show(LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMQAxAA==")), LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMQAyAA==")), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Cleared only when the user answers No to the company-mismatch prompt. It then stops
            // both the company save and the final relation insert.
            bool isInsertRelation = true;

            if(companyLong != null && contactLong != null) {
                // Only the first contact found by name is checked for company links.
                IList<IEntityItem> contactEntityItems = GetEntityItemsFromName(contactLong);
                if(contactEntityItems.Count != 0) {
                    CompanyItem[] companies = CompanyDB.CompaniesFromEntity(contactEntityItems[0] /* 判断后进入的人 应该与输入的公司匹配*/,
                                                                            EntityRelationType.CompanyToContact /* 类型为 员工 */);
                    bool findCompanySame = false;
                    string relationCompany = string.Empty;
                    // Names are compared with ordinal string equality. If any link matches,
                    // findCompanySame is true; relationCompany keeps the message for the last link
                    // that did not match. Example: links A and C, card company B gives no match,
                    // and the message names C.
                    foreach(CompanyItem c in companies) {
                        if(c.Name == companyLong.Company.CompanyName) {
                            findCompanySame = true;
                        }
                        else {
                            relationCompany = string.Format(LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMQAzAA==")), companyLong.Company.CompanyName, c.Name, contactLong.Contact);
                        }
                    }
                    // Asks only when the contact is linked to at least one company and none
                    // matches. Cancel aborts; No saves the contact without the company or the
                    // relation; Yes goes on as normal.
                    if(companies.Length > 0 && !findCompanySame) {
                        DialogResult dr1 = PELDEBEXMessageBox.Show(relationCompany, LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMQA0AA==")), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                        if(dr1 == DialogResult.Cancel)
                            return false;
                        if(dr1 == DialogResult.No)
                            // 如果选择no，将不再保存关联
                            isInsertRelation = false;
                    }
                }
            }

            if(companyLong != null && isInsertRelation) {
                // A match by company name means the company already exists. Yes updates the first
                // match, No inserts a new company, and Cancel aborts.
                IList<IEntityItem> companyItems = CommonDB.GetEntityItemsFromName(EntityType.CompanyItem, companyLong.Company.CompanyName, true);
                if(companyItems.Count != 0) {
                    DialogResult result = PELDEBEXMessageBox.Show(string.Format(LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMQA1AA==")), companyLong.Company.CompanyName), LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMQA2AA==")), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if(result == DialogResult.Cancel)
                        return false;
                    if(result == DialogResult.Yes) {
                        try {
                            // UpdateCompany shows its own error and returns Guid.Empty if the
                            // update fails. This catch handles exceptions thrown while merging.
                            companyLong.Company.Id = UpdateCompany(sender, companyLong, companyItems[0].Id);
                            if(companyLong.Company.Id == Guid.Empty)
                                return false;
                        }
                        catch(Exception e) {
                            string saveIExceptionTitle = LanguageService.GetString("failedToSaveToServer");
                            PELDEBEXMessageBox.Show(e.Message, saveIExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                    else if(result == DialogResult.No) {
                        // 作为insert来对待
                        try {
                            // The id returned by Insert is kept so the relation step can use it.
                            companyLong.Company.Id = CompanyDB.Insert(sender, companyLong);
                        }
                        catch(Exception e) {
                            string saveIExceptionTitle = LanguageService.GetString("failedToSaveToServer");
                            PELDEBEXMessageBox.Show(e.Message, saveIExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                }
                else {
                    try {
                        companyLong.Company.Id = CompanyDB.Insert(sender, companyLong);
                    }
                    catch(Exception e) {
                        string saveIExceptionTitle = LanguageService.GetString("failedToSaveToServer");
                        PELDEBEXMessageBox.Show(e.Message, saveIExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            // The contact step runs even when the company step was skipped, as long as a contact
            // was recognized.
            if(contactLong != null) {
                // The same name lookup is run again, because the check above ran only when both
                // parts were present.
                IList<IEntityItem> contactItems = GetEntityItemsFromName(contactLong);
                if(contactItems.Count != 0) {
                    DialogResult result = PELDEBEXMessageBox.Show(string.Format(LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMQA3AA==")), contactLong.Contact.FirstName, contactLong.Contact.LastName), LanguageService.GetString(TextUtilities.DecodeBase64Unicode("TQBlAHMAcwBhAGcAZQAuAEIAQwBTAGMAYQBuAC4AMQA4AA==")), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if(result == DialogResult.Cancel)
                        return false;
                    if(result == DialogResult.Yes) {
                        try {
                            // As with the company, Guid.Empty means the update already failed and
                            // was reported.
                            contactLong.Contact.Id = UpdateContact(sender, contactLong, contactItems[0].Id);
                            if(contactLong.Contact.Id == Guid.Empty)
                                return false;
                        }
                        catch(Exception e) {
                            string saveIExceptionTitle = LanguageService.GetString("failedToSaveToServer");
                            PELDEBEXMessageBox.Show(e.Message, saveIExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                    else if(result == DialogResult.No) {
                        // 作为一个新的客户保存
                        try {
                            contactLong.Contact.Id = ContactDB.Insert(sender, contactLong);
                        }
                        catch(Exception e) {
                            string saveIExceptionTitle = LanguageService.GetString("failedToSaveToServer");
                            PELDEBEXMessageBox.Show(e.Message, saveIExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                }
                else {
                    try {
                        contactLong.Contact.Id = ContactDB.Insert(sender, contactLong);
                    }
                    catch(Exception e) {
                        string saveIExceptionTitle = LanguageService.GetString("failedToSaveToServer");
                        PELDEBEXMessageBox.Show(e.Message, saveIExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            // The relation needs both parts saved with ids that are not empty, and a relation the
            // user did not decline.
            if((isInsertRelation) && (companyLong != null && contactLong != null)
                && companyLong.Company.Id != Guid.Empty && contactLong.Contact.Id != Guid.Empty) {
                EntityRelationItem relationItem = new EntityRelationItem(EntityType.CompanyItem, companyLong.Company.Id, EntityType.ContactItem, contactLong.Contact.Id, EntityRelationType.CompanyToContact);
                // Checking first avoids inserting the same company-to-contact link twice.
                if(!EntityRelationDB.Contains(relationItem)) {
                    try {
                        EntityRelationDB.Insert(sender, relationItem);
                    }
                    catch(Exception e) {
                        string insertIExceptionTitle = LanguageService.GetString("failedToInsertToServer");
                        PELDEBEXMessageBox.Show(e.Message, insertIExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The contact is matched on the text produced by Contact.ToString(), so the match depends
        /// on how Contact formats itself.
        /// </summary>
        private static IList<IEntityItem> GetEntityItemsFromName(ContactLong contactLong) {
            return CommonDB.GetEntityItemsFromName(EntityType.ContactItem, contactLong.Contact.ToString(), true);
        }

        /// <summary>
        /// Merges the card data into the existing record with this id and sends an update. It
        /// returns that id, or Guid.Empty after showing the error if the update throws; exceptions
        /// from MergeCompany go to the caller.
        /// </summary>
        private static Guid UpdateCompany(object sender, CompanyLong companyLong, Guid companyId) {
            CompanyLong mergedCompanyLong = Transform.MergeCompany(companyLong, companyId);
            try {
                CompanyDB.Update(sender, mergedCompanyLong);
            }
            catch(Exception e) {
                string saveIExceptionTitle = LanguageService.GetString("failedToSaveToServer");
                PELDEBEXMessageBox.Show(e.Message, saveIExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return Guid.Empty;
            }
            return companyId;
        }

        /// <summary>
        /// Works like UpdateCompany, but merges the card into the existing contact record.
        /// </summary>
        private static Guid UpdateContact(object sender, ContactLong contactLong, Guid contactId) {
            ContactLong mergedContactLong = Transform.MergeContact(contactLong, contactId);
            try {
                ContactDB.Update(sender, mergedContactLong);
            }
            catch(Exception e) {
                string saveIExceptionTitle = LanguageService.GetString("failedToSaveToServer");
                PELDEBEXMessageBox.Show(e.Message, saveIExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return Guid.Empty;
            }
            return contactId;
        }
    }
}
