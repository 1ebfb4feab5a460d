/*
 * Adds PropertyColumn components for the department list; _0 takes Property before Title, while _1
 * takes Title first and so reuses the country list's _0, whose order matches.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace __Blazor.VelsaRix.ShiftIdentity.Dashboard.Blazor.Pages.Department.DepartmentList;

internal static class TypeInference
{
    public static void CreatePropertyColumn_0<T, TProperty>(RenderTreeBuilder __builder, int seq, object __key, int __seq0, Expression<Func<T, TProperty>> __arg0, int __seq1, string __arg1)
    {
        __builder.OpenComponent<PropertyColumn<T, TProperty>>(seq);
        __builder.SetKey(__key);
        __builder.AddComponentParameter(__seq0, "Property", __arg0);
        __builder.AddComponentParameter(__seq1, "Title", __arg1);
        __builder.CloseComponent();
    }

    /// <summary>
    /// Argument order here is Title then Property, the reverse of _0 above.
    /// </summary>
    public static void CreatePropertyColumn_1<T, TProperty>(RenderTreeBuilder __builder, int seq, object __key, int __seq0, string __arg0, int __seq1, Expression<Func<T, TProperty>> __arg1)
        => Country.CountryList.TypeInference.CreatePropertyColumn_0(__builder, seq, __key, __seq0, __arg0, __seq1, __arg1);
}
