/*
 * The kinds of entity, and the one kind of link between them.
 */
namespace PELDEBEX.ServerCluster.Common {
    public enum EntityType { CompanyItem, ContactItem }

    public enum EntityRelationType { CompanyToContact }
}
