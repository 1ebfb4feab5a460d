/*
 * Named permission; context lookups key on the instance itself, as equality isn't overridden.
 */
namespace VelsaRix.TypeAuth.Core.Actions;

public class Action
{
    public string Name { get; }
    public ActionType Type { get; }

    public Action(string name, ActionType type)
    {
        Name = name;
        Type = type;
    }
}
