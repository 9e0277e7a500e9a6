/*
 * A contact record whose text form is its full name.
 */
using System;

namespace PELDEBEX.ServerCluster.Entity {
    public class Contact {
        public Guid Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string Tel { get; set; }
        public string Email { get; set; }

        public override string ToString() {
            // Missing parts leave no stray space: 'Ann' and null give 'Ann', and two nulls give
            // ''.
            return (this.FirstName + " " + this.LastName).Trim();
        }
    }
}
