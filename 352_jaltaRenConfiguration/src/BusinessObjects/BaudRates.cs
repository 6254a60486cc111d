/*
 * Implicit values 0 to 3 follow declaration, not speed, so BaudRate9600 is the default.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
  public enum BaudRates
  {
    BaudRate9600,
    BaudRate1200,
    BaudRate2400,
    BaudRate19200
  }
}
