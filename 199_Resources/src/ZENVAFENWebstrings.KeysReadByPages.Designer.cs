namespace Resources {
    
    /// <summary>
    ///   The keys of the ZENVAFENWebstrings resources that the pages read beyond the other pieces.
    /// </summary>
    public partial class ZENVAFENWebstrings {
        
        public static string _12 {
            get {
                return ResourceManager.GetString("12", resourceCulture);
            }
        }
        
        public static string _16 {
            get {
                return ResourceManager.GetString("16", resourceCulture);
            }
        }
        
        public static string _17 {
            get {
                return ResourceManager.GetString("17", resourceCulture);
            }
        }
        
        public static string _18 {
            get {
                return ResourceManager.GetString("18", resourceCulture);
            }
        }
        
        public static string _19 {
            get {
                return ResourceManager.GetString("19", resourceCulture);
            }
        }
        
        public static string _24 {
            get {
                return ResourceManager.GetString("24", resourceCulture);
            }
        }
        
        public static string _80 {
            get {
                return ResourceManager.GetString("80", resourceCulture);
            }
        }
        
        public static string _81 {
            get {
                return ResourceManager.GetString("81", resourceCulture);
            }
        }
        
        public static string _87 {
            get {
                return ResourceManager.GetString("87", resourceCulture);
            }
        }
        
        public static string _88 {
            get {
                return ResourceManager.GetString("88", resourceCulture);
            }
        }
        
        public static string _89 {
            get {
                return ResourceManager.GetString("89", resourceCulture);
            }
        }
        
        public static string _90 {
            get {
                return ResourceManager.GetString("90", resourceCulture);
            }
        }
        
        public static string _91 {
            get {
                return ResourceManager.GetString("91", resourceCulture);
            }
        }
        
        public static string _92 {
            get {
                return ResourceManager.GetString("92", resourceCulture);
            }
        }
        
        public static string _94 {
            get {
                return ResourceManager.GetString("94", resourceCulture);
            }
        }
        
        public static string _95 {
            get {
                return ResourceManager.GetString("95", resourceCulture);
            }
        }
        
        public static string _96 {
            get {
                return ResourceManager.GetString("96", resourceCulture);
            }
        }
        
        public static string _97 {
            get {
                return ResourceManager.GetString("97", resourceCulture);
            }
        }
        
        public static string _98 {
            get {
                return ResourceManager.GetString("98", resourceCulture);
            }
        }
        
        public static string _99 {
            get {
                return ResourceManager.GetString("99", resourceCulture);
            }
        }
        
        public static string _100 {
            get {
                return ResourceManager.GetString("100", resourceCulture);
            }
        }
        
        public static string _101 {
            get {
                return ResourceManager.GetString("101", resourceCulture);
            }
        }
        
        public static string _102 {
            get {
                return ResourceManager.GetString("102", resourceCulture);
            }
        }
        
        public static string _104 {
            get {
                return ResourceManager.GetString("104", resourceCulture);
            }
        }
        
        public static string _105 {
            get {
                return ResourceManager.GetString("105", resourceCulture);
            }
        }
        
        public static string _106 {
            get {
                return ResourceManager.GetString("106", resourceCulture);
            }
        }
        
        public static string _107 {
            get {
                return ResourceManager.GetString("107", resourceCulture);
            }
        }
        
        public static string _109 {
            get {
                return ResourceManager.GetString("109", resourceCulture);
            }
        }
        
        public static string _110 {
            get {
                return ResourceManager.GetString("110", resourceCulture);
            }
        }
        
        public static string _112 {
            get {
                return ResourceManager.GetString("112", resourceCulture);
            }
        }
        
        public static string _115 {
            get {
                return ResourceManager.GetString("115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string _116 {
            get {
                return ResourceManager.GetString("116", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directory Number.
        /// </summary>
        public static string _117 {
            get {
                return ResourceManager.GetString("117", resourceCulture);
            }
        }
        
        public static string _119 {
            get {
                return ResourceManager.GetString("119", resourceCulture);
            }
        }
        
        public static string _124 {
            get {
                return ResourceManager.GetString("124", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Media Server name.
        /// </summary>
        public static string _126 {
            get {
                return ResourceManager.GetString("126", resourceCulture);
            }
        }
        
        public static string _159 {
            get {
                return ResourceManager.GetString("159", resourceCulture);
            }
        }
        
        public static string _188 {
            get {
                return ResourceManager.GetString("188", resourceCulture);
            }
        }
        
        public static string _190 {
            get {
                return ResourceManager.GetString("190", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string _191 {
            get {
                return ResourceManager.GetString("191", resourceCulture);
            }
        }
        
        public static string _206 {
            get {
                return ResourceManager.GetString("206", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Time.
        /// </summary>
        public static string _226 {
            get {
                return ResourceManager.GetString("226", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Time.
        /// </summary>
        public static string _227 {
            get {
                return ResourceManager.GetString("227", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monday.
        /// </summary>
        public static string _228 {
            get {
                return ResourceManager.GetString("228", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuesday.
        /// </summary>
        public static string _229 {
            get {
                return ResourceManager.GetString("229", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wednesday.
        /// </summary>
        public static string _230 {
            get {
                return ResourceManager.GetString("230", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        public static string _231 {
            get {
                return ResourceManager.GetString("231", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Friday.
        /// </summary>
        public static string _232 {
            get {
                return ResourceManager.GetString("232", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saturday.
        /// </summary>
        public static string _233 {
            get {
                return ResourceManager.GetString("233", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        public static string _234 {
            get {
                return ResourceManager.GetString("234", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable for the day.
        /// </summary>
        public static string _235 {
            get {
                return ResourceManager.GetString("235", resourceCulture);
            }
        }
        
        public static string _238 {
            get {
                return ResourceManager.GetString("238", resourceCulture);
            }
        }
        
        public static string _802 {
            get {
                return ResourceManager.GetString("802", resourceCulture);
            }
        }
        
        public static string _803 {
            get {
                return ResourceManager.GetString("803", resourceCulture);
            }
        }
        
        public static string _804 {
            get {
                return ResourceManager.GetString("804", resourceCulture);
            }
        }
        
        public static string _805 {
            get {
                return ResourceManager.GetString("805", resourceCulture);
            }
        }
        
        public static string _806 {
            get {
                return ResourceManager.GetString("806", resourceCulture);
            }
        }
        
        public static string _807 {
            get {
                return ResourceManager.GetString("807", resourceCulture);
            }
        }
        
        public static string _810 {
            get {
                return ResourceManager.GetString("810", resourceCulture);
            }
        }
        
        public static string _813 {
            get {
                return ResourceManager.GetString("813", resourceCulture);
            }
        }
        
        public static string _823 {
            get {
                return ResourceManager.GetString("823", resourceCulture);
            }
        }
        
        public static string _825 {
            get {
                return ResourceManager.GetString("825", resourceCulture);
            }
        }
        
        public static string _837 {
            get {
                return ResourceManager.GetString("837", resourceCulture);
            }
        }
        
        public static string _838 {
            get {
                return ResourceManager.GetString("838", resourceCulture);
            }
        }
        
        public static string _888 {
            get {
                return ResourceManager.GetString("888", resourceCulture);
            }
        }
        
        public static string _889 {
            get {
                return ResourceManager.GetString("889", resourceCulture);
            }
        }
        
        public static string _890 {
            get {
                return ResourceManager.GetString("890", resourceCulture);
            }
        }
        
        public static string _891 {
            get {
                return ResourceManager.GetString("891", resourceCulture);
            }
        }
        
        public static string _892 {
            get {
                return ResourceManager.GetString("892", resourceCulture);
            }
        }
        
        public static string _893 {
            get {
                return ResourceManager.GetString("893", resourceCulture);
            }
        }
        
        public static string _896 {
            get {
                return ResourceManager.GetString("896", resourceCulture);
            }
        }
        
        public static string _904 {
            get {
                return ResourceManager.GetString("904", resourceCulture);
            }
        }
        
        public static string _909 {
            get {
                return ResourceManager.GetString("909", resourceCulture);
            }
        }
        
        public static string _910 {
            get {
                return ResourceManager.GetString("910", resourceCulture);
            }
        }
        
        public static string _911 {
            get {
                return ResourceManager.GetString("911", resourceCulture);
            }
        }
        
        public static string _941 {
            get {
                return ResourceManager.GetString("941", resourceCulture);
            }
        }
        
        public static string _952 {
            get {
                return ResourceManager.GetString("952", resourceCulture);
            }
        }
        
        public static string _984 {
            get {
                return ResourceManager.GetString("984", resourceCulture);
            }
        }
        
        public static string _994 {
            get {
                return ResourceManager.GetString("994", resourceCulture);
            }
        }
        
        public static string _995 {
            get {
                return ResourceManager.GetString("995", resourceCulture);
            }
        }
        
        public static string _1001 {
            get {
                return ResourceManager.GetString("1001", resourceCulture);
            }
        }
        
        public static string _1023 {
            get {
                return ResourceManager.GetString("1023", resourceCulture);
            }
        }
        
        public static string _1024 {
            get {
                return ResourceManager.GetString("1024", resourceCulture);
            }
        }
        
        public static string _1025 {
            get {
                return ResourceManager.GetString("1025", resourceCulture);
            }
        }
        
        public static string _1027 {
            get {
                return ResourceManager.GetString("1027", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply Schedule.
        /// </summary>
        public static string _1029 {
            get {
                return ResourceManager.GetString("1029", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to * Schedule was saved successfully..
        /// </summary>
        public static string _1030 {
            get {
                return ResourceManager.GetString("1030", resourceCulture);
            }
        }
        
        public static string _1045 {
            get {
                return ResourceManager.GetString("1045", resourceCulture);
            }
        }
        
        public static string _1047 {
            get {
                return ResourceManager.GetString("1047", resourceCulture);
            }
        }
        
        public static string _1048 {
            get {
                return ResourceManager.GetString("1048", resourceCulture);
            }
        }
        
        public static string _1067 {
            get {
                return ResourceManager.GetString("1067", resourceCulture);
            }
        }
        
        public static string _1072 {
            get {
                return ResourceManager.GetString("1072", resourceCulture);
            }
        }
        
        public static string _1073 {
            get {
                return ResourceManager.GetString("1073", resourceCulture);
            }
        }
        
        public static string _1077 {
            get {
                return ResourceManager.GetString("1077", resourceCulture);
            }
        }
        
        public static string _1089 {
            get {
                return ResourceManager.GetString("1089", resourceCulture);
            }
        }
        
        public static string _1120 {
            get {
                return ResourceManager.GetString("1120", resourceCulture);
            }
        }
        
        public static string _1121 {
            get {
                return ResourceManager.GetString("1121", resourceCulture);
            }
        }
        
        public static string _1128 {
            get {
                return ResourceManager.GetString("1128", resourceCulture);
            }
        }
        
        public static string _1129 {
            get {
                return ResourceManager.GetString("1129", resourceCulture);
            }
        }
        
        public static string _1153 {
            get {
                return ResourceManager.GetString("1153", resourceCulture);
            }
        }
        
        public static string _1195 {
            get {
                return ResourceManager.GetString("1195", resourceCulture);
            }
        }
        
        public static string _1196 {
            get {
                return ResourceManager.GetString("1196", resourceCulture);
            }
        }
        
        public static string _1197 {
            get {
                return ResourceManager.GetString("1197", resourceCulture);
            }
        }
        
        public static string _1198 {
            get {
                return ResourceManager.GetString("1198", resourceCulture);
            }
        }
        
        public static string _1211 {
            get {
                return ResourceManager.GetString("1211", resourceCulture);
            }
        }
        
        public static string _1223 {
            get {
                return ResourceManager.GetString("1223", resourceCulture);
            }
        }
        
        public static string _1237 {
            get {
                return ResourceManager.GetString("1237", resourceCulture);
            }
        }
        
        public static string _1238 {
            get {
                return ResourceManager.GetString("1238", resourceCulture);
            }
        }
        
        public static string _1240 {
            get {
                return ResourceManager.GetString("1240", resourceCulture);
            }
        }
        
        public static string _1241 {
            get {
                return ResourceManager.GetString("1241", resourceCulture);
            }
        }
        
        public static string _1242 {
            get {
                return ResourceManager.GetString("1242", resourceCulture);
            }
        }
        
        public static string _1598 {
            get {
                return ResourceManager.GetString("1598", resourceCulture);
            }
        }
        
        public static string _1599 {
            get {
                return ResourceManager.GetString("1599", resourceCulture);
            }
        }
        
        public static string _1600 {
            get {
                return ResourceManager.GetString("1600", resourceCulture);
            }
        }
        
        public static string _1601 {
            get {
                return ResourceManager.GetString("1601", resourceCulture);
            }
        }
        
        public static string _1611 {
            get {
                return ResourceManager.GetString("1611", resourceCulture);
            }
        }
        
        public static string _1612 {
            get {
                return ResourceManager.GetString("1612", resourceCulture);
            }
        }
        
        public static string _1613 {
            get {
                return ResourceManager.GetString("1613", resourceCulture);
            }
        }
        
        public static string _1614 {
            get {
                return ResourceManager.GetString("1614", resourceCulture);
            }
        }
        
        public static string _1615 {
            get {
                return ResourceManager.GetString("1615", resourceCulture);
            }
        }
        
        public static string _1616 {
            get {
                return ResourceManager.GetString("1616", resourceCulture);
            }
        }
        
        public static string _1617 {
            get {
                return ResourceManager.GetString("1617", resourceCulture);
            }
        }
        
        public static string _1618 {
            get {
                return ResourceManager.GetString("1618", resourceCulture);
            }
        }
        
        public static string _1619 {
            get {
                return ResourceManager.GetString("1619", resourceCulture);
            }
        }
        
        public static string _1624 {
            get {
                return ResourceManager.GetString("1624", resourceCulture);
            }
        }
        
        public static string _1625 {
            get {
                return ResourceManager.GetString("1625", resourceCulture);
            }
        }
        
        public static string _1626 {
            get {
                return ResourceManager.GetString("1626", resourceCulture);
            }
        }
        
        public static string _1629 {
            get {
                return ResourceManager.GetString("1629", resourceCulture);
            }
        }
        
        public static string _1633 {
            get {
                return ResourceManager.GetString("1633", resourceCulture);
            }
        }
        
        public static string _1639 {
            get {
                return ResourceManager.GetString("1639", resourceCulture);
            }
        }
        
        public static string _1640 {
            get {
                return ResourceManager.GetString("1640", resourceCulture);
            }
        }
        
        public static string _1641 {
            get {
                return ResourceManager.GetString("1641", resourceCulture);
            }
        }
        
        public static string _1642 {
            get {
                return ResourceManager.GetString("1642", resourceCulture);
            }
        }
        
        public static string _1643 {
            get {
                return ResourceManager.GetString("1643", resourceCulture);
            }
        }
        
        public static string _1644 {
            get {
                return ResourceManager.GetString("1644", resourceCulture);
            }
        }
        
        public static string _1645 {
            get {
                return ResourceManager.GetString("1645", resourceCulture);
            }
        }
        
        public static string _1646 {
            get {
                return ResourceManager.GetString("1646", resourceCulture);
            }
        }
        
        public static string _1647 {
            get {
                return ResourceManager.GetString("1647", resourceCulture);
            }
        }
        
        public static string _1691 {
            get {
                return ResourceManager.GetString("1691", resourceCulture);
            }
        }
        
        public static string _1702 {
            get {
                return ResourceManager.GetString("1702", resourceCulture);
            }
        }
        
        public static string _1703 {
            get {
                return ResourceManager.GetString("1703", resourceCulture);
            }
        }
        
        public static string _1704 {
            get {
                return ResourceManager.GetString("1704", resourceCulture);
            }
        }
        
        public static string _1705 {
            get {
                return ResourceManager.GetString("1705", resourceCulture);
            }
        }
        
        public static string _1706 {
            get {
                return ResourceManager.GetString("1706", resourceCulture);
            }
        }
        
        public static string _1709 {
            get {
                return ResourceManager.GetString("1709", resourceCulture);
            }
        }
        
        public static string _1710 {
            get {
                return ResourceManager.GetString("1710", resourceCulture);
            }
        }
        
        public static string _1720 {
            get {
                return ResourceManager.GetString("1720", resourceCulture);
            }
        }
        
        public static string _1726 {
            get {
                return ResourceManager.GetString("1726", resourceCulture);
            }
        }
        
        public static string _1729 {
            get {
                return ResourceManager.GetString("1729", resourceCulture);
            }
        }
        
        public static string _1730 {
            get {
                return ResourceManager.GetString("1730", resourceCulture);
            }
        }
        
        public static string _1731 {
            get {
                return ResourceManager.GetString("1731", resourceCulture);
            }
        }
        
        public static string _1732 {
            get {
                return ResourceManager.GetString("1732", resourceCulture);
            }
        }
        
        public static string _1736 {
            get {
                return ResourceManager.GetString("1736", resourceCulture);
            }
        }
        
        public static string _1754 {
            get {
                return ResourceManager.GetString("1754", resourceCulture);
            }
        }
        
        public static string _1757 {
            get {
                return ResourceManager.GetString("1757", resourceCulture);
            }
        }
        
        public static string _1758 {
            get {
                return ResourceManager.GetString("1758", resourceCulture);
            }
        }
        
        public static string _1759 {
            get {
                return ResourceManager.GetString("1759", resourceCulture);
            }
        }
        
        public static string _1760 {
            get {
                return ResourceManager.GetString("1760", resourceCulture);
            }
        }
        
        public static string _1761 {
            get {
                return ResourceManager.GetString("1761", resourceCulture);
            }
        }
        
        public static string _1762 {
            get {
                return ResourceManager.GetString("1762", resourceCulture);
            }
        }
        
        public static string _1766 {
            get {
                return ResourceManager.GetString("1766", resourceCulture);
            }
        }
        
        public static string _1780 {
            get {
                return ResourceManager.GetString("1780", resourceCulture);
            }
        }
        
        public static string _1782 {
            get {
                return ResourceManager.GetString("1782", resourceCulture);
            }
        }
        
        public static string _1789 {
            get {
                return ResourceManager.GetString("1789", resourceCulture);
            }
        }
        
        public static string _1790 {
            get {
                return ResourceManager.GetString("1790", resourceCulture);
            }
        }
        
        public static string _1791 {
            get {
                return ResourceManager.GetString("1791", resourceCulture);
            }
        }
        
        public static string _1792 {
            get {
                return ResourceManager.GetString("1792", resourceCulture);
            }
        }
        
        public static string _1793 {
            get {
                return ResourceManager.GetString("1793", resourceCulture);
            }
        }
        
        public static string _1796 {
            get {
                return ResourceManager.GetString("1796", resourceCulture);
            }
        }
        
        public static string _1799 {
            get {
                return ResourceManager.GetString("1799", resourceCulture);
            }
        }
        
        public static string _1806 {
            get {
                return ResourceManager.GetString("1806", resourceCulture);
            }
        }
        
        public static string _1810 {
            get {
                return ResourceManager.GetString("1810", resourceCulture);
            }
        }
        
        public static string _1823 {
            get {
                return ResourceManager.GetString("1823", resourceCulture);
            }
        }
        
        public static string _1830 {
            get {
                return ResourceManager.GetString("1830", resourceCulture);
            }
        }
        
        public static string _1831 {
            get {
                return ResourceManager.GetString("1831", resourceCulture);
            }
        }
        
        public static string _1832 {
            get {
                return ResourceManager.GetString("1832", resourceCulture);
            }
        }
        
        public static string _1835 {
            get {
                return ResourceManager.GetString("1835", resourceCulture);
            }
        }
        
        public static string _1836 {
            get {
                return ResourceManager.GetString("1836", resourceCulture);
            }
        }
        
        public static string _1848 {
            get {
                return ResourceManager.GetString("1848", resourceCulture);
            }
        }
        
        public static string _1856 {
            get {
                return ResourceManager.GetString("1856", resourceCulture);
            }
        }
        
        public static string _1864 {
            get {
                return ResourceManager.GetString("1864", resourceCulture);
            }
        }
        
        public static string _1865 {
            get {
                return ResourceManager.GetString("1865", resourceCulture);
            }
        }
        
        public static string _1866 {
            get {
                return ResourceManager.GetString("1866", resourceCulture);
            }
        }
        
        public static string _1879 {
            get {
                return ResourceManager.GetString("1879", resourceCulture);
            }
        }
        
        public static string _1885 {
            get {
                return ResourceManager.GetString("1885", resourceCulture);
            }
        }
        
        public static string _1886 {
            get {
                return ResourceManager.GetString("1886", resourceCulture);
            }
        }
        
        public static string _1889 {
            get {
                return ResourceManager.GetString("1889", resourceCulture);
            }
        }
        
        public static string _1891 {
            get {
                return ResourceManager.GetString("1891", resourceCulture);
            }
        }
        
        public static string _1892 {
            get {
                return ResourceManager.GetString("1892", resourceCulture);
            }
        }
        
        public static string _1893 {
            get {
                return ResourceManager.GetString("1893", resourceCulture);
            }
        }
        
        public static string _1912 {
            get {
                return ResourceManager.GetString("1912", resourceCulture);
            }
        }
        
        public static string _1913 {
            get {
                return ResourceManager.GetString("1913", resourceCulture);
            }
        }
        
        public static string _1914 {
            get {
                return ResourceManager.GetString("1914", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage....
        /// </summary>
        public static string _2009 {
            get {
                return ResourceManager.GetString("2009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclusion List.
        /// </summary>
        public static string _2012 {
            get {
                return ResourceManager.GetString("2012", resourceCulture);
            }
        }
        
        public static string _2013 {
            get {
                return ResourceManager.GetString("2013", resourceCulture);
            }
        }
        
        public static string _2014 {
            get {
                return ResourceManager.GetString("2014", resourceCulture);
            }
        }
        
        public static string _2015 {
            get {
                return ResourceManager.GetString("2015", resourceCulture);
            }
        }
        
        public static string _2019 {
            get {
                return ResourceManager.GetString("2019", resourceCulture);
            }
        }
        
        public static string _2020 {
            get {
                return ResourceManager.GetString("2020", resourceCulture);
            }
        }
        
        public static string _2021 {
            get {
                return ResourceManager.GetString("2021", resourceCulture);
            }
        }
        
        public static string _2024 {
            get {
                return ResourceManager.GetString("2024", resourceCulture);
            }
        }
        
        public static string _2025 {
            get {
                return ResourceManager.GetString("2025", resourceCulture);
            }
        }
        
        public static string _2026 {
            get {
                return ResourceManager.GetString("2026", resourceCulture);
            }
        }
        
        public static string _2027 {
            get {
                return ResourceManager.GetString("2027", resourceCulture);
            }
        }
        
        public static string _2028 {
            get {
                return ResourceManager.GetString("2028", resourceCulture);
            }
        }
        
        public static string _2029 {
            get {
                return ResourceManager.GetString("2029", resourceCulture);
            }
        }
        
        public static string _2030 {
            get {
                return ResourceManager.GetString("2030", resourceCulture);
            }
        }
        
        public static string _2039 {
            get {
                return ResourceManager.GetString("2039", resourceCulture);
            }
        }
        
        public static string _2041 {
            get {
                return ResourceManager.GetString("2041", resourceCulture);
            }
        }
        
        public static string _2042 {
            get {
                return ResourceManager.GetString("2042", resourceCulture);
            }
        }
        
        public static string _2043 {
            get {
                return ResourceManager.GetString("2043", resourceCulture);
            }
        }
        
        public static string _2045 {
            get {
                return ResourceManager.GetString("2045", resourceCulture);
            }
        }
        
        public static string _2052 {
            get {
                return ResourceManager.GetString("2052", resourceCulture);
            }
        }
        
        public static string _2054 {
            get {
                return ResourceManager.GetString("2054", resourceCulture);
            }
        }
        
        public static string _2055 {
            get {
                return ResourceManager.GetString("2055", resourceCulture);
            }
        }
        
        public static string _2056 {
            get {
                return ResourceManager.GetString("2056", resourceCulture);
            }
        }
        
        public static string _2057 {
            get {
                return ResourceManager.GetString("2057", resourceCulture);
            }
        }
        
        public static string _2058 {
            get {
                return ResourceManager.GetString("2058", resourceCulture);
            }
        }
        
        public static string _2059 {
            get {
                return ResourceManager.GetString("2059", resourceCulture);
            }
        }
        
        public static string _2060 {
            get {
                return ResourceManager.GetString("2060", resourceCulture);
            }
        }
        
        public static string _2062 {
            get {
                return ResourceManager.GetString("2062", resourceCulture);
            }
        }
        
        public static string _2065 {
            get {
                return ResourceManager.GetString("2065", resourceCulture);
            }
        }
        
        public static string _2066 {
            get {
                return ResourceManager.GetString("2066", resourceCulture);
            }
        }
        
        public static string _2067 {
            get {
                return ResourceManager.GetString("2067", resourceCulture);
            }
        }
        
        public static string _2084 {
            get {
                return ResourceManager.GetString("2084", resourceCulture);
            }
        }
        
        public static string _2104 {
            get {
                return ResourceManager.GetString("2104", resourceCulture);
            }
        }
        
        public static string _2115 {
            get {
                return ResourceManager.GetString("2115", resourceCulture);
            }
        }
        
        public static string _2116 {
            get {
                return ResourceManager.GetString("2116", resourceCulture);
            }
        }
        
        public static string _2142 {
            get {
                return ResourceManager.GetString("2142", resourceCulture);
            }
        }
        
        public static string _2143 {
            get {
                return ResourceManager.GetString("2143", resourceCulture);
            }
        }
        
        public static string _2182 {
            get {
                return ResourceManager.GetString("2182", resourceCulture);
            }
        }
        
        public static string _2183 {
            get {
                return ResourceManager.GetString("2183", resourceCulture);
            }
        }
        
        public static string _2203 {
            get {
                return ResourceManager.GetString("2203", resourceCulture);
            }
        }
        
        public static string _2204 {
            get {
                return ResourceManager.GetString("2204", resourceCulture);
            }
        }
        
        public static string _2205 {
            get {
                return ResourceManager.GetString("2205", resourceCulture);
            }
        }
        
        public static string _2206 {
            get {
                return ResourceManager.GetString("2206", resourceCulture);
            }
        }
        
        public static string _2226 {
            get {
                return ResourceManager.GetString("2226", resourceCulture);
            }
        }
        
        public static string _2227 {
            get {
                return ResourceManager.GetString("2227", resourceCulture);
            }
        }
        
        public static string _2228 {
            get {
                return ResourceManager.GetString("2228", resourceCulture);
            }
        }
        
        public static string _2229 {
            get {
                return ResourceManager.GetString("2229", resourceCulture);
            }
        }
        
        public static string _2231 {
            get {
                return ResourceManager.GetString("2231", resourceCulture);
            }
        }
        
        public static string _2233 {
            get {
                return ResourceManager.GetString("2233", resourceCulture);
            }
        }
        
        public static string _2236 {
            get {
                return ResourceManager.GetString("2236", resourceCulture);
            }
        }
        
        public static string _2237 {
            get {
                return ResourceManager.GetString("2237", resourceCulture);
            }
        }
        
        public static string _2238 {
            get {
                return ResourceManager.GetString("2238", resourceCulture);
            }
        }
        
        public static string _2239 {
            get {
                return ResourceManager.GetString("2239", resourceCulture);
            }
        }
        
        public static string _2240 {
            get {
                return ResourceManager.GetString("2240", resourceCulture);
            }
        }
        
        public static string _2241 {
            get {
                return ResourceManager.GetString("2241", resourceCulture);
            }
        }
        
        public static string _2253 {
            get {
                return ResourceManager.GetString("2253", resourceCulture);
            }
        }
        
        public static string _2258 {
            get {
                return ResourceManager.GetString("2258", resourceCulture);
            }
        }
        
        public static string _2259 {
            get {
                return ResourceManager.GetString("2259", resourceCulture);
            }
        }
        
        public static string _2260 {
            get {
                return ResourceManager.GetString("2260", resourceCulture);
            }
        }
        
        public static string _2262 {
            get {
                return ResourceManager.GetString("2262", resourceCulture);
            }
        }
        
        public static string _2283 {
            get {
                return ResourceManager.GetString("2283", resourceCulture);
            }
        }
        
        public static string _2284 {
            get {
                return ResourceManager.GetString("2284", resourceCulture);
            }
        }
        
        public static string _2285 {
            get {
                return ResourceManager.GetString("2285", resourceCulture);
            }
        }
        
        public static string _2286 {
            get {
                return ResourceManager.GetString("2286", resourceCulture);
            }
        }
        
        public static string _2287 {
            get {
                return ResourceManager.GetString("2287", resourceCulture);
            }
        }
        
        public static string _2288 {
            get {
                return ResourceManager.GetString("2288", resourceCulture);
            }
        }
        
        public static string _2289 {
            get {
                return ResourceManager.GetString("2289", resourceCulture);
            }
        }
        
        public static string _2290 {
            get {
                return ResourceManager.GetString("2290", resourceCulture);
            }
        }
        
        public static string _2291 {
            get {
                return ResourceManager.GetString("2291", resourceCulture);
            }
        }
        
        public static string _2308 {
            get {
                return ResourceManager.GetString("2308", resourceCulture);
            }
        }
        
        public static string _2309 {
            get {
                return ResourceManager.GetString("2309", resourceCulture);
            }
        }
        
        public static string _2310 {
            get {
                return ResourceManager.GetString("2310", resourceCulture);
            }
        }
        
        public static string _2312 {
            get {
                return ResourceManager.GetString("2312", resourceCulture);
            }
        }
        
        public static string _2320 {
            get {
                return ResourceManager.GetString("2320", resourceCulture);
            }
        }
        
        public static string _2330 {
            get {
                return ResourceManager.GetString("2330", resourceCulture);
            }
        }
        
        public static string _2331 {
            get {
                return ResourceManager.GetString("2331", resourceCulture);
            }
        }
        
        public static string _2332 {
            get {
                return ResourceManager.GetString("2332", resourceCulture);
            }
        }
        
        public static string AbandonWhileOnHold {
            get {
                return ResourceManager.GetString("AbandonWhileOnHold", resourceCulture);
            }
        }
        
        public static string AboutBusinessReporter {
            get {
                return ResourceManager.GetString("AboutBusinessReporter", resourceCulture);
            }
        }
        
        public static string AccountCode {
            get {
                return ResourceManager.GetString("AccountCode", resourceCulture);
            }
        }
        
        public static string AccountCodes {
            get {
                return ResourceManager.GetString("AccountCodes", resourceCulture);
            }
        }
        
        public static string acct {
            get {
                return ResourceManager.GetString("acct", resourceCulture);
            }
        }
        
        public static string AdditionalDetails {
            get {
                return ResourceManager.GetString("AdditionalDetails", resourceCulture);
            }
        }
        
        public static string AdminCredentials {
            get {
                return ResourceManager.GetString("AdminCredentials", resourceCulture);
            }
        }
        
        public static string AdvanceOption_Title {
            get {
                return ResourceManager.GetString("AdvanceOption_Title", resourceCulture);
            }
        }
        
        public static string AgentEfficiency {
            get {
                return ResourceManager.GetString("AgentEfficiency", resourceCulture);
            }
        }
        
        public static string AgentGroupPresence {
            get {
                return ResourceManager.GetString("AgentGroupPresence", resourceCulture);
            }
        }
        
        public static string AgentTransConfed {
            get {
                return ResourceManager.GetString("AgentTransConfed", resourceCulture);
            }
        }
        
        public static string AMEndHour {
            get {
                return ResourceManager.GetString("AMEndHour", resourceCulture);
            }
        }
        
        public static string AMStartHour {
            get {
                return ResourceManager.GetString("AMStartHour", resourceCulture);
            }
        }
        
        public static string And {
            get {
                return ResourceManager.GetString("And", resourceCulture);
            }
        }
        
        public static string AnyCallFlow {
            get {
                return ResourceManager.GetString("AnyCallFlow", resourceCulture);
            }
        }
        
        public static string ApplyToDays {
            get {
                return ResourceManager.GetString("ApplyToDays", resourceCulture);
            }
        }
        
        public static string ApplyToHours {
            get {
                return ResourceManager.GetString("ApplyToHours", resourceCulture);
            }
        }
        
        public static string Approved {
            get {
                return ResourceManager.GetString("Approved", resourceCulture);
            }
        }
        
        public static string ASRLicense {
            get {
                return ResourceManager.GetString("ASRLicense", resourceCulture);
            }
        }
        
        public static string AverageTalkTime {
            get {
                return ResourceManager.GetString("AverageTalkTime", resourceCulture);
            }
        }
        
        public static string BasicAuthentication {
            get {
                return ResourceManager.GetString("BasicAuthentication", resourceCulture);
            }
        }
        
        public static string BranchConditionLabel {
            get {
                return ResourceManager.GetString("BranchConditionLabel", resourceCulture);
            }
        }
        
        public static string BranchName {
            get {
                return ResourceManager.GetString("BranchName", resourceCulture);
            }
        }
        
        public static string BreakTypes {
            get {
                return ResourceManager.GetString("BreakTypes", resourceCulture);
            }
        }
        
        public static string BRMaxLicensingAvailable {
            get {
                return ResourceManager.GetString("BRMaxLicensingAvailable", resourceCulture);
            }
        }
        
        public static string BusinessReporter {
            get {
                return ResourceManager.GetString("BusinessReporter", resourceCulture);
            }
        }
        
        public static string BusinessReporterDemoHasBeenCompleted {
            get {
                return ResourceManager.GetString("BusinessReporterDemoHasBeenCompleted", resourceCulture);
            }
        }
        
        public static string BusinessReporterDocumentation {
            get {
                return ResourceManager.GetString("BusinessReporterDocumentation", resourceCulture);
            }
        }
        
        public static string CallAccounting {
            get {
                return ResourceManager.GetString("CallAccounting", resourceCulture);
            }
        }
        
        public static string CCAExpiredInstructions {
            get {
                return ResourceManager.GetString("CCAExpiredInstructions", resourceCulture);
            }
        }
        
        public static string DemoPeriodIsCompleted {
            get {
                return ResourceManager.GetString("DemoPeriodIsCompleted", resourceCulture);
            }
        }
        
        public static string Error_check_log {
            get {
                return ResourceManager.GetString("Error_check_log", resourceCulture);
            }
        }
        
        public static string EvaluationExpired {
            get {
                return ResourceManager.GetString("EvaluationExpired", resourceCulture);
            }
        }
        
        public static string ManagementNoPreviousBackup {
            get {
                return ResourceManager.GetString("ManagementNoPreviousBackup", resourceCulture);
            }
        }
        
        public static string ManagementUnknownStatus {
            get {
                return ResourceManager.GetString("ManagementUnknownStatus", resourceCulture);
            }
        }
        
        public static string ManagementUpdateLicenseFail {
            get {
                return ResourceManager.GetString("ManagementUpdateLicenseFail", resourceCulture);
            }
        }
        
        public static string ManagementUpdateLicenseSuccess {
            get {
                return ResourceManager.GetString("ManagementUpdateLicenseSuccess", resourceCulture);
            }
        }
        
        public static string PasswordFieldsIncomplete {
            get {
                return ResourceManager.GetString("PasswordFieldsIncomplete", resourceCulture);
            }
        }
        
        public static string pdn_cca {
            get {
                return ResourceManager.GetString("pdn_cca", resourceCulture);
            }
        }
        
        public static string Pending {
            get {
                return ResourceManager.GetString("Pending", resourceCulture);
            }
        }
        
        public static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }
        
        public static string Pick {
            get {
                return ResourceManager.GetString("Pick", resourceCulture);
            }
        }
        
        public static string PickSubscribe {
            get {
                return ResourceManager.GetString("PickSubscribe", resourceCulture);
            }
        }
        
        public static string PleaseCallToContinue {
            get {
                return ResourceManager.GetString("PleaseCallToContinue", resourceCulture);
            }
        }
        
        public static string PMEndHour {
            get {
                return ResourceManager.GetString("PMEndHour", resourceCulture);
            }
        }
        
        public static string PMStartHour {
            get {
                return ResourceManager.GetString("PMStartHour", resourceCulture);
            }
        }
        
        public static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }
        
        public static string PostAnIdea {
            get {
                return ResourceManager.GetString("PostAnIdea", resourceCulture);
            }
        }
        
        public static string PostfixDigits {
            get {
                return ResourceManager.GetString("PostfixDigits", resourceCulture);
            }
        }
        
        public static string PostYourOwnIdea {
            get {
                return ResourceManager.GetString("PostYourOwnIdea", resourceCulture);
            }
        }
        
        public static string PrefixDigits {
            get {
                return ResourceManager.GetString("PrefixDigits", resourceCulture);
            }
        }
        
        public static string PrintThisPage {
            get {
                return ResourceManager.GetString("PrintThisPage", resourceCulture);
            }
        }
        
        public static string QueueUnavailable {
            get {
                return ResourceManager.GetString("QueueUnavailable", resourceCulture);
            }
        }
        
        public static string RateUs {
            get {
                return ResourceManager.GetString("RateUs", resourceCulture);
            }
        }
        
        public static string ReachFwdBack {
            get {
                return ResourceManager.GetString("ReachFwdBack", resourceCulture);
            }
        }
        
        public static string ReasonCodes {
            get {
                return ResourceManager.GetString("ReasonCodes", resourceCulture);
            }
        }
        
        public static string Recordings {
            get {
                return ResourceManager.GetString("Recordings", resourceCulture);
            }
        }
        
        public static string RegisterNow {
            get {
                return ResourceManager.GetString("RegisterNow", resourceCulture);
            }
        }
        
        public static string Release {
            get {
                return ResourceManager.GetString("Release", resourceCulture);
            }
        }
        
        public static string RemoteServerPack {
            get {
                return ResourceManager.GetString("RemoteServerPack", resourceCulture);
            }
        }
        
        public static string RenderType {
            get {
                return ResourceManager.GetString("RenderType", resourceCulture);
            }
        }
        
        public static string ReportDistributionThisEmployee {
            get {
                return ResourceManager.GetString("ReportDistributionThisEmployee", resourceCulture);
            }
        }
        
        public static string Reporter_VWM {
            get {
                return ResourceManager.GetString("Reporter_VWM", resourceCulture);
            }
        }
        
        public static string Reporter_VWM_DNIS {
            get {
                return ResourceManager.GetString("Reporter_VWM_DNIS", resourceCulture);
            }
        }
        
        public static string Reporter_VWM_Menu {
            get {
                return ResourceManager.GetString("Reporter_VWM_Menu", resourceCulture);
            }
        }
        
        public static string Reporter_VWM_Port {
            get {
                return ResourceManager.GetString("Reporter_VWM_Port", resourceCulture);
            }
        }
        
        public static string ReporterMenu_Workflow {
            get {
                return ResourceManager.GetString("ReporterMenu_Workflow", resourceCulture);
            }
        }
        
        public static string ReportInboxTrustedSites {
            get {
                return ResourceManager.GetString("ReportInboxTrustedSites", resourceCulture);
            }
        }
        
        public static string Restore_BackupBtn {
            get {
                return ResourceManager.GetString("Restore_BackupBtn", resourceCulture);
            }
        }
        
        public static string Restore_RestoreInProgress {
            get {
                return ResourceManager.GetString("Restore_RestoreInProgress", resourceCulture);
            }
        }
        
        public static string Restore_RestoreSuccessful {
            get {
                return ResourceManager.GetString("Restore_RestoreSuccessful", resourceCulture);
            }
        }
        
        public static string Restore_StartRestore {
            get {
                return ResourceManager.GetString("Restore_StartRestore", resourceCulture);
            }
        }
        
        public static string Rollback {
            get {
                return ResourceManager.GetString("Rollback", resourceCulture);
            }
        }
        
        public static string RollbackConfirmMessage {
            get {
                return ResourceManager.GetString("RollbackConfirmMessage", resourceCulture);
            }
        }
        
        public static string RSPInstallMessage {
            get {
                return ResourceManager.GetString("RSPInstallMessage", resourceCulture);
            }
        }
        
        public static string Rss {
            get {
                return ResourceManager.GetString("Rss", resourceCulture);
            }
        }
        
        public static string ScheduleDeviceType {
            get {
                return ResourceManager.GetString("ScheduleDeviceType", resourceCulture);
            }
        }
        
        public static string ScreenPopHelpReceivingAgentDescription {
            get {
                return ResourceManager.GetString("ScreenPopHelpReceivingAgentDescription", resourceCulture);
            }
        }
        
        public static string ScreenPopHelpReceivingExtensionDescription {
            get {
                return ResourceManager.GetString("ScreenPopHelpReceivingExtensionDescription", resourceCulture);
            }
        }
        
        public static string ScreenPopHelpSendingAgentDescription {
            get {
                return ResourceManager.GetString("ScreenPopHelpSendingAgentDescription", resourceCulture);
            }
        }
        
        public static string ScreenPopHelpSendingExtensionDescription {
            get {
                return ResourceManager.GetString("ScreenPopHelpSendingExtensionDescription", resourceCulture);
            }
        }
        
        public static string Security_CardDesignLists {
            get {
                return ResourceManager.GetString("Security_CardDesignLists", resourceCulture);
            }
        }
        
        public static string Security_EmployeePortal {
            get {
                return ResourceManager.GetString("Security_EmployeePortal", resourceCulture);
            }
        }
        
        public static string Security_MayAccessCardDesignDescription {
            get {
                return ResourceManager.GetString("Security_MayAccessCardDesignDescription", resourceCulture);
            }
        }
        
        public static string Security_MayAccessEmployeePortal {
            get {
                return ResourceManager.GetString("Security_MayAccessEmployeePortal", resourceCulture);
            }
        }
        
        public static string Security_MayManageOtherAgentsRealTimePresenceState {
            get {
                return ResourceManager.GetString("Security_MayManageOtherAgentsRealTimePresenceState", resourceCulture);
            }
        }
        
        public static string Security_MayManageOwnRealTimePresenceStatus {
            get {
                return ResourceManager.GetString("Security_MayManageOwnRealTimePresenceStatus", resourceCulture);
            }
        }
        
        public static string Security_MayManageSharedCardDesigns {
            get {
                return ResourceManager.GetString("Security_MayManageSharedCardDesigns", resourceCulture);
            }
        }
        
        public static string Security_MayRequestAvailabliltyChange {
            get {
                return ResourceManager.GetString("Security_MayRequestAvailabliltyChange", resourceCulture);
            }
        }
        
        public static string Security_MayRequestTimeOff {
            get {
                return ResourceManager.GetString("Security_MayRequestTimeOff", resourceCulture);
            }
        }
        
        public static string Security_MayTradeShifts {
            get {
                return ResourceManager.GetString("Security_MayTradeShifts", resourceCulture);
            }
        }
        
        public static string Security_MayViewOtherEmployeesOfSchedule {
            get {
                return ResourceManager.GetString("Security_MayViewOtherEmployeesOfSchedule", resourceCulture);
            }
        }
        
        public static string SecurityFullControl {
            get {
                return ResourceManager.GetString("SecurityFullControl", resourceCulture);
            }
        }
        
        public static string SecurityManagePresenceFromListOnly {
            get {
                return ResourceManager.GetString("SecurityManagePresenceFromListOnly", resourceCulture);
            }
        }
        
        public static string SecurityNoAccess {
            get {
                return ResourceManager.GetString("SecurityNoAccess", resourceCulture);
            }
        }
        
        public static string SecurityReadAccess {
            get {
                return ResourceManager.GetString("SecurityReadAccess", resourceCulture);
            }
        }
        
        public static string SecurityReadWriteAccess {
            get {
                return ResourceManager.GetString("SecurityReadWriteAccess", resourceCulture);
            }
        }
        
        public static string Selectthecountdownnumber {
            get {
                return ResourceManager.GetString("Selectthecountdownnumber", resourceCulture);
            }
        }
        
        public static string SendMessage {
            get {
                return ResourceManager.GetString("SendMessage", resourceCulture);
            }
        }
        
        public static string SendUsFeedback {
            get {
                return ResourceManager.GetString("SendUsFeedback", resourceCulture);
            }
        }
        
        public static string ServiceCredentials {
            get {
                return ResourceManager.GetString("ServiceCredentials", resourceCulture);
            }
        }
        
        public static string ServiceLevelPercent {
            get {
                return ResourceManager.GetString("ServiceLevelPercent", resourceCulture);
            }
        }
        
        public static string ServiceLevelTime {
            get {
                return ResourceManager.GetString("ServiceLevelTime", resourceCulture);
            }
        }
        
        public static string ShiftMode {
            get {
                return ResourceManager.GetString("ShiftMode", resourceCulture);
            }
        }
        
        public static string ShiftTypeModeToolTip {
            get {
                return ResourceManager.GetString("ShiftTypeModeToolTip", resourceCulture);
            }
        }
        
        public static string ShiftTypes {
            get {
                return ResourceManager.GetString("ShiftTypes", resourceCulture);
            }
        }
        
        public static string ShowAll {
            get {
                return ResourceManager.GetString("ShowAll", resourceCulture);
            }
        }
        
        public static string ShowNotes {
            get {
                return ResourceManager.GetString("ShowNotes", resourceCulture);
            }
        }
        
        public static string ShowUnavailable {
            get {
                return ResourceManager.GetString("ShowUnavailable", resourceCulture);
            }
        }
        
        public static string SilentMonitor {
            get {
                return ResourceManager.GetString("SilentMonitor", resourceCulture);
            }
        }
        
        public static string SilentMonitorDevices {
            get {
                return ResourceManager.GetString("SilentMonitorDevices", resourceCulture);
            }
        }
        
        public static string Sip {
            get {
                return ResourceManager.GetString("Sip", resourceCulture);
            }
        }
        
        public static string SiteBasedSecurity {
            get {
                return ResourceManager.GetString("SiteBasedSecurity", resourceCulture);
            }
        }
        
        public static string SMSLabel {
            get {
                return ResourceManager.GetString("SMSLabel", resourceCulture);
            }
        }
        
        public static string Sort_Ascending {
            get {
                return ResourceManager.GetString("Sort_Ascending", resourceCulture);
            }
        }
        
        public static string Sort_Descending {
            get {
                return ResourceManager.GetString("Sort_Descending", resourceCulture);
            }
        }
        
        public static string SortBy {
            get {
                return ResourceManager.GetString("SortBy", resourceCulture);
            }
        }
        
        public static string SPANIDNIS {
            get {
                return ResourceManager.GetString("SPANIDNIS", resourceCulture);
            }
        }
        
        public static string SPCallerNameAsProvided {
            get {
                return ResourceManager.GetString("SPCallerNameAsProvided", resourceCulture);
            }
        }
        
        public static string SPCallerNumberANI {
            get {
                return ResourceManager.GetString("SPCallerNumberANI", resourceCulture);
            }
        }
        
        public static string SPCollectCallerEnteredDigits {
            get {
                return ResourceManager.GetString("SPCollectCallerEnteredDigits", resourceCulture);
            }
        }
        
        public static string SPDNIS {
            get {
                return ResourceManager.GetString("SPDNIS", resourceCulture);
            }
        }
        
        public static string SPForExample {
            get {
                return ResourceManager.GetString("SPForExample", resourceCulture);
            }
        }
        
        public static string SPHelpTitle {
            get {
                return ResourceManager.GetString("SPHelpTitle", resourceCulture);
            }
        }
        
        public static string SPHowToType {
            get {
                return ResourceManager.GetString("SPHowToType", resourceCulture);
            }
        }
        
        public static string SPHowToTypeTheValue {
            get {
                return ResourceManager.GetString("SPHowToTypeTheValue", resourceCulture);
            }
        }
        
        public static string SPIfJohnSmith {
            get {
                return ResourceManager.GetString("SPIfJohnSmith", resourceCulture);
            }
        }
        
        public static string SPIfJohnSmith2 {
            get {
                return ResourceManager.GetString("SPIfJohnSmith2", resourceCulture);
            }
        }
        
        public static string SPImportantVariables {
            get {
                return ResourceManager.GetString("SPImportantVariables", resourceCulture);
            }
        }
        
        public static string SPIntelligentQueue {
            get {
                return ResourceManager.GetString("SPIntelligentQueue", resourceCulture);
            }
        }
        
        public static string SPMessage1 {
            get {
                return ResourceManager.GetString("SPMessage1", resourceCulture);
            }
        }
        
        public static string SPNameOfTheQueue {
            get {
                return ResourceManager.GetString("SPNameOfTheQueue", resourceCulture);
            }
        }
        
        public static string SPTheDigitsEntered {
            get {
                return ResourceManager.GetString("SPTheDigitsEntered", resourceCulture);
            }
        }
        
        public static string SPTypeTheURLOfTheExe {
            get {
                return ResourceManager.GetString("SPTypeTheURLOfTheExe", resourceCulture);
            }
        }
        
        public static string SPTypeTheURLOfTheWeb {
            get {
                return ResourceManager.GetString("SPTypeTheURLOfTheWeb", resourceCulture);
            }
        }
        
        public static string SPVariable {
            get {
                return ResourceManager.GetString("SPVariable", resourceCulture);
            }
        }
        
        public static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        public static string StartUpdate {
            get {
                return ResourceManager.GetString("StartUpdate", resourceCulture);
            }
        }
        
        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        public static string SupervisorDeviceType {
            get {
                return ResourceManager.GetString("SupervisorDeviceType", resourceCulture);
            }
        }
        
        public static string SupportingInstallations {
            get {
                return ResourceManager.GetString("SupportingInstallations", resourceCulture);
            }
        }
        
        public static string SuppressFormatting {
            get {
                return ResourceManager.GetString("SuppressFormatting", resourceCulture);
            }
        }
    }
}
