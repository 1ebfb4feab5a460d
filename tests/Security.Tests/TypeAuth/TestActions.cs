/*
 * Declares the action tree the tests authorize against, including a nested branch, and a context
 * type that loads access-tree JSON for it.
 */
using VelsaRix.TypeAuth.Core;
using VelsaRix.TypeAuth.Core.Actions;

namespace Security.Tests.TypeAuth;

public class TestActions
{
    /// <summary>
    /// Supports Read, Write and Delete, as the Orders tests below exercise.
    /// </summary>
    public static VelsaRix.TypeAuth.Core.Actions.Action Orders = new("Orders", ActionType.ReadWriteDelete);
    /// <summary>
    /// Its text value ranges from "0" to "100".
    /// </summary>
    public static TextAction Discount = new("Discount", "0", "100");
    /// <summary>
    /// Same as Discount, but with a separate value for each item ID and a range from "0" to "50".
    /// </summary>
    public static DynamicTextAction BranchLimit = new("Branch Limit", "0", "50");

    public class Reports
    {
        public static VelsaRix.TypeAuth.Core.Actions.Action Sales = new("Sales", ActionType.Read);
    }
}

public class TestTypeAuthContext : TypeAuthContext
{
    /// <summary>
    /// The base is built from an empty tree; Init then loads the given JSON trees against
    /// TestActions.
    /// </summary>
    public TestTypeAuthContext(params string[] accessTreeJsons) : base("{}")
    {
        Init(accessTreeJsons.ToList(), typeof(TestActions));
    }
}
