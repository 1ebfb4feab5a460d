/*
 * Starts the dashboard as an interactive server Blazor app with cookie sign-in, MudBlazor,
 * TypeAuth over the identity and example action trees, and an HttpClient aimed at the identity
 * API. After Build it serves App plus the routable pages of the dashboard library's assembly.
 */
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Components.Authorization;
using MudBlazor.Services;
using VelsaRix.ShiftBlazor.Services;
using VelsaRix.ShiftIdentity.Blazor.Services;
using VelsaRix.ShiftIdentity.Core;
using VelsaRix.ShiftIdentity.Core.Localization;
using VelsaRix.ShiftIdentity.Dashboard.Blazor;
using VelsaRix.ShiftIdentity.Dashboard.Host;
using VelsaRix.ShiftIdentity.Dashboard.Host.Components;
using VelsaRix.TypeAuth.Blazor.Extensions;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddMudServices();
builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme).AddCookie(o => o.LoginPath = "/Identity/login");
builder.Services.AddAuthorization();
builder.Services.AddCascadingAuthenticationState();
builder.Services.AddScoped<SignInAuthenticationStateProvider>();
// Resolving the abstract type through the concrete registration gives one instance per scope, so
// the sign-in state change reaches components that read AuthenticationStateProvider.
builder.Services.AddScoped<AuthenticationStateProvider>(x => x.GetRequiredService<SignInAuthenticationStateProvider>());
builder.Services.AddTypeAuth(o => o.AddActionTree<ShiftIdentityActions>().AddActionTree<ExampleActions>());
builder.Services.AddSingleton(new ShiftIdentityDashboardBlazorOptions { Title = "Identity", LogoPath = "logo.svg" });
builder.Services.AddLocalization();
builder.Services.AddScoped<ShiftIdentityLocalizer>();
builder.Services.AddScoped<MessageService>();
builder.Services.AddScoped<SettingManager>();
// The factory runs when a scope first needs an HttpClient; a missing IdentityApiUrl setting makes
// new Uri throw there, and the URL needs a trailing slash for relative api/... paths to append to
// it.
builder.Services.AddScoped(x => new HttpClient { BaseAddress = new Uri(builder.Configuration["IdentityApiUrl"]) });

var app = builder.Build();

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(typeof(ShiftIdentityDashboardBlazorOptions).Assembly);

app.Run();
