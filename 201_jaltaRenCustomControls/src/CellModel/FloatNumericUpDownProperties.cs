namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// The value that FloatNumericUpDownStyleProperties keeps in a cell style; a style that sets none
    /// holds Default.
    /// </summary>
    public class FloatNumericUpDownProperties
    {
        public static readonly FloatNumericUpDownProperties Default = new FloatNumericUpDownProperties();
    }
}
