/*
 * Exposes a set of culture-specific text entries as static, read-only string properties, and each
 * property looks up one resource key through the ResourceManager member using the resourceCulture
 * value. Nothing is cached, combined or checked here. Every read of a property makes a new
 * GetString call with the key written as a literal in its getter, so callers get whatever the
 * resource store and the current resourceCulture give at that moment. The properties share only
 * those two static members and can be read in any order.
 */
namespace jaltaRen.Framework.ContactCenterManagement.LookupEx {
    internal partial class de_DE {
        
        /// <summary>
        /// C# identifiers cannot begin with a digit, so each property name is its key with a
        /// leading underscore: _4035 reads key "4035". Only the string literal passed to GetString
        /// decides which entry is read, and the property name plays no part in the lookup. Renaming
        /// a property therefore keeps its text, while editing the literal points the same property
        /// at a different entry with no compile-time warning.
        /// </summary>
        internal static string _4035 {
            // The getter has no setter and no backing field, so this class holds none of these
            // strings itself and has nothing to reset or invalidate. The value always comes from
            // the lookup below.
            get {
                // The culture argument is read from resourceCulture on every call rather than
                // captured once. If that value changes between two reads of this property, the
                // second read is resolved against the new value.
                return ResourceManager.GetString("4035", resourceCulture);
            }
        }
        
        internal static string _4036 {
            get {
                return ResourceManager.GetString("4036", resourceCulture);
            }
        }
        
        internal static string _4037 {
            get {
                return ResourceManager.GetString("4037", resourceCulture);
            }
        }
        
        internal static string _4038 {
            get {
                return ResourceManager.GetString("4038", resourceCulture);
            }
        }
        
        internal static string _4039 {
            get {
                return ResourceManager.GetString("4039", resourceCulture);
            }
        }
        
        /// <summary>
        /// _404 sits between _4039 and _4040 because the members are laid out in string order of
        /// their keys, not numeric order. Comparing "4039" with "404", the third characters '3' and
        /// '4' decide. "404" is a prefix of "4040", so it comes first. Placing a new entry by the
        /// same character-by-character comparison keeps the list searchable by eye.
        /// </summary>
        internal static string _404 {
            get {
                return ResourceManager.GetString("404", resourceCulture);
            }
        }
        
        internal static string _4040 {
            get {
                return ResourceManager.GetString("4040", resourceCulture);
            }
        }
        
        internal static string _4041 {
            get {
                return ResourceManager.GetString("4041", resourceCulture);
            }
        }
        
        internal static string _4042 {
            get {
                return ResourceManager.GetString("4042", resourceCulture);
            }
        }
        
        internal static string _4043 {
            get {
                return ResourceManager.GetString("4043", resourceCulture);
            }
        }
        
        internal static string _4044 {
            get {
                return ResourceManager.GetString("4044", resourceCulture);
            }
        }
        
        internal static string _4045 {
            get {
                return ResourceManager.GetString("4045", resourceCulture);
            }
        }
        
        internal static string _4046 {
            get {
                return ResourceManager.GetString("4046", resourceCulture);
            }
        }
        
        internal static string _4047 {
            get {
                return ResourceManager.GetString("4047", resourceCulture);
            }
        }
        
        internal static string _4048 {
            get {
                return ResourceManager.GetString("4048", resourceCulture);
            }
        }
        
        internal static string _4049 {
            get {
                return ResourceManager.GetString("4049", resourceCulture);
            }
        }
        
        internal static string _405 {
            get {
                return ResourceManager.GetString("405", resourceCulture);
            }
        }
        
        internal static string _4050 {
            get {
                return ResourceManager.GetString("4050", resourceCulture);
            }
        }
        
        internal static string _4051 {
            get {
                return ResourceManager.GetString("4051", resourceCulture);
            }
        }
        
        internal static string _4052 {
            get {
                return ResourceManager.GetString("4052", resourceCulture);
            }
        }
        
        internal static string _4053 {
            get {
                return ResourceManager.GetString("4053", resourceCulture);
            }
        }
        
        internal static string _4054 {
            get {
                return ResourceManager.GetString("4054", resourceCulture);
            }
        }
        
        internal static string _4055 {
            get {
                return ResourceManager.GetString("4055", resourceCulture);
            }
        }
        
        internal static string _4056 {
            get {
                return ResourceManager.GetString("4056", resourceCulture);
            }
        }
        
        internal static string _4057 {
            get {
                return ResourceManager.GetString("4057", resourceCulture);
            }
        }
        
        internal static string _4058 {
            get {
                return ResourceManager.GetString("4058", resourceCulture);
            }
        }
        
        internal static string _4059 {
            get {
                return ResourceManager.GetString("4059", resourceCulture);
            }
        }
        
