/*
 * A wrapper that holds one Contact record.
 */
namespace PELDEBEX.ServerCluster.Entity {
    public class ContactLong {
        public Contact Contact { get; set; }
    }
}
