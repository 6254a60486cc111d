namespace jaltaRen.WinForms.CustomControls
{
    public delegate void FieldChangeHandler(CardFieldControl field);
}
