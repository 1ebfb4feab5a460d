/*
 * Adds MudTextField<T> components to a render tree, with T taken from the bound expression, value
 * and change callback instead of being written out. Each call opens the component, sets its seven
 * parameters at the sequence numbers the caller passes, and closes it; the numbered variants hand
 * everything to the first.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country.CountryForm;

internal static class TypeInference
{
    /// <summary>
    /// For, Value and ValueChanged must agree on T; a string property, for example, yields a
    /// MudTextField&lt;string&gt;.
    /// </summary>
    public static void CreateMudTextField_0<T>(RenderTreeBuilder __builder, int seq, int __seq0, bool __arg0, int __seq1, bool __arg1, int __seq2, bool __arg2, int __seq3, string __arg3, int __seq4, Expression<Func<T>> __arg4, int __seq5, T __arg5, int __seq6, EventCallback<T> __arg6)
    {
        // Each seq must stay the same for a given call site across renders, since the renderer
        // pairs old and new output by these numbers when diffing.
        __builder.OpenComponent<MudTextField<T>>(seq);
        __builder.AddComponentParameter(__seq0, "ReadOnly", __arg0);
        __builder.AddComponentParameter(__seq1, "Disabled", __arg1);
        __builder.AddComponentParameter(__seq2, "Immediate", __arg2);
        __builder.AddComponentParameter(__seq3, "Label", __arg3);
        __builder.AddComponentParameter(__seq4, "For", __arg4);
        __builder.AddComponentParameter(__seq5, "Value", __arg5);
        __builder.AddComponentParameter(__seq6, "ValueChanged", __arg6);
        __builder.CloseComponent();
    }

    /// <summary>
    /// Forwards every argument to _0 unchanged, so it renders the same component.
    /// </summary>
    public static void CreateMudTextField_1<T>(RenderTreeBuilder __builder, int seq, int __seq0, bool __arg0, int __seq1, bool __arg1, int __seq2, bool __arg2, int __seq3, string __arg3, int __seq4, Expression<Func<T>> __arg4, int __seq5, T __arg5, int __seq6, EventCallback<T> __arg6)
        => CreateMudTextField_0(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5, __seq6, __arg6);

    public static void CreateMudTextField_2<T>(RenderTreeBuilder __builder, int seq, int __seq0, bool __arg0, int __seq1, bool __arg1, int __seq2, bool __arg2, int __seq3, string __arg3, int __seq4, Expression<Func<T>> __arg4, int __seq5, T __arg5, int __seq6, EventCallback<T> __arg6)
        => CreateMudTextField_0(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5, __seq6, __arg6);
}
