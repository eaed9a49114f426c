/*
 * Stand-in for the maker's Infrastructure library: the category client that pages call by method
 * name through CommodityBridgeService.callCategoryFunction. Its store is in memory, one per process.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Clients.Categorys
{
    public class CategoryModel
    {
        public long Id { get; set; }
        public long ParentId { get; set; }
        public string Name { get; set; }
    }

    public class CategoryServiceClient
    {
        private static readonly CategoryServiceClient Instance = new CategoryServiceClient();
        private readonly Dictionary<long, CategoryModel> store = new Dictionary<long, CategoryModel>();
        private long lastId;

        public static CategoryServiceClient GetInstance() => Instance;

        /// <summary>Adds the category (Id 0 gets the next id) or replaces the one with its id.</summary>
        public CategoryModel SaveCategory(CategoryModel category)
        {
            if (category == null) throw new ArgumentNullException(nameof(category));
            lock (store)
            {
                category.Id = category.Id == 0 ? ++lastId : category.Id;
                lastId = Math.Max(lastId, category.Id);
                store[category.Id] = category;
                return category;
            }
        }

        /// <summary>The category with this id, or null.</summary>
        public CategoryModel GetCategoryById(long id)
        {
            lock (store)
            {
                return store.TryGetValue(id, out var category) ? category : null;
            }
        }

        /// <summary>The children of parentId (0: the top level) whose name holds the keyword, any case (all when empty).</summary>
        public List<CategoryModel> GetCategoryList(long parentId, string keyword)
        {
            lock (store)
            {
                return store.Values.Where(c => c.ParentId == parentId && (string.IsNullOrEmpty(keyword) || (c.Name ?? "").IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0))
                    .OrderBy(c => c.Id).ToList();
            }
        }
    }
}
