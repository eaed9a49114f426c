using CollectDAL;
using CollectDAL.DAL;
using CollectDAL.SQLite.CommonBases;
using CollectDAL.SQLite.UserBases;
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace IxsaRio.Tests
{
    /// <summary>
    /// The CollectDAL helpers over db/*.db beside the program. SqLiteHelper keeps its first
    /// connections, so every test uses the same user name; tables are made here with plain SQL.
    /// </summary>
    public class CollectDalTests
    {
        private const string User = "tester";

        public CollectDalTests()
        {
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db"));
            CollectDalGlobal.UserName = User;
        }

        private static void Sql(string dbName, params string[] statements)
        {
            using (var db = new SQLiteConnection(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", dbName + ".db")))
                foreach (var statement in statements)
                    db.Execute(statement);
        }

        private static void Table(string dbName, string table, string columns, string rows = null)
        {
            Sql(dbName, $"drop table if exists {table}", $"create table {table} ({columns})");
            if (rows != null)
                Sql(dbName, $"insert into {table} values {rows}");
        }

        [Fact]
        public void CategoryLookupsFindTheirRows()
        {
            Table("Common", "AlibabaCategoryTable", "Id integer primary key, CatId3, CatName3", "(1, 301, 'Shoes')");
            Table("Common", "JingXiCategories", "Id text, CatId3 text, CatName3", "('1', '302', 'Hats')");
            Table("Common", "Lazada_Category", "CateId text, CateName", "('303', 'Bags')");
            Table("Common", "MmsNewCategory", "Id integer primary key, CatId3, CatId4, CatName", "(1, 304, 0, 'Level3'), (2, 0, 304, 'Level4'), (3, 9, 0, 'Other')");
            Table("Common", "ShopeeCategories", "Id integer primary key, Country, CategoryId, CategoryName", "(1, 'MY', 305, 'Toys'), (2, 'SG', 305, 'Toys SG')");
            Table("Common", "TaoBaoCategories", "Id integer primary key, CategoryId, CategoryName", "(1, 306, 'Books')");
            Table("Common", "TmallCrossBorderCategory", "Id integer primary key, CatId integer, CatName, ParentId text, level text", "(1, 307, 'Wine', '10', '2'), (2, 307, 'Beer', '11', '3')");
            Table("Common", "CategoryRelations", "Id integer primary key, CatId, CatRelId, RelationType, TBCatId integer", "(1, 5, 308, 'tb', 42)");

            Assert.Equal("Shoes", new AlibabaCategorySqLiteHelper().GetAlibabaCatNameById(301).CatName3);
            Assert.Null(new AlibabaCategorySqLiteHelper().GetAlibabaCatNameById(1));
            Assert.Equal("Hats", new JingXiCategoriesSqLiteHelper().GetJingXiNameById(302).CatName3);
            Assert.Equal("Bags", new LazadaCategoriesSqLiteHelper().GetLazadaCatNameById(303).CateName);
            Assert.Equal("Level4", new MmsNewCategorySqLiteHelper().GetPddCatNameById(304).CatName);
            Assert.Equal("Toys SG", new ShopeeCategoriesSqLiteHelper().GetCategories("SG", 305).CategoryName);
            Assert.Equal("Books", new TaoBaoCategoriesSqLiteHelper().GetTaoBaoCategoryIdData(306).CategoryName);
            var tmall = new TmallCrossBorderCategroySqLiteHelper();
            Assert.Equal("Wine", tmall.GetTmallCrossBorderCategroyData("307").CatName);
            Assert.Equal("Beer", tmall.GetTmallCrossBorderCategroyData("307", "11", "3").CatName);
            Assert.Null(tmall.GetTmallCrossBorderCategroyData("307", "10", "3"));
            Assert.Equal(308, new CategoryRelationsSqLiteHelper().SearchCategoryRelation(42).CatRelId);
        }

        [Fact]
        public void BuyerAccountsAreInsertedReadUpdatedAndDeleted()
        {
            Table("Common", "BuyerAccountList", "Id integer primary key, BuyerNumber, Uid, Token, LoginStatus, CollectionStatus, SuccessTotal, Type");
            var accounts = new BuyerAccountListSqLiteHelper();
            accounts.InsertBuyList(new BuyerAccountList { Id = 1, BuyerNumber = "b1", Type = "tb" });
            accounts.InsertBuyList(new BuyerAccountList { Id = 2, BuyerNumber = "b2", Type = "pdd" });

            Assert.Equal(1, accounts.UpdateStatus(1, "token-1"));
            Assert.Equal(1, accounts.UpdateStatus(1, "online", "running"));
            Assert.Equal(0, accounts.UpdateStatus(9, "token-9"));
            var account = Assert.Single(accounts.ReadTypeData("tb"));
            Assert.Equal(("b1", "token-1", "online", "running"), (account.BuyerNumber, account.Token, account.LoginStatus, account.CollectionStatus));

            Assert.Equal(1, accounts.Delete(1));
            Assert.Equal(new long[] { 2 }, accounts.ReadFullTable().Select(a => a.Id));
        }

        [Fact]
        public void CollectedGoodsAreInsertedOneOrMany()
        {
            Table(User, "CollectGoods", "Id integer primary key, GoodsId, Url, Origin, Sales, Price, Title, Image, Platform, Status, CategoryId, MinPrice, MaxPrice, OriginCategoryId, OriginCategoryName");
            var goods = new CollectGoodsSqLiteHelper();

            Assert.Equal(1, goods.InsertAll(new CollectGoods { GoodsId = "g1" }));
            Assert.Equal(2, goods.InsertAll(new List<CollectGoods> { new CollectGoods { GoodsId = "g2" }, new CollectGoods { GoodsId = "g3" } }));
            Assert.Equal(new[] { "g1", "g2", "g3" }, SqLiteHelper.GetUserName().Query<CollectGoods>("select * from CollectGoods order by Id").Select(g => g.GoodsId));
        }

        /// <summary>Drops the personal-site tables and has InitSqLiteHelper create them anew.</summary>
        private static void CreatePersonalSiteTables()
        {
            Sql(User + "Category", "drop table if exists PersonalSiteCategoryRelation", "drop table if exists PersonalSiteAttributesDefaultValue");
            var init = new InitSqLiteHelper();
            init.CreateTable<PersonalSiteCategoryRelation>();
            init.CreateTable<PersonalSiteAttributesDefaultValue>();
        }

        private static PersonalSiteCategoryRelation Relation(int siteCategoryId, int relationCategoryId, string name) =>
            new PersonalSiteCategoryRelation { SiteCategoryId = siteCategoryId, RelationCategoryId = relationCategoryId, SiteCategoryName = name, Country = "MY", PlatformId = 1 };

        [Fact]
        public void CategoryRelationsAreMatchedByRelationCategoryCountryAndPlatform()
        {
            CreatePersonalSiteTables();
            var relations = new PersonalSiteCategoryRelationSqLiteHelper();
            relations.InsertOrUpdate(Relation(1, 10, "first"));
            Sql(User + "Category", "update PersonalSiteCategoryRelation set IsReport = 1");
            relations.InsertOrUpdate(Relation(1, 10, "second"));
            relations.InsertOrUpdateAll(new List<PersonalSiteCategoryRelation> { Relation(2, 10, "third"), Relation(10, 20, "other") });

            var rows = relations.GetCountryData("MY").OrderBy(r => r.Id).ToList();
            Assert.Equal(new[] { 10, 20 }, rows.Select(r => r.RelationCategoryId));
            Assert.Equal((2, "third", 1), (rows[0].SiteCategoryId, rows[0].SiteCategoryName, rows[0].IsReport));
        }

        [Fact]
        public void AttributeDefaultsAreInsertedOnlyWhenAbsent()
        {
            CreatePersonalSiteTables();
            var defaults = new PersonalSiteAttributesDefaultValueSqLiteHelper();
            var red = new PersonalSiteAttributesDefaultValue { CategoryId = 1, AttributeId = 100, Value = "red" };

            Assert.Equal(1, defaults.InsertOrUpdate(red));
            Assert.Equal(1, defaults.InsertOrUpdate(new PersonalSiteAttributesDefaultValue { CategoryId = 1, AttributeId = 100, Value = "blue" }));
            Assert.Equal(1, defaults.InsertOrUpdateAll(new List<PersonalSiteAttributesDefaultValue>
            {
                new PersonalSiteAttributesDefaultValue { CategoryId = 1, AttributeId = 100, Value = "green" },
                new PersonalSiteAttributesDefaultValue { CategoryId = 1, AttributeId = 101, Value = "L" },
            }));
            Assert.Equal(new[] { "red", "L" }, defaults.ReadFullTable().OrderBy(d => d.AttributeId).Select(d => d.Value));
        }

        [Fact]
        public void PddAddressesAreListedByRegionType()
        {
            Table("Data", "PDDAddresses", "Id integer primary key, ParentId, RegionId, RegionType, RegionName, CreateAt, UpdateAt",
                $"(1, '0', '33', '1', 'Zhejiang', {new DateTime(2024, 1, 2).Ticks}, {new DateTime(2024, 1, 2).Ticks}), (2, '33', '3301', '2', 'Hangzhou', 0, 0), (3, '0', '32', '1', 'Jiangsu', 0, 0)");

            var provinces = new PddAddressesSqLiteHelper().GetRegionTypeList("1");
            Assert.Equal(new[] { "Zhejiang", "Jiangsu" }, provinces.Select(a => a.RegionName));
            Assert.Equal(new DateTime(2024, 1, 2), provinces[0].CreateAt);

            Table("Other", "PDDAddresses", "Id integer primary key, ParentId, RegionId, RegionType, RegionName, CreateAt, UpdateAt", "(1, '0', '44', '1', 'Guangdong', 0, 0)");
            Assert.Equal(new[] { "Guangdong" }, new PddAddressesSqLiteHelper("Other").GetRegionTypeList("1").Select(a => a.RegionName));
        }

        [Fact]
        public void UserHelpersFailWithoutAUserName()
        {
            CollectDalGlobal.UserName = "";
            Assert.Equal("UserName不能为空", Assert.Throws<ArgumentException>(() => new CollectGoodsSqLiteHelper()).Message);
            Assert.Equal("UserName不能为空", Assert.ThrowsAny<Exception>(() => new InitSqLiteHelper()).Message);
        }
    }
}
