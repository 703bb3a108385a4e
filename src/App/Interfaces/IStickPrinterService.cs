/*
 * Contract for printing a text; StickPrinterService prints it followed by a timestamp line.
 */
namespace Plugin.App.Interfaces
{
    public interface IStickPrinterService
    {
        void Print(string text);
    }
}
