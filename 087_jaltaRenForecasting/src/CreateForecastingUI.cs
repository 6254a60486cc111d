namespace jaltaRen.Forecasting
{
    /// <summary>
    /// The forecasting view that 198's MainForm docks into its panel (written for this build from
    /// that caller, which only creates it and sets Dock). No file holds the view's own content
    /// (loading history through IForecastingServer, running Forecast, the modification and export
    /// dialogs of this part), so it stands as an empty panel.
    /// </summary>
    public class CreateForecastingUI : System.Windows.Forms.UserControl
    {
    }
}