        internal static string _406 {
            get {
                return ResourceManager.GetString("406", resourceCulture);
            }
        }
        
        internal static string _4060 {
            get {
                return ResourceManager.GetString("4060", resourceCulture);
            }
        }
        
        internal static string _4061 {
            get {
                return ResourceManager.GetString("4061", resourceCulture);
            }
        }
        
        internal static string _4062 {
            get {
                return ResourceManager.GetString("4062", resourceCulture);
            }
        }
        
        internal static string _4063 {
            get {
                return ResourceManager.GetString("4063", resourceCulture);
            }
        }
        
        internal static string _4064 {
            get {
                return ResourceManager.GetString("4064", resourceCulture);
            }
        }
        
        internal static string _4065 {
            get {
                return ResourceManager.GetString("4065", resourceCulture);
            }
        }
        
        internal static string _4066 {
            get {
                return ResourceManager.GetString("4066", resourceCulture);
            }
        }
        
        internal static string _4067 {
            get {
                return ResourceManager.GetString("4067", resourceCulture);
            }
        }
        
        internal static string _4068 {
            get {
                return ResourceManager.GetString("4068", resourceCulture);
            }
        }
        
        internal static string _4069 {
            get {
                return ResourceManager.GetString("4069", resourceCulture);
            }
        }
        
        internal static string _407 {
            get {
                return ResourceManager.GetString("407", resourceCulture);
            }
        }
        
        internal static string _4070 {
            get {
                return ResourceManager.GetString("4070", resourceCulture);
            }
        }
        
        internal static string _4071 {
            get {
                return ResourceManager.GetString("4071", resourceCulture);
            }
        }
        
        internal static string _4072 {
            get {
                return ResourceManager.GetString("4072", resourceCulture);
            }
        }
        
        internal static string _4073 {
            get {
                return ResourceManager.GetString("4073", resourceCulture);
            }
        }
        
        /// <summary>
        /// There is no _4074 member: 4073 is followed directly by 4075, and the exposed keys are
        /// sparse elsewhere too. A neighbouring number is no guide to whether a key has a property
        /// here. An entry without one needs a new getter written the same way, with the literal
        /// equal to the name minus its underscore.
        /// </summary>
        internal static string _4075 {
            get {
                return ResourceManager.GetString("4075", resourceCulture);
            }
        }
        
        internal static string _408 {
            get {
                return ResourceManager.GetString("408", resourceCulture);
            }
        }
        
        internal static string _409 {
            get {
                return ResourceManager.GetString("409", resourceCulture);
            }
        }
        
        /// <summary>
        /// _41 follows _409 under the same string ordering. "409" and "41" differ at the second
        /// character, '0' before '1', so the two-character key lands after every key starting with
        /// "40" and before "410".
        /// </summary>
        internal static string _41 {
            get {
                return ResourceManager.GetString("41", resourceCulture);
            }
        }
        
        internal static string _410 {
            get {
                return ResourceManager.GetString("410", resourceCulture);
            }
        }
        
        internal static string _411 {
            get {
                return ResourceManager.GetString("411", resourceCulture);
            }
        }
        
        internal static string _412 {
            get {
                return ResourceManager.GetString("412", resourceCulture);
            }
        }
        
        /// <summary>
        /// "4126" and "4128" come after "412" and before "413". Both start with "412" and are
        /// longer than it, and "412" vs "413" is decided at the third character. Four-digit keys
        /// can therefore appear in the middle of the three-digit run.
        /// </summary>
        internal static string _4126 {
            get {
                return ResourceManager.GetString("4126", resourceCulture);
            }
        }
        
        internal static string _4128 {
            get {
                return ResourceManager.GetString("4128", resourceCulture);
            }
        }
        
        internal static string _413 {
            get {
                return ResourceManager.GetString("413", resourceCulture);
            }
        }
        
        internal static string _4135 {
            get {
                return ResourceManager.GetString("4135", resourceCulture);
            }
        }
        
        internal static string _4137 {
            get {
                return ResourceManager.GetString("4137", resourceCulture);
            }
        }
        
        internal static string _414 {
            get {
                return ResourceManager.GetString("414", resourceCulture);
            }
        }
        
        internal static string _415 {
            get {
                return ResourceManager.GetString("415", resourceCulture);
            }
        }
        
        internal static string _416 {
            get {
                return ResourceManager.GetString("416", resourceCulture);
            }
        }
        
        internal static string _417 {
            get {
                return ResourceManager.GetString("417", resourceCulture);
            }
        }

        /// <summary>
        /// _417 is followed by _419 because no _418 member exists. _42 comes only after the whole
        /// "41x" group, since "419" and "42" differ at the second character.
        /// </summary>
        internal static string _419 {
            get {
                return ResourceManager.GetString("419", resourceCulture);
            }
        }
        
