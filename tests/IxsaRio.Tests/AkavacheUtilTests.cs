using CollectDAL.Akavache;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace IxsaRio.Tests
{
    public class AkavacheUtilTests
    {
        [Fact]
        public async Task CachedValuesAreReadBackUntilExpiredOrInvalidated()
        {
            AkavacheUtil.InsetAkavache("goods", new List<string> { "a", "b" });
            AkavacheUtil.InsetAkavache("shop", "s1", 1);
            AkavacheUtil.InsetAkavache("old", "o1", -1);

            Assert.Equal(new[] { "a", "b" }, await AkavacheUtil.ReadAkavache<List<string>>("goods"));
            Assert.Null(await AkavacheUtil.ReadAkavache<string>("old"));

            Assert.Null(await AkavacheUtil.InvalidateAkavache("goods"));
            Assert.Null(await AkavacheUtil.ReadAkavache<List<string>>("goods"));
            Assert.Equal("s1", await AkavacheUtil.ReadAkavache<string>("shop"));

            Assert.Null(await AkavacheUtil.InvalidateAkavache());
            Assert.Null(await AkavacheUtil.ReadAkavache<string>("shop"));
        }
    }
}
