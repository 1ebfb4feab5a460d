/*
 * Adds MudBlazor data-grid PropertyColumn<T, TProperty> components, with the row type and property
 * type inferred from the Property lambda. Each call opens a column, keys it, sets Title and
 * Property, and closes it; _1 to _3 forward to _0.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Country.CountryList;

internal static class TypeInference
{
    public static void CreatePropertyColumn_0<T, TProperty>(RenderTreeBuilder __builder, int seq, object __key, int __seq0, string __arg0, int __seq1, Expression<Func<T, TProperty>> __arg1)
    {
        __builder.OpenComponent<PropertyColumn<T, TProperty>>(seq);
        // The key keeps each column matched to its earlier instance when columns are added,
        // removed or reordered; sibling columns with equal keys make the renderer throw.
        __builder.SetKey(__key);
        __builder.AddComponentParameter(__seq0, "Title", __arg0);
        __builder.AddComponentParameter(__seq1, "Property", __arg1);
        __builder.CloseComponent();
    }

    public static void CreatePropertyColumn_1<T, TProperty>(RenderTreeBuilder __builder, int seq, object __key, int __seq0, string __arg0, int __seq1, Expression<Func<T, TProperty>> __arg1)
        => CreatePropertyColumn_0(__builder, seq, __key, __seq0, __arg0, __seq1, __arg1);

    public static void CreatePropertyColumn_2<T, TProperty>(RenderTreeBuilder __builder, int seq, object __key, int __seq0, string __arg0, int __seq1, Expression<Func<T, TProperty>> __arg1)
        => CreatePropertyColumn_0(__builder, seq, __key, __seq0, __arg0, __seq1, __arg1);

    public static void CreatePropertyColumn_3<T, TProperty>(RenderTreeBuilder __builder, int seq, object __key, int __seq0, string __arg0, int __seq1, Expression<Func<T, TProperty>> __arg1)
        => CreatePropertyColumn_0(__builder, seq, __key, __seq0, __arg0, __seq1, __arg1);
}