        internal static string _42 {
            get {
                return ResourceManager.GetString("42", resourceCulture);
            }
        }
        
        internal static string _421 {
            get {
                return ResourceManager.GetString("421", resourceCulture);
            }
        }
        
        internal static string _422 {
            get {
                return ResourceManager.GetString("422", resourceCulture);
            }
        }
        
        internal static string _423 {
            get {
                return ResourceManager.GetString("423", resourceCulture);
            }
        }
        
        internal static string _424 {
            get {
                return ResourceManager.GetString("424", resourceCulture);
            }
        }
        
        internal static string _425 {
            get {
                return ResourceManager.GetString("425", resourceCulture);
            }
        }
        
        internal static string _426 {
            get {
                return ResourceManager.GetString("426", resourceCulture);
            }
        }
        
        internal static string _427 {
            get {
                return ResourceManager.GetString("427", resourceCulture);
            }
        }
        
        internal static string _428 {
            get {
                return ResourceManager.GetString("428", resourceCulture);
            }
        }
        
        internal static string _429 {
            get {
                return ResourceManager.GetString("429", resourceCulture);
            }
        }
        
        internal static string _43 {
            get {
                return ResourceManager.GetString("43", resourceCulture);
            }
        }
        
        internal static string _430 {
            get {
                return ResourceManager.GetString("430", resourceCulture);
            }
        }
        
        internal static string _431 {
            get {
                return ResourceManager.GetString("431", resourceCulture);
            }
        }
        
        internal static string _432 {
            get {
                return ResourceManager.GetString("432", resourceCulture);
            }
        }
        
        internal static string _433 {
            get {
                return ResourceManager.GetString("433", resourceCulture);
            }
        }
        
        internal static string _434 {
            get {
                return ResourceManager.GetString("434", resourceCulture);
            }
        }
        
        internal static string _435 {
            get {
                return ResourceManager.GetString("435", resourceCulture);
            }
        }
        
        internal static string _436 {
            get {
                return ResourceManager.GetString("436", resourceCulture);
            }
        }
        
        internal static string _437 {
            get {
                return ResourceManager.GetString("437", resourceCulture);
            }
        }
        
        internal static string _438 {
            get {
                return ResourceManager.GetString("438", resourceCulture);
            }
        }
        
        internal static string _439 {
            get {
                return ResourceManager.GetString("439", resourceCulture);
            }
        }
        
        internal static string _44 {
            get {
                return ResourceManager.GetString("44", resourceCulture);
            }
        }
        
        internal static string _440 {
            get {
                return ResourceManager.GetString("440", resourceCulture);
            }
        }
        
        internal static string _441 {
            get {
                return ResourceManager.GetString("441", resourceCulture);
            }
        }
        
        internal static string _442 {
            get {
                return ResourceManager.GetString("442", resourceCulture);
            }
        }

        internal static string _443 {
            get {
                return ResourceManager.GetString("443", resourceCulture);
            }
        }
        
        internal static string _444 {
            get {
                return ResourceManager.GetString("444", resourceCulture);
            }
        }
        
        internal static string _445 {
            get {
                return ResourceManager.GetString("445", resourceCulture);
            }
        }
        
        internal static string _446 {
            get {
                return ResourceManager.GetString("446", resourceCulture);
            }
        }
        
        internal static string _447 {
            get {
                return ResourceManager.GetString("447", resourceCulture);
            }
        }
        
        internal static string _448 {
            get {
                return ResourceManager.GetString("448", resourceCulture);
            }
        }
        
        internal static string _449 {
            get {
                return ResourceManager.GetString("449", resourceCulture);
            }
        }
        
        internal static string _45 {
            get {
                return ResourceManager.GetString("45", resourceCulture);
            }
        }
        
        internal static string _450 {
            get {
                return ResourceManager.GetString("450", resourceCulture);
            }
        }
        
        internal static string _451 {
            get {
                return ResourceManager.GetString("451", resourceCulture);
            }
        }
        
        internal static string _452 {
            get {
                return ResourceManager.GetString("452", resourceCulture);
            }
        }
        
        internal static string _453 {
            get {
                return ResourceManager.GetString("453", resourceCulture);
            }
        }
        
        internal static string _454 {
            get {
                return ResourceManager.GetString("454", resourceCulture);
            }
        }

        internal static string _455 {
            get {
                return ResourceManager.GetString("455", resourceCulture);
            }
        }
        
        internal static string _456 {
            get {
                return ResourceManager.GetString("456", resourceCulture);
            }
        }
        
        internal static string _457 {
            get {
                return ResourceManager.GetString("457", resourceCulture);
            }
        }
        
        internal static string _458 {
            get {
                return ResourceManager.GetString("458", resourceCulture);
            }
        }
        
