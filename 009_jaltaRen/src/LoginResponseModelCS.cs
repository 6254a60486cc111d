/// <summary>
/// Two flags reporting whether a login succeeded and whether the password must be changed.
/// </summary>
public class LoginResponseModelCS
{

    public bool LoginSuccessful { set; get; } 
    public bool MustChangePassword { set; get; } 

}
