/*
 * Renders the action-tree editor components against a view built from an empty access tree,
 * checking that each edits only within the signed-in user's own access. The constructor gives
 * every node a parent link through AdditionalData, which the wildcard checks follow.
 */
using MudBlazor;
using Security.Tests.TypeAuth;
using VelsaRix.ShiftIdentity.Dashboard.Blazor.Shared.ActionTree;
using VelsaRix.TypeAuth.Core;

namespace Security.Tests.Dashboard;

public class ActionTreeTests : DashboardTest
{
    readonly TestTypeAuthContext view = new("{}");
    readonly ActionTreeNode root;

    public ActionTreeTests()
    {
        root = view.ActionTreeNodes.Single();
        Attach(root, null);
    }

    /// <summary>
    /// Depth-first, every node gets an AdditionalTreeItem pointing at its parent; the root's parent
    /// is null.
    /// </summary>
    static void Attach(ActionTreeNode node, ActionTreeNode parent)
    {
        node.AdditionalData = new AdditionalTreeItem { Parent = parent };
        node.ActionTreeItems.ForEach(x => Attach(x, node));
    }

    /// <summary>
    /// Only the root's direct children are searched, e.g. "Orders" finds TestActions.Orders.
    /// </summary>
    ActionTreeNode Node(string name) => root.ActionTreeItems.Single(x => x.Path == $"TestActions.{name}");

    [Fact]
    public void AccessButtonTogglesTheViewWithinTheLoggedInUsersAccessAndNotUnderAWildCard()
    {
        var loggedIn = new TestTypeAuthContext("""{"TestActions":{"Orders":["Read","Write"]}}""");
        IRenderedComponent<AccessButton> Button(Access access) => Render<AccessButton>(p => p
            .Add(x => x.Access, access).Add(x => x.TypeAuth_LoggedInUser, loggedIn).Add(x => x.TypeAuth_View, view).Add(x => x.ActionTreeItem, Node("Orders")));

        Button(Access.Write).Find("button").Click();
        Assert.True(view.Can(TestActions.Orders, Access.Write));
        // Delete is beyond the user's Read and Write, so its button is disabled.
        Assert.True(Button(Access.Delete).Find("button").HasAttribute("disabled"));
        // A wildcard on the root, an ancestor of Orders, disables the leaf's Write button too.
        root.WildCardAccess.Add(Access.Read);
        Assert.True(Button(Access.Write).Find("button").HasAttribute("disabled"));
        // With its parent link cut, the button no longer reaches the root's wildcard and is
        // enabled again.
        Node("Orders").AdditionalData = null;
        Assert.False(Button(Access.Write).Find("button").HasAttribute("disabled"));
    }

    [Fact]
    public void WildCardOnABranchReachesItsSubBranchesAndComesOffToTheirOldWildCards()
    {
        var loggedIn = new TestTypeAuthContext("""{"TestActions":["Read"]}""");
        Node("Reports").WildCardAccess.Add(Access.Write);
        var button = Render<WildCardAccessButton>(p => p
            .Add(x => x.Access, Access.Read).Add(x => x.ActionTreeItem, root).Add(x => x.LoggedInUserTreeItems, loggedIn.ActionTreeNodes));

        // The first click sets Read on the root and replaces the sub-branch's Write with Read.
        button.Find("button").Click();
        Assert.Equal([Access.Read], root.WildCardAccess);
        Assert.Equal([Access.Read], Node("Reports").WildCardAccess);

        // The second click clears the root and gives Reports back its earlier [Write].
        button.Find("button").Click();
        Assert.Empty(root.WildCardAccess);
        Assert.Equal([Access.Write], Node("Reports").WildCardAccess);
    }

    [Fact]
    public void TextAccessFieldStoresAValueWithinTheLoggedInUsersValueOnly()
    {
        var loggedIn = new TestTypeAuthContext("""{"TestActions":{"Discount":"40"}}""");
        var field = Render<TextAccessField>(p => p
            .Add(x => x.TypeAuth_LoggedInUser, loggedIn).Add(x => x.TypeAuth_View, view).Add(x => x.ActionTreeItem, Node("Discount")));

        field.Find("input").Change("30");
        Assert.Equal("30", view.AccessValue(TestActions.Discount));

        // 50 exceeds the user's 40, so the change is refused and 30 stays.
        field.Find("input").Change("50");
        Assert.Equal("30", view.AccessValue(TestActions.Discount));
    }

    [Fact]
    public void ItemIconShowsAFolderForABranchAndTextFieldsForATextAction()
    {
        // Reads the d attribute of the icon's last path; the asserts expect it to appear inside
        // the MudBlazor icon's SVG markup.
        string Icon(ActionTreeNode node) => Render<ActionTreeItemIcon>(p => p.Add(x => x.ActionTreeItem, node)).Find("path:last-child").GetAttribute("d");

        Assert.Contains(Icon(root), Icons.Material.Filled.Folder);
        Assert.Contains(Icon(Node("Discount")), Icons.Material.Filled.TextFields);
    }
}
