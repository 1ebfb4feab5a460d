/*
 * Registers a per-scope options object built from the caller's configuration delegate, plus a
 * Blazor-backed ITypeAuthService, and returns the same collection so calls can chain.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using VelsaRix.TypeAuth.Blazor.Services;
using VelsaRix.TypeAuth.Core;

namespace VelsaRix.TypeAuth.Blazor.Extensions;

public static class IServiceCollectionExtensions
{
    public static IServiceCollection AddTypeAuth(this IServiceCollection services, Action<TypeAuthBlazorOptions> options)
    {
        if (services == null)
        {
            throw new ArgumentNullException(nameof(services));
        }

        // TryAdd leaves any earlier registration in place; the delegate runs once per scope, when
        // the options are first resolved.
        services.TryAddScoped(x =>
        {
            var options_ = new TypeAuthBlazorOptions();
            options(options_);
            return options_;
        });

        services.TryAddScoped<ITypeAuthService, BlazorTypeAuthService>();

        return services;
    }
}
