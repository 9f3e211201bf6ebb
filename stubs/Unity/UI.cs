// Stand-in for UnityEngine.UI (uGUI): four scripts import it, none uses a type of it.
namespace UnityEngine.UI
{
    internal static class Namespace { }
}