        internal static string _459 {
            get {
                return ResourceManager.GetString("459", resourceCulture);
            }
        }
        
        internal static string _46 {
            get {
                return ResourceManager.GetString("46", resourceCulture);
            }
        }

        internal static string _460 {
            get {
                return ResourceManager.GetString("460", resourceCulture);
            }
        }
        
        internal static string _461 {
            get {
                return ResourceManager.GetString("461", resourceCulture);
            }
        }
        
        internal static string _462 {
            get {
                return ResourceManager.GetString("462", resourceCulture);
            }
        }
        
        internal static string _463 {
            get {
                return ResourceManager.GetString("463", resourceCulture);
            }
        }
        
        internal static string _464 {
            get {
                return ResourceManager.GetString("464", resourceCulture);
            }
        }
        
        internal static string _465 {
            get {
                return ResourceManager.GetString("465", resourceCulture);
            }
        }
        
        internal static string _466 {
            get {
                return ResourceManager.GetString("466", resourceCulture);
            }
        }
        
        internal static string _467 {
            get {
                return ResourceManager.GetString("467", resourceCulture);
            }
        }
        
        internal static string _468 {
            get {
                return ResourceManager.GetString("468", resourceCulture);
            }
        }
        
        internal static string _469 {
            get {
                return ResourceManager.GetString("469", resourceCulture);
            }
        }
        
        internal static string _47 {
            get {
                return ResourceManager.GetString("47", resourceCulture);
            }
        }
        
        internal static string _470 {
            get {
                return ResourceManager.GetString("470", resourceCulture);
            }
        }
        
        internal static string _471 {
            get {
                return ResourceManager.GetString("471", resourceCulture);
            }
        }
        
        internal static string _472 {
            get {
                return ResourceManager.GetString("472", resourceCulture);
            }
        }
        
        internal static string _473 {
            get {
                return ResourceManager.GetString("473", resourceCulture);
            }
        }
        
        internal static string _474 {
            get {
                return ResourceManager.GetString("474", resourceCulture);
            }
        }
        
        internal static string _475 {
            get {
                return ResourceManager.GetString("475", resourceCulture);
            }
        }
        
        internal static string _476 {
            get {
                return ResourceManager.GetString("476", resourceCulture);
            }
        }
        
        internal static string _477 {
            get {
                return ResourceManager.GetString("477", resourceCulture);
            }
        }
        
        internal static string _478 {
            get {
                return ResourceManager.GetString("478", resourceCulture);
            }
        }
        
        internal static string _479 {
            get {
                return ResourceManager.GetString("479", resourceCulture);
            }
        }
        
        internal static string _48 {
            get {
                return ResourceManager.GetString("48", resourceCulture);
            }
        }
        
        internal static string _480 {
            get {
                return ResourceManager.GetString("480", resourceCulture);
            }
        }
        
        internal static string _481 {
            get {
                return ResourceManager.GetString("481", resourceCulture);
            }
        }
        
        internal static string _482 {
            get {
                return ResourceManager.GetString("482", resourceCulture);
            }
        }
        
        internal static string _483 {
            get {
                return ResourceManager.GetString("483", resourceCulture);
            }
        }
        
        internal static string _484 {
            get {
                return ResourceManager.GetString("484", resourceCulture);
            }
        }
        
        internal static string _485 {
            get {
                return ResourceManager.GetString("485", resourceCulture);
            }
        }
        
        internal static string _486 {
            get {
                return ResourceManager.GetString("486", resourceCulture);
            }
        }
        
        internal static string _487 {
            get {
                return ResourceManager.GetString("487", resourceCulture);
            }
        }
        
        internal static string _488 {
            get {
                return ResourceManager.GetString("488", resourceCulture);
            }
        }
        
        internal static string _489 {
            get {
                return ResourceManager.GetString("489", resourceCulture);
            }
        }
        
        internal static string _49 {
            get {
                return ResourceManager.GetString("49", resourceCulture);
            }
        }
        
        internal static string _490 {
            get {
                return ResourceManager.GetString("490", resourceCulture);
            }
        }
        
        internal static string _491 {
            get {
                return ResourceManager.GetString("491", resourceCulture);
            }
        }
        
        internal static string _492 {
            get {
                return ResourceManager.GetString("492", resourceCulture);
            }
        }
        
        internal static string _493 {
            get {
                return ResourceManager.GetString("493", resourceCulture);
            }
        }
        
        internal static string _494 {
            get {
                return ResourceManager.GetString("494", resourceCulture);
            }
        }
        
        internal static string _495 {
            get {
                return ResourceManager.GetString("495", resourceCulture);
            }
        }
        
        internal static string _496 {
            get {
                return ResourceManager.GetString("496", resourceCulture);
            }
        }
        
