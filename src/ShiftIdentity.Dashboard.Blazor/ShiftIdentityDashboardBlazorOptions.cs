/*
 * Display title and logo path, registered by the host as one shared instance.
 */
namespace VelsaRix.ShiftIdentity.Dashboard.Blazor;

public class ShiftIdentityDashboardBlazorOptions
{
    public string Title { get; set; }
    public string LogoPath { get; set; }
}
