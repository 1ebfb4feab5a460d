// Stand-in for the maker's VelsaRix.ShiftEntity library.
namespace VelsaRix.ShiftEntity.Model;

public class ShiftEntityResponse<T>
{
    public T Entity { get; set; }
    public Message Message { get; set; }
}

public class Message
{
    public string Title { get; set; }
    public string Body { get; set; }
}
