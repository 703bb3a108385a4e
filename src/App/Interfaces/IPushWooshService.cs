/*
 * Asynchronous contract for checking the push service connection and sending a text to one phone
 * number.
 */
using System.Threading.Tasks;

namespace Plugin.App.Interfaces
{
    public interface IPushWooshService
    {
        Task<bool> CheckConnection();

        Task<bool> SendMessage(string phoneNumber, string text);
    }
}
