// Stand-in for the maker's VelsaRix.ShiftIdentity.Blazor sign-in: no passwords, the user's name and access trees come from the identity API stand-in.
using System.Net.Http.Json;
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;
using VelsaRix.ShiftEntity.Model;
using VelsaRix.TypeAuth.Core;

namespace VelsaRix.ShiftIdentity.Blazor.Services;

public class SignInAuthenticationStateProvider : AuthenticationStateProvider
{
    private readonly HttpClient http;
    private ClaimsPrincipal user = new(new ClaimsIdentity());

    public SignInAuthenticationStateProvider(HttpClient http)
    {
        this.http = http;
    }

    public override Task<AuthenticationState> GetAuthenticationStateAsync() => Task.FromResult(new AuthenticationState(user));

    public async Task<bool> SignIn(string userName)
    {
        using var response = await http.GetAsync($"api/user/{Uri.EscapeDataString(userName)}");

        if (!response.IsSuccessStatusCode)
            return false;

        var signedIn = (await response.Content.ReadFromJsonAsync<ShiftEntityResponse<SignedInUser>>()).Entity;
        var claims = signedIn.AccessTrees.Select(x => new Claim(ClaimKeys.AccessTreeClaim, x)).Prepend(new Claim(ClaimTypes.Name, signedIn.Name));
        user = new ClaimsPrincipal(new ClaimsIdentity(claims, "ShiftIdentity"));
        NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
        return true;
    }
}

public record SignedInUser(string Name, List<string> AccessTrees);
