/*
 * Stand-in for the maker's Infrastructure library: the Volcengine TOS object storage client. The
 * bucket is a local folder: PutObject writes the object to <TosStorageFolder>/<bucket>/<key>, the
 * folder coming from the appSetting "TosStorageFolder" (relative paths beside the program;
 * default "tos" beside the program).
 */
using System;
using System.Configuration;
using System.IO;

namespace Infrastructure.Services.TOS
{
    public class VolcengineTos
    {
        public static string ApiKey { get; set; }
        public static string ApiSecret { get; set; }
        public static string Endpoint { get; set; }
        public static string Region { get; set; }
        public static string BucketName { get; set; }
        public static string Path { get; set; }

        public TosClient Client { get; } = new TosClient(ConfigurationManager.AppSettings["TosStorageFolder"] ?? "tos");
    }

    public class TosClient
    {
        private readonly string folder;

        public TosClient(string folder)
        {
            this.folder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
        }

        public TosResult<T> PutObject<T>(string bucketName, string objectKey, Stream input, object options)
        {
            if (string.IsNullOrEmpty(bucketName) || string.IsNullOrEmpty(objectKey) || input == null)
            {
                return new TosResult<T>();
            }
            var bucket = System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, bucketName)) + System.IO.Path.DirectorySeparatorChar;
            var file = System.IO.Path.GetFullPath(System.IO.Path.Combine(bucket, objectKey.TrimStart('/')));
            if (!file.StartsWith(bucket))
            {
                return new TosResult<T>();
            }
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            using (var output = File.Create(file))
            {
                input.CopyTo(output);
            }
            return new TosResult<T> { IsSuccessful = true };
        }
    }

    public class TosResult<T>
    {
        public bool IsSuccessful { get; set; }
    }
}
