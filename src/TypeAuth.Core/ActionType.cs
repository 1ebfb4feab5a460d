/*
 * Kind of an action; both text action classes always set Text.
 */
namespace VelsaRix.TypeAuth.Core;

public enum ActionType
{
    Read,
    ReadWrite,
    ReadWriteDelete,
    Boolean,
    Text
}
