/*
 * Checks for and appends links between entities in ClusterServer.Relations.
 */
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Client.Access.Cache.Shared {
    public class EntityRelationDB {
        public static bool Contains(EntityRelationItem item) {
            foreach(EntityRelationItem r in ClusterServer.Relations) {
                // Two relations match only when all five fields agree. Insert does not call this,
                // so a caller wanting no duplicates checks Contains first.
                if(r.FromType == item.FromType && r.FromId == item.FromId && r.ToType == item.ToType
                    && r.ToId == item.ToId && r.RelationType == item.RelationType)
                    return true;
            }
            return false;
        }

        public static void Insert(object sender, EntityRelationItem item) {
            ClusterServer.Relations.Add(item);
        }
    }
}
