namespace Resources {
    using System;


    public partial class ZENVAFENWebstrings {
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Question Set.
        /// </summary>
        public static string _1261 {
            get {
                return ResourceManager.GetString("1261", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not implemented yet.
        /// </summary>
        public static string _1262 {
            get {
                return ResourceManager.GetString("1262", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Questions.
        /// </summary>
        public static string _1263 {
            get {
                return ResourceManager.GetString("1263", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reopen Question Set.
        /// </summary>
        public static string _1264 {
            get {
                return ResourceManager.GetString("1264", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drawing Number.
        /// </summary>
        public static string _1265 {
            get {
                return ResourceManager.GetString("1265", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drawing Title.
        /// </summary>
        public static string _1266 {
            get {
                return ResourceManager.GetString("1266", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drawings.
        /// </summary>
        public static string _1267 {
            get {
                return ResourceManager.GetString("1267", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string _1268 {
            get {
                return ResourceManager.GetString("1268", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Drawing.
        /// </summary>
        public static string _1269 {
            get {
                return ResourceManager.GetString("1269", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string _127 {
            get {
                return ResourceManager.GetString("127", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Drawing.
        /// </summary>
        public static string _1270 {
            get {
                return ResourceManager.GetString("1270", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Drawing.
        /// </summary>
        public static string _1271 {
            get {
                return ResourceManager.GetString("1271", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reopen Drawing.
        /// </summary>
        public static string _1272 {
            get {
                return ResourceManager.GetString("1272", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attributes.
        /// </summary>
        public static string _1273 {
            get {
                return ResourceManager.GetString("1273", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit Attribute.
        /// </summary>
        public static string _1274 {
            get {
                return ResourceManager.GetString("1274", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comments.
        /// </summary>
        public static string _1275 {
            get {
                return ResourceManager.GetString("1275", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match List Name.
        /// </summary>
        public static string _1276 {
            get {
                return ResourceManager.GetString("1276", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Notifications.
        /// </summary>
        public static string _1277 {
            get {
                return ResourceManager.GetString("1277", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reporting Point.
        /// </summary>
        public static string _1278 {
            get {
                return ResourceManager.GetString("1278", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Component Type.
        /// </summary>
        public static string _1279 {
            get {
                return ResourceManager.GetString("1279", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matches.
        /// </summary>
        public static string _128 {
            get {
                return ResourceManager.GetString("128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Document.
        /// </summary>
        public static string _1280 {
            get {
                return ResourceManager.GetString("1280", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second Document.
        /// </summary>
        public static string _1281 {
            get {
                return ResourceManager.GetString("1281", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Def STD.
        /// </summary>
        public static string _1282 {
            get {
                return ResourceManager.GetString("1282", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Title.
        /// </summary>
        public static string _1283 {
            get {
                return ResourceManager.GetString("1283", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document 1.
        /// </summary>
        public static string _1284 {
            get {
                return ResourceManager.GetString("1284", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document 2.
        /// </summary>
        public static string _1285 {
            get {
                return ResourceManager.GetString("1285", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document 3.
        /// </summary>
        public static string _1286 {
            get {
                return ResourceManager.GetString("1286", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocumentProperties.
        /// </summary>
        public static string _1287 {
            get {
                return ResourceManager.GetString("1287", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the current region associated with this component.
        /// </summary>
        public static string _1288 {
            get {
                return ResourceManager.GetString("1288", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the current HP associated with the component.
        /// </summary>
        public static string _1289 {
            get {
                return ResourceManager.GetString("1289", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string _129 {
            get {
                return ResourceManager.GetString("129", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the current EHUB station associated with this component.
        /// </summary>
        public static string _1290 {
            get {
                return ResourceManager.GetString("1290", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage Reporting Point.
        /// </summary>
        public static string _1292 {
            get {
                return ResourceManager.GetString("1292", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View 
        ///            Select your preferred view of the
        ///            data.
        /// </summary>
        public static string _1293 {
            get {
                return ResourceManager.GetString("1293", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View :.
        /// </summary>
        public static string _1294 {
            get {
                return ResourceManager.GetString("1294", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save View.
        /// </summary>
        public static string _1295 {
            get {
                return ResourceManager.GetString("1295", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete View.
        /// </summary>
        public static string _1296 {
            get {
                return ResourceManager.GetString("1296", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage Views.
        /// </summary>
        public static string _1297 {
            get {
                return ResourceManager.GetString("1297", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Match List.
        /// </summary>
        public static string _13 {
            get {
                return ResourceManager.GetString("13", resourceCulture);
            }
        }
        
        public static string _130 {
            get {
                return ResourceManager.GetString("130", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage View.
        /// </summary>
        public static string _1300 {
            get {
                return ResourceManager.GetString("1300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Template.
        /// </summary>
        public static string _1301 {
            get {
                return ResourceManager.GetString("1301", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are {0} Document(s) that have Move Request pending approval. These Document(s) will not be included in computation.&lt;br&gt; Continue?.
        /// </summary>
        public static string _1302 {
            get {
                return ResourceManager.GetString("1302", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to reset.
        /// </summary>
        public static string _1304 {
            get {
                return ResourceManager.GetString("1304", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified.
        /// </summary>
        public static string _1305 {
            get {
                return ResourceManager.GetString("1305", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matches.
        /// </summary>
        public static string _1306 {
            get {
                return ResourceManager.GetString("1306", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import.
        /// </summary>
        public static string _1307 {
            get {
                return ResourceManager.GetString("1307", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Match List.
        /// </summary>
        public static string _1308 {
            get {
                return ResourceManager.GetString("1308", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old Match List Name.
        /// </summary>
        public static string _1309 {
            get {
                return ResourceManager.GetString("1309", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        public static string _131 {
            get {
                return ResourceManager.GetString("131", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Match List Name.
        /// </summary>
        public static string _1310 {
            get {
                return ResourceManager.GetString("1310", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match List Import.
        /// </summary>
        public static string _1311 {
            get {
                return ResourceManager.GetString("1311", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match List Import is in progress. &lt;br/&gt;Running in background... &lt;br/&gt; &lt;br/&gt; You will receive an E-Plus notification once completed. &lt;br/&gt;No file size limit. &lt;br/&gt;Please do not Reimport the same file.&lt;br&gt;.
        /// </summary>
        public static string _1312 {
            get {
                return ResourceManager.GetString("1312", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must select a DCG Component.&lt;br&gt;Continue?.
        /// </summary>
        public static string _1313 {
            get {
                return ResourceManager.GetString("1313", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to one or more DCG Components already saved on the database.&lt;br&gt;Continue?.
        /// </summary>
        public static string _1314 {
            get {
                return ResourceManager.GetString("1314", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match Note....
        /// </summary>
        public static string _1316 {
            get {
                return ResourceManager.GetString("1316", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to During the Computation, a matched document will have Move Request after this date is reached. This date will be the move request date.
        /// </summary>
        public static string _1317 {
            get {
                return ResourceManager.GetString("1317", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add a comment for this match. Do not include code information.
        /// </summary>
        public static string _1318 {
            get {
                return ResourceManager.GetString("1318", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to end_of_update_preview.
        /// </summary>
        public static string _1319 {
            get {
                return ResourceManager.GetString("1319", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to start_of_update_preview.
        /// </summary>
        public static string _132 {
            get {
                return ResourceManager.GetString("132", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to end_of_select_view_preview.
        /// </summary>
        public static string _1320 {
            get {
                return ResourceManager.GetString("1320", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to start_of_select_view_preview.
        /// </summary>
        public static string _1321 {
            get {
                return ResourceManager.GetString("1321", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to end_of_update_notes_preview.
        /// </summary>
        public static string _1322 {
            get {
                return ResourceManager.GetString("1322", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to start_of_update_notes_preview.
        /// </summary>
        public static string _1323 {
            get {
                return ResourceManager.GetString("1323", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All fields with red * are required.
        /// </summary>
        public static string _1324 {
            get {
                return ResourceManager.GetString("1324", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  : Not Checked.
        /// </summary>
        public static string _1325 {
            get {
                return ResourceManager.GetString("1325", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order Later Than.
        /// </summary>
        public static string _1326 {
            get {
                return ResourceManager.GetString("1326", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Utilization.
        /// </summary>
        public static string _1327 {
            get {
                return ResourceManager.GetString("1327", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  related Component(s).
        /// </summary>
        public static string _1328 {
            get {
                return ResourceManager.GetString("1328", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Not Checked... (Check the No move Box and Save).
        /// </summary>
        public static string _1329 {
            get {
                return ResourceManager.GetString("1329", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Match List.
        /// </summary>
        public static string _133 {
            get {
                return ResourceManager.GetString("133", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCG Components for: .
        /// </summary>
        public static string _1330 {
            get {
                return ResourceManager.GetString("1330", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loved.
        /// </summary>
        public static string _1331 {
            get {
                return ResourceManager.GetString("1331", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show More.
        /// </summary>
        public static string _1332 {
            get {
                return ResourceManager.GetString("1332", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Less.
        /// </summary>
        public static string _1333 {
            get {
                return ResourceManager.GetString("1333", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Show More ...
        /// </summary>
        public static string _1334 {
            get {
                return ResourceManager.GetString("1334", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Show Less ...
        /// </summary>
        public static string _1335 {
            get {
                return ResourceManager.GetString("1335", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage Library User Defined Type.
        /// </summary>
        public static string _1336 {
            get {
                return ResourceManager.GetString("1336", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to end_of_field_values.
        /// </summary>
        public static string _1337 {
            get {
                return ResourceManager.GetString("1337", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to start_of_field_values.
        /// </summary>
        public static string _1338 {
            get {
                return ResourceManager.GetString("1338", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to start_of_saved_component.
        /// </summary>
        public static string _1339 {
            get {
                return ResourceManager.GetString("1339", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Of Contents.
        /// </summary>
        public static string _134 {
            get {
                return ResourceManager.GetString("134", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to end_of_savedcomponent.
        /// </summary>
        public static string _1340 {
            get {
                return ResourceManager.GetString("1340", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to main.
        /// </summary>
        public static string _1341 {
            get {
                return ResourceManager.GetString("1341", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to start_of_savedcomponent.
        /// </summary>
        public static string _1342 {
            get {
                return ResourceManager.GetString("1342", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to start_of_totaluta.
        /// </summary>
        public static string _1343 {
            get {
                return ResourceManager.GetString("1343", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Last Modified .
        /// </summary>
        public static string _1344 {
            get {
                return ResourceManager.GetString("1344", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Parent.
        /// </summary>
        public static string _1345 {
            get {
                return ResourceManager.GetString("1345", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Parent.
        /// </summary>
        public static string _1346 {
            get {
                return ResourceManager.GetString("1346", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Ordered.
        /// </summary>
        public static string _1347 {
            get {
                return ResourceManager.GetString("1347", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Ordered.
        /// </summary>
        public static string _1348 {
            get {
                return ResourceManager.GetString("1348", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  loved.
        /// </summary>
        public static string _1349 {
            get {
                return ResourceManager.GetString("1349", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Match List.
        /// </summary>
        public static string _135 {
            get {
                return ResourceManager.GetString("135", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Match List.
        /// </summary>
        public static string _1350 {
            get {
                return ResourceManager.GetString("1350", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string _1351 {
            get {
                return ResourceManager.GetString("1351", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From.
        /// </summary>
        public static string _1352 {
            get {
                return ResourceManager.GetString("1352", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to kg.
        /// </summary>
        public static string _1353 {
            get {
                return ResourceManager.GetString("1353", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to meter.
        /// </summary>
        public static string _1354 {
            get {
                return ResourceManager.GetString("1354", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to seconds.
        /// </summary>
        public static string _1355 {
            get {
                return ResourceManager.GetString("1355", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OrderLaterThan.
        /// </summary>
        public static string _1356 {
            get {
                return ResourceManager.GetString("1356", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MoveRequest.
        /// </summary>
        public static string _1357 {
            get {
                return ResourceManager.GetString("1357", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End_of_ List of Component.
        /// </summary>
        public static string _1358 {
            get {
                return ResourceManager.GetString("1358", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ImportMLWorkLoad.
        /// </summary>
        public static string _1359 {
            get {
                return ResourceManager.GetString("1359", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Properties Move Request.
        /// </summary>
        public static string _136 {
            get {
                return ResourceManager.GetString("136", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ordinal.
        /// </summary>
        public static string _1360 {
            get {
                return ResourceManager.GetString("1360", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Match List Name.
        /// </summary>
        public static string _1361 {
            get {
                return ResourceManager.GetString("1361", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old Match List Name.
        /// </summary>
        public static string _1362 {
            get {
                return ResourceManager.GetString("1362", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ImportMLInfo.
        /// </summary>
        public static string _1363 {
            get {
                return ResourceManager.GetString("1363", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Properties New Revision.
        /// </summary>
        public static string _1364 {
            get {
                return ResourceManager.GetString("1364", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to endhdrdclfile.
        /// </summary>
        public static string _1365 {
            get {
                return ResourceManager.GetString("1365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to end_of_file.
        /// </summary>
        public static string _1366 {
            get {
                return ResourceManager.GetString("1366", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match List Delete.
        /// </summary>
        public static string _1367 {
            get {
                return ResourceManager.GetString("1367", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to begindocument.
        /// </summary>
        public static string _1368 {
            get {
                return ResourceManager.GetString("1368", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match List Delete is in progress. &lt;br/&gt;Running in background... &lt;br/&gt; &lt;br/&gt; You will receive an E-Plus notification once completed.
        /// </summary>
        public static string _1369 {
            get {
                return ResourceManager.GetString("1369", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string _137 {
            get {
                return ResourceManager.GetString("137", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to end_of_document.
        /// </summary>
        public static string _1370 {
            get {
                return ResourceManager.GetString("1370", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to begindocumentproperties.
        /// </summary>
        public static string _1371 {
            get {
                return ResourceManager.GetString("1371", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match List Export.
        /// </summary>
        public static string _1372 {
            get {
                return ResourceManager.GetString("1372", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pending the Export is in progress.&lt;br/&gt;Running in background... &lt;br/&gt;&lt;br/&gt;You will receive an E-Plus notification once completed.&lt;br/&gt;No file size limit.&lt;br/&gt;Please do not export again the same file.
        /// </summary>
        public static string _1373 {
            get {
                return ResourceManager.GetString("1373", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to endofreplaceabletext;;.
        /// </summary>
        public static string _1374 {
            get {
                return ResourceManager.GetString("1374", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notify Stakeholder.
        /// </summary>
        public static string _1375 {
            get {
                return ResourceManager.GetString("1375", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to REFDSG.
        /// </summary>
        public static string _1376 {
            get {
                return ResourceManager.GetString("1376", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        public static string _1377 {
            get {
                return ResourceManager.GetString("1377", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to emailfrom.
        /// </summary>
        public static string _1378 {
            get {
                return ResourceManager.GetString("1378", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to emailp2p2.
        /// </summary>
        public static string _1379 {
            get {
                return ResourceManager.GetString("1379", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Revision.
        /// </summary>
        public static string _138 {
            get {
                return ResourceManager.GetString("138", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to emailbody.
        /// </summary>
        public static string _1380 {
            get {
                return ResourceManager.GetString("1380", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to emailto.
        /// </summary>
        public static string _1381 {
            get {
                return ResourceManager.GetString("1381", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to emailcc.
        /// </summary>
        public static string _1382 {
            get {
                return ResourceManager.GetString("1382", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to emailsubject.
        /// </summary>
        public static string _1383 {
            get {
                return ResourceManager.GetString("1383", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attachment.
        /// </summary>
        public static string _1384 {
            get {
                return ResourceManager.GetString("1384", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DRWNum.
        /// </summary>
        public static string _1385 {
            get {
                return ResourceManager.GetString("1385", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCGNo.
        /// </summary>
        public static string _1386 {
            get {
                return ResourceManager.GetString("1386", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string _1387 {
            get {
                return ResourceManager.GetString("1387", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Defined : .
        /// </summary>
        public static string _1388 {
            get {
                return ResourceManager.GetString("1388", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document ID.
        /// </summary>
        public static string _1389 {
            get {
                return ResourceManager.GetString("1389", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ok.
        /// </summary>
        public static string _139 {
            get {
                return ResourceManager.GetString("139", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Preview.
        /// </summary>
        public static string _1390 {
            get {
                return ResourceManager.GetString("1390", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage
        ///Select your preferred view of the
        ///data..
        /// </summary>
        public static string _1391 {
            get {
                return ResourceManager.GetString("1391", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match Lists.
        /// </summary>
        public static string _1392 {
            get {
                return ResourceManager.GetString("1392", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        public static string _1393 {
            get {
                return ResourceManager.GetString("1393", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        public static string _1394 {
            get {
                return ResourceManager.GetString("1394", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have more than 1 draft Match Lists. Deleting this Match List will discard all Match List Drafts. Continue?.
        /// </summary>
        public static string _1395 {
            get {
                return ResourceManager.GetString("1395", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have more than 1 unsaved Matches. Doing this will also discard the drafts. Do you want to continue?.
        /// </summary>
        public static string _1396 {
            get {
                return ResourceManager.GetString("1396", resourceCulture);
            }
        }
        
        public static string _1397 {
            get {
                return ResourceManager.GetString("1397", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You will not receive any notifications.&lt;br&gt; Save anyway?.
        /// </summary>
        public static string _1398 {
            get {
                return ResourceManager.GetString("1398", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;br&gt; Page cannot be displayed in a frame.&lt;br&gt;.
        /// </summary>
        public static string _1399 {
            get {
                return ResourceManager.GetString("1399", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Match List.
        /// </summary>
        public static string _14 {
            get {
                return ResourceManager.GetString("14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCG.
        /// </summary>
        public static string _140 {
            get {
                return ResourceManager.GetString("140", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Plug &amp; Play Options needed in components.&lt;br /&gt;Unable to save ...&lt; br /&gt;Please update UI configuration or Config if this is Power Dust. &lt;br&gt;.
        /// </summary>
        public static string _1400 {
            get {
                return ResourceManager.GetString("1400", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  already exist in the Database.&lt; br /&gt;Unable to save ...&lt; br /&gt;Please update this page or reload...&lt; br /&gt;.
        /// </summary>
        public static string _1401 {
            get {
                return ResourceManager.GetString("1401", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  save successfully.
        /// </summary>
        public static string _1402 {
            get {
                return ResourceManager.GetString("1402", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  not saved.
        /// </summary>
        public static string _1403 {
            get {
                return ResourceManager.GetString("1403", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass update error. &lt;br/&gt;Only one Cross Reference (from) Matching Component per document allowed&lt;br/&gt;Please contact your local Administrator.
        /// </summary>
        public static string _1404 {
            get {
                return ResourceManager.GetString("1404", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error! Please be sure that the Category Value already exist in the database.
        /// </summary>
        public static string _1405 {
            get {
                return ResourceManager.GetString("1405", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error! Please be sure that the USS Level 3 already exist in the DB.
        /// </summary>
        public static string _1406 {
            get {
                return ResourceManager.GetString("1406", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error! Please be sure that the Organization Component Type already exist in the database.
        /// </summary>
        public static string _1407 {
            get {
                return ResourceManager.GetString("1407", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;table width = 100% ;background-color:#CCCCCC ;font-size: 1.1em;font-family:'Arial Unicode MS';color:#1c2852;vertical-align:middle;text-align:left;font-style:italic;font-weight:bold&gt; &lt;tr&gt;; ; ; .
        /// </summary>
        public static string _1408 {
            get {
                return ResourceManager.GetString("1408", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A custom CSS or C4P Category defined must have a valid UnitOwner, Ppathus and Tsegment value&lt;br/&gt;Please contact Your Local MATCHES Administrator.
        /// </summary>
        public static string _1409 {
            get {
                return ResourceManager.GetString("1409", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear MatchLists.
        /// </summary>
        public static string _141 {
            get {
                return ResourceManager.GetString("141", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Component Id validation in progress...&lt;br&gt;.
        /// </summary>
        public static string _1410 {
            get {
                return ResourceManager.GetString("1410", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;br/&gt;Validation Complete!&lt;br/&gt;.
        /// </summary>
        public static string _1411 {
            get {
                return ResourceManager.GetString("1411", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this property? 
        ///           
        ///           If this property is part of a Library PF path, it will be also removed in the Library.
        /// </summary>
        public static string _1412 {
            get {
                return ResourceManager.GetString("1412", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is currently NO ATTRIBUTES held on this drawing. Please save at least one to continue:
        ///        &lt;br&gt;&lt;br&gt;
        ///        Drawing Branch and Rev will be pulled from drawing entry to store with your component ATR.
        /// </summary>
        public static string _1413 {
            get {
                return ResourceManager.GetString("1413", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to fetching C3P Lookup data..
        /// </summary>
        public static string _1414 {
            get {
                return ResourceManager.GetString("1414", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p class=&apos;footer&apos;&gt; Copyright &amp;copy; Confidential, All Rights Reserved.
        /// </summary>
        public static string _1415 {
            get {
                return ResourceManager.GetString("1415", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string _1416 {
            get {
                return ResourceManager.GetString("1416", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZENVAFEN Domain Property.
        /// </summary>
        public static string _1417 {
            get {
                return ResourceManager.GetString("1417", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent By: .
        /// </summary>
        public static string _1418 {
            get {
                return ResourceManager.GetString("1418", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent By.
        /// </summary>
        public static string _1419 {
            get {
                return ResourceManager.GetString("1419", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lookup.
        /// </summary>
        public static string _142 {
            get {
                return ResourceManager.GetString("142", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZENVAFEN Matches.
        /// </summary>
        public static string _1420 {
            get {
                return ResourceManager.GetString("1420", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZENVAFEN Properties.
        /// </summary>
        public static string _1421 {
            get {
                return ResourceManager.GetString("1421", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload .
        /// </summary>
        public static string _1422 {
            get {
                return ResourceManager.GetString("1422", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order Later Than .
        /// </summary>
        public static string _1423 {
            get {
                return ResourceManager.GetString("1423", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are about to open the following discussion link in a new window.&lt;br&gt; Discussion link will be stored into your local&apos;s Document library.
        /// </summary>
        public static string _1424 {
            get {
                return ResourceManager.GetString("1424", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Matches.
        /// </summary>
        public static string _1425 {
            get {
                return ResourceManager.GetString("1425", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: &lt;br&gt;When deleting a Match List you will also lose all the Matches associated with this Match List.
        /// </summary>
        public static string _1426 {
            get {
                return ResourceManager.GetString("1426", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: &lt;br&gt;When deleting a Library Document all the Documents belonging to this library will be deleted.
        /// </summary>
        public static string _1427 {
            get {
                return ResourceManager.GetString("1427", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: &lt;br&gt;When deleting a Project you will also lose all the Documents and Matches associated with this Project.
        /// </summary>
        public static string _1428 {
            get {
                return ResourceManager.GetString("1428", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: &lt;br&gt;When deleting a Document you will also lose all the Matches associated with the Document.
        /// </summary>
        public static string _1429 {
            get {
                return ResourceManager.GetString("1429", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocumentMoveRequest.aspx.
        /// </summary>
        public static string _143 {
            get {
                return ResourceManager.GetString("143", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: &lt;br&gt;When Setting Document Status Draft or Revoked all the Match Lists associated with the Document will be set to Draft.
        /// </summary>
        public static string _1430 {
            get {
                return ResourceManager.GetString("1430", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: &lt;br&gt;When Setting Document Status Draft or Revoked all the Match Lists associated with the Document will be set to Draft.
        /// </summary>
        public static string _1431 {
            get {
                return ResourceManager.GetString("1431", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID.
        /// </summary>
        public static string _1433 {
            get {
                return ResourceManager.GetString("1433", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PM.
        /// </summary>
        public static string _1434 {
            get {
                return ResourceManager.GetString("1434", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domain.
        /// </summary>
        public static string _1435 {
            get {
                return ResourceManager.GetString("1435", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orderable.
        /// </summary>
        public static string _1436 {
            get {
                return ResourceManager.GetString("1436", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non-Orderable.
        /// </summary>
        public static string _1437 {
            get {
                return ResourceManager.GetString("1437", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match List Components.
        /// </summary>
        public static string _1438 {
            get {
                return ResourceManager.GetString("1438", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sourcing.
        /// </summary>
        public static string _1439 {
            get {
                return ResourceManager.GetString("1439", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocumentProperties.apsx .
        /// </summary>
        public static string _144 {
            get {
                return ResourceManager.GetString("144", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group : .
        /// </summary>
        public static string _1440 {
            get {
                return ResourceManager.GetString("1440", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HP : .
        /// </summary>
        public static string _1441 {
            get {
                return ResourceManager.GetString("1441", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station : .
        /// </summary>
        public static string _1442 {
            get {
                return ResourceManager.GetString("1442", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Region : .
        /// </summary>
        public static string _1443 {
            get {
                return ResourceManager.GetString("1443", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;ul&gt;.
        /// </summary>
        public static string _1444 {
            get {
                return ResourceManager.GetString("1444", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Matching Component per Region.&lt;br&gt;.
        /// </summary>
        public static string _1445 {
            get {
                return ResourceManager.GetString("1445", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Matching Component per ID.&lt;br&gt;.
        /// </summary>
        public static string _1446 {
            get {
                return ResourceManager.GetString("1446", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Matching Component per HP.&lt;br&gt;.
        /// </summary>
        public static string _1447 {
            get {
                return ResourceManager.GetString("1447", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Matching Component per Station.&lt;br&gt;.
        /// </summary>
        public static string _1448 {
            get {
                return ResourceManager.GetString("1448", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Matching Component per Group.&lt;br&gt;.
        /// </summary>
        public static string _1449 {
            get {
                return ResourceManager.GetString("1449", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RelatedComponent.
        /// </summary>
        public static string _145 {
            get {
                return ResourceManager.GetString("145", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name List.
        /// </summary>
        public static string _1450 {
            get {
                return ResourceManager.GetString("1450", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Park&lt;br&gt;.
        /// </summary>
        public static string _1451 {
            get {
                return ResourceManager.GetString("1451", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You will then be taken to the last selected component to start data entry &lt;br&gt; For additional assistance please contact your administrator.
        ///   
        ///   &lt;br&gt;&lt;br&gt;.
        /// </summary>
        public static string _1452 {
            get {
                return ResourceManager.GetString("1452", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is a Reporting Point Pair
        ///         &lt;br&gt; Source From : .
        /// </summary>
        public static string _1453 {
            get {
                return ResourceManager.GetString("1453", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source To : .
        /// </summary>
        public static string _1454 {
            get {
                return ResourceManager.GetString("1454", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Ordinal : .
        /// </summary>
        public static string _1455 {
            get {
                return ResourceManager.GetString("1455", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To insure all matching is captured correctly, please click HERE to view applicable nodes &lt;br&gt;  
        ///   If naming convention matches a Library DCG Component, Click &lt;a href=&apos;MatchRegion.aspx&apos; target=_blank&gt; HERE &lt;/a&gt;  For Additional Support.
        /// </summary>
        public static string _1456 {
            get {
                return ResourceManager.GetString("1456", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading... Fetching DCG Library Matches for: .
        /// </summary>
        public static string _1457 {
            get {
                return ResourceManager.GetString("1457", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About MATCHES.
        /// </summary>
        public static string _1458 {
            get {
                return ResourceManager.GetString("1458", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to e-plus notification service and FMCX-NextGen.
        /// </summary>
        public static string _1459 {
            get {
                return ResourceManager.GetString("1459", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match List:.
        /// </summary>
        public static string _146 {
            get {
                return ResourceManager.GetString("146", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create From .
        /// </summary>
        public static string _1460 {
            get {
                return ResourceManager.GetString("1460", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZENVAFEN ID : .
        /// </summary>
        public static string _1461 {
            get {
                return ResourceManager.GetString("1461", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Desc to: .
        /// </summary>
        public static string _1462 {
            get {
                return ResourceManager.GetString("1462", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Desc from: .
        /// </summary>
        public static string _1463 {
            get {
                return ResourceManager.GetString("1463", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit : .
        /// </summary>
        public static string _1464 {
            get {
                return ResourceManager.GetString("1464", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station Name .
        /// </summary>
        public static string _1465 {
            get {
                return ResourceManager.GetString("1465", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Validation.
        /// </summary>
        public static string _1466 {
            get {
                return ResourceManager.GetString("1466", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station Name.
        /// </summary>
        public static string _1467 {
            get {
                return ResourceManager.GetString("1467", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Component Details: .
        /// </summary>
        public static string _1468 {
            get {
                return ResourceManager.GetString("1468", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p class=&apos;c3&apos;&gt;No Chart Data to be Displayed.
        /// </summary>
        public static string _1469 {
            get {
                return ResourceManager.GetString("1469", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Document.
        /// </summary>
        public static string _147 {
            get {
                return ResourceManager.GetString("147", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Book Cover Preview.
        /// </summary>
        public static string _1470 {
            get {
                return ResourceManager.GetString("1470", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage.
        /// </summary>
        public static string _1471 {
            get {
                return ResourceManager.GetString("1471", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage MATCHES Library Users.
        /// </summary>
        public static string _1472 {
            get {
                return ResourceManager.GetString("1472", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of MATCHES Library Users.
        /// </summary>
        public static string _1473 {
            get {
                return ResourceManager.GetString("1473", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Name or Email.
        /// </summary>
        public static string _1474 {
            get {
                return ResourceManager.GetString("1474", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add MATCHES Library User.
        /// </summary>
        public static string _1475 {
            get {
                return ResourceManager.GetString("1475", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update MATCHES Library User.
        /// </summary>
        public static string _1476 {
            get {
                return ResourceManager.GetString("1476", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to Delete this Document Data?.
        /// </summary>
        public static string _1477 {
            get {
                return ResourceManager.GetString("1477", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to Delete this Project Data?.
        /// </summary>
        public static string _1478 {
            get {
                return ResourceManager.GetString("1478", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to Delete this Library Document Data?.
        /// </summary>
        public static string _1479 {
            get {
                return ResourceManager.GetString("1479", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string _148 {
            get {
                return ResourceManager.GetString("148", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to Delete this Match List Data?.
        /// </summary>
        public static string _1480 {
            get {
                return ResourceManager.GetString("1480", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;br&gt; &lt;br&gt; Recent Reports.
        /// </summary>
        public static string _1481 {
            get {
                return ResourceManager.GetString("1481", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production Matches.
        /// </summary>
        public static string _1482 {
            get {
                return ResourceManager.GetString("1482", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List your Project to address:.
        /// </summary>
        public static string _1483 {
            get {
                return ResourceManager.GetString("1483", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to or call: .
        /// </summary>
        public static string _1484 {
            get {
                return ResourceManager.GetString("1484", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add/Edit/Remove PF Paths.
        /// </summary>
        public static string _1485 {
            get {
                return ResourceManager.GetString("1485", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MATCHES URL .
        /// </summary>
        public static string _1486 {
            get {
                return ResourceManager.GetString("1486", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct Refer Component.
        /// </summary>
        public static string _1487 {
            get {
                return ResourceManager.GetString("1487", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact: .
        /// </summary>
        public static string _1488 {
            get {
                return ResourceManager.GetString("1488", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Library Documents.
        /// </summary>
        public static string _1489 {
            get {
                return ResourceManager.GetString("1489", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;span&gt; .
        /// </summary>
        public static string _149 {
            get {
                return ResourceManager.GetString("149", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Administration.
        /// </summary>
        public static string _1490 {
            get {
                return ResourceManager.GetString("1490", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click Here 
        ///       for more info &lt;br&gt; &lt;br&gt; .
        /// </summary>
        public static string _1491 {
            get {
                return ResourceManager.GetString("1491", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By:.
        /// </summary>
        public static string _1492 {
            get {
                return ResourceManager.GetString("1492", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Document.
        /// </summary>
        public static string _1493 {
            get {
                return ResourceManager.GetString("1493", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;br&gt; match list generates a book based on the existing data. A sudden print on demand within this tool will take between instances of 5 minutes or more if pagination is advanced or surpasses 10,000 pages.  Be certain that when a book is being generated to be patient.  Not to rapid click generate.  This will create several copies in the queue to be created and will ultimately slow the tool down for other uses.&lt;br&gt;Custom Book Creation is For RMEX use only and can be acquired from asking an RMEX Doc Control for a link or PDF to use.&lt;br&gt;.
        /// </summary>
        public static string _1494 {
            get {
                return ResourceManager.GetString("1494", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label Value.
        /// </summary>
        public static string _1495 {
            get {
                return ResourceManager.GetString("1495", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One Table At Ends Up To Max Of (Bk Mk): .
        /// </summary>
        public static string _1496 {
            get {
                return ResourceManager.GetString("1496", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print single match list. (May Or May Not Also Be In A Controlled Library Document).
        /// </summary>
        public static string _1497 {
            get {
                return ResourceManager.GetString("1497", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to document matches report.
        /// </summary>
        public static string _1498 {
            get {
                return ResourceManager.GetString("1498", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p class=&apos;required_txt&apos;&gt; Disclaimer: &lt;br/&gt;Approved print of an official Jobsheet or group of Jobsheets, All Rights and Policies related to controlled documents applies. &lt;br&gt;.
        /// </summary>
        public static string _1499 {
            get {
                return ResourceManager.GetString("1499", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms and conditions.
        /// </summary>
        public static string _15 {
            get {
                return ResourceManager.GetString("15", resourceCulture);
            }
        }
        
        public static string _150 {
            get {
                return ResourceManager.GetString("150", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;br&gt; Document History Report allows for document matches and tracking all in one spot! &lt;br&gt;If you select an Uncontrolled Document your tracking may differ from the days displayed. &lt;br&gt;This is due to the fact that the date is the last matchlist modifier.. This is different then the LCO/SCO/Rev/Revbar value on the document..
        /// </summary>
        public static string _1500 {
            get {
                return ResourceManager.GetString("1500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct Refer to Component.
        /// </summary>
        public static string _1501 {
            get {
                return ResourceManager.GetString("1501", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct Refer Current Status: .
        /// </summary>
        public static string _1502 {
            get {
                return ResourceManager.GetString("1502", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cross Reference to Component.
        /// </summary>
        public static string _1503 {
            get {
                return ResourceManager.GetString("1503", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cross Refer Current Status: .
        /// </summary>
        public static string _1504 {
            get {
                return ResourceManager.GetString("1504", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prime Mover Backup.
        /// </summary>
        public static string _1505 {
            get {
                return ResourceManager.GetString("1505", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Current Status: .
        /// </summary>
        public static string _1506 {
            get {
                return ResourceManager.GetString("1506", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matches With Arrow Is The Prime Mover Set.
        /// </summary>
        public static string _1507 {
            get {
                return ResourceManager.GetString("1507", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct Refer Component.
        /// </summary>
        public static string _1508 {
            get {
                return ResourceManager.GetString("1508", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cross Reference Component.
        /// </summary>
        public static string _1509 {
            get {
                return ResourceManager.GetString("1509", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch.
        /// </summary>
        public static string _151 {
            get {
                return ResourceManager.GetString("151", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Refer Component.
        /// </summary>
        public static string _1510 {
            get {
                return ResourceManager.GetString("1510", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ConsumedWork.
        /// </summary>
        public static string _1511 {
            get {
                return ResourceManager.GetString("1511", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You Will Replace Drawing Document To Match List, Click Cancel To Stop And Keep Current Values?.
        /// </summary>
        public static string _1512 {
            get {
                return ResourceManager.GetString("1512", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms and Conditions.
        /// </summary>
        public static string _1513 {
            get {
                return ResourceManager.GetString("1513", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release Notes.
        /// </summary>
        public static string _1514 {
            get {
                return ResourceManager.GetString("1514", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email Administrator.
        /// </summary>
        public static string _1515 {
            get {
                return ResourceManager.GetString("1515", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Last 30 days).
        /// </summary>
        public static string _1516 {
            get {
                return ResourceManager.GetString("1516", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cross Reference.
        /// </summary>
        public static string _1517 {
            get {
                return ResourceManager.GetString("1517", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup.
        /// </summary>
        public static string _1518 {
            get {
                return ResourceManager.GetString("1518", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Archived Document.
        /// </summary>
        public static string _1519 {
            get {
                return ResourceManager.GetString("1519", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Help.
        /// </summary>
        public static string _152 {
            get {
                return ResourceManager.GetString("152", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup nhhzhe Domain.
        /// </summary>
        public static string _1520 {
            get {
                return ResourceManager.GetString("1520", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main Matching Module.
        /// </summary>
        public static string _1521 {
            get {
                return ResourceManager.GetString("1521", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch Matching.
        /// </summary>
        public static string _1522 {
            get {
                return ResourceManager.GetString("1522", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents Don&apos;t Match Exactly&lt;Br /&gt;&lt;br /&gt;Continue Matching?.
        /// </summary>
        public static string _1523 {
            get {
                return ResourceManager.GetString("1523", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Book Cover Preview.
        /// </summary>
        public static string _1524 {
            get {
                return ResourceManager.GetString("1524", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ;.
        /// </summary>
        public static string _1525 {
            get {
                return ResourceManager.GetString("1525", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next Page Link.
        /// </summary>
        public static string _1526 {
            get {
                return ResourceManager.GetString("1526", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ;;.
        /// </summary>
        public static string _1527 {
            get {
                return ResourceManager.GetString("1527", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UncontrolledDocumentsReport.
        /// </summary>
        public static string _1528 {
            get {
                return ResourceManager.GetString("1528", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PF Path Value.
        /// </summary>
        public static string _1529 {
            get {
                return ResourceManager.GetString("1529", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SCO.
        /// </summary>
        public static string _153 {
            get {
                return ResourceManager.GetString("153", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PF Path Name.
        /// </summary>
        public static string _1530 {
            get {
                return ResourceManager.GetString("1530", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCN Modified.
        /// </summary>
        public static string _1531 {
            get {
                return ResourceManager.GetString("1531", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PF Paths.
        /// </summary>
        public static string _1532 {
            get {
                return ResourceManager.GetString("1532", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCN Movements.
        /// </summary>
        public static string _1533 {
            get {
                return ResourceManager.GetString("1533", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;div id=&apos;note_box&apos;&gt;&lt;div id=&apos;note_heading&apos;&gt;&lt;/div&gt;  &lt;div class=&apos;header_floater&apos;&gt;&lt;div&gt; &lt;div class=&apos;kp-entity&apos;&gt;&lt;div class=&apos;content&apos;&gt; &lt;label&gt;.
        /// </summary>
        public static string _1534 {
            get {
                return ResourceManager.GetString("1534", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p class=&apos;required_txt&apos;&gt; Target Droid Version 4.4 &gt;.
        /// </summary>
        public static string _1535 {
            get {
                return ResourceManager.GetString("1535", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AdminAccountProperties.aspx .
        /// </summary>
        public static string _1536 {
            get {
                return ResourceManager.GetString("1536", resourceCulture);
            }
        }
    }
}
