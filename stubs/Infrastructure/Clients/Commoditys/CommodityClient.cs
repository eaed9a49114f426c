/*
 * Stand-in for the maker's Infrastructure library: the commodity (goods) client that pages call by
 * method name through CommodityBridgeService.callFunction. Its store is in memory, one per process.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Clients.Commoditys
{
    public class CommodityModel
    {
        public long Id { get; set; }
        public string Title { get; set; }
        public decimal Price { get; set; }
        public long CategoryId { get; set; }
    }

    public class CommodityClient
    {
        private static readonly CommodityClient Instance = new CommodityClient();
        private readonly Dictionary<long, CommodityModel> store = new Dictionary<long, CommodityModel>();
        private long lastId;

        public static CommodityClient GetInstance() => Instance;

        /// <summary>Adds the commodity (Id 0 gets the next id) or replaces the one with its id.</summary>
        public CommodityModel SaveCommodity(CommodityModel commodity)
        {
            if (commodity == null) throw new ArgumentNullException(nameof(commodity));
            lock (store)
            {
                commodity.Id = commodity.Id == 0 ? ++lastId : commodity.Id;
                lastId = Math.Max(lastId, commodity.Id);
                store[commodity.Id] = commodity;
                return commodity;
            }
        }

        /// <summary>The commodity with this id, or null.</summary>
        public CommodityModel GetCommodityById(long id)
        {
            lock (store)
            {
                return store.TryGetValue(id, out var commodity) ? commodity : null;
            }
        }

        /// <summary>Commodities whose title holds the keyword, any case (all when empty), by id, page from 1.</summary>
        public List<CommodityModel> GetCommodityList(string keyword, int pageIndex, int pageSize)
        {
            lock (store)
            {
                return store.Values.Where(c => string.IsNullOrEmpty(keyword) || (c.Title ?? "").IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0)
                    .OrderBy(c => c.Id).Skip((Math.Max(pageIndex, 1) - 1) * pageSize).Take(pageSize).ToList();
            }
        }
    }
}
