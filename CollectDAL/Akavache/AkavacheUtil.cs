/*
 * Wraps Akavache's LocalMachine blob cache with static helpers that store objects with an expiry,
 * read them back, and invalidate one key or every entry. Writes use the shared Cache day count
 * unless a day count is passed. Read failures turn into default values, and invalidation failures
 * turn into messages.
 */
using System;
using System.Threading.Tasks;
using System.Reactive.Linq;
using Akavache;
namespace CollectDAL.Akavache
{
    public static class AkavacheUtil
    {
        public static double Cache = 2;//列表默认缓存2天
        /// <summary>
        /// Expiry is now plus Cache days, so 2 expires the entry 48 hours later; being async void,
        /// callers cannot await the write.
        /// </summary>
        public static async void InsetAkavache<T>(string cacheKey, T detail)
        {
            try
            {
                await BlobCache.LocalMachine.InsertObject(cacheKey, detail, DateTimeOffset.Now.AddDays(Cache));
            }
            catch (Exception ex)
            {
            }
        }
        public static async void InsetAkavache<T>(string cacheKey, T detail,double cacheDays)
        {
            try
            {
                await BlobCache.LocalMachine.InsertObject(cacheKey, detail, DateTimeOffset.Now.AddDays(cacheDays));
            }
            catch (Exception ex){
            }
        }
        /// <summary>
        /// Yields default(T), such as null or zero, whenever GetObject throws, for example on an
        /// absent key.
        /// </summary>
        public static async Task<T> ReadAkavache<T>(string cacheKey)
        {
            T task = default(T);
            try
            {
                task = await BlobCache.LocalMachine.GetObject<T>(cacheKey);
            }
            catch (Exception ex){}
            return task;
        }

        /// <summary>
        /// A null or empty key invalidates all entries, otherwise only cacheKey; null means
        /// success.
        /// </summary>
        public static async Task<string> InvalidateAkavache(string cacheKey="")
        {
            try
            {
                if (String.IsNullOrEmpty(cacheKey))
                {
                    await Task.Run(async () =>
                    {
                        return await BlobCache.LocalMachine.InvalidateAll();
                    });
                }
                else
                {
                    await Task.Run(async () =>
                    {
                        return await BlobCache.LocalMachine.InvalidateObject<string>(cacheKey);
                    });
                }
            }
            catch (Exception ex)
            {
                // Failures report only the exception message to the caller.
                return ex.Message;
            }
            return null;
        }
    }
}
