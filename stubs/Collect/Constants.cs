/*
 * Stand-in for the maker's Collect library: the kinds of goods search services.
 */
namespace Collect.Constants
{
    public enum ImageCollectServiceType
    {
        InfiniteAlimamaImageService
    }

    public enum ServiceType
    {
        InfinitePddGoodsService,
        InfiniteTaoBaoGoodsService,
        InfiniteJDLoginServiceService,
        InfiniteAliBaBaGoodsService,
        InfiniteDouyinGoodsService,
        InfiniteTBTJGoodsService
    }
}
