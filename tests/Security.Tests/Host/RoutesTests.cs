/*
 * Renders the host's router, first while signed out and then while signed in with full access, for
 * the same department form URL. A signed-out user ends up on the login page; once signed in, the
 * router finds the dashboard's form.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components;
using Security.Tests.Dashboard;
using VelsaRix.ShiftIdentity.Blazor.Services;
using VelsaRix.ShiftIdentity.Dashboard.Host.Components;
using VelsaRix.TypeAuth.Core;

namespace Security.Tests.Host;

public class RoutesTests : DashboardTest
{
    [Fact]
    public void RouterSendsASignedOutUserToLoginAndFindsTheDashboardsPages()
    {
        Services.AddScoped<SignInAuthenticationStateProvider>();
        var auth = AddAuthorization();
        var navigation = Services.GetRequiredService<NavigationManager>();
        // The first navigation happens before the router renders, with no user signed in.
        navigation.NavigateTo("Identity/DepartmentForm");

        var routes = Render<Routes>();
        routes.WaitForAssertion(() => Assert.Equal("http://localhost/Identity/login", navigation.Uri));

        // Adds a full-access tree claim to the signed-in user, then navigates to the same address
        // again.
        auth.SetAuthorized("tester").SetClaims(new Claim(ClaimKeys.AccessTreeClaim, FullAccess));
        navigation.NavigateTo("Identity/DepartmentForm");
        routes.WaitForAssertion(() => Assert.Equal("Department", routes.Find("h5").TextContent));
        // The department form is expected to render exactly two inputs.
        Assert.Equal(2, routes.FindAll("input").Count);
    }
}
