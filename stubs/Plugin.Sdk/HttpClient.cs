// Stand-in for the maker's HTTP client package: its options and Autofac module.
using System;
using Autofac;
using Clients.General.HttpClient.Models.Configurations;
using Newtonsoft.Json;

namespace Clients.General.HttpClient.Models.Configurations
{
    public class HttpClientOptions
    {
        public string BaseUrl { get; set; }

        public TimeSpan Timeout { get; set; }
    }

    public class JsonConvertOptions
    {
        public NullValueHandling NullValueHandling { get; set; }

        public Formatting Formatting { get; set; }
    }
}

namespace Clients.General.HttpClient.DI
{
    public class AutofacHttpClientModule : Module
    {
        public HttpClientOptions HttpClientOptions { get; set; }

        public JsonConvertOptions JsonConvertOptions { get; set; }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterInstance(new System.Net.Http.HttpClient
            {
                BaseAddress = new Uri(HttpClientOptions.BaseUrl),
                Timeout = HttpClientOptions.Timeout,
            });
            builder.RegisterInstance(new JsonSerializerSettings
            {
                NullValueHandling = JsonConvertOptions.NullValueHandling,
                Formatting = JsonConvertOptions.Formatting,
            });
        }
    }
}
