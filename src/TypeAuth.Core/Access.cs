/*
 * Access kinds granted per action; holding Maximum gives a text action its top value.
 */
namespace VelsaRix.TypeAuth.Core;

public enum Access
{
    Read,
    Write,
    Delete,
    Maximum
}
