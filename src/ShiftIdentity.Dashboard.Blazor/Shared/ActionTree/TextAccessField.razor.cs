/*
 * Renders an outlined MudBlazor text field for one text-valued action-tree node and writes edits
 * back into the viewed TypeAuth context. OnInitialized works out whether the node's action is a
 * TextAction or a DynamicTextAction. OnParametersSet reads the parent's wildcard access, which
 * BuildRenderTree uses to choose the value to display. Edits go through TextChanged, which updates
 * TypeAuth_View using the logged-in user's own value for the same action, then raises AfterBind.
 */
using VelsaRix.TypeAuth.Core;
using VelsaRix.TypeAuth.Core.Actions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared.ActionTree;

public class TextAccessField : ComponentBase
{
    TextAction? textAction;
    DynamicTextAction? dynamicTextAction;

    /// <summary>
    /// True when the parent's wildcard access contains Access.Maximum; hasWildCard is true when the
    /// parent has any wildcard at all.
    /// </summary>
    bool wildCardChecked;
    bool hasWildCard;

    [Parameter] public TypeAuthContext? TypeAuth_LoggedInUser { get; set; }
    [Parameter] public TypeAuthContext? TypeAuth_View { get; set; }
    [Parameter] public ActionTreeNode? ActionTreeItem { get; set; }

    [Parameter]
    public EventCallback AfterBind { get; set; }

    [Parameter] public bool ReadOnly { get; set; }
    [Parameter] public bool Disabled { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (textAction is not null)
        {
            builder.OpenComponent<MudTextField<string>>(0);
            // A Maximum wildcard shows MaximumAccess, any other wildcard shows MinimumAccess, and
            // otherwise the viewed context's stored value is shown; any wildcard also disables the
            // field.
            builder.AddAttribute(1, "Value", wildCardChecked ? textAction.MaximumAccess : hasWildCard ? textAction.MinimumAccess : TypeAuth_View!.AccessValue(textAction));
            builder.AddAttribute(2, "Disabled", hasWildCard || Disabled);
            builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<string>(this, TextChanged));
            builder.AddAttribute(4, "Variant", Variant.Outlined);
            builder.AddAttribute(5, "Class", "type-auth-tree-text");
            builder.AddAttribute(6, "ReadOnly", ReadOnly);
            builder.CloseComponent();
        }

        if (dynamicTextAction is not null)
        {
            builder.OpenComponent<MudTextField<string>>(7);
            builder.AddAttribute(8, "Value", wildCardChecked ? dynamicTextAction.MaximumAccess : hasWildCard ? dynamicTextAction.MinimumAccess : TypeAuth_View!.AccessValue(dynamicTextAction, ActionTreeItem!.ID));
            builder.AddAttribute(9, "Disabled", hasWildCard || Disabled);
            builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<string>(this, TextChanged));
            builder.AddAttribute(11, "Variant", Variant.Outlined);
            builder.AddAttribute(12, "Class", "type-auth-tree-text");
            builder.AddAttribute(13, "ReadOnly", ReadOnly);
            builder.CloseComponent();
            // Only the dynamic case writes the node ID as text after the field.
            builder.AddContent(14, ActionTreeItem!.ID);
        }
    }

    protected override void OnInitialized()
    {
        // A node whose action is neither type leaves both fields null, so nothing renders.
        textAction = ActionTreeItem.Action as TextAction;
        dynamicTextAction = ActionTreeItem.Action as DynamicTextAction;

        base.OnInitialized();
    }

    private async Task TextChanged(string value)
    {
        // Blank input or a wildcard leaves the stored value unchanged and skips AfterBind.
        if (hasWildCard || string.IsNullOrWhiteSpace(value))
            return;

        try
        {
            if (textAction is not null)
            {
                AccessTreeGenerator.SetAccessValue(TypeAuth_View, textAction, value, TypeAuth_LoggedInUser!.AccessValue(textAction));
            }

            if (dynamicTextAction is not null)
            {
                AccessTreeGenerator.SetAccessValue(TypeAuth_View, dynamicTextAction, ActionTreeItem.ID, value, TypeAuth_LoggedInUser!.AccessValue(dynamicTextAction, ActionTreeItem.ID));
            }
        }
        catch { }

        await AfterBind.InvokeAsync();
    }

    protected override void OnParametersSet()
    {
        // Comparing with true turns a missing parent or wildcard list into false.
        wildCardChecked = (ActionTreeItem.AdditionalData?.Parent?.WildCardAccess?.Contains(Access.Maximum) == true);
        hasWildCard = (ActionTreeItem.AdditionalData?.Parent?.WildCardAccess?.Count > 0);

        base.OnParametersSet();
    }
}
