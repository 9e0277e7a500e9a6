// Stand-in for the server cluster that holds the address book, which is not to be had:
// its tables, kept in memory for the run.
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Client {
    public static class ClusterServer {
        public static readonly Dictionary<Guid, CompanyLong> Companies = new Dictionary<Guid, CompanyLong>();
        public static readonly Dictionary<Guid, ContactLong> Contacts = new Dictionary<Guid, ContactLong>();
        public static readonly List<EntityRelationItem> Relations = new List<EntityRelationItem>();
    }
}
