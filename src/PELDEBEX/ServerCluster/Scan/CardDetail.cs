/*
 * A card's name and photo flag. Its text form is the name, which is null while unset.
 */
namespace PELDEBEX.ServerCluster.Scan {
    public class CardDetail {
        public string Name { get; set; }

        public bool IfPhoto { get; set; }

        public override string ToString() {
            return this.Name;
        }
    }
}
