/*
 * Stand-in for the maker's Infrastructure library: the Aliyun OSS settings.
 */
namespace Infrastructure.Models.Clients
{
    public static class AliyunOSSModel
    {
        public static string AliyunEndpoint { get; set; }
        public static string AliyunAccessKeyId { get; set; }
        public static string AliyunAccessKeySecret { get; set; }
        public static string AliyunOSSPicPath { get; set; }
        public static string AliyunBucketName { get; set; }
    }
}
