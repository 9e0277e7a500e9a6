/*
 * A directed link between two entities, with its kind, all fixed at construction. Saved cards link
 * a company on the From side to a contact on the To side.
 */
using System;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Entity {
    public class EntityRelationItem {
        public EntityRelationItem(EntityType fromType, Guid fromId, EntityType toType, Guid toId, EntityRelationType relationType) {
            this.FromType = fromType;
            this.FromId = fromId;
            this.ToType = toType;
            this.ToId = toId;
            this.RelationType = relationType;
        }

        public EntityType FromType { get; private set; }
        public Guid FromId { get; private set; }
        public EntityType ToType { get; private set; }
        public Guid ToId { get; private set; }
        public EntityRelationType RelationType { get; private set; }
    }
}
