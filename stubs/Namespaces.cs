// Stand-in for the GeneXus .NET runtime, written from this project's calls: namespaces that the
// generated files name only in their using lines. A namespace reaches another assembly only
// through a type, so each holds an empty internal one.
namespace GeneXus.Configuration { internal class NamespaceMarker { } }
namespace GeneXus.Mail { internal class NamespaceMarker { } }
namespace GeneXus.Notifications { internal class NamespaceMarker { } }
namespace GeneXus.Resources { internal class NamespaceMarker { } }
namespace GeneXus.Management { internal class NamespaceMarker { } }
namespace GeneXus.Storage { internal class NamespaceMarker { } }
namespace GeneXus.Web.Security { internal class NamespaceMarker { } }
namespace GeneXus.Data.Async { internal class NamespaceMarker { } }
namespace GeneXus.Data.GenericDataStores { internal class NamespaceMarker { } }
namespace GeneXus.Data.NTier.ADO { internal class NamespaceMarker { } }
namespace GeneXus.Data.NTier.Drivers { internal class NamespaceMarker { } }
namespace GeneXus.Data.NTier.Drivers.MsSql { internal class NamespaceMarker { } }
