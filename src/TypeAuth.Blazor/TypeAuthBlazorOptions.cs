/*
 * Collects the action-tree types that the authorization service passes to its context; both Add
 * methods return the same instance for chaining.
 */
namespace VelsaRix.TypeAuth.Blazor;

public class TypeAuthBlazorOptions
{
    /// <summary>
    /// Starts empty, and entries are appended without checks, so duplicates are kept.
    /// </summary>
    internal List<Type> ActionTrees { get; private set; }
    
    public TypeAuthBlazorOptions() 
    {
        ActionTrees = new List<Type>();
    }

    public TypeAuthBlazorOptions AddActionTree<T>() 
    {
        ActionTrees.Add(typeof(T));
        return this;
    }

    public TypeAuthBlazorOptions AddActionTree(Type actionTree) 
    {
        ActionTrees.Add(actionTree);
        return this;
    }
}
