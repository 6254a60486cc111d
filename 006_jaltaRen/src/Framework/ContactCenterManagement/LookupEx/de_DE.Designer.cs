namespace jaltaRen.Framework.ContactCenterManagement.LookupEx
{
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal partial class de_DE
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal de_DE()
		{
		}

		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jaltaRen.Framework.ContactCenterManagement.LookupEx.de-DE", typeof(de_DE).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string _1 {
			get {
				return ResourceManager.GetString("1", resourceCulture);
			}
		}

		internal static string _10 {
			get {
				return ResourceManager.GetString("10", resourceCulture);
			}
		}

		internal static string _100 {
			get {
				return ResourceManager.GetString("100", resourceCulture);
			}
		}

		internal static string _1000 {
			get {
				return ResourceManager.GetString("1000", resourceCulture);
			}
		}

		internal static string _1001 {
			get {
				return ResourceManager.GetString("1001", resourceCulture);
			}
		}

		internal static string _1002 {
			get {
				return ResourceManager.GetString("1002", resourceCulture);
			}
		}

		internal static string _1003 {
			get {
				return ResourceManager.GetString("1003", resourceCulture);
			}
		}

		internal static string _1004 {
			get {
				return ResourceManager.GetString("1004", resourceCulture);
			}
		}

		internal static string _1005 {
			get {
				return ResourceManager.GetString("1005", resourceCulture);
			}
		}

		internal static string _1006 {
			get {
				return ResourceManager.GetString("1006", resourceCulture);
			}
		}

		internal static string _1007 {
			get {
				return ResourceManager.GetString("1007", resourceCulture);
			}
		}

		internal static string _1008 {
			get {
				return ResourceManager.GetString("1008", resourceCulture);
			}
		}

		internal static string _1009 {
			get {
				return ResourceManager.GetString("1009", resourceCulture);
			}
		}

		internal static string _101 {
			get {
				return ResourceManager.GetString("101", resourceCulture);
			}
		}

		internal static string _1010 {
			get {
				return ResourceManager.GetString("1010", resourceCulture);
			}
		}

		internal static string _1011 {
			get {
				return ResourceManager.GetString("1011", resourceCulture);
			}
		}

		internal static string _1012 {
			get {
				return ResourceManager.GetString("1012", resourceCulture);
			}
		}

		internal static string _1013 {
			get {
				return ResourceManager.GetString("1013", resourceCulture);
			}
		}

		internal static string _1015 {
			get {
				return ResourceManager.GetString("1015", resourceCulture);
			}
		}

		internal static string _1016 {
			get {
				return ResourceManager.GetString("1016", resourceCulture);
			}
		}

		internal static string _1017 {
			get {
				return ResourceManager.GetString("1017", resourceCulture);
			}
		}

		internal static string _1018 {
			get {
				return ResourceManager.GetString("1018", resourceCulture);
			}
		}

		internal static string _1019 {
			get {
				return ResourceManager.GetString("1019", resourceCulture);
			}
		}

		internal static string _102 {
			get {
				return ResourceManager.GetString("102", resourceCulture);
			}
		}

		internal static string _1020 {
			get {
				return ResourceManager.GetString("1020", resourceCulture);
			}
		}

		internal static string _1021 {
			get {
				return ResourceManager.GetString("1021", resourceCulture);
			}
		}

		internal static string _1022 {
			get {
				return ResourceManager.GetString("1022", resourceCulture);
			}
		}

		internal static string _1023 {
			get {
				return ResourceManager.GetString("1023", resourceCulture);
			}
		}

		internal static string _1024 {
			get {
				return ResourceManager.GetString("1024", resourceCulture);
			}
		}

		internal static string _1025 {
			get {
				return ResourceManager.GetString("1025", resourceCulture);
			}
		}

		internal static string _1026 {
			get {
				return ResourceManager.GetString("1026", resourceCulture);
			}
		}

		internal static string _1027 {
			get {
				return ResourceManager.GetString("1027", resourceCulture);
			}
		}

		internal static string _1028 {
			get {
				return ResourceManager.GetString("1028", resourceCulture);
			}
		}

		internal static string _1029 {
			get {
				return ResourceManager.GetString("1029", resourceCulture);
			}
		}

		internal static string _103 {
			get {
				return ResourceManager.GetString("103", resourceCulture);
			}
		}

		internal static string _1030 {
			get {
				return ResourceManager.GetString("1030", resourceCulture);
			}
		}

		internal static string _1031 {
			get {
				return ResourceManager.GetString("1031", resourceCulture);
			}
		}

		internal static string _1032 {
			get {
				return ResourceManager.GetString("1032", resourceCulture);
			}
		}

		internal static string _1033 {
			get {
				return ResourceManager.GetString("1033", resourceCulture);
			}
		}

		internal static string _1034 {
			get {
				return ResourceManager.GetString("1034", resourceCulture);
			}
		}

		internal static string _1035 {
			get {
				return ResourceManager.GetString("1035", resourceCulture);
			}
		}

		internal static string _1036 {
			get {
				return ResourceManager.GetString("1036", resourceCulture);
			}
		}

		internal static string _1037 {
			get {
				return ResourceManager.GetString("1037", resourceCulture);
			}
		}

		internal static string _1038 {
			get {
				return ResourceManager.GetString("1038", resourceCulture);
			}
		}

		internal static string _1039 {
			get {
				return ResourceManager.GetString("1039", resourceCulture);
			}
		}

		internal static string _104 {
			get {
				return ResourceManager.GetString("104", resourceCulture);
			}
		}

		internal static string _1040 {
			get {
				return ResourceManager.GetString("1040", resourceCulture);
			}
		}

		internal static string _1041 {
			get {
				return ResourceManager.GetString("1041", resourceCulture);
			}
		}

		internal static string _1042 {
			get {
				return ResourceManager.GetString("1042", resourceCulture);
			}
		}

		internal static string _1043 {
			get {
				return ResourceManager.GetString("1043", resourceCulture);
			}
		}

		internal static string _1044 {
			get {
				return ResourceManager.GetString("1044", resourceCulture);
			}
		}

		internal static string _1045 {
			get {
				return ResourceManager.GetString("1045", resourceCulture);
			}
		}

		internal static string _1046 {
			get {
				return ResourceManager.GetString("1046", resourceCulture);
			}
		}

		internal static string _1047 {
			get {
				return ResourceManager.GetString("1047", resourceCulture);
			}
		}

		internal static string _1048 {
			get {
				return ResourceManager.GetString("1048", resourceCulture);
			}
		}

		internal static string _1049 {
			get {
				return ResourceManager.GetString("1049", resourceCulture);
			}
		}

		internal static string _105 {
			get {
				return ResourceManager.GetString("105", resourceCulture);
			}
		}

		internal static string _1050 {
			get {
				return ResourceManager.GetString("1050", resourceCulture);
			}
		}

		internal static string _1051 {
			get {
				return ResourceManager.GetString("1051", resourceCulture);
			}
		}

		internal static string _1052 {
			get {
				return ResourceManager.GetString("1052", resourceCulture);
			}
		}

		internal static string _1053 {
			get {
				return ResourceManager.GetString("1053", resourceCulture);
			}
		}

		internal static string _1054 {
			get {
				return ResourceManager.GetString("1054", resourceCulture);
			}
		}

		internal static string _1055 {
			get {
				return ResourceManager.GetString("1055", resourceCulture);
			}
		}

		internal static string _1056 {
			get {
				return ResourceManager.GetString("1056", resourceCulture);
			}
		}

		internal static string _1057 {
			get {
				return ResourceManager.GetString("1057", resourceCulture);
			}
		}

		internal static string _1058 {
			get {
				return ResourceManager.GetString("1058", resourceCulture);
			}
		}

		internal static string _1059 {
			get {
				return ResourceManager.GetString("1059", resourceCulture);
			}
		}

		internal static string _106 {
			get {
				return ResourceManager.GetString("106", resourceCulture);
			}
		}

		internal static string _1060 {
			get {
				return ResourceManager.GetString("1060", resourceCulture);
			}
		}

		internal static string _1061 {
			get {
				return ResourceManager.GetString("1061", resourceCulture);
			}
		}

		internal static string _1062 {
			get {
				return ResourceManager.GetString("1062", resourceCulture);
			}
		}

		internal static string _1063 {
			get {
				return ResourceManager.GetString("1063", resourceCulture);
			}
		}

		internal static string _1064 {
			get {
				return ResourceManager.GetString("1064", resourceCulture);
			}
		}

		internal static string _1065 {
			get {
				return ResourceManager.GetString("1065", resourceCulture);
			}
		}

		internal static string _1066 {
			get {
				return ResourceManager.GetString("1066", resourceCulture);
			}
		}

		internal static string _1067 {
			get {
				return ResourceManager.GetString("1067", resourceCulture);
			}
		}

		internal static string _1068 {
			get {
				return ResourceManager.GetString("1068", resourceCulture);
			}
		}

		internal static string _1069 {
			get {
				return ResourceManager.GetString("1069", resourceCulture);
			}
		}

		internal static string _107 {
			get {
				return ResourceManager.GetString("107", resourceCulture);
			}
		}

		internal static string _1070 {
			get {
				return ResourceManager.GetString("1070", resourceCulture);
			}
		}

		internal static string _1071 {
			get {
				return ResourceManager.GetString("1071", resourceCulture);
			}
		}

		internal static string _1072 {
			get {
				return ResourceManager.GetString("1072", resourceCulture);
			}
		}

		internal static string _1073 {
			get {
				return ResourceManager.GetString("1073", resourceCulture);
			}
		}

		internal static string _1074 {
			get {
				return ResourceManager.GetString("1074", resourceCulture);
			}
		}

		internal static string _1075 {
			get {
				return ResourceManager.GetString("1075", resourceCulture);
			}
		}

		internal static string _1076 {
			get {
				return ResourceManager.GetString("1076", resourceCulture);
			}
		}

		internal static string _1077 {
			get {
				return ResourceManager.GetString("1077", resourceCulture);
			}
		}

		internal static string _1078 {
			get {
				return ResourceManager.GetString("1078", resourceCulture);
			}
		}

		internal static string _1079 {
			get {
				return ResourceManager.GetString("1079", resourceCulture);
			}
		}

		internal static string _108 {
			get {
				return ResourceManager.GetString("108", resourceCulture);
			}
		}

		internal static string _1080 {
			get {
				return ResourceManager.GetString("1080", resourceCulture);
			}
		}

		internal static string _1081 {
			get {
				return ResourceManager.GetString("1081", resourceCulture);
			}
		}

		internal static string _1082 {
			get {
				return ResourceManager.GetString("1082", resourceCulture);
			}
		}

		internal static string _1083 {
			get {
				return ResourceManager.GetString("1083", resourceCulture);
			}
		}

		internal static string _1084 {
			get {
				return ResourceManager.GetString("1084", resourceCulture);
			}
		}

		internal static string _1085 {
			get {
				return ResourceManager.GetString("1085", resourceCulture);
			}
		}

		internal static string _1086 {
			get {
				return ResourceManager.GetString("1086", resourceCulture);
			}
		}

		internal static string _1087 {
			get {
				return ResourceManager.GetString("1087", resourceCulture);
			}
		}

		internal static string _1088 {
			get {
				return ResourceManager.GetString("1088", resourceCulture);
			}
		}

		internal static string _1089 {
			get {
				return ResourceManager.GetString("1089", resourceCulture);
			}
		}

		internal static string _109 {
			get {
				return ResourceManager.GetString("109", resourceCulture);
			}
		}

		internal static string _1090 {
			get {
				return ResourceManager.GetString("1090", resourceCulture);
			}
		}

		internal static string _1091 {
			get {
				return ResourceManager.GetString("1091", resourceCulture);
			}
		}

		internal static string _1092 {
			get {
				return ResourceManager.GetString("1092", resourceCulture);
			}
		}

		internal static string _1093 {
			get {
				return ResourceManager.GetString("1093", resourceCulture);
			}
		}

		internal static string _1094 {
			get {
				return ResourceManager.GetString("1094", resourceCulture);
			}
		}

		internal static string _1095 {
			get {
				return ResourceManager.GetString("1095", resourceCulture);
			}
		}

		internal static string _1096 {
			get {
				return ResourceManager.GetString("1096", resourceCulture);
			}
		}

		internal static string _1097 {
			get {
				return ResourceManager.GetString("1097", resourceCulture);
			}
		}

		internal static string _1098 {
			get {
				return ResourceManager.GetString("1098", resourceCulture);
			}
		}

		internal static string _1099 {
			get {
				return ResourceManager.GetString("1099", resourceCulture);
			}
		}

		internal static string _11 {
			get {
				return ResourceManager.GetString("11", resourceCulture);
			}
		}

		internal static string _110 {
			get {
				return ResourceManager.GetString("110", resourceCulture);
			}
		}

		internal static string _1100 {
			get {
				return ResourceManager.GetString("1100", resourceCulture);
			}
		}

		internal static string _1101 {
			get {
				return ResourceManager.GetString("1101", resourceCulture);
			}
		}

		internal static string _1102 {
			get {
				return ResourceManager.GetString("1102", resourceCulture);
			}
		}

		internal static string _111 {
			get {
				return ResourceManager.GetString("111", resourceCulture);
			}
		}

		internal static string _112 {
			get {
				return ResourceManager.GetString("112", resourceCulture);
			}
		}

		internal static string _113 {
			get {
				return ResourceManager.GetString("113", resourceCulture);
			}
		}

		internal static string _114 {
			get {
				return ResourceManager.GetString("114", resourceCulture);
			}
		}

		internal static string _115 {
			get {
				return ResourceManager.GetString("115", resourceCulture);
			}
		}

		internal static string _116 {
			get {
				return ResourceManager.GetString("116", resourceCulture);
			}
		}

		internal static string _117 {
			get {
				return ResourceManager.GetString("117", resourceCulture);
			}
		}

		internal static string _118 {
			get {
				return ResourceManager.GetString("118", resourceCulture);
			}
		}

		internal static string _119 {
			get {
				return ResourceManager.GetString("119", resourceCulture);
			}
		}

		internal static string _12 {
			get {
				return ResourceManager.GetString("12", resourceCulture);
			}
		}

		internal static string _120 {
			get {
				return ResourceManager.GetString("120", resourceCulture);
			}
		}

		internal static string _1200 {
			get {
				return ResourceManager.GetString("1200", resourceCulture);
			}
		}

		internal static string _1201 {
			get {
				return ResourceManager.GetString("1201", resourceCulture);
			}
		}

		internal static string _1202 {
			get {
				return ResourceManager.GetString("1202", resourceCulture);
			}
		}

		internal static string _121 {
			get {
				return ResourceManager.GetString("121", resourceCulture);
			}
		}

		internal static string _122 {
			get {
				return ResourceManager.GetString("122", resourceCulture);
			}
		}

		internal static string _123 {
			get {
				return ResourceManager.GetString("123", resourceCulture);
			}
		}

		internal static string _124 {
			get {
				return ResourceManager.GetString("124", resourceCulture);
			}
		}

		internal static string _125 {
			get {
				return ResourceManager.GetString("125", resourceCulture);
			}
		}

		internal static string _126 {
			get {
				return ResourceManager.GetString("126", resourceCulture);
			}
		}

		internal static string _127 {
			get {
				return ResourceManager.GetString("127", resourceCulture);
			}
		}

		internal static string _128 {
			get {
				return ResourceManager.GetString("128", resourceCulture);
			}
		}

		internal static string _129 {
			get {
				return ResourceManager.GetString("129", resourceCulture);
			}
		}

		internal static string _13 {
			get {
				return ResourceManager.GetString("13", resourceCulture);
			}
		}

		internal static string _130 {
			get {
				return ResourceManager.GetString("130", resourceCulture);
			}
		}

		internal static string _131 {
			get {
				return ResourceManager.GetString("131", resourceCulture);
			}
		}

		internal static string _132 {
			get {
				return ResourceManager.GetString("132", resourceCulture);
			}
		}

		internal static string _133 {
			get {
				return ResourceManager.GetString("133", resourceCulture);
			}
		}

		internal static string _134 {
			get {
				return ResourceManager.GetString("134", resourceCulture);
			}
		}

		internal static string _135 {
			get {
				return ResourceManager.GetString("135", resourceCulture);
			}
		}

		internal static string _136 {
			get {
				return ResourceManager.GetString("136", resourceCulture);
			}
		}

		internal static string _137 {
			get {
				return ResourceManager.GetString("137", resourceCulture);
			}
		}

		internal static string _138 {
			get {
				return ResourceManager.GetString("138", resourceCulture);
			}
		}

		internal static string _139 {
			get {
				return ResourceManager.GetString("139", resourceCulture);
			}
		}

		internal static string _14 {
			get {
				return ResourceManager.GetString("14", resourceCulture);
			}
		}

		internal static string _140 {
			get {
				return ResourceManager.GetString("140", resourceCulture);
			}
		}

		internal static string _141 {
			get {
				return ResourceManager.GetString("141", resourceCulture);
			}
		}

		internal static string _142 {
			get {
				return ResourceManager.GetString("142", resourceCulture);
			}
		}

		internal static string _143 {
			get {
				return ResourceManager.GetString("143", resourceCulture);
			}
		}

		internal static string _144 {
			get {
				return ResourceManager.GetString("144", resourceCulture);
			}
		}

		internal static string _145 {
			get {
				return ResourceManager.GetString("145", resourceCulture);
			}
		}

		internal static string _146 {
			get {
				return ResourceManager.GetString("146", resourceCulture);
			}
		}

		internal static string _147 {
			get {
				return ResourceManager.GetString("147", resourceCulture);
			}
		}

		internal static string _148 {
			get {
				return ResourceManager.GetString("148", resourceCulture);
			}
		}

		internal static string _149 {
			get {
				return ResourceManager.GetString("149", resourceCulture);
			}
		}

		internal static string _15 {
			get {
				return ResourceManager.GetString("15", resourceCulture);
			}
		}

		internal static string _150 {
			get {
				return ResourceManager.GetString("150", resourceCulture);
			}
		}

		internal static string _151 {
			get {
				return ResourceManager.GetString("151", resourceCulture);
			}
		}

		internal static string _152 {
			get {
				return ResourceManager.GetString("152", resourceCulture);
			}
		}

		internal static string _153 {
			get {
				return ResourceManager.GetString("153", resourceCulture);
			}
		}

		internal static string _154 {
			get {
				return ResourceManager.GetString("154", resourceCulture);
			}
		}

		internal static string _155 {
			get {
				return ResourceManager.GetString("155", resourceCulture);
			}
		}

		internal static string _156 {
			get {
				return ResourceManager.GetString("156", resourceCulture);
			}
		}

		internal static string _157 {
			get {
				return ResourceManager.GetString("157", resourceCulture);
			}
		}

		internal static string _158 {
			get {
				return ResourceManager.GetString("158", resourceCulture);
			}
		}

		internal static string _159 {
			get {
				return ResourceManager.GetString("159", resourceCulture);
			}
		}

		internal static string _16 {
			get {
				return ResourceManager.GetString("16", resourceCulture);
			}
		}

		internal static string _160 {
			get {
				return ResourceManager.GetString("160", resourceCulture);
			}
		}

		internal static string _161 {
			get {
				return ResourceManager.GetString("161", resourceCulture);
			}
		}

		internal static string _162 {
			get {
				return ResourceManager.GetString("162", resourceCulture);
			}
		}

		internal static string _163 {
			get {
				return ResourceManager.GetString("163", resourceCulture);
			}
		}

		internal static string _164 {
			get {
				return ResourceManager.GetString("164", resourceCulture);
			}
		}

		internal static string _165 {
			get {
				return ResourceManager.GetString("165", resourceCulture);
			}
		}

		internal static string _166 {
			get {
				return ResourceManager.GetString("166", resourceCulture);
			}
		}

		internal static string _167 {
			get {
				return ResourceManager.GetString("167", resourceCulture);
			}
		}

		internal static string _168 {
			get {
				return ResourceManager.GetString("168", resourceCulture);
			}
		}

		internal static string _169 {
			get {
				return ResourceManager.GetString("169", resourceCulture);
			}
		}

		internal static string _17 {
			get {
				return ResourceManager.GetString("17", resourceCulture);
			}
		}

		internal static string _170 {
			get {
				return ResourceManager.GetString("170", resourceCulture);
			}
		}

		internal static string _171 {
			get {
				return ResourceManager.GetString("171", resourceCulture);
			}
		}

		internal static string _172 {
			get {
				return ResourceManager.GetString("172", resourceCulture);
			}
		}

		internal static string _173 {
			get {
				return ResourceManager.GetString("173", resourceCulture);
			}
		}

		internal static string _174 {
			get {
				return ResourceManager.GetString("174", resourceCulture);
			}
		}

		internal static string _175 {
			get {
				return ResourceManager.GetString("175", resourceCulture);
			}
		}

		internal static string _176 {
			get {
				return ResourceManager.GetString("176", resourceCulture);
			}
		}

		internal static string _177 {
			get {
				return ResourceManager.GetString("177", resourceCulture);
			}
		}

		internal static string _178 {
			get {
				return ResourceManager.GetString("178", resourceCulture);
			}
		}

		internal static string _179 {
			get {
				return ResourceManager.GetString("179", resourceCulture);
			}
		}

		internal static string _18 {
			get {
				return ResourceManager.GetString("18", resourceCulture);
			}
		}

		internal static string _180 {
			get {
				return ResourceManager.GetString("180", resourceCulture);
			}
		}

		internal static string _181 {
			get {
				return ResourceManager.GetString("181", resourceCulture);
			}
		}

		internal static string _182 {
			get {
				return ResourceManager.GetString("182", resourceCulture);
			}
		}

		internal static string _183 {
			get {
				return ResourceManager.GetString("183", resourceCulture);
			}
		}

		internal static string _184 {
			get {
				return ResourceManager.GetString("184", resourceCulture);
			}
		}

		internal static string _185 {
			get {
				return ResourceManager.GetString("185", resourceCulture);
			}
		}

		internal static string _186 {
			get {
				return ResourceManager.GetString("186", resourceCulture);
			}
		}

		internal static string _187 {
			get {
				return ResourceManager.GetString("187", resourceCulture);
			}
		}

		internal static string _188 {
			get {
				return ResourceManager.GetString("188", resourceCulture);
			}
		}

		internal static string _189 {
			get {
				return ResourceManager.GetString("189", resourceCulture);
			}
		}

		internal static string _19 {
			get {
				return ResourceManager.GetString("19", resourceCulture);
			}
		}

		internal static string _190 {
			get {
				return ResourceManager.GetString("190", resourceCulture);
			}
		}

		internal static string _191 {
			get {
				return ResourceManager.GetString("191", resourceCulture);
			}
		}

		internal static string _192 {
			get {
				return ResourceManager.GetString("192", resourceCulture);
			}
		}

		internal static string _193 {
			get {
				return ResourceManager.GetString("193", resourceCulture);
			}
		}

		internal static string _194 {
			get {
				return ResourceManager.GetString("194", resourceCulture);
			}
		}

		internal static string _195 {
			get {
				return ResourceManager.GetString("195", resourceCulture);
			}
		}

		internal static string _196 {
			get {
				return ResourceManager.GetString("196", resourceCulture);
			}
		}

		internal static string _197 {
			get {
				return ResourceManager.GetString("197", resourceCulture);
			}
		}

		internal static string _198 {
			get {
				return ResourceManager.GetString("198", resourceCulture);
			}
		}

		internal static string _199 {
			get {
				return ResourceManager.GetString("199", resourceCulture);
			}
		}

		internal static string _2 {
			get {
				return ResourceManager.GetString("2", resourceCulture);
			}
		}

		internal static string _20 {
			get {
				return ResourceManager.GetString("20", resourceCulture);
			}
		}

		internal static string _200 {
			get {
				return ResourceManager.GetString("200", resourceCulture);
			}
		}

		internal static string _2000 {
			get {
				return ResourceManager.GetString("2000", resourceCulture);
			}
		}

		internal static string _2001 {
			get {
				return ResourceManager.GetString("2001", resourceCulture);
			}
		}

		internal static string _2002 {
			get {
				return ResourceManager.GetString("2002", resourceCulture);
			}
		}

		internal static string _2003 {
			get {
				return ResourceManager.GetString("2003", resourceCulture);
			}
		}

		internal static string _2004 {
			get {
				return ResourceManager.GetString("2004", resourceCulture);
			}
		}

		internal static string _2005 {
			get {
				return ResourceManager.GetString("2005", resourceCulture);
			}
		}

		internal static string _2006 {
			get {
				return ResourceManager.GetString("2006", resourceCulture);
			}
		}

		internal static string _2007 {
			get {
				return ResourceManager.GetString("2007", resourceCulture);
			}
		}

		internal static string _2008 {
			get {
				return ResourceManager.GetString("2008", resourceCulture);
			}
		}

		internal static string _2009 {
			get {
				return ResourceManager.GetString("2009", resourceCulture);
			}
		}

		internal static string _201 {
			get {
				return ResourceManager.GetString("201", resourceCulture);
			}
		}

		internal static string _2010 {
			get {
				return ResourceManager.GetString("2010", resourceCulture);
			}
		}

		internal static string _2011 {
			get {
				return ResourceManager.GetString("2011", resourceCulture);
			}
		}

		internal static string _2012 {
			get {
				return ResourceManager.GetString("2012", resourceCulture);
			}
		}

		internal static string _2013 {
			get {
				return ResourceManager.GetString("2013", resourceCulture);
			}
		}

		internal static string _2014 {
			get {
				return ResourceManager.GetString("2014", resourceCulture);
			}
		}

		internal static string _2015 {
			get {
				return ResourceManager.GetString("2015", resourceCulture);
			}
		}

		internal static string _2016 {
			get {
				return ResourceManager.GetString("2016", resourceCulture);
			}
		}

		internal static string _2017 {
			get {
				return ResourceManager.GetString("2017", resourceCulture);
			}
		}

		internal static string _2018 {
			get {
				return ResourceManager.GetString("2018", resourceCulture);
			}
		}

		internal static string _2019 {
			get {
				return ResourceManager.GetString("2019", resourceCulture);
			}
		}

		internal static string _202 {
			get {
				return ResourceManager.GetString("202", resourceCulture);
			}
		}

		internal static string _2020 {
			get {
				return ResourceManager.GetString("2020", resourceCulture);
			}
		}

		internal static string _2021 {
			get {
				return ResourceManager.GetString("2021", resourceCulture);
			}
		}

		internal static string _2022 {
			get {
				return ResourceManager.GetString("2022", resourceCulture);
			}
		}

		internal static string _2023 {
			get {
				return ResourceManager.GetString("2023", resourceCulture);
			}
		}

		internal static string _2024 {
			get {
				return ResourceManager.GetString("2024", resourceCulture);
			}
		}

		internal static string _2025 {
			get {
				return ResourceManager.GetString("2025", resourceCulture);
			}
		}

		internal static string _2026 {
			get {
				return ResourceManager.GetString("2026", resourceCulture);
			}
		}

		internal static string _2027 {
			get {
				return ResourceManager.GetString("2027", resourceCulture);
			}
		}

		internal static string _2028 {
			get {
				return ResourceManager.GetString("2028", resourceCulture);
			}
		}

		internal static string _2029 {
			get {
				return ResourceManager.GetString("2029", resourceCulture);
			}
		}

		internal static string _203 {
			get {
				return ResourceManager.GetString("203", resourceCulture);
			}
		}

		internal static string _2030 {
			get {
				return ResourceManager.GetString("2030", resourceCulture);
			}
		}

		internal static string _2031 {
			get {
				return ResourceManager.GetString("2031", resourceCulture);
			}
		}

		internal static string _2032 {
			get {
				return ResourceManager.GetString("2032", resourceCulture);
			}
		}

		internal static string _2033 {
			get {
				return ResourceManager.GetString("2033", resourceCulture);
			}
		}

		internal static string _2034 {
			get {
				return ResourceManager.GetString("2034", resourceCulture);
			}
		}

		internal static string _2035 {
			get {
				return ResourceManager.GetString("2035", resourceCulture);
			}
		}

		internal static string _2036 {
			get {
				return ResourceManager.GetString("2036", resourceCulture);
			}
		}

		internal static string _2037 {
			get {
				return ResourceManager.GetString("2037", resourceCulture);
			}
		}

		internal static string _2038 {
			get {
				return ResourceManager.GetString("2038", resourceCulture);
			}
		}

		internal static string _2039 {
			get {
				return ResourceManager.GetString("2039", resourceCulture);
			}
		}

		internal static string _204 {
			get {
				return ResourceManager.GetString("204", resourceCulture);
			}
		}

		internal static string _2040 {
			get {
				return ResourceManager.GetString("2040", resourceCulture);
			}
		}

		internal static string _2041 {
			get {
				return ResourceManager.GetString("2041", resourceCulture);
			}
		}

		internal static string _2042 {
			get {
				return ResourceManager.GetString("2042", resourceCulture);
			}
		}

		internal static string _2043 {
			get {
				return ResourceManager.GetString("2043", resourceCulture);
			}
		}

		internal static string _2044 {
			get {
				return ResourceManager.GetString("2044", resourceCulture);
			}
		}

		internal static string _205 {
			get {
				return ResourceManager.GetString("205", resourceCulture);
			}
		}

		internal static string _2045 {
			get {
				return ResourceManager.GetString("2045", resourceCulture);
			}
		}

		internal static string _2046 {
			get {
				return ResourceManager.GetString("2046", resourceCulture);
			}
		}

		internal static string _2047 {
			get {
				return ResourceManager.GetString("2047", resourceCulture);
			}
		}

		internal static string _2048 {
			get {
				return ResourceManager.GetString("2048", resourceCulture);
			}
		}

		internal static string _2049 {
			get {
				return ResourceManager.GetString("2049", resourceCulture);
			}
		}

		internal static string _206 {
			get {
				return ResourceManager.GetString("206", resourceCulture);
			}
		}

		internal static string _2050 {
			get {
				return ResourceManager.GetString("2050", resourceCulture);
			}
		}

		internal static string _2051 {
			get {
				return ResourceManager.GetString("2051", resourceCulture);
			}
		}

		internal static string _2052 {
			get {
				return ResourceManager.GetString("2052", resourceCulture);
			}
		}

		internal static string _2053 {
			get {
				return ResourceManager.GetString("2053", resourceCulture);
			}
		}

		internal static string _2054 {
			get {
				return ResourceManager.GetString("2054", resourceCulture);
			}
		}

		internal static string _2055 {
			get {
				return ResourceManager.GetString("2055", resourceCulture);
			}
		}

		internal static string _2056 {
			get {
				return ResourceManager.GetString("2056", resourceCulture);
			}
		}

		internal static string _2057 {
			get {
				return ResourceManager.GetString("2057", resourceCulture);
			}
		}

		internal static string _2058 {
			get {
				return ResourceManager.GetString("2058", resourceCulture);
			}
		}

		internal static string _2059 {
			get {
				return ResourceManager.GetString("2059", resourceCulture);
			}
		}

		internal static string _2060 {
			get {
				return ResourceManager.GetString("2060", resourceCulture);
			}
		}

		internal static string _2061 {
			get {
				return ResourceManager.GetString("2061", resourceCulture);
			}
		}

		internal static string _2062 {
			get {
				return ResourceManager.GetString("2062", resourceCulture);
			}
		}

		internal static string _2063 {
			get {
				return ResourceManager.GetString("2063", resourceCulture);
			}
		}
	}
}
