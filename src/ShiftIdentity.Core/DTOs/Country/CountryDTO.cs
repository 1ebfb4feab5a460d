/*
 * Holds one country's fields; DataAnnotations validation rejects a null, empty or blank Name, and
 * the other three may be null.
 */
using System.ComponentModel.DataAnnotations;
using VelsaRix.ShiftEntity.Model.Dtos;

namespace VelsaRix.ShiftIdentity.Core.DTOs.Country;

public class CountryDTO : ShiftEntityDTOBase
{
    [Required]
    public string Name { get; set; }
    public string ShortCode { get; set; }
    public string IntegrationId { get; set; }
    public string CallingCode { get; set; }
}
