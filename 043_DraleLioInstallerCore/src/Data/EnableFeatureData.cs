namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// The enable feature page's selector: which features (SelectorData.ItemDetails, by
    /// Identifier) the deployment installs. Written from its callers: the class was in no file.
    /// </summary>
    public class EnableFeatureData : BaseData, IEnableFeatureData
    {
        public SelectorData SelectorData { get; set; }

        public override string ToString()
        {
            return SelectorData == null ? "No features selected." : SelectorData.ToString();
        }
    }

    /// <summary>
    /// The client's feature selection, with the client role (a Role value) that was chosen.
    /// </summary>
    public class ClientEnableFeatureData : EnableFeatureData
    {
        public int ClientRole { get; set; }
    }
}
