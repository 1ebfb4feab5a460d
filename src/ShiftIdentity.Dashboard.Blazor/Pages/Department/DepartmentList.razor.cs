/*
 * Renders the authorized department list page as a dense, exportable ShiftList of
 * DepartmentListDTO rows. The list names the IdentityDepartment entity set and the Departments
 * permission action. DepartmentForm is handed over as the component type. Two columns show Name
 * and Integration ID, with headers taken from the localizer.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using VelsaRix.ShiftBlazor.Components;
using VelsaRix.ShiftIdentity.Core;
using VelsaRix.ShiftIdentity.Core.DTOs.Department;
using VelsaRix.ShiftIdentity.Core.Localization;
using VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared;
using System.Linq.Expressions;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Department;

[Authorize]
[Route("Identity/DepartmentList")]
[Layout(typeof(DefaultLayout))]
public partial class DepartmentList : ComponentBase
{
    [Inject] private ShiftIdentityLocalizer Loc { get; set; }
}
public partial class DepartmentList
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<ShiftList<DepartmentListDTO>>(0);
        __builder.AddComponentParameter(1, "EntitySet", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("IdentityDepartment"));
        __builder.AddComponentParameter(2, "Title", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Loc["Department List"]));
        // Refers to DepartmentForm by type, so renaming it breaks this page's build rather than
        // failing at run time.
        __builder.AddComponentParameter(3, "ComponentType", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Type>(typeof(DepartmentForm)));
        __builder.AddComponentParameter(4, "Dense", true);
        __builder.AddComponentParameter(5, "TypeAuthAction", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<VelsaRix.TypeAuth.Core.Actions.Action>(VelsaRix.ShiftIdentity.Core.ShiftIdentityActions.Departments));
        __builder.AddComponentParameter(6, "EnableExport", true);
        __builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            // This helper takes the selector before the title, while the next one takes the title
            // first. Each numbered helper fixes its own parameter order, so a sequence number and
            // its value must move together if either call changes.
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Department.DepartmentList.TypeInference.CreatePropertyColumn_0<VelsaRix.ShiftIdentity.Core.DTOs.Department.DepartmentListDTO, string>(__builder2, 8, null, 9, x => x.Name, 10, Loc["Name"]);
            __builder2.AddMarkupContent(11, "\n    ");
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Department.DepartmentList.TypeInference.CreatePropertyColumn_1<VelsaRix.ShiftIdentity.Core.DTOs.Department.DepartmentListDTO, string>(__builder2, 12, null, 13, Loc["Integration ID"], 14, x => x.IntegrationId);
        }
        ));
        __builder.CloseComponent();
    }
}
