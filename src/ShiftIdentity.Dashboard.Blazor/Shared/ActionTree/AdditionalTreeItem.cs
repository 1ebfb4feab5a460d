/*
 * Extra per-node action tree state: an expanded flag (false by default), the parent node and an
 * access list.
 */
using VelsaRix.TypeAuth.Core;
using System.Collections.Generic;

namespace VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared.ActionTree;

public class AdditionalTreeItem
{
    public bool Expanded { get; set; } = false;
    public ActionTreeNode Parent { get; set; }
    public List<Access> OldWildCardAccess { get; set; }
}
