/*
 * Stand-in for the maker's Infrastructure library: the base model of TOS replies (the project names
 * it only as PutObject's type argument).
 */
namespace Infrastructure.Services.TOS.Model
{
    public class TosBaseModel
    {
    }
}
