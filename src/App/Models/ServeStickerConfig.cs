/*
 * Settings that the configurator view model writes to and reads from its JSON config file.
 */
namespace Plugin.App.Models
{
    public class ServeStickerConfig
    {
        public string Scanner { get; set; }

        public string TestPhoneNumber { get; set; }
    }
}
