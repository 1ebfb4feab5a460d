/*
 * Icon component whose only input is the action tree node it shows.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using VelsaRix.TypeAuth.Core;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared.ActionTree;

public partial class ActionTreeItemIcon
{
    [Parameter] public ActionTreeNode ActionTreeItem { get; set; }
}
