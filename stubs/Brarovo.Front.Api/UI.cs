// Stand-in for the Brarovo Front host's dialogs.
namespace Brarovo.Front.Api.UI;

public interface IViewManager {
}