        internal static string _497 {
            get {
                return ResourceManager.GetString("497", resourceCulture);
            }
        }
        
        internal static string _498 {
            get {
                return ResourceManager.GetString("498", resourceCulture);
            }
        }
        
        internal static string _499 {
            get {
                return ResourceManager.GetString("499", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike its neighbours, this key contains letters, yet it is read the same way: the
        /// literal "4sds" is passed to GetString as is, and the property name still just adds a
        /// leading underscore. It sorts after "499" because '9' precedes 's' in character order,
        /// and before "5" because '4' precedes '5'.
        /// </summary>
        internal static string _4sds {
            get {
                return ResourceManager.GetString("4sds", resourceCulture);
            }
        }
        
        /// <summary>
        /// The single-character key "5" heads its group because it is a prefix of "50", "500" and
        /// "5000", so it sorts before all of them.
        /// </summary>
        internal static string _5 {
            get {
                return ResourceManager.GetString("5", resourceCulture);
            }
        }
        
        internal static string _50 {
            get {
                return ResourceManager.GetString("50", resourceCulture);
            }
        }
        
        internal static string _500 {
            get {
                return ResourceManager.GetString("500", resourceCulture);
            }
        }
        
        /// <summary>
        /// "5000" and "5001" are the largest keys in the file by numeric value. In this layout they
        /// sit inside the "50x" group, after "500" and before "501", because at the fourth
        /// character "5000" is longer than "500" and at the third character '0' is lower than '1'.
        /// </summary>
        internal static string _5000 {
            get {
                return ResourceManager.GetString("5000", resourceCulture);
            }
        }
        
        internal static string _5001 {
            get {
                return ResourceManager.GetString("5001", resourceCulture);
            }
        }
        
        internal static string _501 {
            get {
                return ResourceManager.GetString("501", resourceCulture);
            }
        }
        
        internal static string _502 {
            get {
                return ResourceManager.GetString("502", resourceCulture);
            }
        }
        
        internal static string _503 {
            get {
                return ResourceManager.GetString("503", resourceCulture);
            }
        }
        
        internal static string _504 {
            get {
                return ResourceManager.GetString("504", resourceCulture);
            }
        }
        
        internal static string _505 {
            get {
                return ResourceManager.GetString("505", resourceCulture);
            }
        }
        
        internal static string _506 {
            get {
                return ResourceManager.GetString("506", resourceCulture);
            }
        }
        
        internal static string _507 {
            get {
                return ResourceManager.GetString("507", resourceCulture);
            }
        }
        
        internal static string _508 {
            get {
                return ResourceManager.GetString("508", resourceCulture);
            }
        }
        
        internal static string _509 {
            get {
                return ResourceManager.GetString("509", resourceCulture);
            }
        }
        
        internal static string _51 {
            get {
                return ResourceManager.GetString("51", resourceCulture);
            }
        }
        
        internal static string _510 {
            get {
                return ResourceManager.GetString("510", resourceCulture);
            }
        }
        
        internal static string _511 {
            get {
                return ResourceManager.GetString("511", resourceCulture);
            }
        }
        
        internal static string _512 {
            get {
                return ResourceManager.GetString("512", resourceCulture);
            }
        }
        
        internal static string _513 {
            get {
                return ResourceManager.GetString("513", resourceCulture);
            }
        }
        
        internal static string _514 {
            get {
                return ResourceManager.GetString("514", resourceCulture);
            }
        }
        
        internal static string _515 {
            get {
                return ResourceManager.GetString("515", resourceCulture);
            }
        }
        
        internal static string _516 {
            get {
                return ResourceManager.GetString("516", resourceCulture);
            }
        }
        
        internal static string _517 {
            get {
                return ResourceManager.GetString("517", resourceCulture);
            }
        }
        
        internal static string _518 {
            get {
                return ResourceManager.GetString("518", resourceCulture);
            }
        }
        
        internal static string _519 {
            get {
                return ResourceManager.GetString("519", resourceCulture);
            }
        }
        
        internal static string _52 {
            get {
                return ResourceManager.GetString("52", resourceCulture);
            }
        }
        
        internal static string _520 {
            get {
                return ResourceManager.GetString("520", resourceCulture);
            }
        }
        
        internal static string _521 {
            get {
                return ResourceManager.GetString("521", resourceCulture);
            }
        }
        
        internal static string _522 {
            get {
                return ResourceManager.GetString("522", resourceCulture);
            }
        }
        
        internal static string _523 {
            get {
                return ResourceManager.GetString("523", resourceCulture);
            }
        }
        
        internal static string _524 {
            get {
                return ResourceManager.GetString("524", resourceCulture);
            }
        }
        
        internal static string _525 {
            get {
                return ResourceManager.GetString("525", resourceCulture);
            }
        }
        
        internal static string _526 {
            get {
                return ResourceManager.GetString("526", resourceCulture);
            }
        }
        
        internal static string _527 {
            get {
                return ResourceManager.GetString("527", resourceCulture);
            }
        }
        
        internal static string _528 {
            get {
                return ResourceManager.GetString("528", resourceCulture);
            }
        }
        
        internal static string _529 {
            get {
                return ResourceManager.GetString("529", resourceCulture);
            }
        }
        
        internal static string _53 {
            get {
                return ResourceManager.GetString("53", resourceCulture);
            }
        }
        
        internal static string _530 {
            get {
                return ResourceManager.GetString("530", resourceCulture);
            }
        }
        
        internal static string _531 {
            get {
                return ResourceManager.GetString("531", resourceCulture);
            }
        }
        
        internal static string _532 {
            get {
                return ResourceManager.GetString("532", resourceCulture);
            }
        }
        
        internal static string _533 {
            get {
                return ResourceManager.GetString("533", resourceCulture);
            }
        }
        
        internal static string _534 {
            get {
                return ResourceManager.GetString("534", resourceCulture);
            }
        }
        
        internal static string _535 {
            get {
                return ResourceManager.GetString("535", resourceCulture);
            }
        }
        
        internal static string _536 {
            get {
                return ResourceManager.GetString("536", resourceCulture);
            }
        }
        
        internal static string _537 {
            get {
                return ResourceManager.GetString("537", resourceCulture);
            }
        }
        
        internal static string _538 {
            get {
                return ResourceManager.GetString("538", resourceCulture);
            }
        }
        
        internal static string _539 {
            get {
                return ResourceManager.GetString("539", resourceCulture);
            }
        }
        
        internal static string _54 {
            get {
                return ResourceManager.GetString("54", resourceCulture);
            }
        }
        
        internal static string _540 {
            get {
                return ResourceManager.GetString("540", resourceCulture);
            }
        }
        
        internal static string _541 {
            get {
                return ResourceManager.GetString("541", resourceCulture);
            }
        }
        
        internal static string _542 {
            get {
                return ResourceManager.GetString("542", resourceCulture);
            }
        }
        
        internal static string _543 {
            get {
                return ResourceManager.GetString("543", resourceCulture);
            }
        }
        
        internal static string _544 {
            get {
                return ResourceManager.GetString("544", resourceCulture);
            }
        }
        
        internal static string _545 {
            get {
                return ResourceManager.GetString("545", resourceCulture);
            }
        }
        
        internal static string _546 {
            get {
                return ResourceManager.GetString("546", resourceCulture);
            }
        }
        
        internal static string _547 {
            get {
                return ResourceManager.GetString("547", resourceCulture);
            }
        }
        
        internal static string _548 {
            get {
                return ResourceManager.GetString("548", resourceCulture);
            }
        }
        
        internal static string _549 {
            get {
                return ResourceManager.GetString("549", resourceCulture);
            }
        }
        
        internal static string _55 {
            get {
                return ResourceManager.GetString("55", resourceCulture);
            }
        }
        
        internal static string _550 {
            get {
                return ResourceManager.GetString("550", resourceCulture);
            }
        }
        
        internal static string _551 {
            get {
                return ResourceManager.GetString("551", resourceCulture);
            }
        }
        
        internal static string _552 {
            get {
                return ResourceManager.GetString("552", resourceCulture);
            }
        }
        
        internal static string _553 {
            get {
                return ResourceManager.GetString("553", resourceCulture);
            }
        }
        
        internal static string _554 {
            get {
                return ResourceManager.GetString("554", resourceCulture);
            }
        }
        
        internal static string _555 {
            get {
                return ResourceManager.GetString("555", resourceCulture);
            }
        }
        
        internal static string _556 {
            get {
                return ResourceManager.GetString("556", resourceCulture);
            }
        }
        
        internal static string _557 {
            get {
                return ResourceManager.GetString("557", resourceCulture);
            }
        }
        
        internal static string _558 {
            get {
                return ResourceManager.GetString("558", resourceCulture);
            }
        }
        
        internal static string _559 {
            get {
                return ResourceManager.GetString("559", resourceCulture);
            }
        }
        
        internal static string _56 {
            get {
                return ResourceManager.GetString("56", resourceCulture);
            }
        }
        
        internal static string _560 {
            get {
                return ResourceManager.GetString("560", resourceCulture);
            }
        }
        
        internal static string _561 {
            get {
                return ResourceManager.GetString("561", resourceCulture);
            }
        }
        
        internal static string _562 {
            get {
                return ResourceManager.GetString("562", resourceCulture);
            }
        }
        
        internal static string _563 {
            get {
                return ResourceManager.GetString("563", resourceCulture);
            }
        }
        
        internal static string _564 {
            get {
                return ResourceManager.GetString("564", resourceCulture);
            }
        }
        
        internal static string _565 {
            get {
                return ResourceManager.GetString("565", resourceCulture);
            }
        }
        
        internal static string _566 {
            get {
                return ResourceManager.GetString("566", resourceCulture);
            }
        }
        
        internal static string _567 {
            get {
                return ResourceManager.GetString("567", resourceCulture);
            }
        }
        
        internal static string _568 {
            get {
                return ResourceManager.GetString("568", resourceCulture);
            }
        }
        
        internal static string _569 {
            get {
                return ResourceManager.GetString("569", resourceCulture);
            }
        }
        
        internal static string _57 {
            get {
                return ResourceManager.GetString("57", resourceCulture);
            }
        }
        
        internal static string _570 {
            get {
                return ResourceManager.GetString("570", resourceCulture);
            }
        }
        
        internal static string _571 {
            get {
                return ResourceManager.GetString("571", resourceCulture);
            }
        }
        
        internal static string _572 {
            get {
                return ResourceManager.GetString("572", resourceCulture);
            }
        }
        
        internal static string _573 {
            get {
                return ResourceManager.GetString("573", resourceCulture);
            }
        }
        
        internal static string _574 {
            get {
                return ResourceManager.GetString("574", resourceCulture);
            }
        }
        
        internal static string _575 {
            get {
                return ResourceManager.GetString("575", resourceCulture);
            }
        }
        
        internal static string _576 {
            get {
                return ResourceManager.GetString("576", resourceCulture);
            }
        }
        
        internal static string _577 {
            get {
                return ResourceManager.GetString("577", resourceCulture);
            }
        }
        
        internal static string _578 {
            get {
                return ResourceManager.GetString("578", resourceCulture);
            }
        }
        
        internal static string _579 {
            get {
                return ResourceManager.GetString("579", resourceCulture);
            }
        }
        
        internal static string _58 {
            get {
                return ResourceManager.GetString("58", resourceCulture);
            }
        }
        
        internal static string _580 {
            get {
                return ResourceManager.GetString("580", resourceCulture);
            }
        }
        
        internal static string _581 {
            get {
                return ResourceManager.GetString("581", resourceCulture);
            }
        }
        
        internal static string _582 {
            get {
                return ResourceManager.GetString("582", resourceCulture);
            }
        }
        
        internal static string _583 {
            get {
                return ResourceManager.GetString("583", resourceCulture);
            }
        }
        
        internal static string _584 {
            get {
                return ResourceManager.GetString("584", resourceCulture);
            }
        }
        
        internal static string _585 {
            get {
                return ResourceManager.GetString("585", resourceCulture);
            }
        }
        
        internal static string _586 {
            get {
                return ResourceManager.GetString("586", resourceCulture);
            }
        }
        
        internal static string _587 {
            get {
                return ResourceManager.GetString("587", resourceCulture);
            }
        }
        
        internal static string _588 {
            get {
                return ResourceManager.GetString("588", resourceCulture);
            }
        }
        
        internal static string _589 {
            get {
                return ResourceManager.GetString("589", resourceCulture);
            }
        }
        
        internal static string _59 {
            get {
                return ResourceManager.GetString("59", resourceCulture);
            }
        }
        
        internal static string _590 {
            get {
                return ResourceManager.GetString("590", resourceCulture);
            }
        }
        
        internal static string _591 {
            get {
                return ResourceManager.GetString("591", resourceCulture);
            }
        }
        
        internal static string _592 {
            get {
                return ResourceManager.GetString("592", resourceCulture);
            }
        }
        
        internal static string _593 {
            get {
                return ResourceManager.GetString("593", resourceCulture);
            }
        }
        
        internal static string _594 {
            get {
                return ResourceManager.GetString("594", resourceCulture);
            }
        }
        
        internal static string _595 {
            get {
                return ResourceManager.GetString("595", resourceCulture);
            }
        }
        
        internal static string _596 {
            get {
                return ResourceManager.GetString("596", resourceCulture);
            }
        }
        
        internal static string _597 {
            get {
                return ResourceManager.GetString("597", resourceCulture);
            }
        }
        
        internal static string _598 {
            get {
                return ResourceManager.GetString("598", resourceCulture);
            }
        }
        
        internal static string _599 {
            get {
                return ResourceManager.GetString("599", resourceCulture);
            }
        }
        
        /// <summary>
        /// "6" follows "599" because the first characters '5' and '6' decide the order before
        /// length matters. It is then followed by "60" and "600", for which it is a prefix.
        /// </summary>
        internal static string _6 {
            get {
                return ResourceManager.GetString("6", resourceCulture);
            }
        }
        
        internal static string _60 {
            get {
                return ResourceManager.GetString("60", resourceCulture);
            }
        }
        
        internal static string _600 {
            get {
                return ResourceManager.GetString("600", resourceCulture);
            }
        }
        
        internal static string _601 {
            get {
                return ResourceManager.GetString("601", resourceCulture);
            }
        }
        
        internal static string _602 {
            get {
                return ResourceManager.GetString("602", resourceCulture);
            }
        }
        
        internal static string _603 {
            get {
                return ResourceManager.GetString("603", resourceCulture);
            }
        }
        
        internal static string _604 {
            get {
                return ResourceManager.GetString("604", resourceCulture);
            }
        }
        
        internal static string _605 {
            get {
                return ResourceManager.GetString("605", resourceCulture);
            }
        }
        
        internal static string _606 {
            get {
                return ResourceManager.GetString("606", resourceCulture);
            }
        }
        
        internal static string _607 {
            get {
                return ResourceManager.GetString("607", resourceCulture);
            }
        }
        
        internal static string _608 {
            get {
                return ResourceManager.GetString("608", resourceCulture);
            }
        }
        
        internal static string _609 {
            get {
                return ResourceManager.GetString("609", resourceCulture);
            }
        }
        
        internal static string _61 {
            get {
                return ResourceManager.GetString("61", resourceCulture);
            }
        }
        
        internal static string _610 {
            get {
                return ResourceManager.GetString("610", resourceCulture);
            }
        }
        
        internal static string _611 {
            get {
                return ResourceManager.GetString("611", resourceCulture);
            }
        }
        
        internal static string _612 {
            get {
                return ResourceManager.GetString("612", resourceCulture);
            }
        }
        
        internal static string _613 {
            get {
                return ResourceManager.GetString("613", resourceCulture);
            }
        }
        
        internal static string _614 {
            get {
                return ResourceManager.GetString("614", resourceCulture);
            }
        }
        
        internal static string _615 {
            get {
                return ResourceManager.GetString("615", resourceCulture);
            }
        }
        
        internal static string _616 {
            get {
                return ResourceManager.GetString("616", resourceCulture);
            }
        }
        
        internal static string _617 {
            get {
                return ResourceManager.GetString("617", resourceCulture);
            }
        }
        
        internal static string _618 {
            get {
                return ResourceManager.GetString("618", resourceCulture);
            }
        }
        
        internal static string _619 {
            get {
                return ResourceManager.GetString("619", resourceCulture);
            }
        }
        
        internal static string _62 {
            get {
                return ResourceManager.GetString("62", resourceCulture);
            }
        }
        
        internal static string _620 {
            get {
                return ResourceManager.GetString("620", resourceCulture);
            }
        }
        
        internal static string _621 {
            get {
                return ResourceManager.GetString("621", resourceCulture);
            }
        }
        
        internal static string _622 {
            get {
                return ResourceManager.GetString("622", resourceCulture);
            }
        }
        
        internal static string _623 {
            get {
                return ResourceManager.GetString("623", resourceCulture);
            }
        }
        
        internal static string _624 {
            get {
                return ResourceManager.GetString("624", resourceCulture);
            }
        }
        
        internal static string _625 {
            get {
                return ResourceManager.GetString("625", resourceCulture);
            }
        }
        
        internal static string _626 {
            get {
                return ResourceManager.GetString("626", resourceCulture);
            }
        }
        
        internal static string _627 {
            get {
                return ResourceManager.GetString("627", resourceCulture);
            }
        }
        
        internal static string _628 {
            get {
                return ResourceManager.GetString("628", resourceCulture);
            }
        }
        
        internal static string _629 {
            get {
                return ResourceManager.GetString("629", resourceCulture);
            }
        }
        
        internal static string _63 {
            get {
                return ResourceManager.GetString("63", resourceCulture);
            }
        }
        
        internal static string _630 {
            get {
                return ResourceManager.GetString("630", resourceCulture);
            }
        }
        
        internal static string _631 {
            get {
                return ResourceManager.GetString("631", resourceCulture);
            }
        }
        
        internal static string _632 {
            get {
                return ResourceManager.GetString("632", resourceCulture);
            }
        }
        
        internal static string _633 {
            get {
                return ResourceManager.GetString("633", resourceCulture);
            }
        }
        
        internal static string _634 {
            get {
                return ResourceManager.GetString("634", resourceCulture);
            }
        }
        
        internal static string _635 {
            get {
                return ResourceManager.GetString("635", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with every getter here, reading this property performs a new GetString call each
        /// time. Code that uses the same text repeatedly, for example inside a loop, can keep the
        /// returned string in a local and read it once.
        /// </summary>
        internal static string _636 {
            get {
                return ResourceManager.GetString("636", resourceCulture);
            }
        }
    }
}
