/*
 * Renders a sign-in-free page where a user enters an email address and asks the server to send a
 * password reset link. On initialization, an already authenticated visitor is redirected to the
 * root instead. The render tree builds a centered card holding the configured logo, an email field
 * and a submit button, all bound to one shared `dto`. A valid form submission runs `SendLink`,
 * which calls the user manager API with the escaped email. On success it shows a confirmation and
 * moves to the login page; on failure it shows the message body from the server's JSON response.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using VelsaRix.ShiftIdentity.Core;
using VelsaRix.ShiftIdentity.Core.DTOs.User;
using VelsaRix.ShiftIdentity.Core.DTOs.UserManager;
using VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared;
using System.Linq.Expressions;
using VelsaRix.ShiftEntity.Model.Dtos;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using VelsaRix.ShiftBlazor.Services;
using VelsaRix.ShiftEntity.Model;
using MudBlazor;
using VelsaRix.ShiftIdentity.Core.Localization;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.UserManager
{
    [Route("Identity/SendResetPasswordLink")]
    [Layout(typeof(EmptyLayout))]
    public class SendResetPasswordLink : ComponentBase
    {
        /// <summary>
        /// Supplied by an ancestor that cascades authentication state; if none does, this stays
        /// null and awaiting it in `OnInitializedAsync` throws.
        /// </summary>
        [CascadingParameter]
        private Task<AuthenticationState> authenticationStateTask { get; set; } = default!;
        [Inject]
        private ShiftIdentityLocalizer Loc { get; set; } = null!;
        [Inject]
        private HttpClient Http { get; set; }
        [Inject]
        private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
        [Inject]
        private NavigationManager NavManager { get; set; }
        [Inject]
        private MessageService msgService { get; set; }
        [Inject]
        private ShiftIdentityDashboardBlazorOptions ShiftIdentityDashboardBlazorOptions { get; set; }

        /// <summary>
        /// Shared form model: the text field's `ValueChanged` writes `Email` into it, the validator
        /// checks whatever data annotations its type carries, and `SendLink` reads `Email` from it.
        /// </summary>
        SendEmailResetPasswordLinkDTO dto { get; set; } = new SendEmailResetPasswordLinkDTO();

        /// <summary>
        /// Each sequence number is a fixed literal, unique across the whole method, so Blazor's
        /// diffing can match frames between renders; inserting a frame means choosing a number that
        /// does not collide rather than renumbering by runtime position.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudGrid>(0);
            builder.AddComponentParameter(1, "Justify", Justify.Center);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                itemBuilder.OpenComponent<MudItem>(3);
                itemBuilder.AddComponentParameter(4, "xs", 12);
                itemBuilder.AddComponentParameter(5, "sm", 10);
                itemBuilder.AddComponentParameter(6, "md", 8);
                itemBuilder.AddComponentParameter(7, "lg", 6);
                itemBuilder.AddComponentParameter(8, "xl", 6);
                itemBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(paperBuilder =>
                {
                    paperBuilder.OpenComponent<MudPaper>(10);
                    paperBuilder.AddComponentParameter(11, "Class", "pa-4");
                    paperBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(contentBuilder =>
                    {
                        contentBuilder.AddMarkupContent(13, "<br>\n            ");

                        contentBuilder.OpenComponent<MudGrid>(14);
                        contentBuilder.AddComponentParameter(15, "Justify", Justify.Center);
                        contentBuilder.AddAttribute(16, "ChildContent", (RenderFragment)(logoItemBuilder =>
                        {
                            logoItemBuilder.OpenComponent<MudItem>(17);
                            logoItemBuilder.AddComponentParameter(18, "xs", 11);
                            logoItemBuilder.AddComponentParameter(19, "sm", 11);
                            logoItemBuilder.AddComponentParameter(20, "md", 10);
                            logoItemBuilder.AddComponentParameter(21, "lg", 8);
                            logoItemBuilder.AddComponentParameter(22, "xl", 6);
                            logoItemBuilder.AddAttribute(23, "ChildContent", (RenderFragment)(imageBuilder =>
                            {
                                imageBuilder.OpenComponent<MudImage>(24);
                                // The logo source comes from the injected dashboard options, so
                                // each host sets its own image.
                                imageBuilder.AddComponentParameter(25, "Src", ShiftIdentityDashboardBlazorOptions.LogoPath);
                                imageBuilder.AddComponentParameter(26, "Style", "width:100%;");
                                imageBuilder.CloseComponent();
                            }));
                            logoItemBuilder.CloseComponent();
                        }));
                        contentBuilder.CloseComponent();

                        contentBuilder.AddMarkupContent(27, "\n            <br>\n            <br>\n\n            ");

                        contentBuilder.OpenComponent<EditForm>(28);
                        contentBuilder.AddComponentParameter(29, "Model", dto);
                        // `EditForm` invokes `SendLink` only after validation passes; passing
                        // `this` as receiver makes the component re-render once the callback
                        // completes.
                        contentBuilder.AddComponentParameter(30, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SendLink));
                        // The `EditContext` argument is unused; the fields bind straight to `dto`.
                        contentBuilder.AddAttribute(31, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
                        {
                            formBuilder.OpenComponent<DataAnnotationsValidator>(32);
                            formBuilder.CloseComponent();
                            formBuilder.AddMarkupContent(33, "\n                ");

                            formBuilder.OpenComponent<MudTextField<string>>(34);
                            formBuilder.AddComponentParameter(35, "Label", (string)Loc["Email"]);
                            // The `For` expression ties validation messages for `dto.Email` to
                            // this field.
                            formBuilder.AddComponentParameter(36, "For", (Expression<Func<string>>)(() => dto.Email));
                            formBuilder.AddComponentParameter(37, "Value", dto.Email);
                            // Together with `Value`, this gives two-way binding: each change is
                            // stored in `dto.Email` before submit reads it.
                            formBuilder.AddComponentParameter(38, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => dto.Email = value));
                            formBuilder.CloseComponent();

                            formBuilder.AddMarkupContent(39, "\n\n                <br>\n                <br>\n\n                ");

                            formBuilder.OpenComponent<MudGrid>(40);
                            formBuilder.AddComponentParameter(41, "Justify", Justify.Center);
                            formBuilder.AddAttribute(42, "ChildContent", (RenderFragment)(buttonBuilder =>
                            {
                                buttonBuilder.OpenComponent<MudButton>(43);
                                buttonBuilder.AddComponentParameter(44, "Variant", Variant.Filled);
                                buttonBuilder.AddComponentParameter(45, "Color", Color.Primary);
                                // A submit-type button makes the enclosing `EditForm` validate and
                                // then raise `OnValidSubmit`.
                                buttonBuilder.AddComponentParameter(46, "ButtonType", ButtonType.Submit);
                                buttonBuilder.AddAttribute(47, "ChildContent", (RenderFragment)(textBuilder =>
                                {
                                    textBuilder.AddContent(48, (string)Loc["Send Reset Password Link"]);
                                }));
                                buttonBuilder.CloseComponent();
                            }));
                            formBuilder.CloseComponent();
                        }));
                        contentBuilder.CloseComponent();

                        contentBuilder.AddMarkupContent(49, "\n\n            <br>");
                    }));
                    paperBuilder.CloseComponent();
                }));
                itemBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            // The null-conditional chain yields a `bool?` that is null when the state, user or
            // identity is missing. `GetValueOrDefault` then treats null as not authenticated, so
            // only a definite true redirects.
            var isAuthenticated = (await authenticationStateTask)?.User?.Identity?.IsAuthenticated;

            if (isAuthenticated.GetValueOrDefault())
            {
                // `forceLoad` is false, so this is client-side navigation without a full page
                // reload.
                NavManager.NavigateTo("/", false);
            }
        }

        async Task SendLink()
        {
            using var response = await Http.GetAsync($"api/usermanager/SendPasswordResetLink?email={Uri.EscapeDataString(dto.Email ?? string.Empty)}");

            if (response.IsSuccessStatusCode)
            {
                msgService.Success(Loc["Reset password link has been sent to your email."]);
                // After a successful request the user is sent to the login page through
                // client-side navigation.
                NavManager.NavigateTo("Identity/login", false);
            }
            else
            {
                // The error body is parsed as a `ShiftEntityResponse`. A body that is not JSON
                // makes `ReadFromJsonAsync` throw, which escapes `SendLink`.
                var data = await response.Content.ReadFromJsonAsync<ShiftEntityResponse<UserDataDTO>>();
                // If the body or its message is missing, null is passed to `Error`.
                msgService.Error(data?.Message?.Body);
            }
        }
    }
}
