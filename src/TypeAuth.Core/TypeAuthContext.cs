/*
 * Builds permission trees from classes by reflection, then reads access-tree JSON into wildcards,
 * grants and text values that Can and AccessValue answer from. Public static Action fields become
 * leaves and public nested types become branches; lineages maps each action to its root-to-leaf
 * nodes. The JSON mirrors the tree by name: an array on a branch sets its wildcard, an array on an
 * action grants it, and an action's other properties are per-ID grants or values. Several trees
 * merge permissively: accesses union and text values keep the greater.
 */
using System.Reflection;
using System.Text.Json.Nodes;
using VelsaRix.TypeAuth.Core.Actions;

namespace VelsaRix.TypeAuth.Core;

public class TypeAuthContext
{
    public List<ActionTreeNode> ActionTreeNodes { get; private set; } = new();

    internal Dictionary<string, List<Access>> Grants { get; private set; } = new();
    internal Dictionary<string, string> Values { get; private set; } = new();
    private Dictionary<Actions.Action, List<ActionTreeNode>> lineages = new();

    public TypeAuthContext(string accessTreeJson, params Type[] actionTrees)
    {
        Init(new List<string> { accessTreeJson }, actionTrees);
    }

    protected void Init(List<string> accessTreeJsons, params Type[] actionTrees)
    {
        // Clearing first means a second call replaces what an earlier one loaded rather than
        // adding to it.
        ActionTreeNodes = new();
        Grants = new();
        Values = new();
        lineages = new();

        foreach (var actionTree in actionTrees)
            ActionTreeNodes.Add(BuildNode(actionTree, actionTree.Name, new()));

        foreach (var json in accessTreeJsons)
        {
            // JSON that isn't an object gives null here and grants nothing; malformed JSON throws.
            var accessTree = JsonNode.Parse(json) as JsonObject;
            foreach (var node in ActionTreeNodes)
                Apply(node, accessTree?[node.Path]);
        }
    }

    public bool Can(Actions.Action action, Access access, string? id = null)
    {
        // A wildcard on any node from root to leaf counts for every ID; otherwise only the exact
        // key counts, so an ID check ignores the action's ID-less grant. Unregistered actions give
        // false.
        return lineages.TryGetValue(action, out var lineage)
            && (lineage.Any(x => x.WildCardAccess.Contains(access))
                || Grants.TryGetValue(Key(lineage[^1], id), out var granted) && granted.Contains(access));
    }

    public string AccessValue(TextAction action)
    {
        return AccessValue(action, null, action.MinimumAccess, action.MaximumAccess);
    }

    public string AccessValue(DynamicTextAction action, string id)
    {
        return AccessValue(action, id, action.MinimumAccess, action.MaximumAccess);
    }

    internal string Key(Actions.Action action, string? id)
    {
        // Throws KeyNotFoundException for an action outside every registered tree, including when
        // reached through AccessValue.
        return Key(lineages[action][^1], id);
    }

    internal static int Compare(string? x, string? y)
    {
        // Example: "9" against "10" parses both and compares 9 < 10, though ordinally "9" sorts
        // after.
        return decimal.TryParse(x, out var a) && decimal.TryParse(y, out var b) ? a.CompareTo(b) : string.CompareOrdinal(x, y);
    }

    private string AccessValue(Actions.Action action, string? id, string minimumAccess, string maximumAccess)
    {
        if (Can(action, Access.Maximum) || id is not null && Can(action, Access.Maximum, id))
            return maximumAccess;

        return Values.TryGetValue(Key(action, id), out var value) ? value : minimumAccess;
    }

    private static string Key(ActionTreeNode node, string? id)
    {
        return id is null ? node.Path : $"{node.Path}/{id}";
    }

    private ActionTreeNode BuildNode(Type type, string path, List<ActionTreeNode> ancestors)
    {
        var node = new ActionTreeNode { Path = path };
        var lineage = ancestors.Append(node).ToList();

        foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(x => x.GetValue(null) is Actions.Action))
        {
            var action = (Actions.Action)field.GetValue(null)!;
            // Example: field Orders in ExampleActions' nested Sales gets path
            // ExampleActions.Sales.Orders.
            var actionNode = new ActionTreeNode { Path = $"{path}.{field.Name}", Action = action };
            node.ActionTreeItems.Add(actionNode);
            lineages[action] = lineage.Append(actionNode).ToList();
        }

        foreach (var nested in type.GetNestedTypes(BindingFlags.Public))
            node.ActionTreeItems.Add(BuildNode(nested, $"{path}.{nested.Name}", lineage));

        return node;
    }

    private void Apply(ActionTreeNode node, JsonNode? json)
    {
        if (json is JsonArray accesses)
        {
            if (node.Action is null)
                node.WildCardAccess = node.WildCardAccess.Union(ToAccess(accesses)).ToList();
            else
                Grant(Key(node, null), accesses);
        }
        else if (json is JsonObject children)
        {
            foreach (var child in node.ActionTreeItems)
                Apply(child, children[child.Path[(child.Path.LastIndexOf('.') + 1)..]]);

            if (node.Action is not null)
                foreach (var (id, item) in children)
                    if (item is JsonArray itemAccesses)
                        Grant(Key(node, id), itemAccesses);
                    else
                        Store(Key(node, id), item?.GetValue<string>());
        }
        else if (json is JsonValue value && node.Action is not null)
            Store(Key(node, null), value.GetValue<string>());
    }

    private void Grant(string key, JsonArray accesses)
    {
        Grants[key] = Grants.GetValueOrDefault(key, new()).Union(ToAccess(accesses)).ToList();
    }

    private void Store(string key, string? value)
    {
        // Example: "40" then "100" keeps "100", the larger as a number.
        if (!Values.TryGetValue(key, out var stored) || Compare(value, stored) > 0)
            Values[key] = value;
    }

    private static IEnumerable<Access> ToAccess(JsonArray accesses)
    {
        // Names match case-sensitively; an unknown one throws ArgumentException.
        return accesses.Select(x => Enum.Parse<Access>(x!.GetValue<string>()));
    }
}
