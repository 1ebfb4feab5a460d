using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;
using VelsaRix.TypeAuth.Blazor.Extensions;
using VelsaRix.TypeAuth.Core;

namespace Security.Tests.TypeAuth;

public class AddTypeAuthTests
{
    class TestAuthenticationStateProvider : AuthenticationStateProvider
    {
        ClaimsPrincipal user = new();

        public override Task<AuthenticationState> GetAuthenticationStateAsync() => Task.FromResult(new AuthenticationState(user));

        public void SignIn(params string[] accessTrees)
        {
            user = new ClaimsPrincipal(new ClaimsIdentity(accessTrees.Select(x => new Claim(ClaimKeys.AccessTreeClaim, x)), "Test"));
            NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
        }
    }

    [Fact]
    public void ServiceAnswersFromTheUsersAccessTreeClaimsAndRebuildsWhenTheyChange()
    {
        var authStateProvider = new TestAuthenticationStateProvider();
        authStateProvider.SignIn("""{"TestActions":{"Orders":["Read"]}}""", """{"TestActions":{"Reports":["Read"]}}""");
        var services = new ServiceCollection()
            .AddSingleton<AuthenticationStateProvider>(authStateProvider)
            .AddTypeAuth(o => o.AddActionTree<TestActions>())
            .BuildServiceProvider();

        var typeAuth = services.CreateScope().ServiceProvider.GetRequiredService<ITypeAuthService>();
        Assert.True(typeAuth.Can(TestActions.Orders, Access.Read));
        Assert.True(typeAuth.Can(TestActions.Reports.Sales, Access.Read));

        authStateProvider.SignIn("""{"TestActions":{"Orders":["Write"]}}""");
        Assert.False(typeAuth.Can(TestActions.Orders, Access.Read));
        Assert.True(typeAuth.Can(TestActions.Orders, Access.Write));
    }
}
