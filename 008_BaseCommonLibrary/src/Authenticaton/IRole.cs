/*
 * Declares a role contract with read-write Id and Name, both long, plus a Description string.
 */
namespace BaseCommonLibrary.Authenticaton
{
    public interface IRole
    {
        long Id { get; set; }
        long Name { get; set; }
        string Description { get; set; }
    }
}
