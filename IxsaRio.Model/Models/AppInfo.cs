/*
 * Five string properties serialized under their own names, with no behaviour.
 */
using Newtonsoft.Json;

namespace IxsaRio.Model.Models
{
    public class AppInfo
    {
        public string AppCode { get; set; }
        public string Route { get; set; }
        public string OpenRoute { get; set; }
        public string OpenClientId { get; set; }
        public string OpenAppId { get; set; }
    }
}
