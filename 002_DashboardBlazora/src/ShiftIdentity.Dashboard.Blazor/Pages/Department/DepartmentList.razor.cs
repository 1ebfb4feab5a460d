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
        __builder.AddComponentParameter(1, "EntitySet", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("IdentityDepartment"));
        __builder.AddComponentParameter(2, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((string)((VelsaRix.ShiftEntity.Core.Localization.ShiftLocalizer)Loc)["Department List"]));
        __builder.AddComponentParameter(3, "ComponentType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Type>(typeof(DepartmentForm)));
        __builder.AddComponentParameter(4, "Dense", (object)true);
        __builder.AddComponentParameter(5, "TypeAuthAction", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<VelsaRix.TypeAuth.Core.Actions.Action>((VelsaRix.TypeAuth.Core.Actions.Action)VelsaRix.ShiftIdentity.Core.ShiftIdentityActions.Departments));
        __builder.AddComponentParameter(6, "EnableExport", (object)true);
        __builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Department.DepartmentList.TypeInference.CreatePropertyColumn_0<VelsaRix.ShiftIdentity.Core.DTOs.Department.DepartmentListDTO, string>(__builder2, 8, null, 9, (System.Linq.Expressions.Expression<System.Func<VelsaRix.ShiftIdentity.Core.DTOs.Department.DepartmentListDTO, string>>)(x => x.Name), 10, (string)((VelsaRix.ShiftEntity.Core.Localization.ShiftLocalizer)Loc)["Name"]);
            __builder2.AddMarkupContent(11, "\n    ");
            __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Department.DepartmentList.TypeInference.CreatePropertyColumn_1<VelsaRix.ShiftIdentity.Core.DTOs.Department.DepartmentListDTO, string>(__builder2, 12, null, 13, (string)((VelsaRix.ShiftEntity.Core.Localization.ShiftLocalizer)Loc)["Integration ID"], 14, (System.Linq.Expressions.Expression<System.Func<VelsaRix.ShiftIdentity.Core.DTOs.Department.DepartmentListDTO, string>>)(x => x.IntegrationId));
        }
        ));
        __builder.CloseComponent();
    }
}
