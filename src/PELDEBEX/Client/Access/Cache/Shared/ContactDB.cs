/*
 * Adds, replaces and reads contacts in ClusterServer.Contacts, keyed by contact id. Insert assigns
 * a new Guid, and Update refuses ids that are not already stored.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Client.Access.Cache.Shared {
    public class ContactDB {
        public static Guid Insert(object sender, ContactLong contactLong) {
            contactLong.Contact.Id = Guid.NewGuid();
            ClusterServer.Contacts.Add(contactLong.Contact.Id, contactLong);
            return contactLong.Contact.Id;
        }

        public static void Update(object sender, ContactLong contactLong) {
            if(!ClusterServer.Contacts.ContainsKey(contactLong.Contact.Id))
                throw new KeyNotFoundException(contactLong.Contact.Id.ToString());
            ClusterServer.Contacts[contactLong.Contact.Id] = contactLong;
        }

        public static ContactLong Get(Guid id) {
            // An unknown id throws KeyNotFoundException.
            return ClusterServer.Contacts[id];
        }
    }
}
