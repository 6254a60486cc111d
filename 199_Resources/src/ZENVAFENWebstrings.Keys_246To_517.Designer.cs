namespace Resources {
    #region Using directives.
    
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    
    #endregion
    
    
    public partial class ZENVAFENWebstrings {
        
        public static string _246 {
            get {
                return ResourceManager.GetString("246", resourceCulture);
            }
        }
        
        public static string _247 {
            get {
                return ResourceManager.GetString("247", resourceCulture);
            }
        }
        
        public static string _248 {
            get {
                return ResourceManager.GetString("248", resourceCulture);
            }
        }
        
        public static string _249 {
            get {
                return ResourceManager.GetString("249", resourceCulture);
            }
        }
        
        public static string _24HourClockFormat {
            get {
                return ResourceManager.GetString("24HourClockFormat", resourceCulture);
            }
        }
        
        public static string _25 {
            get {
                return ResourceManager.GetString("25", resourceCulture);
            }
        }
        
        public static string _250 {
            get {
                return ResourceManager.GetString("250", resourceCulture);
            }
        }
        
        public static string _251 {
            get {
                return ResourceManager.GetString("251", resourceCulture);
            }
        }
        
        public static string _252 {
            get {
                return ResourceManager.GetString("252", resourceCulture);
            }
        }
        
        public static string _253 {
            get {
                return ResourceManager.GetString("253", resourceCulture);
            }
        }
        
        public static string _254 {
            get {
                return ResourceManager.GetString("254", resourceCulture);
            }
        }
        
        public static string _255 {
            get {
                return ResourceManager.GetString("255", resourceCulture);
            }
        }
        
        public static string _256 {
            get {
                return ResourceManager.GetString("256", resourceCulture);
            }
        }
        
        public static string _257 {
            get {
                return ResourceManager.GetString("257", resourceCulture);
            }
        }
        
        public static string _258 {
            get {
                return ResourceManager.GetString("258", resourceCulture);
            }
        }
        
        public static string _259 {
            get {
                return ResourceManager.GetString("259", resourceCulture);
            }
        }
        
        public static string _26 {
            get {
                return ResourceManager.GetString("26", resourceCulture);
            }
        }
        
        public static string _260 {
            get {
                return ResourceManager.GetString("260", resourceCulture);
            }
        }
        
        public static string _261 {
            get {
                return ResourceManager.GetString("261", resourceCulture);
            }
        }
        
        public static string _262 {
            get {
                return ResourceManager.GetString("262", resourceCulture);
            }
        }
        
        public static string _263 {
            get {
                return ResourceManager.GetString("263", resourceCulture);
            }
        }
        
        public static string _264 {
            get {
                return ResourceManager.GetString("264", resourceCulture);
            }
        }
        
        public static string _265 {
            get {
                return ResourceManager.GetString("265", resourceCulture);
            }
        }
        
        public static string _266 {
            get {
                return ResourceManager.GetString("266", resourceCulture);
            }
        }
        
        public static string _267 {
            get {
                return ResourceManager.GetString("267", resourceCulture);
            }
        }
        
        public static string _268 {
            get {
                return ResourceManager.GetString("268", resourceCulture);
            }
        }
        
        public static string _269 {
            get {
                return ResourceManager.GetString("269", resourceCulture);
            }
        }
        
        public static string _27 {
            get {
                return ResourceManager.GetString("27", resourceCulture);
            }
        }
        
        public static string _270 {
            get {
                return ResourceManager.GetString("270", resourceCulture);
            }
        }
        
        public static string _271 {
            get {
                return ResourceManager.GetString("271", resourceCulture);
            }
        }
        
        public static string _272 {
            get {
                return ResourceManager.GetString("272", resourceCulture);
            }
        }
        
        public static string _273 {
            get {
                return ResourceManager.GetString("273", resourceCulture);
            }
        }
        
        public static string _274 {
            get {
                return ResourceManager.GetString("274", resourceCulture);
            }
        }
        
        public static string _275 {
            get {
                return ResourceManager.GetString("275", resourceCulture);
            }
        }
        
        public static string _276 {
            get {
                return ResourceManager.GetString("276", resourceCulture);
            }
        }
        
        public static string _277 {
            get {
                return ResourceManager.GetString("277", resourceCulture);
            }
        }
        
        public static string _278 {
            get {
                return ResourceManager.GetString("278", resourceCulture);
            }
        }
        
        public static string _279 {
            get {
                return ResourceManager.GetString("279", resourceCulture);
            }
        }
        
        public static string _28 {
            get {
                return ResourceManager.GetString("28", resourceCulture);
            }
        }
        
        public static string _280 {
            get {
                return ResourceManager.GetString("280", resourceCulture);
            }
        }
        
        public static string _281 {
            get {
                return ResourceManager.GetString("281", resourceCulture);
            }
        }
        
        public static string _282 {
            get {
                return ResourceManager.GetString("282", resourceCulture);
            }
        }
        
        public static string _283 {
            get {
                return ResourceManager.GetString("283", resourceCulture);
            }
        }
        
        public static string _284 {
            get {
                return ResourceManager.GetString("284", resourceCulture);
            }
        }
        
        public static string _285 {
            get {
                return ResourceManager.GetString("285", resourceCulture);
            }
        }
        
        public static string _286 {
            get {
                return ResourceManager.GetString("286", resourceCulture);
            }
        }
        
        public static string _287 {
            get {
                return ResourceManager.GetString("287", resourceCulture);
            }
        }
        
        public static string _288 {
            get {
                return ResourceManager.GetString("288", resourceCulture);
            }
        }
        
        public static string _289 {
            get {
                return ResourceManager.GetString("289", resourceCulture);
            }
        }
        
        public static string _29 {
            get {
                return ResourceManager.GetString("29", resourceCulture);
            }
        }
        
        public static string _290 {
            get {
                return ResourceManager.GetString("290", resourceCulture);
            }
        }
        
        public static string _291 {
            get {
                return ResourceManager.GetString("291", resourceCulture);
            }
        }
        
        public static string _292 {
            get {
                return ResourceManager.GetString("292", resourceCulture);
            }
        }
        
        public static string _293 {
            get {
                return ResourceManager.GetString("293", resourceCulture);
            }
        }
        
        public static string _294 {
            get {
                return ResourceManager.GetString("294", resourceCulture);
            }
        }
        
        public static string _295 {
            get {
                return ResourceManager.GetString("295", resourceCulture);
            }
        }
        
        public static string _296 {
            get {
                return ResourceManager.GetString("296", resourceCulture);
            }
        }
        
        public static string _297 {
            get {
                return ResourceManager.GetString("297", resourceCulture);
            }
        }
        
        public static string _298 {
            get {
                return ResourceManager.GetString("298", resourceCulture);
            }
        }
        
        public static string _299 {
            get {
                return ResourceManager.GetString("299", resourceCulture);
            }
        }
        
        public static string _3 {
            get {
                return ResourceManager.GetString("3", resourceCulture);
            }
        }
        
        public static string _30 {
            get {
                return ResourceManager.GetString("30", resourceCulture);
            }
        }
        
        public static string _300 {
            get {
                return ResourceManager.GetString("300", resourceCulture);
            }
        }
        
        public static string _301 {
            get {
                return ResourceManager.GetString("301", resourceCulture);
            }
        }
        
        public static string _302 {
            get {
                return ResourceManager.GetString("302", resourceCulture);
            }
        }
        
        public static string _303 {
            get {
                return ResourceManager.GetString("303", resourceCulture);
            }
        }
        
        public static string _304 {
            get {
                return ResourceManager.GetString("304", resourceCulture);
            }
        }
        
        public static string _305 {
            get {
                return ResourceManager.GetString("305", resourceCulture);
            }
        }
        
        public static string _306 {
            get {
                return ResourceManager.GetString("306", resourceCulture);
            }
        }
        
        public static string _307 {
            get {
                return ResourceManager.GetString("307", resourceCulture);
            }
        }
        
        public static string _308 {
            get {
                return ResourceManager.GetString("308", resourceCulture);
            }
        }
        
        public static string _309 {
            get {
                return ResourceManager.GetString("309", resourceCulture);
            }
        }
        
        public static string _31 {
            get {
                return ResourceManager.GetString("31", resourceCulture);
            }
        }
        
        public static string _311 {
            get {
                return ResourceManager.GetString("311", resourceCulture);
            }
        }
        
        public static string _312 {
            get {
                return ResourceManager.GetString("312", resourceCulture);
            }
        }
        
        public static string _313 {
            get {
                return ResourceManager.GetString("313", resourceCulture);
            }
        }
        
        public static string _314 {
            get {
                return ResourceManager.GetString("314", resourceCulture);
            }
        }
        
        public static string _315 {
            get {
                return ResourceManager.GetString("315", resourceCulture);
            }
        }
        
        public static string _316 {
            get {
                return ResourceManager.GetString("316", resourceCulture);
            }
        }
        
        public static string _317 {
            get {
                return ResourceManager.GetString("317", resourceCulture);
            }
        }
        
        public static string _318 {
            get {
                return ResourceManager.GetString("318", resourceCulture);
            }
        }
        
        public static string _319 {
            get {
                return ResourceManager.GetString("319", resourceCulture);
            }
        }
        
        public static string _32 {
            get {
                return ResourceManager.GetString("32", resourceCulture);
            }
        }
        
        public static string _320 {
            get {
                return ResourceManager.GetString("320", resourceCulture);
            }
        }
        
        public static string _321 {
            get {
                return ResourceManager.GetString("321", resourceCulture);
            }
        }
        
        public static string _322 {
            get {
                return ResourceManager.GetString("322", resourceCulture);
            }
        }
        
        public static string _323 {
            get {
                return ResourceManager.GetString("323", resourceCulture);
            }
        }
        
        public static string _324 {
            get {
                return ResourceManager.GetString("324", resourceCulture);
            }
        }
        
        public static string _325 {
            get {
                return ResourceManager.GetString("325", resourceCulture);
            }
        }
        
        public static string _326 {
            get {
                return ResourceManager.GetString("326", resourceCulture);
            }
        }
        
        public static string _327 {
            get {
                return ResourceManager.GetString("327", resourceCulture);
            }
        }
        
        public static string _328 {
            get {
                return ResourceManager.GetString("328", resourceCulture);
            }
        }
        
        public static string _329 {
            get {
                return ResourceManager.GetString("329", resourceCulture);
            }
        }
        
        public static string _33 {
            get {
                return ResourceManager.GetString("33", resourceCulture);
            }
        }
        
        public static string _330 {
            get {
                return ResourceManager.GetString("330", resourceCulture);
            }
        }
        
        public static string _3300AccessRSSFeed {
            get {
                return ResourceManager.GetString("3300AccessRSSFeed", resourceCulture);
            }
        }
        
        public static string _3300Complete {
            get {
                return ResourceManager.GetString("3300Complete", resourceCulture);
            }
        }
        
        public static string _3300DeleteMarked {
            get {
                return ResourceManager.GetString("3300DeleteMarked", resourceCulture);
            }
        }
        
        public static string _3300Failed {
            get {
                return ResourceManager.GetString("3300Failed", resourceCulture);
            }
        }
        
        public static string _3300MarkAll {
            get {
                return ResourceManager.GetString("3300MarkAll", resourceCulture);
            }
        }
        
        public static string _3300NoteNightlyRoutine {
            get {
                return ResourceManager.GetString("3300NoteNightlyRoutine", resourceCulture);
            }
        }
        
        public static string _3300ReportStatistics {
            get {
                return ResourceManager.GetString("3300ReportStatistics", resourceCulture);
            }
        }
        
        public static string _3300SyncInbox {
            get {
                return ResourceManager.GetString("3300SyncInbox", resourceCulture);
            }
        }
        
        public static string _331 {
            get {
                return ResourceManager.GetString("331", resourceCulture);
            }
        }
        
        public static string _332 {
            get {
                return ResourceManager.GetString("332", resourceCulture);
            }
        }
        
        public static string _333 {
            get {
                return ResourceManager.GetString("333", resourceCulture);
            }
        }
        
        public static string _334 {
            get {
                return ResourceManager.GetString("334", resourceCulture);
            }
        }
        
        public static string _335 {
            get {
                return ResourceManager.GetString("335", resourceCulture);
            }
        }
        
        public static string _336 {
            get {
                return ResourceManager.GetString("336", resourceCulture);
            }
        }
        
        public static string _337 {
            get {
                return ResourceManager.GetString("337", resourceCulture);
            }
        }
        
        public static string _338 {
            get {
                return ResourceManager.GetString("338", resourceCulture);
            }
        }
        
        public static string _339 {
            get {
                return ResourceManager.GetString("339", resourceCulture);
            }
        }
        
        public static string _34 {
            get {
                return ResourceManager.GetString("34", resourceCulture);
            }
        }
        
        public static string _340 {
            get {
                return ResourceManager.GetString("340", resourceCulture);
            }
        }
        
        public static string _341 {
            get {
                return ResourceManager.GetString("341", resourceCulture);
            }
        }
        
        public static string _342 {
            get {
                return ResourceManager.GetString("342", resourceCulture);
            }
        }
        
        public static string _343 {
            get {
                return ResourceManager.GetString("343", resourceCulture);
            }
        }
        
        public static string _344 {
            get {
                return ResourceManager.GetString("344", resourceCulture);
            }
        }
        
        public static string _345 {
            get {
                return ResourceManager.GetString("345", resourceCulture);
            }
        }
        
        public static string _346 {
            get {
                return ResourceManager.GetString("346", resourceCulture);
            }
        }
        
        public static string _347 {
            get {
                return ResourceManager.GetString("347", resourceCulture);
            }
        }
        
        public static string _348 {
            get {
                return ResourceManager.GetString("348", resourceCulture);
            }
        }
        
        public static string _349 {
            get {
                return ResourceManager.GetString("349", resourceCulture);
            }
        }
        
        public static string _35 {
            get {
                return ResourceManager.GetString("35", resourceCulture);
            }
        }
        
        public static string _350 {
            get {
                return ResourceManager.GetString("350", resourceCulture);
            }
        }
        
        public static string _351 {
            get {
                return ResourceManager.GetString("351", resourceCulture);
            }
        }
        
        public static string _352 {
            get {
                return ResourceManager.GetString("352", resourceCulture);
            }
        }
        
        public static string _353 {
            get {
                return ResourceManager.GetString("353", resourceCulture);
            }
        }
        
        public static string _354 {
            get {
                return ResourceManager.GetString("354", resourceCulture);
            }
        }
        
        public static string _355 {
            get {
                return ResourceManager.GetString("355", resourceCulture);
            }
        }
        
        public static string _356 {
            get {
                return ResourceManager.GetString("356", resourceCulture);
            }
        }
        
        public static string _357 {
            get {
                return ResourceManager.GetString("357", resourceCulture);
            }
        }
        
        public static string _358 {
            get {
                return ResourceManager.GetString("358", resourceCulture);
            }
        }
        
        public static string _359 {
            get {
                return ResourceManager.GetString("359", resourceCulture);
            }
        }
        
        public static string _36 {
            get {
                return ResourceManager.GetString("36", resourceCulture);
            }
        }
        
        public static string _360 {
            get {
                return ResourceManager.GetString("360", resourceCulture);
            }
        }
        
        public static string _361 {
            get {
                return ResourceManager.GetString("361", resourceCulture);
            }
        }
        
        public static string _362 {
            get {
                return ResourceManager.GetString("362", resourceCulture);
            }
        }
        
        public static string _363 {
            get {
                return ResourceManager.GetString("363", resourceCulture);
            }
        }
        
        public static string _364 {
            get {
                return ResourceManager.GetString("364", resourceCulture);
            }
        }
        
        public static string _365 {
            get {
                return ResourceManager.GetString("365", resourceCulture);
            }
        }
        
        public static string _366 {
            get {
                return ResourceManager.GetString("366", resourceCulture);
            }
        }
        
        public static string _367 {
            get {
                return ResourceManager.GetString("367", resourceCulture);
            }
        }
        
        public static string _368 {
            get {
                return ResourceManager.GetString("368", resourceCulture);
            }
        }
        
        public static string _369 {
            get {
                return ResourceManager.GetString("369", resourceCulture);
            }
        }
        
        public static string _37 {
            get {
                return ResourceManager.GetString("37", resourceCulture);
            }
        }
        
        public static string _370 {
            get {
                return ResourceManager.GetString("370", resourceCulture);
            }
        }
        
        public static string _371 {
            get {
                return ResourceManager.GetString("371", resourceCulture);
            }
        }
        
        public static string _372 {
            get {
                return ResourceManager.GetString("372", resourceCulture);
            }
        }
        
        public static string _373 {
            get {
                return ResourceManager.GetString("373", resourceCulture);
            }
        }
        
        public static string _374 {
            get {
                return ResourceManager.GetString("374", resourceCulture);
            }
        }
        
        public static string _375 {
            get {
                return ResourceManager.GetString("375", resourceCulture);
            }
        }
        
        public static string _376 {
            get {
                return ResourceManager.GetString("376", resourceCulture);
            }
        }
        
        public static string _377 {
            get {
                return ResourceManager.GetString("377", resourceCulture);
            }
        }
        
        public static string _378 {
            get {
                return ResourceManager.GetString("378", resourceCulture);
            }
        }
        
        public static string _379 {
            get {
                return ResourceManager.GetString("379", resourceCulture);
            }
        }
        
        public static string _38 {
            get {
                return ResourceManager.GetString("38", resourceCulture);
            }
        }
        
        public static string _380 {
            get {
                return ResourceManager.GetString("380", resourceCulture);
            }
        }
        
        public static string _381 {
            get {
                return ResourceManager.GetString("381", resourceCulture);
            }
        }
        
        public static string _382 {
            get {
                return ResourceManager.GetString("382", resourceCulture);
            }
        }
        
        public static string _383 {
            get {
                return ResourceManager.GetString("383", resourceCulture);
            }
        }
        
        public static string _384 {
            get {
                return ResourceManager.GetString("384", resourceCulture);
            }
        }
        
        public static string _385 {
            get {
                return ResourceManager.GetString("385", resourceCulture);
            }
        }
        
        public static string _386 {
            get {
                return ResourceManager.GetString("386", resourceCulture);
            }
        }
        
        public static string _387 {
            get {
                return ResourceManager.GetString("387", resourceCulture);
            }
        }
        
        public static string _388 {
            get {
                return ResourceManager.GetString("388", resourceCulture);
            }
        }
        
        public static string _389 {
            get {
                return ResourceManager.GetString("389", resourceCulture);
            }
        }
        
        public static string _39 {
            get {
                return ResourceManager.GetString("39", resourceCulture);
            }
        }
        
        public static string _390 {
            get {
                return ResourceManager.GetString("390", resourceCulture);
            }
        }
        
        public static string _391 {
            get {
                return ResourceManager.GetString("391", resourceCulture);
            }
        }
        
        public static string _392 {
            get {
                return ResourceManager.GetString("392", resourceCulture);
            }
        }
        
        public static string _393 {
            get {
                return ResourceManager.GetString("393", resourceCulture);
            }
        }
        
        public static string _394 {
            get {
                return ResourceManager.GetString("394", resourceCulture);
            }
        }
        
        public static string _395 {
            get {
                return ResourceManager.GetString("395", resourceCulture);
            }
        }
        
        public static string _396 {
            get {
                return ResourceManager.GetString("396", resourceCulture);
            }
        }
        
        public static string _397 {
            get {
                return ResourceManager.GetString("397", resourceCulture);
            }
        }
        
        public static string _398 {
            get {
                return ResourceManager.GetString("398", resourceCulture);
            }
        }
        
        public static string _399 {
            get {
                return ResourceManager.GetString("399", resourceCulture);
            }
        }
        
        public static string _4 {
            get {
                return ResourceManager.GetString("4", resourceCulture);
            }
        }
        
        public static string _40 {
            get {
                return ResourceManager.GetString("40", resourceCulture);
            }
        }
        
        public static string _400 {
            get {
                return ResourceManager.GetString("400", resourceCulture);
            }
        }
        
        public static string _401 {
            get {
                return ResourceManager.GetString("401", resourceCulture);
            }
        }
        
        public static string _402 {
            get {
                return ResourceManager.GetString("402", resourceCulture);
            }
        }
        
        public static string _403 {
            get {
                return ResourceManager.GetString("403", resourceCulture);
            }
        }
        
        public static string _4030 {
            get {
                return ResourceManager.GetString("4030", resourceCulture);
            }
        }
        
        public static string _404 {
            get {
                return ResourceManager.GetString("404", resourceCulture);
            }
        }
        
        public static string _405 {
            get {
                return ResourceManager.GetString("405", resourceCulture);
            }
        }
        
        public static string _406 {
            get {
                return ResourceManager.GetString("406", resourceCulture);
            }
        }
        
        public static string _407 {
            get {
                return ResourceManager.GetString("407", resourceCulture);
            }
        }
        
        public static string _408 {
            get {
                return ResourceManager.GetString("408", resourceCulture);
            }
        }
        
        public static string _409 {
            get {
                return ResourceManager.GetString("409", resourceCulture);
            }
        }
        
        public static string _41 {
            get {
                return ResourceManager.GetString("41", resourceCulture);
            }
        }
        
        public static string _410 {
            get {
                return ResourceManager.GetString("410", resourceCulture);
            }
        }
        
        public static string _411 {
            get {
                return ResourceManager.GetString("411", resourceCulture);
            }
        }
        
        public static string _412 {
            get {
                return ResourceManager.GetString("412", resourceCulture);
            }
        }
        
        public static string _413 {
            get {
                return ResourceManager.GetString("413", resourceCulture);
            }
        }
        
        public static string _414 {
            get {
                return ResourceManager.GetString("414", resourceCulture);
            }
        }
        
        public static string _415 {
            get {
                return ResourceManager.GetString("415", resourceCulture);
            }
        }
        
        public static string _416 {
            get {
                return ResourceManager.GetString("416", resourceCulture);
            }
        }
        
        public static string _417 {
            get {
                return ResourceManager.GetString("417", resourceCulture);
            }
        }
        
        public static string _418 {
            get {
                return ResourceManager.GetString("418", resourceCulture);
            }
        }
        
        public static string _419 {
            get {
                return ResourceManager.GetString("419", resourceCulture);
            }
        }
        
        public static string _42 {
            get {
                return ResourceManager.GetString("42", resourceCulture);
            }
        }
        
        public static string _420 {
            get {
                return ResourceManager.GetString("420", resourceCulture);
            }
        }
        
        public static string _421 {
            get {
                return ResourceManager.GetString("421", resourceCulture);
            }
        }
        
        public static string _422 {
            get {
                return ResourceManager.GetString("422", resourceCulture);
            }
        }
        
        public static string _423 {
            get {
                return ResourceManager.GetString("423", resourceCulture);
            }
        }
        
        public static string _424 {
            get {
                return ResourceManager.GetString("424", resourceCulture);
            }
        }
        
        public static string _425 {
            get {
                return ResourceManager.GetString("425", resourceCulture);
            }
        }
        
        public static string _426 {
            get {
                return ResourceManager.GetString("426", resourceCulture);
            }
        }
        
        public static string _427 {
            get {
                return ResourceManager.GetString("427", resourceCulture);
            }
        }
        
        public static string _428 {
            get {
                return ResourceManager.GetString("428", resourceCulture);
            }
        }
        
        public static string _429 {
            get {
                return ResourceManager.GetString("429", resourceCulture);
            }
        }
        
        public static string _43 {
            get {
                return ResourceManager.GetString("43", resourceCulture);
            }
        }
        
        public static string _430 {
            get {
                return ResourceManager.GetString("430", resourceCulture);
            }
        }
        
        public static string _431 {
            get {
                return ResourceManager.GetString("431", resourceCulture);
            }
        }
        
        public static string _432 {
            get {
                return ResourceManager.GetString("432", resourceCulture);
            }
        }
        
        public static string _433 {
            get {
                return ResourceManager.GetString("433", resourceCulture);
            }
        }
        
        public static string _434 {
            get {
                return ResourceManager.GetString("434", resourceCulture);
            }
        }
        
        public static string _435 {
            get {
                return ResourceManager.GetString("435", resourceCulture);
            }
        }
        
        public static string _436 {
            get {
                return ResourceManager.GetString("436", resourceCulture);
            }
        }
        
        public static string _437 {
            get {
                return ResourceManager.GetString("437", resourceCulture);
            }
        }
        
        public static string _438 {
            get {
                return ResourceManager.GetString("438", resourceCulture);
            }
        }
        
        public static string _439 {
            get {
                return ResourceManager.GetString("439", resourceCulture);
            }
        }
        
        public static string _44 {
            get {
                return ResourceManager.GetString("44", resourceCulture);
            }
        }
        
        public static string _440 {
            get {
                return ResourceManager.GetString("440", resourceCulture);
            }
        }
        
        public static string _441 {
            get {
                return ResourceManager.GetString("441", resourceCulture);
            }
        }
        
        public static string _442 {
            get {
                return ResourceManager.GetString("442", resourceCulture);
            }
        }
        
        public static string _443 {
            get {
                return ResourceManager.GetString("443", resourceCulture);
            }
        }
        
        public static string _444 {
            get {
                return ResourceManager.GetString("444", resourceCulture);
            }
        }
        
        public static string _445 {
            get {
                return ResourceManager.GetString("445", resourceCulture);
            }
        }
        
        public static string _446 {
            get {
                return ResourceManager.GetString("446", resourceCulture);
            }
        }
        
        public static string _447 {
            get {
                return ResourceManager.GetString("447", resourceCulture);
            }
        }
        
        public static string _448 {
            get {
                return ResourceManager.GetString("448", resourceCulture);
            }
        }
        
        public static string _449 {
            get {
                return ResourceManager.GetString("449", resourceCulture);
            }
        }
        
        public static string _45 {
            get {
                return ResourceManager.GetString("45", resourceCulture);
            }
        }
        
        public static string _450 {
            get {
                return ResourceManager.GetString("450", resourceCulture);
            }
        }
        
        public static string _451 {
            get {
                return ResourceManager.GetString("451", resourceCulture);
            }
        }
        
        public static string _452 {
            get {
                return ResourceManager.GetString("452", resourceCulture);
            }
        }
        
        public static string _453 {
            get {
                return ResourceManager.GetString("453", resourceCulture);
            }
        }
        
        public static string _454 {
            get {
                return ResourceManager.GetString("454", resourceCulture);
            }
        }
        
        public static string _455 {
            get {
                return ResourceManager.GetString("455", resourceCulture);
            }
        }
        
        public static string _456 {
            get {
                return ResourceManager.GetString("456", resourceCulture);
            }
        }
        
        public static string _457 {
            get {
                return ResourceManager.GetString("457", resourceCulture);
            }
        }
        
        public static string _458 {
            get {
                return ResourceManager.GetString("458", resourceCulture);
            }
        }
        
        public static string _459 {
            get {
                return ResourceManager.GetString("459", resourceCulture);
            }
        }
        
        public static string _46 {
            get {
                return ResourceManager.GetString("46", resourceCulture);
            }
        }
        
        public static string _460 {
            get {
                return ResourceManager.GetString("460", resourceCulture);
            }
        }
        
        public static string _461 {
            get {
                return ResourceManager.GetString("461", resourceCulture);
            }
        }
        
        public static string _462 {
            get {
                return ResourceManager.GetString("462", resourceCulture);
            }
        }
        
        public static string _463 {
            get {
                return ResourceManager.GetString("463", resourceCulture);
            }
        }
        
        public static string _464 {
            get {
                return ResourceManager.GetString("464", resourceCulture);
            }
        }
        
        public static string _465 {
            get {
                return ResourceManager.GetString("465", resourceCulture);
            }
        }
        
        public static string _466 {
            get {
                return ResourceManager.GetString("466", resourceCulture);
            }
        }
        
        public static string _467 {
            get {
                return ResourceManager.GetString("467", resourceCulture);
            }
        }
        
        public static string _468 {
            get {
                return ResourceManager.GetString("468", resourceCulture);
            }
        }
        
        public static string _469 {
            get {
                return ResourceManager.GetString("469", resourceCulture);
            }
        }
        
        public static string _47 {
            get {
                return ResourceManager.GetString("47", resourceCulture);
            }
        }
        
        public static string _470 {
            get {
                return ResourceManager.GetString("470", resourceCulture);
            }
        }
        
        public static string _471 {
            get {
                return ResourceManager.GetString("471", resourceCulture);
            }
        }
        
        public static string _472 {
            get {
                return ResourceManager.GetString("472", resourceCulture);
            }
        }
        
        public static string _473 {
            get {
                return ResourceManager.GetString("473", resourceCulture);
            }
        }
        
        public static string _474 {
            get {
                return ResourceManager.GetString("474", resourceCulture);
            }
        }
        
        public static string _475 {
            get {
                return ResourceManager.GetString("475", resourceCulture);
            }
        }
        
        public static string _476 {
            get {
                return ResourceManager.GetString("476", resourceCulture);
            }
        }
        
        public static string _477 {
            get {
                return ResourceManager.GetString("477", resourceCulture);
            }
        }
        
        public static string _478 {
            get {
                return ResourceManager.GetString("478", resourceCulture);
            }
        }
        
        public static string _479 {
            get {
                return ResourceManager.GetString("479", resourceCulture);
            }
        }
        
        public static string _48 {
            get {
                return ResourceManager.GetString("48", resourceCulture);
            }
        }
        
        public static string _480 {
            get {
                return ResourceManager.GetString("480", resourceCulture);
            }
        }
        
        public static string _481 {
            get {
                return ResourceManager.GetString("481", resourceCulture);
            }
        }
        
        public static string _482 {
            get {
                return ResourceManager.GetString("482", resourceCulture);
            }
        }
        
        public static string _483 {
            get {
                return ResourceManager.GetString("483", resourceCulture);
            }
        }
        
        public static string _484 {
            get {
                return ResourceManager.GetString("484", resourceCulture);
            }
        }
        
        public static string _485 {
            get {
                return ResourceManager.GetString("485", resourceCulture);
            }
        }
        
        public static string _486 {
            get {
                return ResourceManager.GetString("486", resourceCulture);
            }
        }
        
        public static string _487 {
            get {
                return ResourceManager.GetString("487", resourceCulture);
            }
        }
        
        public static string _488 {
            get {
                return ResourceManager.GetString("488", resourceCulture);
            }
        }
        
        public static string _489 {
            get {
                return ResourceManager.GetString("489", resourceCulture);
            }
        }
        
        public static string _49 {
            get {
                return ResourceManager.GetString("49", resourceCulture);
            }
        }
        
        public static string _490 {
            get {
                return ResourceManager.GetString("490", resourceCulture);
            }
        }
        
        public static string _491 {
            get {
                return ResourceManager.GetString("491", resourceCulture);
            }
        }
        
        public static string _492 {
            get {
                return ResourceManager.GetString("492", resourceCulture);
            }
        }
        
        public static string _494 {
            get {
                return ResourceManager.GetString("494", resourceCulture);
            }
        }
        
        public static string _495 {
            get {
                return ResourceManager.GetString("495", resourceCulture);
            }
        }
        
        public static string _496 {
            get {
                return ResourceManager.GetString("496", resourceCulture);
            }
        }
        
        public static string _497 {
            get {
                return ResourceManager.GetString("497", resourceCulture);
            }
        }
        
        public static string _498 {
            get {
                return ResourceManager.GetString("498", resourceCulture);
            }
        }
        
        public static string _499 {
            get {
                return ResourceManager.GetString("499", resourceCulture);
            }
        }
        
        public static string _5 {
            get {
                return ResourceManager.GetString("5", resourceCulture);
            }
        }
        
        public static string _50 {
            get {
                return ResourceManager.GetString("50", resourceCulture);
            }
        }
        
        public static string _500 {
            get {
                return ResourceManager.GetString("500", resourceCulture);
            }
        }
        
        public static string _501 {
            get {
                return ResourceManager.GetString("501", resourceCulture);
            }
        }
        
        public static string _502 {
            get {
                return ResourceManager.GetString("502", resourceCulture);
            }
        }
        
        public static string _503 {
            get {
                return ResourceManager.GetString("503", resourceCulture);
            }
        }
        
        public static string _504 {
            get {
                return ResourceManager.GetString("504", resourceCulture);
            }
        }
        
        public static string _505 {
            get {
                return ResourceManager.GetString("505", resourceCulture);
            }
        }
        
        public static string _506 {
            get {
                return ResourceManager.GetString("506", resourceCulture);
            }
        }
        
        public static string _507 {
            get {
                return ResourceManager.GetString("507", resourceCulture);
            }
        }
        
        public static string _508 {
            get {
                return ResourceManager.GetString("508", resourceCulture);
            }
        }
        
        public static string _509 {
            get {
                return ResourceManager.GetString("509", resourceCulture);
            }
        }
        
        public static string _51 {
            get {
                return ResourceManager.GetString("51", resourceCulture);
            }
        }
        
        public static string _510 {
            get {
                return ResourceManager.GetString("510", resourceCulture);
            }
        }
        
        public static string _511 {
            get {
                return ResourceManager.GetString("511", resourceCulture);
            }
        }
        
        public static string _512 {
            get {
                return ResourceManager.GetString("512", resourceCulture);
            }
        }
        
        public static string _513 {
            get {
                return ResourceManager.GetString("513", resourceCulture);
            }
        }
        
        public static string _514 {
            get {
                return ResourceManager.GetString("514", resourceCulture);
            }
        }
        
        public static string _515 {
            get {
                return ResourceManager.GetString("515", resourceCulture);
            }
        }
        
        public static string _516 {
            get {
                return ResourceManager.GetString("516", resourceCulture);
            }
        }
        
        public static string _517 {
            get {
                return ResourceManager.GetString("517", resourceCulture);
            }
        }
    }
}
