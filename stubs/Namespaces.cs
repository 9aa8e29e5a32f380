// Stand-in for namespaces of the client framework and the application server that the report names
// in its using directives but takes nothing from. An empty namespace is not seen through a reference,
// so the report's project compiles this file itself.
namespace Ice.Core { }
namespace Ice.BO { }
namespace Erp.UI.Controls { }
