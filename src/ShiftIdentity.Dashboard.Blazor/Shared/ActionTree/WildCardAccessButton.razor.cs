/*
 * Renders a small MudBlazor toggle button that adds or removes one Access value in a tree node's
 * wildcard set and pushes the result down to descendant nodes that have children. A click runs
 * Bind, which calls ToggleWildCardAccess, which calls the recursive AssignWildCard, then fires
 * ActionTreeItemChanged and finally AfterBind. The button is disabled while the parent node holds
 * any wildcard access or the logged-in user lacks that wildcard on the same path.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using VelsaRix.TypeAuth.Core;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared.ActionTree;

public class WildCardAccessButton : ComponentBase
{
    /// <summary>
    /// Set once in OnInitialized, so a later change to the Access parameter does not recolour the
    /// button.
    /// </summary>
    private Color color;

    [Parameter]
    public List<ActionTreeNode> LoggedInUserTreeItems { get; set; }
    [Parameter]
    public ActionTreeNode ActionTreeItem { get; set; }
    [Parameter]
    public EventCallback<ActionTreeNode> ActionTreeItemChanged { get; set; }
    [Parameter]
    public Access Access { get; set; }
    [Parameter]
    public RenderFragment ChildContent { get; set; }
    [Parameter]
    public EventCallback AfterBind { get; set; }
    [Parameter]
    public bool Disabled { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Requires LoggedInUserTreeItems and ActionTreeItem to be non-null. A user may only toggle
        // an access they hold as a wildcard on the node with the same Path.
        bool isDisabled = ActionTreeItem.AdditionalData?.Parent?.WildCardAccess?.Count > 0
            || !LoggedInUserTreeItems.Any(x => x.Path == ActionTreeItem.Path && x.WildCardAccess.Contains(Access))
            || Disabled;

        // Drives both the filled variant and the checked icon below.
        bool isChecked = ActionTreeItem.WildCardAccess.Contains(Access);

        // Sequence numbers are constants so Blazor can diff renders reliably.
        builder.OpenComponent<MudButton>(0);
        builder.AddComponentParameter(1, "Style", "padding: 1px 8px; font-size: 12px;");
        builder.AddComponentParameter(2, "Size", Size.Small);
        builder.AddComponentParameter(3, "Color", color);
        builder.AddComponentParameter(4, "Disabled", isDisabled);
        builder.AddComponentParameter(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Bind));
        builder.AddComponentParameter(6, "Variant", isChecked ? Variant.Filled : Variant.Text);
        builder.AddComponentParameter(7, "StartIcon", isChecked ? Icons.Material.Filled.CheckBox : Icons.Material.Filled.CheckBoxOutlineBlank);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.AddContent(9, ChildContent);
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Maps the access to a colour, for example Write gives Warning; any value outside the four
        // listed falls back to Default.
        color = this.Access == Access.Delete ? Color.Error : this.Access == Access.Write ? Color.Warning : this.Access == Access.Read ? Color.Success : this.Access == Access.Maximum ? Color.Primary : Color.Default;
        base.OnInitialized();
    }

    async Task Bind()
    {
        await this.ToggleWildCardAccess(this.ActionTreeItem, this.Access);
        // AfterBind runs only after the tree is updated and ActionTreeItemChanged has completed.
        await AfterBind.InvokeAsync();
    }

    async Task ToggleWildCardAccess(ActionTreeNode actionTreeItem, Access access)
    {
        // A second click on the same access removes it.
        if (actionTreeItem.WildCardAccess.Contains(access))
            actionTreeItem.WildCardAccess.Remove(access);
        else
            actionTreeItem.WildCardAccess.Add(access);

        AssignWildCard(actionTreeItem, actionTreeItem.WildCardAccess);

        await this.ActionTreeItemChanged.InvokeAsync();
    }

    private void AssignWildCard(ActionTreeNode actionTreeItem, List<Access> wildCardAccess)
    {
        // Children are handled before their parent, and every level receives the same list
        // reference.
        foreach (var item in actionTreeItem.ActionTreeItems)
        {
            AssignWildCard(item, wildCardAccess);
        }

        // Leaf nodes are left unchanged; only nodes with children take the propagated set.
        if (actionTreeItem.ActionTreeItems.Count > 0)
        {
            // Saves the node's own set only the first time, so repeated propagation keeps the
            // original.
            if (actionTreeItem.AdditionalData.OldWildCardAccess == null)
                actionTreeItem.AdditionalData.OldWildCardAccess = actionTreeItem.WildCardAccess.ToList();

            actionTreeItem.WildCardAccess.Clear();
            actionTreeItem.WildCardAccess.AddRange(wildCardAccess);

            // An empty propagated set restores the saved set and clears the saved copy.
            if (wildCardAccess.Count == 0)
            {
                actionTreeItem.WildCardAccess.Clear();
                actionTreeItem.WildCardAccess.AddRange(actionTreeItem.AdditionalData.OldWildCardAccess);
                actionTreeItem.AdditionalData.OldWildCardAccess = null;
            }
        }
    }
}
