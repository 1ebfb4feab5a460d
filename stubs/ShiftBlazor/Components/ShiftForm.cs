// Stand-in for the maker's VelsaRix.ShiftBlazor library.
using Microsoft.AspNetCore.Components;
using VelsaRix.ShiftBlazor.Enums;
using VelsaRix.ShiftEntity.Model.Dtos;

namespace VelsaRix.ShiftBlazor.Components;

public class ShiftForm<TComponent, TDTO> : ComponentBase where TDTO : ShiftEntityDTOBase, new()
{
    [Parameter] public object Key { get; set; }

    protected FormModes Mode { get; set; }
    protected TDTO TheItem { get; set; } = new();
    protected bool ReadOnly => Mode == FormModes.View;
    protected bool Disabled => FormContainer?.Processing == true;
    protected ShiftEntityForm<TDTO> FormContainer { get; set; }
}
