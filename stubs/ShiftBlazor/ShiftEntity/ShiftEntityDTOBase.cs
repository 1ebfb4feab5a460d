// Stand-in for the maker's VelsaRix.ShiftEntity library.
namespace VelsaRix.ShiftEntity.Model.Dtos;

public class ShiftEntityDTOBase
{
    public string ID { get; set; }
}
