/*
 * A handle that carries only a contact's id.
 */
using System;

namespace PELDEBEX.ServerCluster.Entity {
    public class ContactItem : IEntityItem {
        public ContactItem(Guid id) { this.Id = id; }

        public Guid Id { get; private set; }
    }
}
