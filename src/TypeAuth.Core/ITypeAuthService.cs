/*
 * Permission check by action, access kind and optional item ID.
 */
namespace VelsaRix.TypeAuth.Core;

public interface ITypeAuthService
{
    bool Can(Actions.Action action, Access access, string? id = null);
}
