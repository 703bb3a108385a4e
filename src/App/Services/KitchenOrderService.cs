/*
 * Implements the memberless IKitchenOrderService, so it has no behaviour of its own.
 */
using Plugin.App.Interfaces;

namespace Plugin.App.Services
{
    public class KitchenOrderService : IKitchenOrderService
    {
    }
}
