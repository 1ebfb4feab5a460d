/*
 * A minimal layout with no app bar, drawer, navigation or right-to-left provider. It adds the
 * MudBlazor providers, then renders the routed page Body in a Large-width container with the same
 * 24px vertical padding as the dashboard layout. It holds no state and injects no services.
 */
using VelsaRix.ShiftBlazor.Components;
using VelsaRix.ShiftIdentity.Blazor.Services;
using Microsoft.AspNetCore.Components;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared
{
    public class EmptyLayout : LayoutComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Rendered as a sibling ahead of MudLayout, so pages using this layout still get the
            // providers.
            __builder.OpenComponent<VelsaRix.ShiftBlazor.Components.AddMudProviders>(0);
            __builder.CloseComponent();
            __builder.AddMarkupContent(1, "\n\n");
            __builder.OpenComponent<MudBlazor.MudLayout>(2);
            __builder.AddAttribute(3, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<MudBlazor.MudMainContent>(4);
                __builder2.AddAttribute(5, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<MudBlazor.MudContainer>(6);
                    __builder3.AddComponentParameter(7, "MaxWidth", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.MaxWidth>(MudBlazor.MaxWidth.Large));
                    __builder3.AddComponentParameter(8, "Style", "padding-block: 24px;");
                    __builder3.AddAttribute(9, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        // Body comes from LayoutComponentBase and is the page currently routed to
                        // this layout.
                        __builder4.AddContent(10, Body);
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
