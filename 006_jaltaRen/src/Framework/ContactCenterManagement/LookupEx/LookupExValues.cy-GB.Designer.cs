namespace jaltaRen.Framework.ContactCenterManagement.LookupEx {
    using System;
    
    
    internal partial class cy_GB {
        
        internal static String _2064 {
            get {
                return ResourceManager.GetString("2064", resourceCulture);
            }
        }

        internal static String _2065 {
            get {
                return ResourceManager.GetString("2065", resourceCulture);
            }
        }

        internal static String _2066 {
            get {
                return ResourceManager.GetString("2066", resourceCulture);
            }
        }

        internal static String _2067 {
            get {
                return ResourceManager.GetString("2067", resourceCulture);
            }
        }

        internal static String _2068 {
            get {
                return ResourceManager.GetString("2068", resourceCulture);
            }
        }

        internal static String _2069 {
            get {
                return ResourceManager.GetString("2069", resourceCulture);
            }
        }

        internal static String _207 {
            get {
                return ResourceManager.GetString("207", resourceCulture);
            }
        }

        internal static String _2070 {
            get {
                return ResourceManager.GetString("2070", resourceCulture);
            }
        }

        internal static String _2071 {
            get {
                return ResourceManager.GetString("2071", resourceCulture);
            }
        }

        internal static String _2072 {
            get {
                return ResourceManager.GetString("2072", resourceCulture);
            }
        }

        internal static String _2073 {
            get {
                return ResourceManager.GetString("2073", resourceCulture);
            }
        }

        internal static String _2074 {
            get {
                return ResourceManager.GetString("2074", resourceCulture);
            }
        }

        internal static String _2075 {
            get {
                return ResourceManager.GetString("2075", resourceCulture);
            }
        }

        internal static String _2076 {
            get {
                return ResourceManager.GetString("2076", resourceCulture);
            }
        }

        internal static String _2077 {
            get {
                return ResourceManager.GetString("2077", resourceCulture);
            }
        }

        internal static String _2078 {
            get {
                return ResourceManager.GetString("2078", resourceCulture);
            }
        }

        internal static String _2079 {
            get {
                return ResourceManager.GetString("2079", resourceCulture);
            }
        }

        internal static String _208 {
            get {
                return ResourceManager.GetString("208", resourceCulture);
            }
        }

        internal static String _2080 {
            get {
                return ResourceManager.GetString("2080", resourceCulture);
            }
        }

        internal static String _2082 {
            get {
                return ResourceManager.GetString("2082", resourceCulture);
            }
        }

        internal static String _2083 {
            get {
                return ResourceManager.GetString("2083", resourceCulture);
            }
        }

        internal static String _2084 {
            get {
                return ResourceManager.GetString("2084", resourceCulture);
            }
        }

        internal static String _2085 {
            get {
                return ResourceManager.GetString("2085", resourceCulture);
            }
        }

        internal static String _2086 {
            get {
                return ResourceManager.GetString("2086", resourceCulture);
            }
        }

        internal static String _2087 {
            get {
                return ResourceManager.GetString("2087", resourceCulture);
            }
        }

        internal static String _2088 {
            get {
                return ResourceManager.GetString("2088", resourceCulture);
            }
        }

        internal static String _2089 {
            get {
                return ResourceManager.GetString("2089", resourceCulture);
            }
        }

        internal static String _209 {
            get {
                return ResourceManager.GetString("209", resourceCulture);
            }
        }

        internal static String _2090 {
            get {
                return ResourceManager.GetString("2090", resourceCulture);
            }
        }

        internal static String _2091 {
            get {
                return ResourceManager.GetString("2091", resourceCulture);
            }
        }

        internal static String _2092 {
            get {
                return ResourceManager.GetString("2092", resourceCulture);
            }
        }

        internal static String _2093 {
            get {
                return ResourceManager.GetString("2093", resourceCulture);
            }
        }

        internal static String _2094 {
            get {
                return ResourceManager.GetString("2094", resourceCulture);
            }
        }

        internal static String _2095 {
            get {
                return ResourceManager.GetString("2095", resourceCulture);
            }
        }

        internal static String _2096 {
            get {
                return ResourceManager.GetString("2096", resourceCulture);
            }
        }

        internal static String _2097 {
            get {
                return ResourceManager.GetString("2097", resourceCulture);
            }
        }

        internal static String _2098 {
            get {
                return ResourceManager.GetString("2098", resourceCulture);
            }
        }

        internal static String _2099 {
            get {
                return ResourceManager.GetString("2099", resourceCulture);
            }
        }

        internal static String _21 {
            get {
                return ResourceManager.GetString("21", resourceCulture);
            }
        }

        internal static String _210 {
            get {
                return ResourceManager.GetString("210", resourceCulture);
            }
        }

        internal static String _2100 {
            get {
                return ResourceManager.GetString("2100", resourceCulture);
            }
        }

        internal static String _2101 {
            get {
                return ResourceManager.GetString("2101", resourceCulture);
            }
        }

        internal static String _2102 {
            get {
                return ResourceManager.GetString("2102", resourceCulture);
            }
        }

        internal static String _2103 {
            get {
                return ResourceManager.GetString("2103", resourceCulture);
            }
        }

        internal static String _2104 {
            get {
                return ResourceManager.GetString("2104", resourceCulture);
            }
        }

        internal static String _2105 {
            get {
                return ResourceManager.GetString("2105", resourceCulture);
            }
        }

        internal static String _2106 {
            get {
                return ResourceManager.GetString("2106", resourceCulture);
            }
        }

        internal static String _2107 {
            get {
                return ResourceManager.GetString("2107", resourceCulture);
            }
        }

        internal static String _2108 {
            get {
                return ResourceManager.GetString("2108", resourceCulture);
            }
        }

        internal static String _2109 {
            get {
                return ResourceManager.GetString("2109", resourceCulture);
            }
        }

        internal static String _211 {
            get {
                return ResourceManager.GetString("211", resourceCulture);
            }
        }

        internal static String _2110 {
            get {
                return ResourceManager.GetString("2110", resourceCulture);
            }
        }

        internal static String _212 {
            get {
                return ResourceManager.GetString("212", resourceCulture);
            }
        }

        internal static String _213 {
            get {
                return ResourceManager.GetString("213", resourceCulture);
            }
        }

        internal static String _214 {
            get {
                return ResourceManager.GetString("214", resourceCulture);
            }
        }

        internal static String _215 {
            get {
                return ResourceManager.GetString("215", resourceCulture);
            }
        }

        internal static String _216 {
            get {
                return ResourceManager.GetString("216", resourceCulture);
            }
        }

        internal static String _217 {
            get {
                return ResourceManager.GetString("217", resourceCulture);
            }
        }

        internal static String _218 {
            get {
                return ResourceManager.GetString("218", resourceCulture);
            }
        }

        internal static String _219 {
            get {
                return ResourceManager.GetString("219", resourceCulture);
            }
        }

        internal static String _22 {
            get {
                return ResourceManager.GetString("22", resourceCulture);
            }
        }

        internal static String _220 {
            get {
                return ResourceManager.GetString("220", resourceCulture);
            }
        }

        internal static String _221 {
            get {
                return ResourceManager.GetString("221", resourceCulture);
            }
        }

        internal static String _222 {
            get {
                return ResourceManager.GetString("222", resourceCulture);
            }
        }

        internal static String _223 {
            get {
                return ResourceManager.GetString("223", resourceCulture);
            }
        }

        internal static String _224 {
            get {
                return ResourceManager.GetString("224", resourceCulture);
            }
        }

        internal static String _225 {
            get {
                return ResourceManager.GetString("225", resourceCulture);
            }
        }

        internal static String _226 {
            get {
                return ResourceManager.GetString("226", resourceCulture);
            }
        }

        internal static String _227 {
            get {
                return ResourceManager.GetString("227", resourceCulture);
            }
        }

        internal static String _228 {
            get {
                return ResourceManager.GetString("228", resourceCulture);
            }
        }

        internal static String _229 {
            get {
                return ResourceManager.GetString("229", resourceCulture);
            }
        }

        internal static String _23 {
            get {
                return ResourceManager.GetString("23", resourceCulture);
            }
        }

        internal static String _230 {
            get {
                return ResourceManager.GetString("230", resourceCulture);
            }
        }

        internal static String _231 {
            get {
                return ResourceManager.GetString("231", resourceCulture);
            }
        }

        internal static String _232 {
            get {
                return ResourceManager.GetString("232", resourceCulture);
            }
        }

        internal static String _233 {
            get {
                return ResourceManager.GetString("233", resourceCulture);
            }
        }

        internal static String _234 {
            get {
                return ResourceManager.GetString("234", resourceCulture);
            }
        }

        internal static String _235 {
            get {
                return ResourceManager.GetString("235", resourceCulture);
            }
        }

        internal static String _236 {
            get {
                return ResourceManager.GetString("236", resourceCulture);
            }
        }

        internal static String _237 {
            get {
                return ResourceManager.GetString("237", resourceCulture);
            }
        }

        internal static String _238 {
            get {
                return ResourceManager.GetString("238", resourceCulture);
            }
        }

        internal static String _239 {
            get {
                return ResourceManager.GetString("239", resourceCulture);
            }
        }

        internal static String _24 {
            get {
                return ResourceManager.GetString("24", resourceCulture);
            }
        }

        internal static String _240 {
            get {
                return ResourceManager.GetString("240", resourceCulture);
            }
        }

        internal static String _241 {
            get {
                return ResourceManager.GetString("241", resourceCulture);
            }
        }

        internal static String _242 {
            get {
                return ResourceManager.GetString("242", resourceCulture);
            }
        }

        internal static String _243 {
            get {
                return ResourceManager.GetString("243", resourceCulture);
            }
        }

        internal static String _244 {
            get {
                return ResourceManager.GetString("244", resourceCulture);
            }
        }

        internal static String _245 {
            get {
                return ResourceManager.GetString("245", resourceCulture);
            }
        }

        internal static String _246 {
            get {
                return ResourceManager.GetString("246", resourceCulture);
            }
        }

        internal static String _247 {
            get {
                return ResourceManager.GetString("247", resourceCulture);
            }
        }

        internal static String _248 {
            get {
                return ResourceManager.GetString("248", resourceCulture);
            }
        }

        internal static String _249 {
            get {
                return ResourceManager.GetString("249", resourceCulture);
            }
        }

        internal static String _25 {
            get {
                return ResourceManager.GetString("25", resourceCulture);
            }
        }

        internal static String _250 {
            get {
                return ResourceManager.GetString("250", resourceCulture);
            }
        }

        internal static String _251 {
            get {
                return ResourceManager.GetString("251", resourceCulture);
            }
        }

        internal static String _252 {
            get {
                return ResourceManager.GetString("252", resourceCulture);
            }
        }

        internal static String _253 {
            get {
                return ResourceManager.GetString("253", resourceCulture);
            }
        }

        internal static String _254 {
            get {
                return ResourceManager.GetString("254", resourceCulture);
            }
        }

        internal static String _255 {
            get {
                return ResourceManager.GetString("255", resourceCulture);
            }
        }

        internal static String _256 {
            get {
                return ResourceManager.GetString("256", resourceCulture);
            }
        }

        internal static String _257 {
            get {
                return ResourceManager.GetString("257", resourceCulture);
            }
        }

        internal static String _258 {
            get {
                return ResourceManager.GetString("258", resourceCulture);
            }
        }

        internal static String _259 {
            get {
                return ResourceManager.GetString("259", resourceCulture);
            }
        }

        internal static String _26 {
            get {
                return ResourceManager.GetString("26", resourceCulture);
            }
        }

        internal static String _260 {
            get {
                return ResourceManager.GetString("260", resourceCulture);
            }
        }

        internal static String _261 {
            get {
                return ResourceManager.GetString("261", resourceCulture);
            }
        }

        internal static String _262 {
            get {
                return ResourceManager.GetString("262", resourceCulture);
            }
        }

        internal static String _263 {
            get {
                return ResourceManager.GetString("263", resourceCulture);
            }
        }

        internal static String _264 {
            get {
                return ResourceManager.GetString("264", resourceCulture);
            }
        }

        internal static String _265 {
            get {
                return ResourceManager.GetString("265", resourceCulture);
            }
        }

        internal static String _266 {
            get {
                return ResourceManager.GetString("266", resourceCulture);
            }
        }

        internal static String _267 {
            get {
                return ResourceManager.GetString("267", resourceCulture);
            }
        }

        internal static String _268 {
            get {
                return ResourceManager.GetString("268", resourceCulture);
            }
        }

        internal static String _269 {
            get {
                return ResourceManager.GetString("269", resourceCulture);
            }
        }

        internal static String _27 {
            get {
                return ResourceManager.GetString("27", resourceCulture);
            }
        }

        internal static String _270 {
            get {
                return ResourceManager.GetString("270", resourceCulture);
            }
        }

        internal static String _271 {
            get {
                return ResourceManager.GetString("271", resourceCulture);
            }
        }

        internal static String _272 {
            get {
                return ResourceManager.GetString("272", resourceCulture);
            }
        }

        internal static String _273 {
            get {
                return ResourceManager.GetString("273", resourceCulture);
            }
        }

        internal static String _274 {
            get {
                return ResourceManager.GetString("274", resourceCulture);
            }
        }

        internal static String _275 {
            get {
                return ResourceManager.GetString("275", resourceCulture);
            }
        }

        internal static String _276 {
            get {
                return ResourceManager.GetString("276", resourceCulture);
            }
        }

        internal static String _277 {
            get {
                return ResourceManager.GetString("277", resourceCulture);
            }
        }

        internal static String _278 {
            get {
                return ResourceManager.GetString("278", resourceCulture);
            }
        }

        internal static String _279 {
            get {
                return ResourceManager.GetString("279", resourceCulture);
            }
        }

        internal static String _28 {
            get {
                return ResourceManager.GetString("28", resourceCulture);
            }
        }

        internal static String _280 {
            get {
                return ResourceManager.GetString("280", resourceCulture);
            }
        }

        internal static String _281 {
            get {
                return ResourceManager.GetString("281", resourceCulture);
            }
        }

        internal static String _282 {
            get {
                return ResourceManager.GetString("282", resourceCulture);
            }
        }

        internal static String _283 {
            get {
                return ResourceManager.GetString("283", resourceCulture);
            }
        }

        internal static String _284 {
            get {
                return ResourceManager.GetString("284", resourceCulture);
            }
        }

        internal static String _285 {
            get {
                return ResourceManager.GetString("285", resourceCulture);
            }
        }

        internal static String _286 {
            get {
                return ResourceManager.GetString("286", resourceCulture);
            }
        }

        internal static String _287 {
            get {
                return ResourceManager.GetString("287", resourceCulture);
            }
        }

        internal static String _288 {
            get {
                return ResourceManager.GetString("288", resourceCulture);
            }
        }

        internal static String _289 {
            get {
                return ResourceManager.GetString("289", resourceCulture);
            }
        }

        internal static String _29 {
            get {
                return ResourceManager.GetString("29", resourceCulture);
            }
        }

        internal static String _290 {
            get {
                return ResourceManager.GetString("290", resourceCulture);
            }
        }

        internal static String _291 {
            get {
                return ResourceManager.GetString("291", resourceCulture);
            }
        }

        internal static String _292 {
            get {
                return ResourceManager.GetString("292", resourceCulture);
            }
        }

        internal static String _293 {
            get {
                return ResourceManager.GetString("293", resourceCulture);
            }
        }

        internal static String _294 {
            get {
                return ResourceManager.GetString("294", resourceCulture);
            }
        }

        internal static String _295 {
            get {
                return ResourceManager.GetString("295", resourceCulture);
            }
        }

        internal static String _296 {
            get {
                return ResourceManager.GetString("296", resourceCulture);
            }
        }

        internal static String _297 {
            get {
                return ResourceManager.GetString("297", resourceCulture);
            }
        }

        internal static String _298 {
            get {
                return ResourceManager.GetString("298", resourceCulture);
            }
        }

        internal static String _299 {
            get {
                return ResourceManager.GetString("299", resourceCulture);
            }
        }

        internal static String _3 {
            get {
                return ResourceManager.GetString("3", resourceCulture);
            }
        }

        internal static String _30 {
            get {
                return ResourceManager.GetString("30", resourceCulture);
            }
        }

        internal static String _300 {
            get {
                return ResourceManager.GetString("300", resourceCulture);
            }
        }

        internal static String _3000 {
            get {
                return ResourceManager.GetString("3000", resourceCulture);
            }
        }

        internal static String _301 {
            get {
                return ResourceManager.GetString("301", resourceCulture);
            }
        }

        internal static String _302 {
            get {
                return ResourceManager.GetString("302", resourceCulture);
            }
        }

        internal static String _303 {
            get {
                return ResourceManager.GetString("303", resourceCulture);
            }
        }

        internal static String _304 {
            get {
                return ResourceManager.GetString("304", resourceCulture);
            }
        }

        internal static String _305 {
            get {
                return ResourceManager.GetString("305", resourceCulture);
            }
        }

        internal static String _306 {
            get {
                return ResourceManager.GetString("306", resourceCulture);
            }
        }

        internal static String _307 {
            get {
                return ResourceManager.GetString("307", resourceCulture);
            }
        }

        internal static String _308 {
            get {
                return ResourceManager.GetString("308", resourceCulture);
            }
        }

        internal static String _309 {
            get {
                return ResourceManager.GetString("309", resourceCulture);
            }
        }

        internal static String _31 {
            get {
                return ResourceManager.GetString("31", resourceCulture);
            }
        }

        internal static String _310 {
            get {
                return ResourceManager.GetString("310", resourceCulture);
            }
        }

        internal static String _311 {
            get {
                return ResourceManager.GetString("311", resourceCulture);
            }
        }

        internal static String _312 {
            get {
                return ResourceManager.GetString("312", resourceCulture);
            }
        }

        internal static String _313 {
            get {
                return ResourceManager.GetString("313", resourceCulture);
            }
        }

        internal static String _314 {
            get {
                return ResourceManager.GetString("314", resourceCulture);
            }
        }

        internal static String _315 {
            get {
                return ResourceManager.GetString("315", resourceCulture);
            }
        }

        internal static String _316 {
            get {
                return ResourceManager.GetString("316", resourceCulture);
            }
        }

        internal static String _317 {
            get {
                return ResourceManager.GetString("317", resourceCulture);
            }
        }

        internal static String _318 {
            get {
                return ResourceManager.GetString("318", resourceCulture);
            }
        }

        internal static String _319 {
            get {
                return ResourceManager.GetString("319", resourceCulture);
            }
        }

        internal static String _32 {
            get {
                return ResourceManager.GetString("32", resourceCulture);
            }
        }

        internal static String _320 {
            get {
                return ResourceManager.GetString("320", resourceCulture);
            }
        }

        internal static String _321 {
            get {
                return ResourceManager.GetString("321", resourceCulture);
            }
        }

        internal static String _322 {
            get {
                return ResourceManager.GetString("322", resourceCulture);
            }
        }

        internal static String _323 {
            get {
                return ResourceManager.GetString("323", resourceCulture);
            }
        }

        internal static String _324 {
            get {
                return ResourceManager.GetString("324", resourceCulture);
            }
        }

        internal static String _325 {
            get {
                return ResourceManager.GetString("325", resourceCulture);
            }
        }

        internal static String _326 {
            get {
                return ResourceManager.GetString("326", resourceCulture);
            }
        }

        internal static String _327 {
            get {
                return ResourceManager.GetString("327", resourceCulture);
            }
        }

        internal static String _328 {
            get {
                return ResourceManager.GetString("328", resourceCulture);
            }
        }

        internal static String _329 {
            get {
                return ResourceManager.GetString("329", resourceCulture);
            }
        }

        internal static String _33 {
            get {
                return ResourceManager.GetString("33", resourceCulture);
            }
        }

        internal static String _330 {
            get {
                return ResourceManager.GetString("330", resourceCulture);
            }
        }

        internal static String _331 {
            get {
                return ResourceManager.GetString("331", resourceCulture);
            }
        }

        internal static String _332 {
            get {
                return ResourceManager.GetString("332", resourceCulture);
            }
        }

        internal static String _333 {
            get {
                return ResourceManager.GetString("333", resourceCulture);
            }
        }

        internal static String _334 {
            get {
                return ResourceManager.GetString("334", resourceCulture);
            }
        }

        internal static String _335 {
            get {
                return ResourceManager.GetString("335", resourceCulture);
            }
        }

        internal static String _336 {
            get {
                return ResourceManager.GetString("336", resourceCulture);
            }
        }

        internal static String _337 {
            get {
                return ResourceManager.GetString("337", resourceCulture);
            }
        }

        internal static String _338 {
            get {
                return ResourceManager.GetString("338", resourceCulture);
            }
        }

        internal static String _339 {
            get {
                return ResourceManager.GetString("339", resourceCulture);
            }
        }

        internal static String _34 {
            get {
                return ResourceManager.GetString("34", resourceCulture);
            }
        }

        internal static String _340 {
            get {
                return ResourceManager.GetString("340", resourceCulture);
            }
        }

        internal static String _341 {
            get {
                return ResourceManager.GetString("341", resourceCulture);
            }
        }

        internal static String _342 {
            get {
                return ResourceManager.GetString("342", resourceCulture);
            }
        }

        internal static String _343 {
            get {
                return ResourceManager.GetString("343", resourceCulture);
            }
        }

        internal static String _344 {
            get {
                return ResourceManager.GetString("344", resourceCulture);
            }
        }

        internal static String _345 {
            get {
                return ResourceManager.GetString("345", resourceCulture);
            }
        }

        internal static String _346 {
            get {
                return ResourceManager.GetString("346", resourceCulture);
            }
        }

        internal static String _347 {
            get {
                return ResourceManager.GetString("347", resourceCulture);
            }
        }

        internal static String _348 {
            get {
                return ResourceManager.GetString("348", resourceCulture);
            }
        }

        internal static String _349 {
            get {
                return ResourceManager.GetString("349", resourceCulture);
            }
        }

        internal static String _35 {
            get {
                return ResourceManager.GetString("35", resourceCulture);
            }
        }

        internal static String _350 {
            get {
                return ResourceManager.GetString("350", resourceCulture);
            }
        }

        internal static String _351 {
            get {
                return ResourceManager.GetString("351", resourceCulture);
            }
        }

        internal static String _352 {
            get {
                return ResourceManager.GetString("352", resourceCulture);
            }
        }

        internal static String _353 {
            get {
                return ResourceManager.GetString("353", resourceCulture);
            }
        }

        internal static String _354 {
            get {
                return ResourceManager.GetString("354", resourceCulture);
            }
        }

        internal static String _355 {
            get {
                return ResourceManager.GetString("355", resourceCulture);
            }
        }

        internal static String _356 {
            get {
                return ResourceManager.GetString("356", resourceCulture);
            }
        }

        internal static String _357 {
            get {
                return ResourceManager.GetString("357", resourceCulture);
            }
        }

        internal static String _358 {
            get {
                return ResourceManager.GetString("358", resourceCulture);
            }
        }

        internal static String _359 {
            get {
                return ResourceManager.GetString("359", resourceCulture);
            }
        }

        internal static String _36 {
            get {
                return ResourceManager.GetString("36", resourceCulture);
            }
        }

        internal static String _360 {
            get {
                return ResourceManager.GetString("360", resourceCulture);
            }
        }

        internal static String _361 {
            get {
                return ResourceManager.GetString("361", resourceCulture);
            }
        }

        internal static String _362 {
            get {
                return ResourceManager.GetString("362", resourceCulture);
            }
        }

        internal static String _363 {
            get {
                return ResourceManager.GetString("363", resourceCulture);
            }
        }

        internal static String _364 {
            get {
                return ResourceManager.GetString("364", resourceCulture);
            }
        }

        internal static String _365 {
            get {
                return ResourceManager.GetString("365", resourceCulture);
            }
        }

        internal static String _366 {
            get {
                return ResourceManager.GetString("366", resourceCulture);
            }
        }

        internal static String _367 {
            get {
                return ResourceManager.GetString("367", resourceCulture);
            }
        }

        internal static String _368 {
            get {
                return ResourceManager.GetString("368", resourceCulture);
            }
        }

        internal static String _369 {
            get {
                return ResourceManager.GetString("369", resourceCulture);
            }
        }

        internal static String _37 {
            get {
                return ResourceManager.GetString("37", resourceCulture);
            }
        }

        internal static String _370 {
            get {
                return ResourceManager.GetString("370", resourceCulture);
            }
        }

        internal static String _371 {
            get {
                return ResourceManager.GetString("371", resourceCulture);
            }
        }

        internal static String _372 {
            get {
                return ResourceManager.GetString("372", resourceCulture);
            }
        }

        internal static String _373 {
            get {
                return ResourceManager.GetString("373", resourceCulture);
            }
        }

        internal static String _374 {
            get {
                return ResourceManager.GetString("374", resourceCulture);
            }
        }

        internal static String _375 {
            get {
                return ResourceManager.GetString("375", resourceCulture);
            }
        }

        internal static String _376 {
            get {
                return ResourceManager.GetString("376", resourceCulture);
            }
        }

        internal static String _377 {
            get {
                return ResourceManager.GetString("377", resourceCulture);
            }
        }

        internal static String _378 {
            get {
                return ResourceManager.GetString("378", resourceCulture);
            }
        }

        internal static String _379 {
            get {
                return ResourceManager.GetString("379", resourceCulture);
            }
        }

        internal static String _38 {
            get {
                return ResourceManager.GetString("38", resourceCulture);
            }
        }

        internal static String _380 {
            get {
                return ResourceManager.GetString("380", resourceCulture);
            }
        }

        internal static String _381 {
            get {
                return ResourceManager.GetString("381", resourceCulture);
            }
        }

        internal static String _382 {
            get {
                return ResourceManager.GetString("382", resourceCulture);
            }
        }

        internal static String _383 {
            get {
                return ResourceManager.GetString("383", resourceCulture);
            }
        }

        internal static String _384 {
            get {
                return ResourceManager.GetString("384", resourceCulture);
            }
        }

        internal static String _385 {
            get {
                return ResourceManager.GetString("385", resourceCulture);
            }
        }

        internal static String _386 {
            get {
                return ResourceManager.GetString("386", resourceCulture);
            }
        }

        internal static String _387 {
            get {
                return ResourceManager.GetString("387", resourceCulture);
            }
        }

        internal static String _388 {
            get {
                return ResourceManager.GetString("388", resourceCulture);
            }
        }

        internal static String _389 {
            get {
                return ResourceManager.GetString("389", resourceCulture);
            }
        }

        internal static String _39 {
            get {
                return ResourceManager.GetString("39", resourceCulture);
            }
        }

        internal static String _390 {
            get {
                return ResourceManager.GetString("390", resourceCulture);
            }
        }

        internal static String _391 {
            get {
                return ResourceManager.GetString("391", resourceCulture);
            }
        }

        internal static String _392 {
            get {
                return ResourceManager.GetString("392", resourceCulture);
            }
        }

        internal static String _393 {
            get {
                return ResourceManager.GetString("393", resourceCulture);
            }
        }

        internal static String _394 {
            get {
                return ResourceManager.GetString("394", resourceCulture);
            }
        }

        internal static String _395 {
            get {
                return ResourceManager.GetString("395", resourceCulture);
            }
        }

        internal static String _396 {
            get {
                return ResourceManager.GetString("396", resourceCulture);
            }
        }

        internal static String _397 {
            get {
                return ResourceManager.GetString("397", resourceCulture);
            }
        }

        internal static String _398 {
            get {
                return ResourceManager.GetString("398", resourceCulture);
            }
        }

        internal static String _399 {
            get {
                return ResourceManager.GetString("399", resourceCulture);
            }
        }

        internal static String _4 {
            get {
                return ResourceManager.GetString("4", resourceCulture);
            }
        }

        internal static String _40 {
            get {
                return ResourceManager.GetString("40", resourceCulture);
            }
        }

        internal static String _400 {
            get {
                return ResourceManager.GetString("400", resourceCulture);
            }
        }

        internal static String _4000 {
            get {
                return ResourceManager.GetString("4000", resourceCulture);
            }
        }

        internal static String _4001 {
            get {
                return ResourceManager.GetString("4001", resourceCulture);
            }
        }

        internal static String _4002 {
            get {
                return ResourceManager.GetString("4002", resourceCulture);
            }
        }

        internal static String _4003 {
            get {
                return ResourceManager.GetString("4003", resourceCulture);
            }
        }

        internal static String _4004 {
            get {
                return ResourceManager.GetString("4004", resourceCulture);
            }
        }

        internal static String _4005 {
            get {
                return ResourceManager.GetString("4005", resourceCulture);
            }
        }

        internal static String _4006 {
            get {
                return ResourceManager.GetString("4006", resourceCulture);
            }
        }

        internal static String _4007 {
            get {
                return ResourceManager.GetString("4007", resourceCulture);
            }
        }

        internal static String _4008 {
            get {
                return ResourceManager.GetString("4008", resourceCulture);
            }
        }

        internal static String _4009 {
            get {
                return ResourceManager.GetString("4009", resourceCulture);
            }
        }

        internal static String _401 {
            get {
                return ResourceManager.GetString("401", resourceCulture);
            }
        }

        internal static String _4010 {
            get {
                return ResourceManager.GetString("4010", resourceCulture);
            }
        }

        internal static String _4011 {
            get {
                return ResourceManager.GetString("4011", resourceCulture);
            }
        }

        internal static String _4012 {
            get {
                return ResourceManager.GetString("4012", resourceCulture);
            }
        }

        internal static String _4013 {
            get {
                return ResourceManager.GetString("4013", resourceCulture);
            }
        }

        internal static String _4014 {
            get {
                return ResourceManager.GetString("4014", resourceCulture);
            }
        }

        internal static String _4015 {
            get {
                return ResourceManager.GetString("4015", resourceCulture);
            }
        }

        internal static String _4016 {
            get {
                return ResourceManager.GetString("4016", resourceCulture);
            }
        }

        internal static String _4017 {
            get {
                return ResourceManager.GetString("4017", resourceCulture);
            }
        }

        internal static String _4018 {
            get {
                return ResourceManager.GetString("4018", resourceCulture);
            }
        }

        internal static String _4019 {
            get {
                return ResourceManager.GetString("4019", resourceCulture);
            }
        }

        internal static String _402 {
            get {
                return ResourceManager.GetString("402", resourceCulture);
            }
        }

        internal static String _4020 {
            get {
                return ResourceManager.GetString("4020", resourceCulture);
            }
        }

        internal static String _4021 {
            get {
                return ResourceManager.GetString("4021", resourceCulture);
            }
        }

        internal static String _4022 {
            get {
                return ResourceManager.GetString("4022", resourceCulture);
            }
        }

        internal static String _4023 {
            get {
                return ResourceManager.GetString("4023", resourceCulture);
            }
        }

        internal static String _4024 {
            get {
                return ResourceManager.GetString("4024", resourceCulture);
            }
        }

        internal static String _4025 {
            get {
                return ResourceManager.GetString("4025", resourceCulture);
            }
        }

        internal static String _4026 {
            get {
                return ResourceManager.GetString("4026", resourceCulture);
            }
        }

        internal static String _4027 {
            get {
                return ResourceManager.GetString("4027", resourceCulture);
            }
        }

        internal static String _4028 {
            get {
                return ResourceManager.GetString("4028", resourceCulture);
            }
        }

        internal static String _4029 {
            get {
                return ResourceManager.GetString("4029", resourceCulture);
            }
        }

        internal static String _403 {
            get {
                return ResourceManager.GetString("403", resourceCulture);
            }
        }

        internal static String _4030 {
            get {
                return ResourceManager.GetString("4030", resourceCulture);
            }
        }

        internal static String _4031 {
            get {
                return ResourceManager.GetString("4031", resourceCulture);
            }
        }

        internal static String _4032 {
            get {
                return ResourceManager.GetString("4032", resourceCulture);
            }
        }

        internal static String _4033 {
            get {
                return ResourceManager.GetString("4033", resourceCulture);
            }
        }

        internal static String _4034 {
            get {
                return ResourceManager.GetString("4034", resourceCulture);
            }
        }
    }
}
