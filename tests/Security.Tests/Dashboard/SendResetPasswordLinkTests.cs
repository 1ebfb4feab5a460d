/*
 * Drives the reset-link page through its form and checks three outcomes: a known address sends one
 * request and moves to login, an error answer shows its message body, and an empty address sends
 * nothing.
 */
using System.Net;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.UserManager;

namespace Security.Tests.Dashboard;

public class SendResetPasswordLinkTests : DashboardTest
{
    /// <summary>
    /// The "@" reaches the query string encoded as "%40"; the key must match the recorded request
    /// exactly.
    /// </summary>
    const string Request = "GET api/usermanager/SendPasswordResetLink?email=user%40example.com";

    /// <summary>
    /// Registers authorization without signing anyone in, types the address into the page's first
    /// input and submits its form.
    /// </summary>
    IRenderedComponent<SendResetPasswordLink> Send(string email)
    {
        AddAuthorization();
        var page = Render<SendResetPasswordLink>();
        page.Find("input").Change(email);
        page.Find("form").Submit();
        return page;
    }

    [Fact]
    public void KnownEmailSendsTheLinkAndGoesToLogin()
    {
        Api.Answers[Request] = (HttpStatusCode.OK, new { });

        Send("user@example.com");

        // Exactly one request is made, with nothing before or after it.
        Assert.Equal([Request], Api.Requests);
        Assert.Single(Messages(Severity.Success));
        Assert.Equal("http://localhost/Identity/login", Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public void ErrorAnswerShowsItsMessageBody()
    {
        // The page reads the text to show from Message.Body in the error answer.
        Api.Answers[Request] = (HttpStatusCode.BadRequest, new { Message = new { Body = "No user has this e-mail." } });

        Send("user@example.com");

        Assert.Equal(["No user has this e-mail."], Messages(Severity.Error));
    }

    [Fact]
    public void EmptyEmailSendsNothing()
    {
        // No answer is registered, so any request at all would show up in Api.Requests.
        Send("");

        Assert.Empty(Api.Requests);
    }
}
