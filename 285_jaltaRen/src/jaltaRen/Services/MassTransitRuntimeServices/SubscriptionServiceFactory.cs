namespace jaltaRen.Services.MassTransitRuntimeServices {
    /// <summary>
    /// Windsor typed factory (registered AsFactory): Resolve hands out the registered IService.
    /// </summary>
    public interface SubscriptionServiceFactory {
        IService Resolve();
    }
}
