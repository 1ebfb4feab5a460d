// Stand-in for the maker's VelsaRix.ShiftEntity library.
using Microsoft.Extensions.Localization;

namespace VelsaRix.ShiftEntity.Core.Localization;

public class ShiftLocalizer
{
    private readonly IStringLocalizer localizer;

    public ShiftLocalizer(IStringLocalizer localizer)
    {
        this.localizer = localizer;
    }

    public LocalizedString this[string name] => localizer[name];
}
