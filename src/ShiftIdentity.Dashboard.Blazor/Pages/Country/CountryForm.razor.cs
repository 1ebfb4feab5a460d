/*
 * Renders the authorized edit page for one country, reachable with or without a key in the route.
 * The page hands all the work to a ShiftEntityForm of CountryDTO, giving it the entity set name, a
 * localized title and the permission action. Mode, the edited item and Key are bound both ways:
 * each flows down as a parameter and comes back into this page's base properties through a change
 * callback. Inside the form, four text inputs edit Name, ShortCode, IntegrationId and CallingCode
 * of TheItem. The form instance is captured into FormContainer once it has been created.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using VelsaRix.ShiftBlazor.Components;
using VelsaRix.ShiftIdentity.Core;
using VelsaRix.ShiftIdentity.Core.DTOs.Country;
using VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared;
using System.Net.Http.Json;
using VelsaRix.ShiftIdentity.Core.Localization;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country;

[Authorize]
[Route("Identity/CountryForm/{Key?}")]
[Layout(typeof(DefaultLayout))]
public partial class CountryForm : ShiftForm<CountryForm, CountryDTO>
{
    /// <summary>
    /// Indexed by the English key text, such as Loc["Short Code"], for the title and every field
    /// label. The lookups run again on every render.
    /// </summary>
    [Inject] private ShiftIdentityLocalizer Loc { get; set; }
    [Inject] private HttpClient Http { get; set; }
}
public partial class CountryForm
{
    /// <summary>
    /// Builds the page as a single ShiftEntityForm whose child content holds the fields. The first
    /// integer in each call is a sequence number that the Blazor renderer uses to match frames
    /// between renders. These numbers must stay constant literals that rise in source order;
    /// reusing or computing them would make diffing treat fields as replaced.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<ShiftEntityForm<CountryDTO>>(0);
        // Matches the EntitySet given by CountryList, so the list and this form name the same
        // entity set.
        __builder.AddComponentParameter(1, "Action", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("IdentityCountry"));
        __builder.AddComponentParameter(2, "Title", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Loc["Country"]));
        // This is the same Countries action that the list page passes, so one action governs both
        // pages.
        __builder.AddComponentParameter(3, "TypeAuthAction", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<VelsaRix.TypeAuth.Core.Actions.Action>(VelsaRix.ShiftIdentity.Core.ShiftIdentityActions.Countries));
        __builder.AddComponentParameter(4, "Mode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<VelsaRix.ShiftBlazor.Enums.FormModes>(base.Mode));
        // Two-way binding for Mode. The form receives the current mode, and when it raises
        // ModeChanged the lambda writes the new value back to base.Mode. The callback is created
        // with this page as its receiver, so the page handles the event.
        __builder.AddComponentParameter(5, "ModeChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<VelsaRix.ShiftBlazor.Enums.FormModes>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<VelsaRix.ShiftBlazor.Enums.FormModes>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<VelsaRix.ShiftBlazor.Enums.FormModes>(this, new global::System.Action<VelsaRix.ShiftBlazor.Enums.FormModes>((VelsaRix.ShiftBlazor.Enums.FormModes __value) => {base.Mode = __value; return;}), base.Mode))));
        __builder.AddComponentParameter(6, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryDTO>(base.TheItem));
        // The edited item follows the same pattern. When the form raises ValueChanged with a new
        // CountryDTO, base.TheItem is replaced, and on the next render the field bindings below
        // read from that new object.
        __builder.AddComponentParameter(7, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryDTO>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryDTO>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryDTO>(this, new global::System.Action<VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryDTO>((VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryDTO __value) => {base.TheItem = __value; return;}), base.TheItem))));
        __builder.AddComponentParameter(8, "Key", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>(base.Key));
        // Key is typed as object so the optional route segment can be passed along as is. A key
        // that the form reports back overwrites base.Key.
        __builder.AddComponentParameter(9, "KeyChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<object>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<object>(this, new global::System.Action<object>((object __value) => {base.Key = __value; return;}), base.Key))));
        __builder.AddAttribute(10, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            // Name uses a LocalizedTextField instead of a plain text field. Its For expression,
            // its value and its callback all point at the same TheItem.Name property.
            __builder2.OpenComponent<LocalizedTextField>(11);
            __builder2.AddComponentParameter(12, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Loc["Name"]));
            __builder2.AddComponentParameter(13, "For", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>(() => TheItem.Name));
            // TheItem is dereferenced directly here and in the three fields below, so it must be
            // non-null whenever the page renders.
            __builder2.AddComponentParameter(14, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(base.TheItem.Name));
            __builder2.AddComponentParameter(15, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>(this, new global::System.Action<string>((string __value) => {base.TheItem.Name = __value; return;}), base.TheItem.Name))));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(16, "\n\n    ");
            // ShortCode field. The helper takes sequence/value pairs in this order: ReadOnly and
            // Disabled from the base form state, a constant true, the localized label, the For
            // expression, the current value, and a callback that stores edits back into
            // TheItem.ShortCode.
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country.CountryForm.TypeInference.CreateMudTextField_0<string>(__builder2, 17, 18, base.ReadOnly, 19, base.Disabled, 20, true, 21, Loc["Short Code"], 22, () => TheItem.ShortCode, 23, base.TheItem.ShortCode, 24, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>(this, new global::System.Action<string>((string __value) => {base.TheItem.ShortCode = __value; return;}), base.TheItem.ShortCode)));
            __builder2.AddMarkupContent(25, "\n\n    ");
            // IntegrationId has the same shape, with its own helper and the sequence numbers 26 to
            // 33.
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country.CountryForm.TypeInference.CreateMudTextField_1<string>(__builder2, 26, 27, base.ReadOnly, 28, base.Disabled, 29, true, 30, Loc["Integration ID"], 31, () => TheItem.IntegrationId, 32, base.TheItem.IntegrationId, 33, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>(this, new global::System.Action<string>((string __value) => {base.TheItem.IntegrationId = __value; return;}), base.TheItem.IntegrationId)));
            __builder2.AddMarkupContent(34, "\n\n    ");
            // CallingCode repeats the pattern and ends the child content at sequence 42. A new
            // field needs numbers above 42 and below the 43 used by the reference capture, or the
            // later numbers must move up.
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country.CountryForm.TypeInference.CreateMudTextField_2<string>(__builder2, 35, 36, base.ReadOnly, 37, base.Disabled, 38, true, 39, Loc["Calling Code"], 40, () => TheItem.CallingCode, 41, base.TheItem.CallingCode, 42, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>(this, new global::System.Action<string>((string __value) => {base.TheItem.CallingCode = __value; return;}), base.TheItem.CallingCode)));
        }
        ));
        // Runs when the ShiftEntityForm instance is created and stores it in FormContainer, cast
        // to the exact form type opened above. This capture does not set FormContainer until the
        // form has rendered, so it cannot be relied on during the first parameter pass.
        __builder.AddComponentReferenceCapture(43, (__value) => {
         base.FormContainer = (ShiftEntityForm<VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryDTO>)__value;
    }
);
__builder.CloseComponent();
    }
}
