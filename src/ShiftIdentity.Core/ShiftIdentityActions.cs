/*
 * As public static Action fields these become the action-tree leaves
 * ShiftIdentityActions.Countries and ShiftIdentityActions.Departments.
 */
using VelsaRix.TypeAuth.Core;

namespace VelsaRix.ShiftIdentity.Core;

public class ShiftIdentityActions
{
    public static TypeAuth.Core.Actions.Action Countries = new("Countries", ActionType.ReadWriteDelete);
    public static TypeAuth.Core.Actions.Action Departments = new("Departments", ActionType.ReadWriteDelete);
}
