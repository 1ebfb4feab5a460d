/*
 * Sample tree mixing several action kinds in a nested Sales branch, giving paths like
 * ExampleActions.Sales.Orders.
 */
using VelsaRix.TypeAuth.Core;
using VelsaRix.TypeAuth.Core.Actions;

namespace VelsaRix.ShiftIdentity.Dashboard.Host;

public class ExampleActions
{
    public class Sales
    {
        public static TypeAuth.Core.Actions.Action Orders = new("Orders", ActionType.ReadWriteDelete);
        public static TypeAuth.Core.Actions.Action Refunds = new("Refunds", ActionType.Boolean);
        public static TextAction DiscountLimit = new("Discount Limit", "0", "100");
        /// <summary>
        /// Unlike DiscountLimit, this one keeps a value per ID, under keys such as
        /// ExampleActions.Sales.BranchDiscountLimit/3.
        /// </summary>
        public static DynamicTextAction BranchDiscountLimit = new("Branch Discount Limit", "0", "100");
    }
}
