/*
 * Stand-in for the maker's Infrastructure library: the open (sign-in) service interface.
 */
using System.Threading.Tasks;

namespace Infrastructure.Services.OpenService.Interface
{
    public interface IOpenService
    {
        void Init(AppConfig config);

        Task<T> OpenPostAsync<T>(string route, string json);
    }
}
