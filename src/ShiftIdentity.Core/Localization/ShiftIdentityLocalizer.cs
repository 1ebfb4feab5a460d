/*
 * Hands the base class a localizer typed to this class, so strings are looked up in resources
 * named after it.
 */
using Microsoft.Extensions.Localization;
using VelsaRix.ShiftEntity.Core.Localization;

namespace VelsaRix.ShiftIdentity.Core.Localization;

public class ShiftIdentityLocalizer : ShiftLocalizer
{
    public ShiftIdentityLocalizer(IStringLocalizer<ShiftIdentityLocalizer> localizer) : base(localizer)
    {
    }
}
