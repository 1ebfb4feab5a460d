// Stand-in for the maker's VelsaRix.ShiftBlazor library.
using MudBlazor;

namespace VelsaRix.ShiftBlazor.Services;

public class MessageService
{
    private readonly ISnackbar snackbar;

    public MessageService(ISnackbar snackbar)
    {
        this.snackbar = snackbar;
    }

    public void Success(string message) => snackbar.Add(message, Severity.Success);

    public void Error(string message) => snackbar.Add(message, Severity.Error);
}
