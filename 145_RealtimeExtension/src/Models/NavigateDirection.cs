namespace RealtimeExtension.Models
{
    //Navigation direction enum
    public enum NavigateDirection { None, Left, Right, Top, Bottom, Previous, Next, Up, Down }
}
