// Stand-in for the maker's VelsaRix.ShiftBlazor library.
using Microsoft.AspNetCore.Components;

namespace VelsaRix.ShiftBlazor.Layouts;

public class LayoutBase : LayoutComponentBase
{
}
