/*
 * Keeps a TypeAuthContext in step with the signed-in user. On construction and on each
 * authentication-state change, it reads the user's access-tree claims and re-initialises the base
 * context with them and the configured action-tree types. The service and its options are both
 * scoped, so each scope builds its own context.
 */
using Microsoft.AspNetCore.Components.Authorization;
using VelsaRix.TypeAuth.Core;
namespace VelsaRix.TypeAuth.Blazor.Services;

internal class BlazorTypeAuthService : TypeAuthContext,ITypeAuthService
{
    private readonly AuthenticationStateProvider authStateProvider;
    private readonly TypeAuthBlazorOptions options;
    bool disableTypeAuthBuild;

    public BlazorTypeAuthService(AuthenticationStateProvider authStateProvider, TypeAuthBlazorOptions options) : base("{}")
    {
        this.authStateProvider = authStateProvider;
        this.options = options;

        BuildTypeAuthContext();
        authStateProvider.AuthenticationStateChanged += AuthStateProvider_AuthenticationStateChanged;
    }

    void AuthStateProvider_AuthenticationStateChanged(Task<AuthenticationState> task)
    {
        BuildTypeAuthContext();
    }

    void BuildTypeAuthContext() 
    {
        // A rebuild triggered while one is already running returns at once, so a state change
        // raised during the build cannot recurse.
        if (disableTypeAuthBuild)
        {
            return;
        }

        disableTypeAuthBuild = true;

        try
        {
            // Blocks until the current authentication state is available, then keeps the string
            // values of claims whose type equals the access-tree claim key.
            var user = authStateProvider.GetAuthenticationStateAsync().Result.User;
            var accessTreeItemClaims = user?.Claims?.Where(c => c.Type == ClaimKeys.AccessTreeClaim).Select(x => x.Value).ToList();

            // A user with no such claims yields an empty list rather than null, so Init still runs
            // with no claims.
            if (options.ActionTrees != null && accessTreeItemClaims is not null)
            {
                base.Init(accessTreeItemClaims, options.ActionTrees.ToArray());
            }
        }
        finally
        {
            // Reset in finally so a failing read or Init does not block later rebuilds.
            disableTypeAuthBuild = false;
        }
    }
}
