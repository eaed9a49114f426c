/*
 * Stand-in for the maker's Infrastructure library: the cloud statistics requests and their enums.
 * The pages send the platform and status code as numbers, so the enums name no values.
 */
namespace Infrastructure.Models.Clients.CloudStatisticModel.RequestParamModel
{
    public enum Platform
    {
    }

    public enum UploadStatusCode
    {
    }

    public class GoodsStatisticReq
    {
        public string PlatformMallId { get; set; }
        public Platform Platform { get; set; }
        public Platform GoodsPlatform { get; set; }
        public string GoodsId { get; set; }
        public int Status { get; set; }
        public string Content { get; set; }
        public int StatusCode { get; set; }
        public string Country { get; set; }
    }

    public class CrawStatisticReq
    {
        public string Api { get; set; }
        public Platform Platform { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        public string Content { get; set; }
        public int StatusCode { get; set; }
        public string Country { get; set; }
    }

    public class OrderStatisticReq
    {
        public string Api { get; set; }
        public Platform Platform { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        public string Content { get; set; }
        public int StatusCode { get; set; }
        public string Country { get; set; }
    }

    public class AppStatisticReq
    {
        public string System { get; set; }
        public int Type { get; set; }
        public string Content { get; set; }
        public UploadStatusCode StatusCode { get; set; }
    }
}
