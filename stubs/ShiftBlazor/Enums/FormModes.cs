// Stand-in for the maker's VelsaRix.ShiftBlazor library.
namespace VelsaRix.ShiftBlazor.Enums;

public enum FormModes
{
    View,
    Edit,
    Create
}
