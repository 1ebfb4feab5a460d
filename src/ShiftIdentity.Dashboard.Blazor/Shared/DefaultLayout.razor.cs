/*
 * Builds the dashboard's main page frame. A right-to-left provider wraps the MudBlazor providers
 * and a MudLayout, which holds an app bar (menu button, title link, user avatar), a mini drawer
 * hosting NavMenu, and a main area that renders the routed page Body. The private _drawerOpen flag
 * holds the drawer state in one place: the menu button flips it through DrawerToggle, the drawer
 * writes back to it through OpenChanged, and each render passes its current value to both the
 * drawer and NavMenu. Text direction and title are read from the injected SettingManager and
 * options on every render.
 */
using MudBlazor;
using VelsaRix.ShiftBlazor.Components;
using VelsaRix.ShiftBlazor.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using VelsaRix.ShiftBlazor.Layouts;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared
{
    public class DefaultLayout : LayoutBase
    {
        /// <summary>
        /// Starts false, so the mini drawer is collapsed on first render. It changes only through
        /// the menu button or the drawer's OpenChanged callback.
        /// </summary>
        private bool _drawerOpen;

        /// <summary>
        /// Supplies the Title shown in the app bar. The value is read again on each render.
        /// </summary>
        [Inject]
        private ShiftIdentityDashboardBlazorOptions ShiftIdentityDashboardBlazorOptions { get; set; }

        /// <summary>
        /// Supplies the current language, whose RTL flag sets the layout's text direction.
        /// </summary>
        [Inject]
        private SettingManager SettingManager { get; set; }

        /// <summary>
        /// The integer first arguments are sequence numbers that Blazor uses to match nodes between
        /// renders. Each must stay fixed to its position in the tree. Reusing or reordering them
        /// changes how updates are diffed.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<MudBlazor.MudRTLProvider>(0);
            // GetLanguage() is evaluated during rendering, so a language change shows up only when
            // this layout re-renders.
            __builder.AddComponentParameter(1, "RightToLeft", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(SettingManager.GetLanguage().RTL));
            __builder.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // Placed inside MudRTLProvider, so everything it adds renders under the chosen
                // text direction.
                __builder2.OpenComponent<VelsaRix.ShiftBlazor.Components.AddMudProviders>(3);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(4, "\n\n    ");
                __builder2.OpenComponent<MudBlazor.MudLayout>(5);
                __builder2.AddAttribute(6, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<MudBlazor.MudAppBar>(7);
                    __builder3.AddAttribute(8, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<MudBlazor.MudIconButton>(9);
                        __builder4.AddComponentParameter(10, "Icon", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Icons.Material.Filled.Menu));
                        __builder4.AddComponentParameter(11, "Color", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Color>(MudBlazor.Color.Inherit));
                        __builder4.AddComponentParameter(12, "Edge", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Edge>(MudBlazor.Edge.Start));
                        // The callback is created with this layout as its receiver, so after
                        // DrawerToggle runs Blazor re-renders the layout. That re-render pushes
                        // the new _drawerOpen value to the drawer and to NavMenu.
                        __builder4.AddComponentParameter(13, "OnClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<MouseEventArgs>>(EventCallback.Factory.Create<MouseEventArgs>(this, (e) => { DrawerToggle(); })));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(14, "\n            ");
                        __builder4.OpenComponent<MudBlazor.MudLink>(15);
                        // Clicking the title navigates to the application root.
                        __builder4.AddComponentParameter(16, "Href", "/");
                        __builder4.AddAttribute(17, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<MudBlazor.MudText>(18);
                            // Fixes the title colour to white instead of taking it from the
                            // surrounding theme.
                            __builder5.AddComponentParameter(19, "Style", "color: #fff;");
                            __builder5.AddAttribute(20, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                __builder6.AddContent(21, ShiftIdentityDashboardBlazorOptions.Title);
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(22, "\n\n            ");
                        // Takes up the free space in the bar, pushing the avatar to the far end.
                        __builder4.OpenComponent<MudBlazor.MudSpacer>(23);
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(24, "\n\n            ");
                        __builder4.OpenComponent<VelsaRix.ShiftBlazor.Components.UserAvatar>(25);
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(26, "\n\n        ");
                    __builder3.OpenComponent<MudBlazor.MudDrawer>(27);
                    // Docked clip mode with Mini variant: when closed, the drawer shrinks to a
                    // narrow strip and is not removed. OpenMiniOnHover lets it expand while the
                    // pointer is over it.
                    __builder3.AddComponentParameter(28, "ClipMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.DrawerClipMode>(MudBlazor.DrawerClipMode.Docked));
                    __builder3.AddComponentParameter(29, "Elevation", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(1));
                    __builder3.AddComponentParameter(30, "Variant", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.DrawerVariant>(MudBlazor.DrawerVariant.Mini));
                    __builder3.AddComponentParameter(31, "Breakpoint", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Breakpoint>(MudBlazor.Breakpoint.Lg));
                    __builder3.AddComponentParameter(32, "OpenMiniOnHover", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                    __builder3.AddComponentParameter(33, "Open", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_drawerOpen));
                    // Two-way binding. When the drawer changes its own open state, the new value
                    // is stored in _drawerOpen. This keeps the menu button's next toggle and
                    // NavMenu consistent with what is on screen.
                    __builder3.AddComponentParameter(34, "OpenChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _drawerOpen = __value, _drawerOpen))));
                    __builder3.AddAttribute(35, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared.NavMenu>(36);
                        // NavMenu receives the same flag on each render, so it follows the
                        // drawer's expanded or collapsed state.
                        __builder4.AddComponentParameter(37, "isDrawerOpen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_drawerOpen));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(38, "\n\n        ");
                    __builder3.OpenComponent<MudBlazor.MudMainContent>(39);
                    __builder3.AddAttribute(40, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<MudBlazor.MudContainer>(41);
                        // Page content is limited to Large width with 24px of vertical padding,
                        // matching EmptyLayout.
                        __builder4.AddComponentParameter(42, "MaxWidth", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.MaxWidth>(MudBlazor.MaxWidth.Large));
                        __builder4.AddComponentParameter(43, "Style", "padding-block: 24px;");
                        __builder4.AddAttribute(44, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            // Body is the routed page fragment that LayoutBase provides to this
                            // layout.
                            __builder5.AddContent(45, Body);
                        }
                        ));
                        __builder4.CloseComponent();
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

        /// <summary>
        /// Only flips the flag. The UI updates because the EventCallback triggers a re-render. A
        /// call from outside an event handler would also need StateHasChanged before the drawer and
        /// NavMenu change.
        /// </summary>
        void DrawerToggle()
        {
            _drawerOpen = !_drawerOpen;
        }
    }
}
