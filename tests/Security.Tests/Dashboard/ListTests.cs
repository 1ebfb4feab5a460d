/*
 * Feeds canned OData answers to the country and department list pages and checks that a user with
 * full access sees each row's fields in the right columns. It also checks that a user whose access
 * tree does not cover countries gets the no-access alert instead of the rows.
 */
using System.Net;
using VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country;
using VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Department;

namespace Security.Tests.Dashboard;

public class ListTests : DashboardTest
{
    [Fact]
    public void RowsFromTheApiAppearInTheirColumns()
    {
        SignIn(FullAccess);
        // Answers are keyed by HTTP method and relative path, and the body follows the OData shape
        // with a top-level "value" array; the ID is sent but is expected to appear in no cell.
        Api.Answers["GET odata/IdentityCountry"] = (HttpStatusCode.OK, new { value = new[] { new { ID = "1", Name = "Iraq", IntegrationId = "IQ-1", ShortCode = "IQ", CallingCode = "+964" } } });
        Api.Answers["GET odata/IdentityDepartment"] = (HttpStatusCode.OK, new { value = new[] { new { ID = "2", Name = "Sales", IntegrationId = "S-2" } } });

        var countries = Render<CountryList>();
        var departments = Render<DepartmentList>();

        // Rows arrive only after the asynchronous API call, so the cell check is retried until it
        // passes; the header check after it can then run once.
        countries.WaitForAssertion(() => Assert.Equal(["Iraq", "IQ-1", "IQ", "+964"], countries.FindAll("tbody td").Select(x => x.TextContent)));
        Assert.Equal(["Name", "Integration ID", "Short Code", "Calling Code"], countries.FindAll(".sortable-column-header").Select(x => x.TextContent));
        departments.WaitForAssertion(() => Assert.Equal(["Sales", "S-2"], departments.FindAll("tbody td").Select(x => x.TextContent)));
        Assert.Equal(["Name", "Integration ID"], departments.FindAll(".sortable-column-header").Select(x => x.TextContent));
    }

    [Fact]
    public void UserWithoutReadSeesNoRows()
    {
        // This tree grants Read on departments only, so nothing in it covers the country list.
        SignIn("""{"ShiftIdentityActions":{"Departments":["Read"]}}""");
        Api.Answers["GET odata/IdentityCountry"] = (HttpStatusCode.OK, new { value = new[] { new { ID = "1", Name = "Iraq" } } });

        var countries = Render<CountryList>();

        countries.WaitForAssertion(() => Assert.Equal("You have no access to Region List.", countries.Find(".mud-alert-message").TextContent));
        // The API answer is still set up, so this proves the page withholds data it could have
        // loaded.
        Assert.DoesNotContain("Iraq", countries.Markup);
    }
}
