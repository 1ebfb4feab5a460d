// Stand-in for the maker's VelsaRix.ShiftBlazor library.
using System.Globalization;

namespace VelsaRix.ShiftBlazor.Services;

public class SettingManager
{
    public Language GetLanguage() => new(CultureInfo.CurrentUICulture.Name, CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft);
}

public record Language(string CultureName, bool RTL);
