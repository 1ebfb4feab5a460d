/*
 * Adds no members, so it carries only what its base DTO type has.
 */
using VelsaRix.ShiftEntity.Model.Dtos;

namespace VelsaRix.ShiftIdentity.Core.DTOs.User;

public class UserDataDTO : ShiftEntityDTOBase
{
}
