/*
 * A company handle holding an id and a name, both fixed at construction. It is used in search
 * results and in relation lookups.
 */
using System;

namespace PELDEBEX.ServerCluster.Entity {
    public class CompanyItem : IEntityItem {
        public CompanyItem(Guid id, string name) {
            this.Id = id;
            this.Name = name;
        }

        public Guid Id { get; private set; }

        public string Name { get; private set; }
    }
}
