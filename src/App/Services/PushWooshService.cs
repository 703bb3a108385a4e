/*
 * Calls the push message HTTP API. Both public methods go through Post, which puts the application
 * code and token from GeneralConstantsService, plus optional notifications, in a {"request":
 * {...}} JSON body and reads the status code from the reply.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.App.Interfaces;

namespace Plugin.App.Services
{
    public class PushWooshService : IPushWooshService
    {
        private readonly HttpClient httpClient;
        private readonly JsonSerializerSettings jsonSettings;
        private readonly GeneralConstantsService constants;

        public PushWooshService(HttpClient httpClient, JsonSerializerSettings jsonSettings, GeneralConstantsService constants)
        {
            this.httpClient = httpClient;
            this.jsonSettings = jsonSettings;
            this.constants = constants;
        }

        /// <summary>
        /// Passes no notifications, so the request carries only the credentials.
        /// </summary>
        public Task<bool> CheckConnection() => Post("getApplication", null);

        /// <summary>
        /// One notification sent at once to the single given number, e.g. content "Тест" with users
        /// ["+7888"].
        /// </summary>
        public Task<bool> SendMessage(string phoneNumber, string text) =>
            Post("createMessage", new[] { new { send_date = "now", content = text, users = new[] { phoneNumber } } });

        // The registered settings leave out null notifications.
        private async Task<bool> Post(string method, object notifications)
        {
            var request = new { application = constants.PushWooshApplication, auth = constants.PushWooshToken, notifications };
            var json = JsonConvert.SerializeObject(new { request }, jsonSettings);
            // The method name is relative and resolves against the client's base address: with a
            // base ending in /json/1.3/ it posts to /json/1.3/createMessage, while without the
            // trailing slash the last segment would be replaced.
            var response = await httpClient.PostAsync(method, new StringContent(json, Encoding.UTF8, "application/json"));
            // Success comes from status_code in the reply body, not from the HTTP status; a reply
            // that is not JSON makes Parse throw.
            return JObject.Parse(await response.Content.ReadAsStringAsync()).Value<int>("status_code") == 200;
        }
    }
}
