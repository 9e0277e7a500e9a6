/*
 * A company record: an id plus name, address, phone and fax text.
 */
using System;

namespace PELDEBEX.ServerCluster.Entity {
    public class Company {
        public Guid Id { get; set; }
        public string CompanyName { get; set; }
        public string Address { get; set; }
        public string Tel { get; set; }
        public string Fax { get; set; }
    }
}
