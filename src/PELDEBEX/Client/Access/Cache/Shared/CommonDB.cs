/*
 * Finds companies or contacts in ClusterServer's tables by name, ignoring letter case, and returns
 * them as items that carry their ids.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Client.Access.Cache.Shared {
    public class CommonDB {
        /// <summary>
        /// 按名称（不区分大小写）查找公司或联系人；exact为false时匹配名称的一部分
        /// </summary>
        public static IList<IEntityItem> GetEntityItemsFromName(EntityType type, string name, bool exact) {
            List<IEntityItem> items = new List<IEntityItem>();
            // Any type other than CompanyItem searches the contacts.
            if(type == EntityType.CompanyItem) {
                foreach(CompanyLong c in ClusterServer.Companies.Values) {
                    if(IsMatch(c.Company.CompanyName, name, exact))
                        items.Add(new CompanyItem(c.Company.Id, c.Company.CompanyName));
                }
            }
            else {
                foreach(ContactLong c in ClusterServer.Contacts.Values) {
                    // Contacts are matched on Contact.ToString, which joins the first and last
                    // name with a space. So "Ann Lee" matches exactly, but "Lee Ann" does not.
                    if(IsMatch(c.Contact.ToString(), name, exact))
                        items.Add(new ContactItem(c.Contact.Id));
                }
            }
            return items;
        }

        private static bool IsMatch(string value, string name, bool exact) {
            if(exact)
                return string.Equals(value, name, StringComparison.OrdinalIgnoreCase);
            // An empty name is found at index 0 of every value, so a partial search for "" returns
            // every entry.
            return value.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
