/*
 * Stand-in for the maker's Collect library: the goods searches, detail reads and their factories.
 * Instead of the shop platforms they read the catalogue collect-catalogue.json beside this
 * assembly; what it does not hold gives an error result (Code 400 for missing input, 404 for
 * goods not found), as a platform would.
 */
using Collect.Constants;
using Collect.Models.Common.GlobalModels;
using Collect.Models.Requests;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Collect.Services
{
    internal static class Catalogue
    {
        private static readonly Lazy<CatalogueData> Data = new Lazy<CatalogueData>(() => JsonConvert.DeserializeObject<CatalogueData>(
            File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Catalogue).Assembly.Location), "collect-catalogue.json"))));

        public static CatalogueData Value => Data.Value;

        /// <summary>The last part of a link's path.</summary>
        public static string FileName(string link)
        {
            var path = Normalize(link).Split('?')[0];
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        /// <summary>A link without scheme, case and trailing slash.</summary>
        public static string Normalize(string link)
        {
            var s = (link ?? "").Trim().ToLowerInvariant();
            var scheme = s.IndexOf("://", StringComparison.Ordinal);
            return (scheme >= 0 ? s.Substring(scheme + 3) : s).TrimEnd('/');
        }

        public static CollectGoodsRootModel Found(IEnumerable<CollectGoodsModel> goods, string what)
        {
            var list = goods.ToList();
            return list.Count > 0 ? CollectGoodsRootModel.Ok(list) : CollectGoodsRootModel.Fail(404, $"no goods found for {what}");
        }
    }

    /// <summary>Keyword search over the goods of the service's platforms (title holds the keyword, any case).</summary>
    public class InfiniteGoodsService
    {
        private readonly int[] platforms;

        public InfiniteGoodsService(params int[] platforms)
        {
            this.platforms = platforms;
        }

        public Task<CollectGoodsRootModel> SearchGoodsAsync(SearchGoodsByKeywordReq req)
        {
            if (string.IsNullOrWhiteSpace(req?.Keyword))
            {
                return Task.FromResult(CollectGoodsRootModel.Fail(400, "keyword is empty"));
            }
            var keyword = req.Keyword.Trim();
            return Task.FromResult(Catalogue.Found(Catalogue.Value.Goods.Where(g => platforms.Contains(g.Platform)
                && g.Title.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0), $"keyword '{keyword}'"));
        }
    }

    /// <summary>Alimama image search: TaoBao and Tmall goods whose image has the file name of the given image.</summary>
    public class InfiniteAlimamaImageService
    {
        public Task<CollectGoodsRootModel> SearchGoodsAsync(InfiniteAlimamaByImageReq req)
        {
            var name = Catalogue.FileName(req?.ImageUrl);
            if (name.Length == 0)
            {
                return Task.FromResult(CollectGoodsRootModel.Fail(400, "image is empty"));
            }
            return Task.FromResult(Catalogue.Found(Catalogue.Value.Goods.Where(g => (g.Platform == 2 || g.Platform == 3)
                && Catalogue.FileName(g.Image) == name), $"image '{name}'"));
        }
    }

    public class CollectCommonService
    {
        /// <summary>The goods' detail on the platform.</summary>
        public Task<CollectGoodsRootModel> GetGoodsGoodsDataById(int platform, string goodsId)
        {
            var goods = Catalogue.Value.Goods.FirstOrDefault(g => g.Platform == platform && g.GoodsId == goodsId);
            return Task.FromResult(goods == null ? CollectGoodsRootModel.Fail(404, $"goods {goodsId} not found on platform {platform}") : CollectGoodsRootModel.Ok(goods));
        }

        /// <summary>The goods' detail with its mall, the goods found by id or else by link.</summary>
        public Task<CollectGoodsRootModel> GetGoodsMixDataByGoodsIdAsync(int platform, CollectGoodLinkModel link)
        {
            if (string.IsNullOrEmpty(link?.GoodsId) && string.IsNullOrEmpty(link?.Link))
            {
                return Task.FromResult(CollectGoodsRootModel.Fail(400, "goods id and link are empty"));
            }
            var goods = Catalogue.Value.Goods.FirstOrDefault(g => g.Platform == platform
                && (string.IsNullOrEmpty(link.GoodsId) ? Catalogue.Normalize(g.Link) == Catalogue.Normalize(link.Link) : g.GoodsId == link.GoodsId));
            if (goods == null)
            {
                return Task.FromResult(CollectGoodsRootModel.Fail(404, $"goods {link.GoodsId ?? link.Link} not found on platform {platform}"));
            }
            var mall = Catalogue.Value.Malls.FirstOrDefault(m => m.MallId == goods.MallId);
            return Task.FromResult(CollectGoodsRootModel.Ok(new CollectGoodsMixModel { Goods = goods, Mall = mall }));
        }
    }
}

namespace Collect.Factory
{
    using Collect.Services;

    public class ImageCollectFactory
    {
        public InfiniteAlimamaImageService Create(ImageCollectServiceType type)
        {
            if (type != ImageCollectServiceType.InfiniteAlimamaImageService) throw new NotSupportedException(type.ToString());
            return new InfiniteAlimamaImageService();
        }
    }

    public class InfiniteServiceFactory
    {
        public InfiniteGoodsService Create(ServiceType type)
        {
            switch (type)
            {
                case ServiceType.InfinitePddGoodsService: return new InfiniteGoodsService(1);
                case ServiceType.InfiniteTaoBaoGoodsService: return new InfiniteGoodsService(2, 3);
                case ServiceType.InfiniteJDLoginServiceService: return new InfiniteGoodsService(4, 10);
                case ServiceType.InfiniteAliBaBaGoodsService: return new InfiniteGoodsService(8);
                case ServiceType.InfiniteDouyinGoodsService: return new InfiniteGoodsService(14);
                case ServiceType.InfiniteTBTJGoodsService: return new InfiniteGoodsService(200);
                default: throw new NotSupportedException(type.ToString());
            }
        }
    }
}
