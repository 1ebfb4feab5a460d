/*
 * Renders the country form over a handler that replays set answers: a new country is posted with
 * the typed values, and a given key loads that country read-only.
 */
using System.Net;
using VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country;

namespace Security.Tests.Dashboard;

public class CountryFormTests : DashboardTest
{
    [Fact]
    public void NewCountryIsPostedWithTheTypedFields()
    {
        SignIn(FullAccess);
        Api.Answers["POST api/IdentityCountry"] = (HttpStatusCode.OK, new { Entity = new { ID = "7", Name = "Iraq", ShortCode = "IQ", IntegrationId = "IQ-1", CallingCode = "964" } });
        var form = Render<CountryForm>();

        // Inputs are in field order: name, short code, integration ID, calling code.
        var inputs = form.FindAll("input");
        inputs[0].Change("Iraq");
        foreach (var (input, value) in inputs.Skip(1).Zip(["IQ", "IQ-1", "964"]))
            input.Input(value);
        form.Find("form").Submit();

        // Exactly one request: the DTO as camel-case JSON, with id null for a new item.
        Assert.Equal(["""POST api/IdentityCountry {"name":"Iraq","shortCode":"IQ","integrationId":"IQ-1","callingCode":"964","id":null}"""], Api.Requests);
        // The reply comes back asynchronously, so the check is retried until the first button
        // reads Edit.
        form.WaitForAssertion(() => Assert.Contains("Edit", form.Find("button").TextContent));
    }

    [Fact]
    public void ExistingKeyLoadsAndShowsTheItem()
    {
        SignIn(FullAccess);
        Api.Answers["GET api/IdentityCountry/7"] = (HttpStatusCode.OK, new { Entity = new { ID = "7", Name = "Iraq", ShortCode = "IQ", IntegrationId = "IQ-1", CallingCode = "+964" } });

        var form = Render<CountryForm>(p => p.Add(x => x.Key, "7"));

        form.WaitForAssertion(() => Assert.Equal(["Iraq", "IQ", "IQ-1", "+964"], form.FindAll("input").Select(x => x.GetAttribute("value"))));
        // After loading, every input is read-only.
        Assert.All(form.FindAll("input"), x => Assert.True(x.HasAttribute("readonly")));
    }
}
