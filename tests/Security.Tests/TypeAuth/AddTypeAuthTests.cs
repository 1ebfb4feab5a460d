/*
 * Builds the TypeAuth service from a fresh container and scope around a given authentication state
 * provider, and checks that it answers from the user's access-tree claims. It also checks that it
 * rebuilds when the provider reports a new user. A second test shows that one scope can finish
 * building while another scope's provider is still pending.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;
using VelsaRix.TypeAuth.Blazor.Extensions;
using VelsaRix.TypeAuth.Core;

namespace Security.Tests.TypeAuth;

public class AddTypeAuthTests
{
    /// <summary>
    /// Holds a replaceable user and raises the change notification each time SignIn swaps it.
    /// </summary>
    class TestAuthenticationStateProvider : AuthenticationStateProvider
    {
        ClaimsPrincipal user = new();

        public override Task<AuthenticationState> GetAuthenticationStateAsync() => Task.FromResult(new AuthenticationState(user));

        public void SignIn(params string[] accessTrees)
        {
            // Each JSON string becomes its own access-tree claim; a non-null authentication type
            // makes the identity count as authenticated.
            user = new ClaimsPrincipal(new ClaimsIdentity(accessTrees.Select(x => new Claim(ClaimKeys.AccessTreeClaim, x)), "Test"));
            NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
        }
    }

    /// <summary>
    /// Sets Asked on the first request for state, then withholds the result until the test
    /// completes State.
    /// </summary>
    class PendingAuthenticationStateProvider : AuthenticationStateProvider
    {
        public readonly TaskCompletionSource<AuthenticationState> State = new();
        public readonly ManualResetEventSlim Asked = new();

        public override Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            Asked.Set();
            return State.Task;
        }
    }

    /// <summary>
    /// Each call builds a new provider and scope, so two calls act like two separate sessions.
    /// </summary>
    static ITypeAuthService Service(AuthenticationStateProvider authStateProvider) => new ServiceCollection()
        .AddSingleton(authStateProvider)
        .AddTypeAuth(o => o.AddActionTree<TestActions>())
        .BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<ITypeAuthService>();

    [Fact]
    public void ServiceAnswersFromTheUsersAccessTreeClaimsAndRebuildsWhenTheyChange()
    {
        var authStateProvider = new TestAuthenticationStateProvider();
        authStateProvider.SignIn("""{"TestActions":{"Orders":["Read"]}}""", """{"TestActions":{"Reports":["Read"]}}""");
        var typeAuth = Service(authStateProvider);
        Assert.True(typeAuth.Can(TestActions.Orders, Access.Read));
        Assert.True(typeAuth.Can(TestActions.Reports.Sales, Access.Read));

        // The exception surfaces from SignIn itself, so the service rebuilds during the change
        // notification; "Export" is not a grant this action accepts.
        Assert.Throws<ArgumentException>(() => authStateProvider.SignIn("""{"TestActions":{"Orders":["Export"]}}"""));
        authStateProvider.SignIn("""{"TestActions":{"Orders":["Write"]}}""");
        // After the rebuild, the old Read grant is gone and only the new tree counts.
        Assert.False(typeAuth.Can(TestActions.Orders, Access.Read));
        Assert.True(typeAuth.Can(TestActions.Orders, Access.Write));
    }

    [Fact]
    public void ASessionBuildsItsOwnContextWhileAnotherSessionIsBuilding()
    {
        var pending = new PendingAuthenticationStateProvider();
        var first = Task.Run(() => Service(pending));
        // Blocks until the first build has asked for its state, so that build is stuck in
        // progress.
        pending.Asked.Wait();

        var authStateProvider = new TestAuthenticationStateProvider();
        authStateProvider.SignIn("""{"TestActions":{"Orders":["Read"]}}""");
        // Hangs if building this service waits on the first, blocked one.
        Assert.True(Service(authStateProvider).Can(TestActions.Orders, Access.Read));

        // Completes the pending state so the first build can finish and its task can be awaited.
        pending.State.SetResult(new AuthenticationState(new()));
        first.Wait();
    }
}
