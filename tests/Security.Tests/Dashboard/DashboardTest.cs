/*
 * Base for dashboard component tests: a bUnit context with the dashboard's services and TypeAuth
 * over the identity actions, plus an HttpClient whose handler answers from a table keyed by
 * request and records each request. SignIn supplies the access tree as a claim; Messages reads the
 * snackbars shown so far.
 */
using System.Net;
using System.Net.Http.Json;
using System.Security.Claims;
using MudBlazor;
using MudBlazor.Services;
using VelsaRix.ShiftBlazor.Services;
using VelsaRix.ShiftIdentity.Core;
using VelsaRix.ShiftIdentity.Core.Localization;
using VelsaRix.ShiftIdentity.Dashboard.Blazor;
using VelsaRix.TypeAuth.Blazor.Extensions;
using VelsaRix.TypeAuth.Core;

namespace Security.Tests.Dashboard;

public abstract class DashboardTest : BunitContext, IAsyncLifetime
{
    /// <summary>
    /// A wildcard on the root branch, so every identity action gets Read, Write and Delete.
    /// </summary>
    protected const string FullAccess = """{"ShiftIdentityActions":["Read","Write","Delete"]}""";

    protected readonly TestHttpHandler Api = new();

    protected DashboardTest()
    {
        // Loose mode gives unplanned JavaScript calls default results instead of failing the
        // render.
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddMudServices();
        Services.AddLocalization();
        Services.AddScoped<ShiftIdentityLocalizer>();
        Services.AddScoped<MessageService>();
        Services.AddScoped<SettingManager>();
        Services.AddSingleton(new ShiftIdentityDashboardBlazorOptions { Title = "Identity Dashboard", LogoPath = "logo.png" });
        Services.AddSingleton(new HttpClient(Api) { BaseAddress = new Uri("http://localhost/") });
        Services.AddTypeAuth(o => o.AddActionTree<ShiftIdentityActions>());
    }

    public Task InitializeAsync() => Task.CompletedTask;

    /// <summary>
    /// bUnit's DisposeAsync returns ValueTask, while xunit's IAsyncLifetime wants Task.
    /// </summary>
    Task IAsyncLifetime.DisposeAsync() => DisposeAsync().AsTask();

    protected void SignIn(string accessTree)
    {
        AddAuthorization().SetAuthorized("tester").SetClaims(new Claim(ClaimKeys.AccessTreeClaim, accessTree));
    }

    protected IEnumerable<string> Messages(Severity severity)
    {
        return Services.GetRequiredService<ISnackbar>().ShownSnackbars.Where(x => x.Severity == severity).Select(x => x.Message);
    }
}

public class TestHttpHandler : HttpMessageHandler
{
    public readonly Dictionary<string, (HttpStatusCode Status, object Body)> Answers = new();
    public readonly List<string> Requests = new();

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // The key is the method and the path with query, leading slash trimmed, e.g. "POST
        // api/IdentityCountry".
        var key = $"{request.Method} {request.RequestUri!.PathAndQuery.TrimStart('/')}";
        Requests.Add(request.Content is null ? key : $"{key} {await request.Content.ReadAsStringAsync(cancellationToken)}");
        // A request with no planned answer throws KeyNotFoundException.
        var (status, body) = Answers[key];
        return new HttpResponseMessage(status) { Content = JsonContent.Create(body) };
    }
}
