/*
 * Text action with one value and no ID; the minimum is what it resolves to when nothing is stored.
 */
namespace VelsaRix.TypeAuth.Core.Actions;

public class TextAction : Action
{
    public string MinimumAccess { get; }
    public string MaximumAccess { get; }

    public TextAction(string name, string minimumAccess, string maximumAccess) : base(name, ActionType.Text)
    {
        MinimumAccess = minimumAccess;
        MaximumAccess = maximumAccess;
    }
}
