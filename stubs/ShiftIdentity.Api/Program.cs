// Stand-in for the identity API server: in memory, on loopback, starting from users.json; mail goes to the console.
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using VelsaRix.ShiftEntity.Model;
using VelsaRix.ShiftEntity.Model.Dtos;
using VelsaRix.ShiftIdentity.Blazor.Services;
using VelsaRix.ShiftIdentity.Core.DTOs.Country;
using VelsaRix.ShiftIdentity.Core.DTOs.Department;
using VelsaRix.ShiftIdentity.Core.DTOs.User;

var app = WebApplication.CreateBuilder(args).Build();
var users = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "users.json"))).AsArray();

MapEntity<CountryDTO>("IdentityCountry");
MapEntity<DepartmentDTO>("IdentityDepartment");

app.MapGet("api/user/{name}", (string name) => users.FirstOrDefault(x => (string)x["Name"] == name) is { } user
    ? Results.Ok(new ShiftEntityResponse<SignedInUser> { Entity = new SignedInUser(name, user["AccessTrees"].AsArray().Select(x => x.ToJsonString()).ToList()) })
    : Results.NotFound(Answer<SignedInUser>($"No user has the name {name}.")));

app.MapGet("api/usermanager/SendPasswordResetLink", (string? email) =>
{
    if (string.IsNullOrWhiteSpace(email))
        return Results.BadRequest(Answer<UserDataDTO>("An e-mail is required."));

    if (!users.Any(x => string.Equals((string)x["Email"], email, StringComparison.OrdinalIgnoreCase)))
        return Results.BadRequest(Answer<UserDataDTO>($"No user has the e-mail {email}."));

    var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
    Console.WriteLine($"To: {email}\nSubject: Reset your password\n\nOpen {app.Configuration["ResetPasswordUrl"]}?token={token} to set a new password.\n");
    return Results.Ok(new ShiftEntityResponse<UserDataDTO>());
});

app.Run();

void MapEntity<T>(string name) where T : ShiftEntityDTOBase
{
    var items = new List<T>();

    app.MapGet($"odata/{name}", () => new { value = items });
    app.MapGet($"api/{name}/{{id}}", (string id) => Save(id, null));
    app.MapPost($"api/{name}", (T item) => Save(null, item));
    app.MapPut($"api/{name}/{{id}}", (string id, T item) => Save(id, item));

    IResult Save(string id, T item)
    {
        lock (items)
        {
            var index = id is null ? items.Count : items.FindIndex(x => x.ID == id);

            if (index < 0)
                return Results.NotFound(Answer<T>($"No {name} has the ID {id}."));

            if (item is not null)
            {
                item.ID = (index + 1).ToString();
                if (index == items.Count)
                    items.Add(item);
                else
                    items[index] = item;
            }

            return Results.Ok(new ShiftEntityResponse<T> { Entity = items[index] });
        }
    }
}

static ShiftEntityResponse<T> Answer<T>(string body) => new() { Message = new Message { Title = "Identity", Body = body } };
