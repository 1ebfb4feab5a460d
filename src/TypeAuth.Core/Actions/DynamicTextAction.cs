/*
 * Text action whose value is kept per ID; limits are strings, compared as decimals when both
 * parse, otherwise ordinally.
 */
namespace VelsaRix.TypeAuth.Core.Actions;

public class DynamicTextAction : Action
{
    public string MinimumAccess { get; }
    public string MaximumAccess { get; }

    public DynamicTextAction(string name, string minimumAccess, string maximumAccess) : base(name, ActionType.Text)
    {
        MinimumAccess = minimumAccess;
        MaximumAccess = maximumAccess;
    }
}
