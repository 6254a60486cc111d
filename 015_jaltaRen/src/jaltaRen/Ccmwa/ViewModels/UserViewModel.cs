namespace jaltaRen.Ccmwa.ViewModels;

/// <summary>
/// A chat user as the Ccmwa server sends it: bots and internal users (agents) are told apart from
/// the customer.
/// </summary>
public class UserViewModel
{
    public string Name { get; set; }

    public bool IsBot { get; set; }

    public bool IsInternal { get; set; }
}
