namespace jaltaRen.Configuration.BusinessObjects
{
  public enum GatewayMediaServerType
  {
    /// <summary>
    /// None is -1, so a default value of 0 reads as ElderixBorderGateway, not None.
    /// </summary>
    None = -1,
    ElderixBorderGateway = 0,
    ElderixOpenScape = 1,
    EventFromMSF = 2,
    EventMessageFile = 3,
    Mbg = 4,
    OpenScape = 5,
  }
}
