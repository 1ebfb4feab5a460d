/*
 * Renders one access-level button for an action tree node and toggles that access when clicked.
 * Colour and style are set once at initialization from Access, while the wildcard flags are
 * recomputed from the parent node's wildcard list on every parameter update. Bind changes the
 * TypeAuth_View context, then raises AfterBind so the host can refresh.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using VelsaRix.TypeAuth.Core;
using System.Threading.Tasks;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared.ActionTree;

public partial class AccessButton
{
    [Parameter] public RenderFragment ChildContent { get; set; }
    [Parameter] public Access Access { get; set; }
    [Parameter] public TypeAuthContext TypeAuth_LoggedInUser { get; set; }
    [Parameter] public TypeAuthContext TypeAuth_View { get; set; }
    [Parameter] public ActionTreeNode ActionTreeItem { get; set; }
    [Parameter] public EventCallback AfterBind { get; set; }
    [Parameter] public bool Disabled { get; set; }

    private string style = "";
    private string cssClass = "";
    private Color color;
    private bool wildCardChecked;
    private bool hasWildCard;

    protected override void OnInitialized()
    {
        // Set only here, so a later change to Access keeps the first colour; for Maximum this is
        // replaced by Primary below.
        color = Access == Access.Delete ? Color.Error : Access == Access.Write ? Color.Warning : Access == Access.Read ? Color.Success : Color.Default;

        if (Access == Access.Maximum)
        {
            cssClass = "no-margin";
            style = "padding: 2px; min-width: auto;";
            color = Color.Primary;
        }
        else
        {
            style = "padding: 1px 8px; font-size: 12px;";
        }
        base.OnInitialized();
    }

    protected override void OnParametersSet()
    {
        // A null anywhere in the chain gives false through the == true test.
        wildCardChecked = ActionTreeItem.AdditionalData?.Parent?.WildCardAccess?.Contains(Access) == true;
        hasWildCard = ActionTreeItem.AdditionalData?.Parent?.WildCardAccess?.Count > 0;

        base.OnParametersSet();
    }

    private async Task Bind()
    {
        AccessTreeGenerator.ToggleAccess(TypeAuth_View, ActionTreeItem.Action, Access, ActionTreeItem.ID);
        await AfterBind.InvokeAsync();
    }
}
