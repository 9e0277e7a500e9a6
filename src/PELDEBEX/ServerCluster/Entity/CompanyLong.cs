/*
 * A wrapper that holds one Company record.
 */
namespace PELDEBEX.ServerCluster.Entity {
    public class CompanyLong {
        public Company Company { get; set; }
    }
}
