/*
 * Stand-in for the maker's Infrastructure library: the Aliyun OSS client, made from the settings in
 * AliyunOSSModel (the project only constructs it; uploads go through VolcengineTos).
 */
using Infrastructure.Models.Clients;

namespace Infrastructure.Clients.Aliyuns
{
    public class AliyunOSSClient
    {
        public string Endpoint { get; } = AliyunOSSModel.AliyunEndpoint;
        public string BucketName { get; } = AliyunOSSModel.AliyunBucketName;
        public string PicPath { get; } = AliyunOSSModel.AliyunOSSPicPath;
    }
}
