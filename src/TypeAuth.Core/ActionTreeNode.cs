/*
 * One tree node: a branch with no Action, or an action leaf; a branch's WildCardAccess grants that
 * access to every action beneath it.
 */
namespace VelsaRix.TypeAuth.Core;

public class ActionTreeNode
{
    public string? ID { get; set; }
    public string Path { get; set; }
    public Actions.Action? Action { get; set; }
    public List<ActionTreeNode> ActionTreeItems { get; set; } = new();
    public List<Access> WildCardAccess { get; set; } = new();
    public dynamic? AdditionalData { get; set; }
}
