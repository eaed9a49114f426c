/*
 * Stand-in for the maker's Collect library: its settings, request and result models. Platform
 * numbers: 1 Pdd, 2 TaoBao, 3 Tmall, 4 JD, 10 JingXi, 8 Alibaba, 14 Douyin, 200 TaoBao TeJia.
 */
using System.Collections.Generic;

namespace Collect.Models.Common.GlobalModels
{
    public static class CollectGlobal
    {
        public static string Muid { get; set; }
        public static string ClientIdEncrypt { get; set; }
        public static string ClientSecretEncrypt { get; set; }
        public static string AppCode { get; set; }
        public static int TimeOut { get; set; }
    }

    /// <summary>A search or detail result: Code 200 with Data, else an error Code and Msg.</summary>
    public class CollectGoodsRootModel
    {
        public int Code { get; set; }
        public string Msg { get; set; }
        public object Data { get; set; }

        internal static CollectGoodsRootModel Ok(object data) => new CollectGoodsRootModel { Code = 200, Msg = "success", Data = data };

        internal static CollectGoodsRootModel Fail(int code, string msg) => new CollectGoodsRootModel { Code = code, Msg = msg };
    }

    public class CollectGoodLinkModel
    {
        public string GoodsId { get; set; }
        public string Link { get; set; }
    }

    public class CollectGoodsModel
    {
        public int Platform { get; set; }
        public string GoodsId { get; set; }
        public string Title { get; set; }
        public decimal Price { get; set; }
        public string Image { get; set; }
        public string Link { get; set; }
        public string MallId { get; set; }
    }

    public class MallInformationModel
    {
        public int Platform { get; set; }
        public string MallId { get; set; }
        public string MallName { get; set; }
        public string Link { get; set; }
    }

    /// <summary>A goods' detail with its mall.</summary>
    public class CollectGoodsMixModel
    {
        public CollectGoodsModel Goods { get; set; }
        public MallInformationModel Mall { get; set; }
    }

    internal class CatalogueData
    {
        public List<CollectGoodsModel> Goods { get; set; }
        public List<MallInformationModel> Malls { get; set; }
    }
}

namespace Collect.Models.Requests
{
    public class SearchGoodsByKeywordReq
    {
        public string Keyword { get; set; }
    }

    public class InfinitePddByKeywordReq : SearchGoodsByKeywordReq { }

    public class InfiniteTbLoginWebByKeywordReq : SearchGoodsByKeywordReq { }

    public class InfiniteJxByKeywordReq : SearchGoodsByKeywordReq { }

    public class InfiniteDouYinByKeywordReq : SearchGoodsByKeywordReq { }

    public class InfiniteAliBaBaByKeywordReq : SearchGoodsByKeywordReq { }

    public class InfiniteTbTjByKeywordReq : SearchGoodsByKeywordReq { }

    public class InfiniteAlimamaByImageReq
    {
        public string ImageUrl { get; set; }
    }
}
