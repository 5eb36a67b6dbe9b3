// Stand-in for the Brarovo Front host's user.
namespace Brarovo.Front.Api.Data.Security;

public interface IUser {
}
