// Namespaces that the files import and that hold nothing they use.
namespace PELDEBEX.ServerCluster.Property { }
namespace PELDEBEX.Client.Framework.Business { }
namespace PELDEBEX.Client.Framework.Property { }
namespace PELDEBEX.Client.Property { }
namespace PELDEBEX.Library.CommonLibrary.Property { }
namespace PELDEBEX.Library.CommonLibrary.Access { }
