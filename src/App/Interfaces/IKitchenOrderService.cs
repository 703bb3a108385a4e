/*
 * Declares no members; KitchenOrderService implements it and likewise adds nothing.
 */
namespace Plugin.App.Interfaces
{
    public interface IKitchenOrderService
    {
    }
}
