/*
 * Serves product group names from the host. They are fetched through the injected LazyCache under
 * the key ProductGroups and reused while the cache keeps them, then optionally filtered by the
 * search text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LazyCache;
using Plugin.App.Interfaces;
using Resto.Front.Api;

namespace Plugin.App.Services
{
    public class ProductGroupService : IProductGroupService
    {
        private readonly IAppCache cache;

        public ProductGroupService(IAppCache cache)
        {
            this.cache = cache;
        }

        public IEnumerable<string> GetProductGroups(string search)
        {
            var groups = cache.GetOrAdd("ProductGroups", PluginContext.GetProductGroups);
            // A null, empty or blank search returns every group; any other text keeps names
            // containing it as a substring, ignoring case, so "pI" keeps Pizza and Pie but drops
            // Juice.
            return string.IsNullOrWhiteSpace(search)
                ? groups
                : groups.Where(group => group.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
