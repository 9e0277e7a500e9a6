/*
 * A class with no members.
 */
namespace PELDEBEX.ServerCluster.Scan {
    public class Scan { }
}
