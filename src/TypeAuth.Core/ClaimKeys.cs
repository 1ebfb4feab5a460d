/*
 * Claim type that carries access-tree JSON, one claim per tree.
 */
namespace VelsaRix.TypeAuth.Core;

public static class ClaimKeys
{
    public const string AccessTreeClaim = "AccessTree";
}
