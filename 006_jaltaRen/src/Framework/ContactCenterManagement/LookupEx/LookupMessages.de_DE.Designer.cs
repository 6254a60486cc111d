namespace jaltaRen.Framework.ContactCenterManagement.LookupEx {
    internal partial class de_DE {
        
        internal static string _2064 {
            get {
                return ResourceManager.GetString("2064", resourceCulture);
            }
        }
        
        internal static string _2065 {
            get {
                return ResourceManager.GetString("2065", resourceCulture);
            }
        }
        
        internal static string _2066 {
            get {
                return ResourceManager.GetString("2066", resourceCulture);
            }
        }
        
        internal static string _2067 {
            get {
                return ResourceManager.GetString("2067", resourceCulture);
            }
        }
        
        internal static string _2068 {
            get {
                return ResourceManager.GetString("2068", resourceCulture);
            }
        }
        
        internal static string _2069 {
            get {
                return ResourceManager.GetString("2069", resourceCulture);
            }
        }

        internal static string _207 {
            get {
                return ResourceManager.GetString("207", resourceCulture);
            }
        }
        
        internal static string _2070 {
            get {
                return ResourceManager.GetString("2070", resourceCulture);
            }
        }
        
        internal static string _2071 {
            get {
                return ResourceManager.GetString("2071", resourceCulture);
            }
        }
        
        internal static string _2072 {
            get {
                return ResourceManager.GetString("2072", resourceCulture);
            }
        }
        
        internal static string _2073 {
            get {
                return ResourceManager.GetString("2073", resourceCulture);
            }
        }
        
        internal static string _2074 {
            get {
                return ResourceManager.GetString("2074", resourceCulture);
            }
        }
        
        internal static string _2075 {
            get {
                return ResourceManager.GetString("2075", resourceCulture);
            }
        }
        
        internal static string _2076 {
            get {
                return ResourceManager.GetString("2076", resourceCulture);
            }
        }
        
        internal static string _2077 {
            get {
                return ResourceManager.GetString("2077", resourceCulture);
            }
        }
        
        internal static string _2078 {
            get {
                return ResourceManager.GetString("2078", resourceCulture);
            }
        }
        
        internal static string _2079 {
            get {
                return ResourceManager.GetString("2079", resourceCulture);
            }
        }

        internal static string _208 {
            get {
                return ResourceManager.GetString("208", resourceCulture);
            }
        }
        
        internal static string _2080 {
            get {
                return ResourceManager.GetString("2080", resourceCulture);
            }
        }
        
        internal static string _2082 {
            get {
                return ResourceManager.GetString("2082", resourceCulture);
            }
        }
        
        internal static string _2083 {
            get {
                return ResourceManager.GetString("2083", resourceCulture);
            }
        }
        
        internal static string _2084 {
            get {
                return ResourceManager.GetString("2084", resourceCulture);
            }
        }
        
        internal static string _2085 {
            get {
                return ResourceManager.GetString("2085", resourceCulture);
            }
        }
        
        internal static string _2086 {
            get {
                return ResourceManager.GetString("2086", resourceCulture);
            }
        }
        
        internal static string _2087 {
            get {
                return ResourceManager.GetString("2087", resourceCulture);
            }
        }
        
        internal static string _2088 {
            get {
                return ResourceManager.GetString("2088", resourceCulture);
            }
        }
        
        internal static string _2089 {
            get {
                return ResourceManager.GetString("2089", resourceCulture);
            }
        }

        internal static string _209 {
            get {
                return ResourceManager.GetString("209", resourceCulture);
            }
        }
        
        internal static string _2090 {
            get {
                return ResourceManager.GetString("2090", resourceCulture);
            }
        }
        
        internal static string _2091 {
            get {
                return ResourceManager.GetString("2091", resourceCulture);
            }
        }
        
        internal static string _2092 {
            get {
                return ResourceManager.GetString("2092", resourceCulture);
            }
        }
        
        internal static string _2093 {
            get {
                return ResourceManager.GetString("2093", resourceCulture);
            }
        }
        
        internal static string _2094 {
            get {
                return ResourceManager.GetString("2094", resourceCulture);
            }
        }
        
        internal static string _2095 {
            get {
                return ResourceManager.GetString("2095", resourceCulture);
            }
        }
        
        internal static string _2096 {
            get {
                return ResourceManager.GetString("2096", resourceCulture);
            }
        }
        
        internal static string _2097 {
            get {
                return ResourceManager.GetString("2097", resourceCulture);
            }
        }
        
        internal static string _2098 {
            get {
                return ResourceManager.GetString("2098", resourceCulture);
            }
        }
        
        internal static string _2099 {
            get {
                return ResourceManager.GetString("2099", resourceCulture);
            }
        }

        internal static string _21 {
            get {
                return ResourceManager.GetString("21", resourceCulture);
            }
        }
        
        internal static string _210 {
            get {
                return ResourceManager.GetString("210", resourceCulture);
            }
        }
        
        internal static string _2100 {
            get {
                return ResourceManager.GetString("2100", resourceCulture);
            }
        }
        
        internal static string _2101 {
            get {
                return ResourceManager.GetString("2101", resourceCulture);
            }
        }
        
        internal static string _2102 {
            get {
                return ResourceManager.GetString("2102", resourceCulture);
            }
        }
        
        internal static string _2103 {
            get {
                return ResourceManager.GetString("2103", resourceCulture);
            }
        }
        
        internal static string _2104 {
            get {
                return ResourceManager.GetString("2104", resourceCulture);
            }
        }
        
        internal static string _2105 {
            get {
                return ResourceManager.GetString("2105", resourceCulture);
            }
        }
        
        internal static string _2106 {
            get {
                return ResourceManager.GetString("2106", resourceCulture);
            }
        }
        
        internal static string _2107 {
            get {
                return ResourceManager.GetString("2107", resourceCulture);
            }
        }
        
        internal static string _2108 {
            get {
                return ResourceManager.GetString("2108", resourceCulture);
            }
        }
        
        internal static string _2109 {
            get {
                return ResourceManager.GetString("2109", resourceCulture);
            }
        }

        internal static string _211 {
            get {
                return ResourceManager.GetString("211", resourceCulture);
            }
        }
        
        internal static string _2110 {
            get {
                return ResourceManager.GetString("2110", resourceCulture);
            }
        }

        internal static string _212 {
            get {
                return ResourceManager.GetString("212", resourceCulture);
            }
        }
        
        internal static string _213 {
            get {
                return ResourceManager.GetString("213", resourceCulture);
            }
        }
        
        internal static string _214 {
            get {
                return ResourceManager.GetString("214", resourceCulture);
            }
        }
        
        internal static string _215 {
            get {
                return ResourceManager.GetString("215", resourceCulture);
            }
        }
        
        internal static string _216 {
            get {
                return ResourceManager.GetString("216", resourceCulture);
            }
        }
        
        internal static string _217 {
            get {
                return ResourceManager.GetString("217", resourceCulture);
            }
        }
        
        internal static string _218 {
            get {
                return ResourceManager.GetString("218", resourceCulture);
            }
        }
        
        internal static string _219 {
            get {
                return ResourceManager.GetString("219", resourceCulture);
            }
        }

        internal static string _22 {
            get {
                return ResourceManager.GetString("22", resourceCulture);
            }
        }

        internal static string _220 {
            get {
                return ResourceManager.GetString("220", resourceCulture);
            }
        }

        internal static string _221 {
            get {
                return ResourceManager.GetString("221", resourceCulture);
            }
        }

        internal static string _222 {
            get {
                return ResourceManager.GetString("222", resourceCulture);
            }
        }

        internal static string _223 {
            get {
                return ResourceManager.GetString("223", resourceCulture);
            }
        }

        internal static string _224 {
            get {
                return ResourceManager.GetString("224", resourceCulture);
            }
        }

        internal static string _225 {
            get {
                return ResourceManager.GetString("225", resourceCulture);
            }
        }

        internal static string _226 {
            get {
                return ResourceManager.GetString("226", resourceCulture);
            }
        }

        internal static string _227 {
            get {
                return ResourceManager.GetString("227", resourceCulture);
            }
        }

        internal static string _228 {
            get {
                return ResourceManager.GetString("228", resourceCulture);
            }
        }

        internal static string _229 {
            get {
                return ResourceManager.GetString("229", resourceCulture);
            }
        }

        internal static string _23 {
            get {
                return ResourceManager.GetString("23", resourceCulture);
            }
        }
        
        internal static string _230 {
            get {
                return ResourceManager.GetString("230", resourceCulture);
            }
        }
        
        internal static string _231 {
            get {
                return ResourceManager.GetString("231", resourceCulture);
            }
        }
        
        internal static string _232 {
            get {
                return ResourceManager.GetString("232", resourceCulture);
            }
        }

        internal static string _233 {
            get {
                return ResourceManager.GetString("233", resourceCulture);
            }
        }

        internal static string _234 {
            get {
                return ResourceManager.GetString("234", resourceCulture);
            }
        }

        internal static string _235 {
            get {
                return ResourceManager.GetString("235", resourceCulture);
            }
        }

        internal static string _236 {
            get {
                return ResourceManager.GetString("236", resourceCulture);
            }
        }

        internal static string _237 {
            get {
                return ResourceManager.GetString("237", resourceCulture);
            }
        }

        internal static string _238 {
            get {
                return ResourceManager.GetString("238", resourceCulture);
            }
        }

        internal static string _239 {
            get {
                return ResourceManager.GetString("239", resourceCulture);
            }
        }

        internal static string _24 {
            get {
                return ResourceManager.GetString("24", resourceCulture);
            }
        }
        
        internal static string _240 {
            get {
                return ResourceManager.GetString("240", resourceCulture);
            }
        }
        
        internal static string _241 {
            get {
                return ResourceManager.GetString("241", resourceCulture);
            }
        }
        
        internal static string _242 {
            get {
                return ResourceManager.GetString("242", resourceCulture);
            }
        }
        
        internal static string _243 {
            get {
                return ResourceManager.GetString("243", resourceCulture);
            }
        }
        
        internal static string _244 {
            get {
                return ResourceManager.GetString("244", resourceCulture);
            }
        }
        
        internal static string _245 {
            get {
                return ResourceManager.GetString("245", resourceCulture);
            }
        }
        
        internal static string _246 {
            get {
                return ResourceManager.GetString("246", resourceCulture);
            }
        }

        internal static string _247 {
            get {
                return ResourceManager.GetString("247", resourceCulture);
            }
        }
        
        internal static string _248 {
            get {
                return ResourceManager.GetString("248", resourceCulture);
            }
        }
        
        internal static string _249 {
            get {
                return ResourceManager.GetString("249", resourceCulture);
            }
        }

        internal static string _25 {
            get {
                return ResourceManager.GetString("25", resourceCulture);
            }
        }
        
        internal static string _250 {
            get {
                return ResourceManager.GetString("250", resourceCulture);
            }
        }
        
        internal static string _251 {
            get {
                return ResourceManager.GetString("251", resourceCulture);
            }
        }
        
        internal static string _252 {
            get {
                return ResourceManager.GetString("252", resourceCulture);
            }
        }
        
        internal static string _253 {
            get {
                return ResourceManager.GetString("253", resourceCulture);
            }
        }
        
        internal static string _254 {
            get {
                return ResourceManager.GetString("254", resourceCulture);
            }
        }
        
        internal static string _255 {
            get {
                return ResourceManager.GetString("255", resourceCulture);
            }
        }
        
        internal static string _256 {
            get {
                return ResourceManager.GetString("256", resourceCulture);
            }
        }
        
        internal static string _257 {
            get {
                return ResourceManager.GetString("257", resourceCulture);
            }
        }
        
        internal static string _258 {
            get {
                return ResourceManager.GetString("258", resourceCulture);
            }
        }
        
        internal static string _259 {
            get {
                return ResourceManager.GetString("259", resourceCulture);
            }
        }

        internal static string _26 {
            get {
                return ResourceManager.GetString("26", resourceCulture);
            }
        }
        
        internal static string _260 {
            get {
                return ResourceManager.GetString("260", resourceCulture);
            }
        }
        
        internal static string _261 {
            get {
                return ResourceManager.GetString("261", resourceCulture);
            }
        }
        
        internal static string _262 {
            get {
                return ResourceManager.GetString("262", resourceCulture);
            }
        }

        internal static string _263 {
            get {
                return ResourceManager.GetString("263", resourceCulture);
            }
        }

        internal static string _264 {
            get {
                return ResourceManager.GetString("264", resourceCulture);
            }
        }

        internal static string _265 {
            get {
                return ResourceManager.GetString("265", resourceCulture);
            }
        }

        internal static string _266 {
            get {
                return ResourceManager.GetString("266", resourceCulture);
            }
        }
        
        internal static string _267 {
            get {
                return ResourceManager.GetString("267", resourceCulture);
            }
        }
        
        internal static string _268 {
            get {
                return ResourceManager.GetString("268", resourceCulture);
            }
        }

        internal static string _269 {
            get {
                return ResourceManager.GetString("269", resourceCulture);
            }
        }

        internal static string _27 {
            get {
                return ResourceManager.GetString("27", resourceCulture);
            }
        }

        internal static string _270 {
            get {
                return ResourceManager.GetString("270", resourceCulture);
            }
        }

        internal static string _271 {
            get {
                return ResourceManager.GetString("271", resourceCulture);
            }
        }

        internal static string _272 {
            get {
                return ResourceManager.GetString("272", resourceCulture);
            }
        }

        internal static string _273 {
            get {
                return ResourceManager.GetString("273", resourceCulture);
            }
        }

        internal static string _274 {
            get {
                return ResourceManager.GetString("274", resourceCulture);
            }
        }
        
        internal static string _275 {
            get {
                return ResourceManager.GetString("275", resourceCulture);
            }
        }

        internal static string _276 {
            get {
                return ResourceManager.GetString("276", resourceCulture);
            }
        }
        
        internal static string _277 {
            get {
                return ResourceManager.GetString("277", resourceCulture);
            }
        }

        internal static string _278 {
            get {
                return ResourceManager.GetString("278", resourceCulture);
            }
        }

        internal static string _279 {
            get {
                return ResourceManager.GetString("279", resourceCulture);
            }
        }

        internal static string _28 {
            get {
                return ResourceManager.GetString("28", resourceCulture);
            }
        }
        
        internal static string _280 {
            get {
                return ResourceManager.GetString("280", resourceCulture);
            }
        }
        
        internal static string _281 {
            get {
                return ResourceManager.GetString("281", resourceCulture);
            }
        }
        
        internal static string _282 {
            get {
                return ResourceManager.GetString("282", resourceCulture);
            }
        }

        internal static string _283 {
            get {
                return ResourceManager.GetString("283", resourceCulture);
            }
        }

        internal static string _284 {
            get {
                return ResourceManager.GetString("284", resourceCulture);
            }
        }

        internal static string _285 {
            get {
                return ResourceManager.GetString("285", resourceCulture);
            }
        }
        
        internal static string _286 {
            get {
                return ResourceManager.GetString("286", resourceCulture);
            }
        }

        internal static string _287 {
            get {
                return ResourceManager.GetString("287", resourceCulture);
            }
        }

        internal static string _288 {
            get {
                return ResourceManager.GetString("288", resourceCulture);
            }
        }

        internal static string _289 {
            get {
                return ResourceManager.GetString("289", resourceCulture);
            }
        }

        internal static string _29 {
            get {
                return ResourceManager.GetString("29", resourceCulture);
            }
        }

        internal static string _290 {
            get {
                return ResourceManager.GetString("290", resourceCulture);
            }
        }
        
        internal static string _291 {
            get {
                return ResourceManager.GetString("291", resourceCulture);
            }
        }
        
        internal static string _292 {
            get {
                return ResourceManager.GetString("292", resourceCulture);
            }
        }
        
        internal static string _293 {
            get {
                return ResourceManager.GetString("293", resourceCulture);
            }
        }
        
        internal static string _294 {
            get {
                return ResourceManager.GetString("294", resourceCulture);
            }
        }
        
        internal static string _295 {
            get {
                return ResourceManager.GetString("295", resourceCulture);
            }
        }
        
        internal static string _296 {
            get {
                return ResourceManager.GetString("296", resourceCulture);
            }
        }
        
        internal static string _297 {
            get {
                return ResourceManager.GetString("297", resourceCulture);
            }
        }
        
        internal static string _298 {
            get {
                return ResourceManager.GetString("298", resourceCulture);
            }
        }
        
        internal static string _299 {
            get {
                return ResourceManager.GetString("299", resourceCulture);
            }
        }

        internal static string _3 {
            get {
                return ResourceManager.GetString("3", resourceCulture);
            }
        }

        internal static string _30 {
            get {
                return ResourceManager.GetString("30", resourceCulture);
            }
        }
        
        internal static string _300 {
            get {
                return ResourceManager.GetString("300", resourceCulture);
            }
        }

        internal static string _3000 {
            get {
                return ResourceManager.GetString("3000", resourceCulture);
            }
        }
        
        internal static string _301 {
            get {
                return ResourceManager.GetString("301", resourceCulture);
            }
        }
        
        internal static string _302 {
            get {
                return ResourceManager.GetString("302", resourceCulture);
            }
        }

        internal static string _303 {
            get {
                return ResourceManager.GetString("303", resourceCulture);
            }
        }

        internal static string _304 {
            get {
                return ResourceManager.GetString("304", resourceCulture);
            }
        }

        internal static string _305 {
            get {
                return ResourceManager.GetString("305", resourceCulture);
            }
        }

        internal static string _306 {
            get {
                return ResourceManager.GetString("306", resourceCulture);
            }
        }

        internal static string _307 {
            get {
                return ResourceManager.GetString("307", resourceCulture);
            }
        }
        
        internal static string _308 {
            get {
                return ResourceManager.GetString("308", resourceCulture);
            }
        }

        internal static string _309 {
            get {
                return ResourceManager.GetString("309", resourceCulture);
            }
        }
        
        internal static string _31 {
            get {
                return ResourceManager.GetString("31", resourceCulture);
            }
        }
        
        internal static string _310 {
            get {
                return ResourceManager.GetString("310", resourceCulture);
            }
        }

        internal static string _311 {
            get {
                return ResourceManager.GetString("311", resourceCulture);
            }
        }

        internal static string _312 {
            get {
                return ResourceManager.GetString("312", resourceCulture);
            }
        }

        internal static string _313 {
            get {
                return ResourceManager.GetString("313", resourceCulture);
            }
        }
        
        internal static string _314 {
            get {
                return ResourceManager.GetString("314", resourceCulture);
            }
        }
        
        internal static string _315 {
            get {
                return ResourceManager.GetString("315", resourceCulture);
            }
        }
        
        internal static string _316 {
            get {
                return ResourceManager.GetString("316", resourceCulture);
            }
        }
        
        internal static string _317 {
            get {
                return ResourceManager.GetString("317", resourceCulture);
            }
        }
        
        internal static string _318 {
            get {
                return ResourceManager.GetString("318", resourceCulture);
            }
        }
        
        internal static string _319 {
            get {
                return ResourceManager.GetString("319", resourceCulture);
            }
        }

        internal static string _32 {
            get {
                return ResourceManager.GetString("32", resourceCulture);
            }
        }
        
        internal static string _320 {
            get {
                return ResourceManager.GetString("320", resourceCulture);
            }
        }

        internal static string _321 {
            get {
                return ResourceManager.GetString("321", resourceCulture);
            }
        }

        internal static string _322 {
            get {
                return ResourceManager.GetString("322", resourceCulture);
            }
        }

        internal static string _323 {
            get {
                return ResourceManager.GetString("323", resourceCulture);
            }
        }
        
        internal static string _324 {
            get {
                return ResourceManager.GetString("324", resourceCulture);
            }
        }

        internal static string _325 {
            get {
                return ResourceManager.GetString("325", resourceCulture);
            }
        }

        internal static string _326 {
            get {
                return ResourceManager.GetString("326", resourceCulture);
            }
        }

        internal static string _327 {
            get {
                return ResourceManager.GetString("327", resourceCulture);
            }
        }

        internal static string _328 {
            get {
                return ResourceManager.GetString("328", resourceCulture);
            }
        }
        
        internal static string _329 {
            get {
                return ResourceManager.GetString("329", resourceCulture);
            }
        }

        internal static string _33 {
            get {
                return ResourceManager.GetString("33", resourceCulture);
            }
        }
        
        internal static string _330 {
            get {
                return ResourceManager.GetString("330", resourceCulture);
            }
        }
        
        internal static string _331 {
            get {
                return ResourceManager.GetString("331", resourceCulture);
            }
        }
        
        internal static string _332 {
            get {
                return ResourceManager.GetString("332", resourceCulture);
            }
        }

        internal static string _333 {
            get {
                return ResourceManager.GetString("333", resourceCulture);
            }
        }

        internal static string _334 {
            get {
                return ResourceManager.GetString("334", resourceCulture);
            }
        }

        internal static string _335 {
            get {
                return ResourceManager.GetString("335", resourceCulture);
            }
        }

        internal static string _336 {
            get {
                return ResourceManager.GetString("336", resourceCulture);
            }
        }

        internal static string _337 {
            get {
                return ResourceManager.GetString("337", resourceCulture);
            }
        }

        internal static string _338 {
            get {
                return ResourceManager.GetString("338", resourceCulture);
            }
        }

        internal static string _339 {
            get {
                return ResourceManager.GetString("339", resourceCulture);
            }
        }

        internal static string _34 {
            get {
                return ResourceManager.GetString("34", resourceCulture);
            }
        }
        
        internal static string _340 {
            get {
                return ResourceManager.GetString("340", resourceCulture);
            }
        }

        internal static string _341 {
            get {
                return ResourceManager.GetString("341", resourceCulture);
            }
        }

        internal static string _342 {
            get {
                return ResourceManager.GetString("342", resourceCulture);
            }
        }

        internal static string _343 {
            get {
                return ResourceManager.GetString("343", resourceCulture);
            }
        }

        internal static string _344 {
            get {
                return ResourceManager.GetString("344", resourceCulture);
            }
        }
        
        internal static string _345 {
            get {
                return ResourceManager.GetString("345", resourceCulture);
            }
        }
        
        internal static string _346 {
            get {
                return ResourceManager.GetString("346", resourceCulture);
            }
        }
        
        internal static string _347 {
            get {
                return ResourceManager.GetString("347", resourceCulture);
            }
        }

        internal static string _348 {
            get {
                return ResourceManager.GetString("348", resourceCulture);
            }
        }

        internal static string _349 {
            get {
                return ResourceManager.GetString("349", resourceCulture);
            }
        }

        internal static string _35 {
            get {
                return ResourceManager.GetString("35", resourceCulture);
            }
        }
        
        internal static string _350 {
            get {
                return ResourceManager.GetString("350", resourceCulture);
            }
        }

        internal static string _351 {
            get {
                return ResourceManager.GetString("351", resourceCulture);
            }
        }

        internal static string _352 {
            get {
                return ResourceManager.GetString("352", resourceCulture);
            }
        }

        internal static string _353 {
            get {
                return ResourceManager.GetString("353", resourceCulture);
            }
        }

        internal static string _354 {
            get {
                return ResourceManager.GetString("354", resourceCulture);
            }
        }

        internal static string _355 {
            get {
                return ResourceManager.GetString("355", resourceCulture);
            }
        }

        internal static string _356 {
            get {
                return ResourceManager.GetString("356", resourceCulture);
            }
        }

        internal static string _357 {
            get {
                return ResourceManager.GetString("357", resourceCulture);
            }
        }

        internal static string _358 {
            get {
                return ResourceManager.GetString("358", resourceCulture);
            }
        }
        
        internal static string _359 {
            get {
                return ResourceManager.GetString("359", resourceCulture);
            }
        }

        internal static string _36 {
            get {
                return ResourceManager.GetString("36", resourceCulture);
            }
        }

        internal static string _360 {
            get {
                return ResourceManager.GetString("360", resourceCulture);
            }
        }
        
        internal static string _361 {
            get {
                return ResourceManager.GetString("361", resourceCulture);
            }
        }
        
        internal static string _362 {
            get {
                return ResourceManager.GetString("362", resourceCulture);
            }
        }
        
        internal static string _363 {
            get {
                return ResourceManager.GetString("363", resourceCulture);
            }
        }
        
        internal static string _364 {
            get {
                return ResourceManager.GetString("364", resourceCulture);
            }
        }
        
        internal static string _365 {
            get {
                return ResourceManager.GetString("365", resourceCulture);
            }
        }
        
        internal static string _366 {
            get {
                return ResourceManager.GetString("366", resourceCulture);
            }
        }
        
        internal static string _367 {
            get {
                return ResourceManager.GetString("367", resourceCulture);
            }
        }
        
        internal static string _368 {
            get {
                return ResourceManager.GetString("368", resourceCulture);
            }
        }
        
        internal static string _369 {
            get {
                return ResourceManager.GetString("369", resourceCulture);
            }
        }

        internal static string _37 {
            get {
                return ResourceManager.GetString("37", resourceCulture);
            }
        }
        
        internal static string _370 {
            get {
                return ResourceManager.GetString("370", resourceCulture);
            }
        }
        
        internal static string _371 {
            get {
                return ResourceManager.GetString("371", resourceCulture);
            }
        }

        internal static string _372 {
            get {
                return ResourceManager.GetString("372", resourceCulture);
            }
        }

        internal static string _373 {
            get {
                return ResourceManager.GetString("373", resourceCulture);
            }
        }

        internal static string _374 {
            get {
                return ResourceManager.GetString("374", resourceCulture);
            }
        }

        internal static string _375 {
            get {
                return ResourceManager.GetString("375", resourceCulture);
            }
        }
        
        internal static string _376 {
            get {
                return ResourceManager.GetString("376", resourceCulture);
            }
        }

        internal static string _377 {
            get {
                return ResourceManager.GetString("377", resourceCulture);
            }
        }

        internal static string _378 {
            get {
                return ResourceManager.GetString("378", resourceCulture);
            }
        }
        
        internal static string _379 {
            get {
                return ResourceManager.GetString("379", resourceCulture);
            }
        }

        internal static string _38 {
            get {
                return ResourceManager.GetString("38", resourceCulture);
            }
        }
        
        internal static string _380 {
            get {
                return ResourceManager.GetString("380", resourceCulture);
            }
        }
        
        internal static string _381 {
            get {
                return ResourceManager.GetString("381", resourceCulture);
            }
        }
        
        internal static string _382 {
            get {
                return ResourceManager.GetString("382", resourceCulture);
            }
        }

        internal static string _383 {
            get {
                return ResourceManager.GetString("383", resourceCulture);
            }
        }

        internal static string _384 {
            get {
                return ResourceManager.GetString("384", resourceCulture);
            }
        }

        internal static string _385 {
            get {
                return ResourceManager.GetString("385", resourceCulture);
            }
        }

        internal static string _386 {
            get {
                return ResourceManager.GetString("386", resourceCulture);
            }
        }

        internal static string _387 {
            get {
                return ResourceManager.GetString("387", resourceCulture);
            }
        }

        internal static string _388 {
            get {
                return ResourceManager.GetString("388", resourceCulture);
            }
        }
        
        internal static string _389 {
            get {
                return ResourceManager.GetString("389", resourceCulture);
            }
        }

        internal static string _39 {
            get {
                return ResourceManager.GetString("39", resourceCulture);
            }
        }
        
        internal static string _390 {
            get {
                return ResourceManager.GetString("390", resourceCulture);
            }
        }
        
        internal static string _391 {
            get {
                return ResourceManager.GetString("391", resourceCulture);
            }
        }
        
        internal static string _392 {
            get {
                return ResourceManager.GetString("392", resourceCulture);
            }
        }
        
        internal static string _393 {
            get {
                return ResourceManager.GetString("393", resourceCulture);
            }
        }
        
        internal static string _394 {
            get {
                return ResourceManager.GetString("394", resourceCulture);
            }
        }
        
        internal static string _395 {
            get {
                return ResourceManager.GetString("395", resourceCulture);
            }
        }

        internal static string _396 {
            get {
                return ResourceManager.GetString("396", resourceCulture);
            }
        }
        
        internal static string _397 {
            get {
                return ResourceManager.GetString("397", resourceCulture);
            }
        }
        
        internal static string _398 {
            get {
                return ResourceManager.GetString("398", resourceCulture);
            }
        }
        
        internal static string _399 {
            get {
                return ResourceManager.GetString("399", resourceCulture);
            }
        }

        internal static string _4 {
            get {
                return ResourceManager.GetString("4", resourceCulture);
            }
        }

        internal static string _40 {
            get {
                return ResourceManager.GetString("40", resourceCulture);
            }
        }
        
        internal static string _400 {
            get {
                return ResourceManager.GetString("400", resourceCulture);
            }
        }

        internal static string _4000 {
            get {
                return ResourceManager.GetString("4000", resourceCulture);
            }
        }

        internal static string _4001 {
            get {
                return ResourceManager.GetString("4001", resourceCulture);
            }
        }

        internal static string _4002 {
            get {
                return ResourceManager.GetString("4002", resourceCulture);
            }
        }

        internal static string _4003 {
            get {
                return ResourceManager.GetString("4003", resourceCulture);
            }
        }

        internal static string _4004 {
            get {
                return ResourceManager.GetString("4004", resourceCulture);
            }
        }

        internal static string _4005 {
            get {
                return ResourceManager.GetString("4005", resourceCulture);
            }
        }

        internal static string _4006 {
            get {
                return ResourceManager.GetString("4006", resourceCulture);
            }
        }

        internal static string _4007 {
            get {
                return ResourceManager.GetString("4007", resourceCulture);
            }
        }

        internal static string _4008 {
            get {
                return ResourceManager.GetString("4008", resourceCulture);
            }
        }

        internal static string _4009 {
            get {
                return ResourceManager.GetString("4009", resourceCulture);
            }
        }
        
        internal static string _401 {
            get {
                return ResourceManager.GetString("401", resourceCulture);
            }
        }
        
        internal static string _4010 {
            get {
                return ResourceManager.GetString("4010", resourceCulture);
            }
        }
        
        internal static string _4011 {
            get {
                return ResourceManager.GetString("4011", resourceCulture);
            }
        }
        
        internal static string _4012 {
            get {
                return ResourceManager.GetString("4012", resourceCulture);
            }
        }
        
        internal static string _4013 {
            get {
                return ResourceManager.GetString("4013", resourceCulture);
            }
        }
        
        internal static string _4014 {
            get {
                return ResourceManager.GetString("4014", resourceCulture);
            }
        }
        
        internal static string _4015 {
            get {
                return ResourceManager.GetString("4015", resourceCulture);
            }
        }
        
        internal static string _4016 {
            get {
                return ResourceManager.GetString("4016", resourceCulture);
            }
        }
        
        internal static string _4017 {
            get {
                return ResourceManager.GetString("4017", resourceCulture);
            }
        }
        
        internal static string _4018 {
            get {
                return ResourceManager.GetString("4018", resourceCulture);
            }
        }
        
        internal static string _4019 {
            get {
                return ResourceManager.GetString("4019", resourceCulture);
            }
        }

        internal static string _402 {
            get {
                return ResourceManager.GetString("402", resourceCulture);
            }
        }
        
        internal static string _4020 {
            get {
                return ResourceManager.GetString("4020", resourceCulture);
            }
        }
        
        internal static string _4021 {
            get {
                return ResourceManager.GetString("4021", resourceCulture);
            }
        }
        
        internal static string _4022 {
            get {
                return ResourceManager.GetString("4022", resourceCulture);
            }
        }
        
        internal static string _4023 {
            get {
                return ResourceManager.GetString("4023", resourceCulture);
            }
        }
        
        internal static string _4024 {
            get {
                return ResourceManager.GetString("4024", resourceCulture);
            }
        }
        
        internal static string _4025 {
            get {
                return ResourceManager.GetString("4025", resourceCulture);
            }
        }

        internal static string _4026 {
            get {
                return ResourceManager.GetString("4026", resourceCulture);
            }
        }

        internal static string _4027 {
            get {
                return ResourceManager.GetString("4027", resourceCulture);
            }
        }

        internal static string _4028 {
            get {
                return ResourceManager.GetString("4028", resourceCulture);
            }
        }

        internal static string _4029 {
            get {
                return ResourceManager.GetString("4029", resourceCulture);
            }
        }

        internal static string _403 {
            get {
                return ResourceManager.GetString("403", resourceCulture);
            }
        }
        
        internal static string _4030 {
            get {
                return ResourceManager.GetString("4030", resourceCulture);
            }
        }
        
        internal static string _4031 {
            get {
                return ResourceManager.GetString("4031", resourceCulture);
            }
        }

        internal static string _4032 {
            get {
                return ResourceManager.GetString("4032", resourceCulture);
            }
        }

        internal static string _4033 {
            get {
                return ResourceManager.GetString("4033", resourceCulture);
            }
        }
        
        internal static string _4034 {
            get {
                return ResourceManager.GetString("4034", resourceCulture);
            }
        }
    }
}
