/*
 * Holds one department's fields; DataAnnotations validation rejects a null, empty or blank Name,
 * while IntegrationId is optional.
 */
using System.ComponentModel.DataAnnotations;
using VelsaRix.ShiftEntity.Model.Dtos;

namespace VelsaRix.ShiftIdentity.Core.DTOs.Department;

public class DepartmentDTO : ShiftEntityDTOBase
{
    [Required]
    public string Name { get; set; }
    public string IntegrationId { get; set; }
}
