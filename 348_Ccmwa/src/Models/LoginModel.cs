namespace jaltaRen.Ccmwa.Models
{
    /// <summary>
    /// The credentials posted to api/account; an empty user name means the caller's Windows identity.
    /// </summary>
    public class LoginModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
