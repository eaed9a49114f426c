/*
 * Builds a GET request to the user-config route and opts it into custom parsing of the response.
 */
using IxsaRio.Net.Response;
using IxsaRio.Net.Routes;
using RestSharp;

namespace IxsaRio.Net.Protocols.User
{
    public class UserRemoteConfigService : BaseRequest
    {
        public override bool IsCustomAnalysis()
        {
            return true;
        }

        public override RestRequest BuildRestRequest()
        {
            return new RestRequest(ApiRoutes.UserConfig, Method.GET);
        }
    }
}
