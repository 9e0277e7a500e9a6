/*
 * Anything identified by a Guid, such as company and contact handles.
 */
using System;

namespace PELDEBEX.ServerCluster.Entity {
    public interface IEntityItem {
        Guid Id { get; }
    }
}
