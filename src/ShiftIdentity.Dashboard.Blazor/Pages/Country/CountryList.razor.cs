/*
 * Renders the authorized country list page as a dense ShiftList of CountryListDTO rows, with
 * export enabled. The list names the IdentityCountry entity set and the Countries permission
 * action, the same values CountryForm passes to its form. It is handed the CountryForm type as its
 * component type. Four property columns show Name, Integration ID, Short Code and Calling Code,
 * with headers taken from the localizer.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using VelsaRix.ShiftBlazor.Components;
using VelsaRix.ShiftIdentity.Core;
using VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared;
using VelsaRix.ShiftIdentity.Core.Localization;
using VelsaRix.ShiftIdentity.Core.DTOs.Country;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country;

[Authorize]
[Route("Identity/CountryList")]
[Layout(typeof(DefaultLayout))]
public partial class CountryList : ComponentBase
{
    /// <summary>
    /// Translates the title key "Region List" and each column header.
    /// </summary>
    [Inject] private ShiftIdentityLocalizer Loc { get; set; }
}
public partial class CountryList
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<ShiftList<CountryListDTO>>(0);
        __builder.AddComponentParameter(1, "EntitySet", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("IdentityCountry"));
        __builder.AddComponentParameter(2, "Title", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Loc["Region List"]));
        // Passes the form's type rather than an instance, so ShiftList decides when to create
        // CountryForm. Because typeof is checked at build time, renaming CountryForm without
        // updating this reference breaks the build.
        __builder.AddComponentParameter(3, "ComponentType", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Type>(typeof(CountryForm)));
        __builder.AddComponentParameter(4, "Dense", true);
        __builder.AddComponentParameter(5, "TypeAuthAction", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<VelsaRix.TypeAuth.Core.Actions.Action>(VelsaRix.ShiftIdentity.Core.ShiftIdentityActions.Countries));
        __builder.AddComponentParameter(6, "EnableExport", true);
        __builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            // Each column helper is typed by the row type and the property type, here string. The
            // title slot gets the localized header and the lambda picks the property to show.
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country.CountryList.TypeInference.CreatePropertyColumn_0<VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryListDTO, string>(__builder2, 8, null, 9, Loc["Name"], 10, x => x.Name);
            __builder2.AddMarkupContent(11, "\n    ");
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country.CountryList.TypeInference.CreatePropertyColumn_1<VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryListDTO, string>(__builder2, 12, null, 13, Loc["Integration ID"], 14, x => x.IntegrationId);
            __builder2.AddMarkupContent(15, "\n    ");
            // Columns appear in call order, which differs from the form: Integration ID comes
            // before Short Code here.
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country.CountryList.TypeInference.CreatePropertyColumn_2<VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryListDTO, string>(__builder2, 16, null, 17, Loc["Short Code"], 18, x => x.ShortCode);
            __builder2.AddMarkupContent(19, "\n    ");
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country.CountryList.TypeInference.CreatePropertyColumn_3<VelsaRix.ShiftIdentity.Core.DTOs.Country.CountryListDTO, string>(__builder2, 20, null, 21, Loc["Calling Code"], 22, x => x.CallingCode);
        }
        ));
        __builder.CloseComponent();
    }
}
