/*
 * Stand-in for Akavache, which the package registry does not serve. Only the members the program
 * calls: BlobCache.LocalMachine, kept in a sqlite-net file beside the program (key, JSON value,
 * expiry), and the JSON object mixin. Each call does its work when called and returns an
 * observable that has already completed; a missing or expired key fails with KeyNotFoundException.
 */
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;

namespace Akavache
{
    public interface IBlobCache
    {
        IObservable<Unit> InvalidateAll();
    }

    public static class BlobCache
    {
        private static readonly Lazy<IBlobCache> localMachine = new Lazy<IBlobCache>(() =>
            new SqliteBlobCache(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "blobs.db")));

        public static IBlobCache LocalMachine => localMachine.Value;
    }

    public static class JsonSerializationMixin
    {
        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            return Run(() => Store(blobCache).Insert(key, JsonConvert.SerializeObject(value), absoluteExpiration));
        }

        public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
        {
            try
            {
                return Observable.Return(JsonConvert.DeserializeObject<T>(Store(blobCache).Get(key)));
            }
            catch (Exception ex)
            {
                return Observable.Throw<T>(ex);
            }
        }

        public static IObservable<Unit> InvalidateObject<T>(this IBlobCache blobCache, string key)
        {
            return Run(() => Store(blobCache).Invalidate(key));
        }

        internal static IObservable<Unit> Run(Action action)
        {
            try
            {
                action();
                return Observable.Return(Unit.Default);
            }
            catch (Exception ex)
            {
                return Observable.Throw<Unit>(ex);
            }
        }

        private static SqliteBlobCache Store(IBlobCache blobCache) => (SqliteBlobCache)blobCache;
    }

    internal class CacheElement
    {
        [PrimaryKey]
        public string Key { get; set; }

        public string Value { get; set; }

        /// <summary>UTC ticks after which the entry counts as missing; null never expires.</summary>
        public long? Expiration { get; set; }
    }

    internal class SqliteBlobCache : IBlobCache
    {
        private readonly string _path;
        private readonly object _sync = new object();

        public SqliteBlobCache(string path)
        {
            _path = path;
            Use(db => db.CreateTable<CacheElement>());
        }

        public IObservable<Unit> InvalidateAll()
        {
            return JsonSerializationMixin.Run(() => Use(db => db.DeleteAll<CacheElement>()));
        }

        internal void Insert(string key, string json, DateTimeOffset? absoluteExpiration)
        {
            var element = new CacheElement { Key = key, Value = json, Expiration = absoluteExpiration?.UtcTicks };
            Use(db => db.InsertOrReplace(element));
        }

        internal string Get(string key)
        {
            var element = Use(db => db.Find<CacheElement>(key));
            if (element != null && element.Expiration <= DateTimeOffset.UtcNow.UtcTicks)
            {
                Invalidate(key);
                element = null;
            }
            if (element == null)
                throw new KeyNotFoundException($"The given key '{key}' was not present in the cache.");
            return element.Value;
        }

        internal void Invalidate(string key)
        {
            Use(db => db.Delete<CacheElement>(key));
        }

        private TResult Use<TResult>(Func<SQLiteConnection, TResult> work)
        {
            lock (_sync)
            {
                using (var db = new SQLiteConnection(_path))
                {
                    return work(db);
                }
            }
        }
    }
}
