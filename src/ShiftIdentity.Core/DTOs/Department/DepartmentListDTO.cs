/*
 * Same two department fields as DepartmentDTO, with no Required check on Name.
 */
using VelsaRix.ShiftEntity.Model.Dtos;

namespace VelsaRix.ShiftIdentity.Core.DTOs.Department;

public class DepartmentListDTO : ShiftEntityDTOBase
{
    public string Name { get; set; }
    public string IntegrationId { get; set; }
}
