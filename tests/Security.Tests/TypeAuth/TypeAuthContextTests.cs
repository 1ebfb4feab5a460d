/*
 * Exercises TypeAuthContext and AccessTreeGenerator over the TestActions tree: how grant arrays
 * apply to actions and branches, how several trees merge, and how text values are bounded and
 * stored per item ID.
 */
using VelsaRix.TypeAuth.Core;

namespace Security.Tests.TypeAuth;

public class TypeAuthContextTests
{
    [Fact]
    public void ActionArrayGrantsItsAccessesAndBranchArrayIsAWildCard()
    {
        var context = new TestTypeAuthContext("""{"TestActions":{"Orders":["Read","Write"],"Reports":["Read"]}}""");

        Assert.True(context.Can(TestActions.Orders, Access.Write));
        Assert.False(context.Can(TestActions.Orders, Access.Delete));
        Assert.True(context.Can(TestActions.Reports.Sales, Access.Read));
        // The nested Reports class becomes a child node with path "TestActions.Reports", and Sales
        // a node beneath it.
        var reports = context.ActionTreeNodes.Single().ActionTreeItems.Single(x => x.Path == "TestActions.Reports");
        // An array on a branch becomes its wildcard access, which is why Sales was granted Read
        // without being named.
        Assert.Equal([Access.Read], reports.WildCardAccess);
        Assert.Equal("TestActions.Reports.Sales", reports.ActionTreeItems.Single().Path);
    }

    [Fact]
    public void TreesCombineGrantsAndTheGreatestTextValueAsNumbers()
    {
        // Grants from both trees are combined into one set.
        var context = new TestTypeAuthContext(
            """{"TestActions":{"Orders":["Read"],"Discount":"20"}}""",
            """{"TestActions":{"Orders":["Delete"],"Discount":"5"}}""");

        Assert.True(context.Can(TestActions.Orders, Access.Read));
        Assert.True(context.Can(TestActions.Orders, Access.Delete));
        // As numbers 20 beats 5; a string comparison would have picked "5", since "5" sorts after
        // "20".
        Assert.Equal("20", context.AccessValue(TestActions.Discount));
    }

    [Fact]
    public void TextValueFallsToMinimumRisesToMaximumAndRefusesAboveTheMaximum()
    {
        // With no value the minimum "0" applies; the Maximum grant on the root raises Discount to
        // its maximum "100".
        Assert.Equal("0", new TestTypeAuthContext("{}").AccessValue(TestActions.Discount));
        Assert.Equal("100", new TestTypeAuthContext("""{"TestActions":["Maximum"]}""").AccessValue(TestActions.Discount));

        var context = new TestTypeAuthContext("{}");
        AccessTreeGenerator.SetAccessValue(context, TestActions.Discount, "30", "40");
        // Here "50" exceeds the limit "40", so it throws and the stored "30" stays.
        Assert.Throws<ArgumentOutOfRangeException>(() => AccessTreeGenerator.SetAccessValue(context, TestActions.Discount, "50", "40"));
        Assert.Equal("30", context.AccessValue(TestActions.Discount));
    }

    [Fact]
    public void DynamicItemsAreReadAndSetByTheirId()
    {
        // Under BranchLimit each key is an item ID: "a" holds a plain value, "b" a Read grant, and
        // "c" the Maximum grant.
        var context = new TestTypeAuthContext("""{"TestActions":{"BranchLimit":{"a":"30","b":["Read"],"c":["Maximum"]}}}""");

        Assert.Equal("30", context.AccessValue(TestActions.BranchLimit, "a"));
        Assert.Equal("50", context.AccessValue(TestActions.BranchLimit, "c"));
        // A grant array sets no value, so "b" falls back to the minimum "0".
        Assert.Equal("0", context.AccessValue(TestActions.BranchLimit, "b"));
        Assert.True(context.Can(TestActions.BranchLimit, Access.Read, "b"));
        // A stored value grants no access: "a" has a value but no Read.
        Assert.False(context.Can(TestActions.BranchLimit, Access.Read, "a"));

        // Writes "45" under ID "b" only, within the limit of "50".
        AccessTreeGenerator.SetAccessValue(context, TestActions.BranchLimit, "b", "45", "50");
        Assert.Equal("45", context.AccessValue(TestActions.BranchLimit, "b"));
    }

    [Fact]
    public void ToggleAccessFlipsOneAccess()
    {
        var context = new TestTypeAuthContext("""{"TestActions":{"Orders":["Read"]}}""");

        // Read was granted, so it is removed; Write was not, so it is added.
        AccessTreeGenerator.ToggleAccess(context, TestActions.Orders, Access.Read);
        AccessTreeGenerator.ToggleAccess(context, TestActions.Orders, Access.Write);
        // Toggling under ID "a" creates a grant for "a" alone, so "b" stays without access.
        AccessTreeGenerator.ToggleAccess(context, TestActions.BranchLimit, Access.Read, "a");

        Assert.False(context.Can(TestActions.Orders, Access.Read));
        Assert.True(context.Can(TestActions.Orders, Access.Write));
        Assert.True(context.Can(TestActions.BranchLimit, Access.Read, "a"));
        Assert.False(context.Can(TestActions.BranchLimit, Access.Read, "b"));
    }
}
