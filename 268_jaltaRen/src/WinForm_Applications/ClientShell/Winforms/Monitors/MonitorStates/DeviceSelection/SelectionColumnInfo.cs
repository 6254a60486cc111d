namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection
{
    internal class SelectionColumnInfo
    {
        /// <summary>
        /// Columns allow filtering by default. CellType starts empty, not null.
        /// </summary>
        public SelectionColumnInfo()
        {
            AllowFiltering = true;
            CellType = string.Empty;
        }

        public string Name
        {
            get;
            set;
        }

        public int Width
        {
            get;
            set;
        }

        public string CellType
        {
            get;
            set;
        }

        public bool AllowFiltering
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }
    }
}
