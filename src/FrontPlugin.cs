using System;
using System.Collections.Generic;
using Autofac;
using LazyCache;
using Newtonsoft.Json;
using Plugin.App.Extensions;
using Plugin.App.Interfaces;
using Plugin.App.Services;
using Clients.General.HttpClient.DI;
using Clients.General.HttpClient.Models.Configurations;
using Plugin.App.Wpf.ViewModels;
using Plugin.Sdk.Interfaces;
using Plugin.Sdk.Wpf.Services;

namespace Plugin
{
    /// <summary>
    /// Точка входа в плагин.
    /// </summary>
    public class FrontPlugin : IFrontPlugin
    {
        /// <summary>
        /// Returns a new, empty dictionary on every call, so this plugin supplies no tags.
        /// </summary>
        public Dictionary<string, string> GetTags(IComponentContext context)
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Метод вызывается при загрузке плагина, здесь можно регистрировать сервисы.
        /// </summary>
        /// <param name="builder">билдер, через который можно добавить сервисы. Можно переопределить существующие.</param>
        public void Configuration(ContainerBuilder builder)
        {
            // One shared cache for the whole container, because the cache is registered as a
            // single instance.
            builder
                .Register(context => new CachingService())
                .As<IAppCache>()
                .SingleInstance();

            // Device and product group services are single instances. The other services are built
            // anew on each resolve.
            builder.RegisterType<DeviceService>().As<IDeviceService>().SingleInstance();
            builder.RegisterType<KitchenOrderService>().As<IKitchenOrderService>();
            builder.RegisterType<StickPrinterService>().As<IStickPrinterService>();
            builder.RegisterType<PushWooshService>().As<IPushWooshService>();
            builder.RegisterType<ProductGroupService>().As<IProductGroupService>().SingleInstance();
            builder.RegisterType<ServeStickerConfiguratorViewModel>();

            //
            // регистрируем модуль HttpClient на базовый URL серверов PushWoosh
            //
            builder.RegisterModule(new AutofacHttpClientModule
            {
                // base URL for default Pushwoosh API
                HttpClientOptions = new HttpClientOptions
                {
                    BaseUrl = Environment.GetEnvironmentVariable("PUSHWOOSH_URL") ?? "https://api.pushwoosh.com/json/1.3/",
                    Timeout = 1.ToMinutes(),
                },

                // change JSON convert option
                JsonConvertOptions = new JsonConvertOptions
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    Formatting = Formatting.None
                }
            });
        }

        /// <summary>
        /// Метод вызывается при запуске плагина.
        /// </summary>
        /// <param name="container">контейнер с зарегистрированными ранее сервисами.</param>
        /// <param name="subscription">контейнер с подписками CompositeDisposable.</param>
        public void Run(IContainer container, System.Reactive.Disposables.CompositeDisposable subscription)
        {
            var pushWooshService = container.Resolve<IPushWooshService>();
            // Blocks start-up until the connection check finishes. The result is discarded, and a
            // failure surfaces here as an AggregateException.
            _ = pushWooshService.CheckConnection().Result;

            var productGroupService = container.Resolve<IProductGroupService>();
            // The return value is ignored. The resolved instance is the same single instance used
            // later.
            productGroupService.GetProductGroups(null);

            subscription.Add(Resto.Front.Api.PluginContext.AddButtonToPluginsMenu(
                "Стикеры подачи",
                () => new WindowService().Show<ServeStickerConfiguratorViewModel>(container)));
        }

        /// <summary>
        /// Метод вызывается при завершении работы плагина.
        /// </summary>
        public void Stop(IContainer container) { }
    }
}
