/*
 * Contract for product group names filtered by a search text, fulfilled by ProductGroupService.
 */
using System.Collections.Generic;

namespace Plugin.App.Interfaces
{
    public interface IProductGroupService
    {
        IEnumerable<string> GetProductGroups(string search);
    }
}
