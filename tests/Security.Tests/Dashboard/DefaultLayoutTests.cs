/*
 * Renders the dashboard's default layout for a signed-in user, then checks the header title and
 * the exact, ordered targets of the navigation links.
 */
using Microsoft.AspNetCore.Components;
using VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared;

namespace Security.Tests.Dashboard;

public class DefaultLayoutTests : DashboardTest
{
    [Fact]
    public void ShowsTheTitleAndTheNavMenuLinks()
    {
        AddAuthorization().SetAuthorized("tester");

        // The body is one text node, so the assertions below see only the layout's own markup.
        var layout = Render<DefaultLayout>(p => p.Add(x => x.Body, (RenderFragment)(b => b.AddContent(0, "page"))));

        Assert.Contains("Identity Dashboard", layout.Find("header").TextContent);
        Assert.Equal(["Identity/CountryList", "Identity/DepartmentList"], layout.FindAll("a.mud-nav-link").Select(x => x.GetAttribute("href")));
    }
}
