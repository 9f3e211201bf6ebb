// Namespaces that scripts import and use nothing of: QuestAnimation, Sell_ResultUI, TargetContent and
// TypeContent import app, the last three UI too, and WardrobeContent imports NetworkList. A namespace
// exists only where a type is declared in it.
namespace app { class Namespace { } }
namespace UI { class Namespace { } }
namespace NetworkList { class Namespace { } }
