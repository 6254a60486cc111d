/*
 * Names four service-control operations, Start through Continue, numbered 0 to 3.
 */
namespace jaltaRen.Configuration.BusinessObjects.Util {
    public enum ServiceControllerOperation{
        Start,
        Stop,
        Pause,
        Continue
    }
}
