/*
 * Edits a TypeAuthContext's grants and text values in place, using the same keys its checks read.
 */
using VelsaRix.TypeAuth.Core.Actions;

namespace VelsaRix.TypeAuth.Core;

public static class AccessTreeGenerator
{
    public static void ToggleAccess(TypeAuthContext context, Actions.Action action, Access access, string? id = null)
    {
        // Flips one access on the exact key and leaves wildcards alone: toggling Write on [Read,
        // Write] leaves [Read], and toggling again restores it.
        var key = context.Key(action, id);
        var granted = context.Grants.GetValueOrDefault(key, new());

        if (!granted.Remove(access))
            granted.Add(access);

        context.Grants[key] = granted;
    }

    public static void SetAccessValue(TypeAuthContext context, TextAction action, string value, string? maximumValue)
    {
        SetAccessValue(context, context.Key(action, null), value, maximumValue);
    }

    public static void SetAccessValue(TypeAuthContext context, DynamicTextAction action, string id, string value, string? maximumValue)
    {
        SetAccessValue(context, context.Key(action, id), value, maximumValue);
    }

    private static void SetAccessValue(TypeAuthContext context, string key, string value, string? maximumValue)
    {
        // A null cap skips the check; otherwise comparison is numeric when both parse, so "150"
        // against "100" throws.
        if (maximumValue is not null && TypeAuthContext.Compare(value, maximumValue) > 0)
            throw new ArgumentOutOfRangeException(nameof(value), $"{value} is greater than {maximumValue}.");

        context.Values[key] = value;
    }
}
