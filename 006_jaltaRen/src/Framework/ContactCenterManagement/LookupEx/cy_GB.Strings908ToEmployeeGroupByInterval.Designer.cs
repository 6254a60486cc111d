namespace jaltaRen.Framework.ContactCenterManagement.LookupEx {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class cy_GB {

        /// <summary>
        ///   Looks up a localized string similar to Rhyddharwr.
        /// </summary>
        internal static string _908 {
            get {
                return ResourceManager.GetString("908", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tudalen {0} o {1}.
        /// </summary>
        internal static string _909 {
            get {
                return ResourceManager.GetString("909", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amser i&apos;r DDP Datblygu .
        /// </summary>
        internal static string _91 {
            get {
                return ResourceManager.GetString("91", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wedi ei Rhyddhau.
        /// </summary>
        internal static string _910 {
            get {
                return ResourceManager.GetString("910", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blwyddyn.
        /// </summary>
        internal static string _911 {
            get {
                return ResourceManager.GetString("911", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perchentoed .
        /// </summary>
        internal static string _912 {
            get {
                return ResourceManager.GetString("912", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Swm .
        /// </summary>
        internal static string _913 {
            get {
                return ResourceManager.GetString("913", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ystad .
        /// </summary>
        internal static string _914 {
            get {
                return ResourceManager.GetString("914", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ystad Amser y Meddwl .
        /// </summary>
        internal static string _915 {
            get {
                return ResourceManager.GetString("915", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diddordeb .
        /// </summary>
        internal static string _916 {
            get {
                return ResourceManager.GetString("916", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gweithredu Amgylchedd Amser .
        /// </summary>
        internal static string _917 {
            get {
                return ResourceManager.GetString("917", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gwnewch y Camau .
        /// </summary>
        internal static string _918 {
            get {
                return ResourceManager.GetString("918", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gweithredu Math .
        /// </summary>
        internal static string _919 {
            get {
                return ResourceManager.GetString("919", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mis .
        /// </summary>
        internal static string _92 {
            get {
                return ResourceManager.GetString("92", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gweithredu Newidyn .
        /// </summary>
        internal static string _920 {
            get {
                return ResourceManager.GetString("920", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gweithredu Testun .
        /// </summary>
        internal static string _921 {
            get {
                return ResourceManager.GetString("921", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Camau .
        /// </summary>
        internal static string _922 {
            get {
                return ResourceManager.GetString("922", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Newid Crynodeb Deial .
        /// </summary>
        internal static string _923 {
            get {
                return ResourceManager.GetString("923", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Galwad Datrys Amser Amgylchedd Am Amser .
        /// </summary>
        internal static string _924 {
            get {
                return ResourceManager.GetString("924", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Galwad Datrys Amser Amgylchedd Am Amser .
        /// </summary>
        internal static string _925 {
            get {
                return ResourceManager.GetString("925", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Galwad Datrys Amser Amgylchedd am Faith .
        /// </summary>
        internal static string _926 {
            get {
                return ResourceManager.GetString("926", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Galwad Datrys Amser Amgylchedd am Newidynnau .
        /// </summary>
        internal static string _927 {
            get {
                return ResourceManager.GetString("927", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Galwad Datrys Amser Amgylchedd Am Alwad .
        /// </summary>
        internal static string _928 {
            get {
                return ResourceManager.GetString("928", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad {0} Datrys Tag Amser Amgylchedd am Hylif .
        /// </summary>
        internal static string _929 {
            get {
                return ResourceManager.GetString("929", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mil .
        /// </summary>
        internal static string _93 {
            get {
                return ResourceManager.GetString("93", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Galwad Datrys Amser Amgylchedd am Gyfanrif .
        /// </summary>
        internal static string _930 {
            get {
                return ResourceManager.GetString("930", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Amserlen Amgylchedd Newid .
        /// </summary>
        internal static string _9300 {
            get {
                return ResourceManager.GetString("9300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Galwad Datrys Amser Amgylchedd am Fyrfyrdd .
        /// </summary>
        internal static string _931 {
            get {
                return ResourceManager.GetString("931", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad O Dag Datrys Amgylchedd Amser Dae .
        /// </summary>
        internal static string _932 {
            get {
                return ResourceManager.GetString("932", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad o Dag Datrys Amgylchedd Amser Diwrnod Cyn .
        /// </summary>
        internal static string _933 {
            get {
                return ResourceManager.GetString("933", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Dag o Amser Datrys Amgylchedd O’R Wythnos .
        /// </summary>
        internal static string _934 {
            get {
                return ResourceManager.GetString("934", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad ber o Amser Datrys Amgylchedd Bar Padell .
        /// </summary>
        internal static string _935 {
            get {
                return ResourceManager.GetString("935", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Dag o Amser Datrys Amgylchedd O’R Wythnos .
        /// </summary>
        internal static string _936 {
            get {
                return ResourceManager.GetString("936", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad o Dag o Amser Datrys Amgylchedd gyda Gwyliau .
        /// </summary>
        internal static string _937 {
            get {
                return ResourceManager.GetString("937", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad O Dag Datrys Amgylchedd Amser Dyddiad .
        /// </summary>
        internal static string _938 {
            get {
                return ResourceManager.GetString("938", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Taith O Amser Datrys Amgylchedd .
        /// </summary>
        internal static string _939 {
            get {
                return ResourceManager.GetString("939", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deg .
        /// </summary>
        internal static string _94 {
            get {
                return ResourceManager.GetString("94", resourceCulture);
            }
        }
        
        internal static string _940 {
            get {
                return ResourceManager.GetString("940", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad o Amser Datrys Amgylchedd y Foment .
        /// </summary>
        internal static string _941 {
            get {
                return ResourceManager.GetString("941", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Galwad Datrys Amser Amgylchedd am Fyrfyrdd .
        /// </summary>
        internal static string _942 {
            get {
                return ResourceManager.GetString("942", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Galwad Datrys Amser Amgylchedd am Fyrfyrdd .
        /// </summary>
        internal static string _943 {
            get {
                return ResourceManager.GetString("943", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad O Dag Datrys Amgylchedd Amser Rhwng .
        /// </summary>
        internal static string _944 {
            get {
                return ResourceManager.GetString("944", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Blwyddyn y Dydd O Amser Datrys Amgylchedd .
        /// </summary>
        internal static string _945 {
            get {
                return ResourceManager.GetString("945", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ystad Amser y Dydd Galwad Taith O Amser Datrys Amgylchedd .
        /// </summary>
        internal static string _946 {
            get {
                return ResourceManager.GetString("946", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Taith O Amser Datrys Amgylchedd Amser y Dydd .
        /// </summary>
        internal static string _947 {
            get {
                return ResourceManager.GetString("947", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad O Dag Datrys Amgylchedd Amser Dydd yr Wythnos .
        /// </summary>
        internal static string _948 {
            get {
                return ResourceManager.GetString("948", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Dag o Amser Datrys Amgylchedd Amser y Dyddiadur .
        /// </summary>
        internal static string _949 {
            get {
                return ResourceManager.GetString("949", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Degau .
        /// </summary>
        internal static string _95 {
            get {
                return ResourceManager.GetString("95", resourceCulture);
            }
        }
        
        internal static string _950 {
            get {
                return ResourceManager.GetString("950", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Taith O Amser Datrys Amgylchedd Amser .
        /// </summary>
        internal static string _951 {
            get {
                return ResourceManager.GetString("951", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Taith O Amser Datrys Amgylchedd Amser Diwrnod O&apos;R Wythnos .
        /// </summary>
        internal static string _952 {
            get {
                return ResourceManager.GetString("952", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad O Dag Datrys Amgylchedd Amser Gwerth .
        /// </summary>
        internal static string _953 {
            get {
                return ResourceManager.GetString("953", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad O Dag Datrys Amgylchedd Amser Amrediad .
        /// </summary>
        internal static string _954 {
            get {
                return ResourceManager.GetString("954", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kit Tag Call Flow Amgylchedd Anrheg.
        /// </summary>
        internal static string _955 {
            get {
                return ResourceManager.GetString("955", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cam Tag Llif Ger .
        /// </summary>
        internal static string _956 {
            get {
                return ResourceManager.GetString("956", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datrys Amser Amgylchedd Transfer .
        /// </summary>
        internal static string _957 {
            get {
                return ResourceManager.GetString("957", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Galwad Datrys Amser Amgylchedd Am Alwad .
        /// </summary>
        internal static string _958 {
            get {
                return ResourceManager.GetString("958", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wythnos .
        /// </summary>
        internal static string _959 {
            get {
                return ResourceManager.GetString("959", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expression.
        /// </summary>
        internal static string _96 {
            get {
                return ResourceManager.GetString("96", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Twrci .
        /// </summary>
        internal static string _960 {
            get {
                return ResourceManager.GetString("960", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trafferth Tag .
        /// </summary>
        internal static string _961 {
            get {
                return ResourceManager.GetString("961", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blwyddyn Arall .
        /// </summary>
        internal static string _962 {
            get {
                return ResourceManager.GetString("962", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dyddiad Bydd Effeithiol .
        /// </summary>
        internal static string _963 {
            get {
                return ResourceManager.GetString("963", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ôl-troed .
        /// </summary>
        internal static string _964 {
            get {
                return ResourceManager.GetString("964", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hynny .
        /// </summary>
        internal static string _965 {
            get {
                return ResourceManager.GetString("965", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Taith O Amser Datrys Amgylchedd Amser y Dydd .
        /// </summary>
        internal static string _966 {
            get {
                return ResourceManager.GetString("966", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mai .
        /// </summary>
        internal static string _967 {
            get {
                return ResourceManager.GetString("967", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nesaf Amgylchedd Pumed Pedwar Naw .
        /// </summary>
        internal static string _968 {
            get {
                return ResourceManager.GetString("968", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd Set Naw Un .
        /// </summary>
        internal static string _969 {
            get {
                return ResourceManager.GetString("969", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priodwedd .
        /// </summary>
        internal static string _97 {
            get {
                return ResourceManager.GetString("97", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd Pump Un Pedwar .
        /// </summary>
        internal static string _970 {
            get {
                return ResourceManager.GetString("970", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd Tri Naw Naw .
        /// </summary>
        internal static string _971 {
            get {
                return ResourceManager.GetString("971", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dyma Fideo Ffonio Amgylchedd .
        /// </summary>
        internal static string _972 {
            get {
                return ResourceManager.GetString("972", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd Set Naw Un .
        /// </summary>
        internal static string _973 {
            get {
                return ResourceManager.GetString("973", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd Saith Chwech Wyneb .
        /// </summary>
        internal static string _974 {
            get {
                return ResourceManager.GetString("974", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd Saith Chwech Wyneb .
        /// </summary>
        internal static string _975 {
            get {
                return ResourceManager.GetString("975", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Ail E Un Pedwar .
        /// </summary>
        internal static string _976 {
            get {
                return ResourceManager.GetString("976", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Ail Pedwar Saith Un .
        /// </summary>
        internal static string _977 {
            get {
                return ResourceManager.GetString("977", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd E Un Pedwar .
        /// </summary>
        internal static string _978 {
            get {
                return ResourceManager.GetString("978", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd F Un Pedwar .
        /// </summary>
        internal static string _979 {
            get {
                return ResourceManager.GetString("979", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Esgyn .
        /// </summary>
        internal static string _98 {
            get {
                return ResourceManager.GetString("98", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Tri Ail Eight Amgylchedd .
        /// </summary>
        internal static string _980 {
            get {
                return ResourceManager.GetString("980", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd Wyth F Un .
        /// </summary>
        internal static string _981 {
            get {
                return ResourceManager.GetString("981", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd Wyth F Tri .
        /// </summary>
        internal static string _982 {
            get {
                return ResourceManager.GetString("982", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd Wyth F Saith .
        /// </summary>
        internal static string _983 {
            get {
                return ResourceManager.GetString("983", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Pump Tri Dau E Amgylchedd .
        /// </summary>
        internal static string _984 {
            get {
                return ResourceManager.GetString("984", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Amgylchedd Tri Ail G .
        /// </summary>
        internal static string _985 {
            get {
                return ResourceManager.GetString("985", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhif Nesaf Wyth Amgylchedd F Wyth .
        /// </summary>
        internal static string _986 {
            get {
                return ResourceManager.GetString("986", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Disgwyliwch .
        /// </summary>
        internal static string _987 {
            get {
                return ResourceManager.GetString("987", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Datgysylltu .
        /// </summary>
        internal static string _988 {
            get {
                return ResourceManager.GetString("988", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Foment .
        /// </summary>
        internal static string _989 {
            get {
                return ResourceManager.GetString("989", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trafferth .
        /// </summary>
        internal static string _99 {
            get {
                return ResourceManager.GetString("99", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Ffoniwch Remotely.
        /// </summary>
        internal static string _990 {
            get {
                return ResourceManager.GetString("990", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Ail .
        /// </summary>
        internal static string _991 {
            get {
                return ResourceManager.GetString("991", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ateb .
        /// </summary>
        internal static string _992 {
            get {
                return ResourceManager.GetString("992", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Ail Trosglwyddo.
        /// </summary>
        internal static string _993 {
            get {
                return ResourceManager.GetString("993", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Negeseuon .
        /// </summary>
        internal static string _994 {
            get {
                return ResourceManager.GetString("994", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Cofnodi .
        /// </summary>
        internal static string _995 {
            get {
                return ResourceManager.GetString("995", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Rhagosodi.
        /// </summary>
        internal static string _996 {
            get {
                return ResourceManager.GetString("996", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RhV .
        /// </summary>
        internal static string _997 {
            get {
                return ResourceManager.GetString("997", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhyddharir.
        /// </summary>
        internal static string _998 {
            get {
                return ResourceManager.GetString("998", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yn absennol yn y Swyddfa .
        /// </summary>
        internal static string _9987 {
            get {
                return ResourceManager.GetString("9987", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ar gael ar gyfer Ymyrraeth yn unig.
        /// </summary>
        internal static string _999 {
            get {
                return ResourceManager.GetString("999", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dewch i ffwrdd.
        /// </summary>
        internal static string Abandon {
            get {
                return ResourceManager.GetString("Abandon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Ammen yn ôl Cod.
        /// </summary>
        internal static string AccountCodeByCode {
            get {
                return ResourceManager.GetString("AccountCodeByCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfrifon i Fyny yn ôl Cod .
        /// </summary>
        internal static string AccountCodeGroupByCode {
            get {
                return ResourceManager.GetString("AccountCodeGroupByCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Grwpiau Cod Amgylchedd.
        /// </summary>
        internal static string AccountCodeGroups {
            get {
                return ResourceManager.GetString("AccountCodeGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account Cod Newid Amserlen .
        /// </summary>
        internal static string AccountCodeInterval {
            get {
                return ResourceManager.GetString("AccountCodeInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Ffordd Ger y Côd .
        /// </summary>
        internal static string AccountCodeTrace {
            get {
                return ResourceManager.GetString("AccountCodeTrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hyd Côd .
        /// </summary>
        internal static string ACDCodesDuration {
            get {
                return ResourceManager.GetString("ACDCodesDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Côd .
        /// </summary>
        internal static string ACDCodesEntered {
            get {
                return ResourceManager.GetString("ACDCodesEntered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ACD .
        /// </summary>
        internal static string AcdJob {
            get {
                return ResourceManager.GetString("AcdJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Siarad .
        /// </summary>
        internal static string ACDTalk {
            get {
                return ResourceManager.GetString("ACDTalk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usefit Gwirionedd .
        /// </summary>
        internal static string ActualEvent {
            get {
                return ResourceManager.GetString("ActualEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gwirionedd Hyd Shifft .
        /// </summary>
        internal static string ActualShiftDuration {
            get {
                return ResourceManager.GetString("ActualShiftDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Glynu Addysg y Meddwl .
        /// </summary>
        internal static string AdheringToSchedule {
            get {
                return ResourceManager.GetString("AdheringToSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yn ôl y Galwad Yn Ôl Ciwio .
        /// </summary>
        internal static string AgentByCallbackQueue {
            get {
                return ResourceManager.GetString("AgentByCallbackQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yn Ôl Y Rheswm Côd .
        /// </summary>
        internal static string AgentByReasonCode {
            get {
                return ResourceManager.GetString("AgentByReasonCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yn ôl Account Cod Sgwrs Perfformiad .
        /// </summary>
        internal static string AgentChatPerformanceByAccountCode {
            get {
                return ResourceManager.GetString("AgentChatPerformanceByAccountCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Effeithlonrwydd Asiant Amgylchedd.
        /// </summary>
        internal static string AgentEfficiency {
            get {
                return ResourceManager.GetString("AgentEfficiency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Asiant Dosbarth Ôl-Tro Rheswm Grŵp .
        /// </summary>
        internal static string AgentGroupByAgentByReason {
            get {
                return ResourceManager.GetString("AgentGroupByAgentByReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Grŵp i Fyny yn ôl Ciwio .
        /// </summary>
        internal static string AgentGroupByCallbackQueue {
            get {
                return ResourceManager.GetString("AgentGroupByCallbackQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Asiant Dosbarth Ôl-Tro Côd .
        /// </summary>
        internal static string AgentGroupByReasonCode {
            get {
                return ResourceManager.GetString("AgentGroupByReasonCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yn ôl Grŵp y Perfformiad Pen Account Cod Sgwrs .
        /// </summary>
        internal static string AgentGroupChatPerformanceByAccountCode {
            get {
                return ResourceManager.GetString("AgentGroupChatPerformanceByAccountCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp yn ôl Perfformiad Asiant Pen E-bost Account Cod .
        /// </summary>
        internal static string AgentGroupPerformanceByAccountCodeEmail {
            get {
                return ResourceManager.GetString("AgentGroupPerformanceByAccountCodeEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp yn ôl Perfformiad Asiant Pen Ac Account Cod .
        /// </summary>
        internal static string AgentGroupPerformanceByAccountCodeFax {
            get {
                return ResourceManager.GetString("AgentGroupPerformanceByAccountCodeFax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp yn ôl Perfformiad Asiant Pen Llais Account Cod .
        /// </summary>
        internal static string AgentGroupPerformanceByAccountCodeVoice {
            get {
                return ResourceManager.GetString("AgentGroupPerformanceByAccountCodeVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yn ôl E-bost Perfformiad Asiant Pen Account Cod .
        /// </summary>
        internal static string AgentPerformanceByAccountCodeEmail {
            get {
                return ResourceManager.GetString("AgentPerformanceByAccountCodeEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yn ôl Asiant Pen Ac Account Perfformiad Côd .
        /// </summary>
        internal static string AgentPerformanceByAccountCodeFax {
            get {
                return ResourceManager.GetString("AgentPerformanceByAccountCodeFax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yn ôl Asiant Pen Llais Perfformiad Account Cod .
        /// </summary>
        internal static string AgentPerformanceByAccountCodeVoice {
            get {
                return ResourceManager.GetString("AgentPerformanceByAccountCodeVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ger Rheswm Côd Agent.
        /// </summary>
        internal static string AgentReasonCodeTrace {
            get {
                return ResourceManager.GetString("AgentReasonCodeTrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Asiantiaid Gofynnol Amgylchedd.
        /// </summary>
        internal static string AgentsRequired {
            get {
                return ResourceManager.GetString("AgentsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gwladwriaeth Asiant Amser Ymadael â Ciw .
        /// </summary>
        internal static string AgentStateByQueueByTime {
            get {
                return ResourceManager.GetString("AgentStateByQueueByTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adrannau pob Estyniad.
        /// </summary>
        internal static string AllExtnDivisions {
            get {
                return ResourceManager.GetString("AllExtnDivisions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ani gan Ani .
        /// </summary>
        internal static string AnibyAni {
            get {
                return ResourceManager.GetString("AnibyAni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ani Amserlen .
        /// </summary>
        internal static string AniInterval {
            get {
                return ResourceManager.GetString("AniInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ateb ACD.
        /// </summary>
        internal static string AnswerACD {
            get {
                return ResourceManager.GetString("AnswerACD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yn y Gwaith .
        /// </summary>
        internal static string AtWork {
            get {
                return ResourceManager.GetString("AtWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avail Newid Cais Diwrnod O&apos;R Wythnos .
        /// </summary>
        internal static string AvailChangeRequestDayOfWeek {
            get {
                return ResourceManager.GetString("AvailChangeRequestDayOfWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nghais imeOfDay Avail Newid Dechrau .
        /// </summary>
        internal static string AvailChangeRequestimeOfDayStart {
            get {
                return ResourceManager.GetString("AvailChangeRequestimeOfDayStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amser Avail Newid Cais Diwrnod Diwedd .
        /// </summary>
        internal static string AvailChangeRequestTimeOfDayEnd {
            get {
                return ResourceManager.GetString("AvailChangeRequestTimeOfDayEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Hyd Côd .
        /// </summary>
        internal static string AvgACDCodesDuration {
            get {
                return ResourceManager.GetString("AvgACDCodesDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Amgylchedd Talk.
        /// </summary>
        internal static string AvgACDTalk {
            get {
                return ResourceManager.GetString("AvgACDTalk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Côst Cludwr .
        /// </summary>
        internal static string AvgCarrierCost {
            get {
                return ResourceManager.GetString("AvgCarrierCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Côst .
        /// </summary>
        internal static string AvgCostMM_Textbox {
            get {
                return ResourceManager.GetString("AvgCostMM_Textbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gogyfer am Hyd .
        /// </summary>
        internal static string AvgDurationMM_Textbox {
            get {
                return ResourceManager.GetString("AvgDurationMM_Textbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gweld Cyfartaledd Hyd.
        /// </summary>
        internal static string AvgInDuration {
            get {
                return ResourceManager.GetString("AvgInDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Gweld Hyd Mewnol .
        /// </summary>
        internal static string AvgInternalDuration {
            get {
                return ResourceManager.GetString("AvgInternalDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Answrdoedd.
        /// </summary>
        internal static string AvgNonACDCodesDuration {
            get {
                return ResourceManager.GetString("AvgNonACDCodesDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Siarad Nad.
        /// </summary>
        internal static string AvgNonACDTalk {
            get {
                return ResourceManager.GetString("AvgNonACDTalk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Côadau Allanol.
        /// </summary>
        internal static string AvgOutCodesDuration {
            get {
                return ResourceManager.GetString("AvgOutCodesDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Hyd Allanol.
        /// </summary>
        internal static string AvgOutDuration {
            get {
                return ResourceManager.GetString("AvgOutDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Hyd Allanol.
        /// </summary>
        internal static string AvgOutgoingDuration {
            get {
                return ResourceManager.GetString("AvgOutgoingDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Allan Talk.
        /// </summary>
        internal static string AvgOutTalk {
            get {
                return ResourceManager.GetString("AvgOutTalk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Costiau Cyfartaledd yr Isgontractiwr.
        /// </summary>
        internal static string AvgSubscriberCost {
            get {
                return ResourceManager.GetString("AvgSubscriberCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amser Talk Cyfartaledd .
        /// </summary>
        internal static string AvgTalkTime {
            get {
                return ResourceManager.GetString("AvgTalkTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amser Cyfartaledd i Abn .
        /// </summary>
        internal static string AvgTimeToAbn {
            get {
                return ResourceManager.GetString("AvgTimeToAbn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amser Cyfartaledd i Ateb .
        /// </summary>
        internal static string AvgTimeToAns {
            get {
                return ResourceManager.GetString("AvgTimeToAns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfartaledd Cyfanswm y Buddsoddiadau Cyfalaf.
        /// </summary>
        internal static string AvgTotalDuration {
            get {
                return ResourceManager.GetString("AvgTotalDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B Digwyddiad Math Shifft .
        /// </summary>
        internal static string B_EventShiftType {
            get {
                return ResourceManager.GetString("B_EventShiftType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amser Gorffen Chais .
        /// </summary>
        internal static string BidEndTime {
            get {
                return ResourceManager.GetString("BidEndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amser Chais Cychwyn.
        /// </summary>
        internal static string BidStartTime {
            get {
                return ResourceManager.GetString("BidStartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string BlankString {
            get {
                return ResourceManager.GetString("BlankString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyflwr Cangen DDP.
        /// </summary>
        internal static string BranchByCondition {
            get {
                return ResourceManager.GetString("BranchByCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Egwyl.
        /// </summary>
        internal static string Break {
            get {
                return ResourceManager.GetString("Break", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hyd Egwyl.
        /// </summary>
        internal static string BreakDuration_Field {
            get {
                return ResourceManager.GetString("BreakDuration_Field", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Ganran.
        /// </summary>
        internal static string ByPercentage {
            get {
                return ResourceManager.GetString("ByPercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trwy Werth.
        /// </summary>
        internal static string ByValue {
            get {
                return ResourceManager.GetString("ByValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monitor Cheisiau.
        /// </summary>
        internal static string CallbackMonitor {
            get {
                return ResourceManager.GetString("CallbackMonitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Yn ôl Ciw Gan Asiant.
        /// </summary>
        internal static string CallbackQueueByAgent {
            get {
                return ResourceManager.GetString("CallbackQueueByAgent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Yn ôl Ciw Erbyn Cyfnod Amser.
        /// </summary>
        internal static string CallbackQueueByPeriod {
            get {
                return ResourceManager.GetString("CallbackQueueByPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad i fyny Ciw Gan Asiant.
        /// </summary>
        internal static string CallbackQueueGroupByAgent {
            get {
                return ResourceManager.GetString("CallbackQueueGroupByAgent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad i fyny Ciw Erbyn Cyfnod Amser.
        /// </summary>
        internal static string CallbackQueueGroupByPeriod {
            get {
                return ResourceManager.GetString("CallbackQueueGroupByPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad i fyny Gan Ciw.
        /// </summary>
        internal static string CallbackQueueGroupByQueue {
            get {
                return ResourceManager.GetString("CallbackQueueGroupByQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwad Cyfrif .
        /// </summary>
        internal static string CallCount {
            get {
                return ResourceManager.GetString("CallCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galw Cyfeiriad .
        /// </summary>
        internal static string CallDirection {
            get {
                return ResourceManager.GetString("CallDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galw Ochr .
        /// </summary>
        internal static string CalledParty {
            get {
                return ResourceManager.GetString("CalledParty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galw ID Label Amgylchedd.
        /// </summary>
        internal static string CallerIDLabel {
            get {
                return ResourceManager.GetString("CallerIDLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Llif Galw Amgylchedd.
        /// </summary>
        internal static string Callflow {
            get {
                return ResourceManager.GetString("Callflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galw Ochr .
        /// </summary>
        internal static string CallingParty {
            get {
                return ResourceManager.GetString("CallingParty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfradd Galwadau.
        /// </summary>
        internal static string CallRate {
            get {
                return ResourceManager.GetString("CallRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galwadau Cynnig.
        /// </summary>
        internal static string CallsOffered {
            get {
                return ResourceManager.GetString("CallsOffered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amser Galw Cychwyn.
        /// </summary>
        internal static string CallStartTime {
            get {
                return ResourceManager.GetString("CallStartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Math Galw .
        /// </summary>
        internal static string CallType {
            get {
                return ResourceManager.GetString("CallType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galw Math .
        /// </summary>
        internal static string CallTypeMM_Textbox {
            get {
                return ResourceManager.GetString("CallTypeMM_Textbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cost Cludwr.
        /// </summary>
        internal static string CarrierCost {
            get {
                return ResourceManager.GetString("CarrierCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cludwr y Grŵp Asiant Rhannu yn ôl Crynodeb.
        /// </summary>
        internal static string CarrierDivisionByEmployeeGroupSummary {
            get {
                return ResourceManager.GetString("CarrierDivisionByEmployeeGroupSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crynodeb Cludwr Divsiona.
        /// </summary>
        internal static string CarrierDivisionSummary {
            get {
                return ResourceManager.GetString("CarrierDivisionSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tseiniaidd .
        /// </summary>
        internal static string chinesesimp {
            get {
                return ResourceManager.GetString("chinesesimp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dosbarthiad Côdau Amgylchedd.
        /// </summary>
        internal static string ClassificationCodes {
            get {
                return ResourceManager.GetString("ClassificationCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Côd .
        /// </summary>
        internal static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sylwadau.
        /// </summary>
        internal static string Comment_Textbox {
            get {
                return ResourceManager.GetString("Comment_Textbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyflwr gan Gangen.
        /// </summary>
        internal static string ConditionByBranch {
            get {
                return ResourceManager.GetString("ConditionByBranch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyflwr gan Cyflwr .
        /// </summary>
        internal static string ConditionByCondition {
            get {
                return ResourceManager.GetString("ConditionByCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cost Wario.
        /// </summary>
        internal static string Cost {
            get {
                return ResourceManager.GetString("Cost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cost .
        /// </summary>
        internal static string CostMM_Textbox {
            get {
                return ResourceManager.GetString("CostMM_Textbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfrif .
        /// </summary>
        internal static string CountMM_Textbox {
            get {
                return ResourceManager.GetString("CountMM_Textbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gorchudd Amgylchedd.
        /// </summary>
        internal static string CoverageName {
            get {
                return ResourceManager.GetString("CoverageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diwrnod Cyfredol O&apos;R Wythnos Ar Gael .
        /// </summary>
        internal static string CurrentAvailByDayOfWeek {
            get {
                return ResourceManager.GetString("CurrentAvailByDayOfWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amser Cyfredol Ar Gael Diwrnod Diwedd .
        /// </summary>
        internal static string CurrentAvailTimeOfDayEnd {
            get {
                return ResourceManager.GetString("CurrentAvailTimeOfDayEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amser Cyfredol Ar Gael Amser Dechrau.
        /// </summary>
        internal static string CurrentAvailTimeOfDayStart {
            get {
                return ResourceManager.GetString("CurrentAvailTimeOfDayStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adroddiad Cludo Custom.
        /// </summary>
        internal static string CustomAlredDivBillingByEmpGroupWithOptions {
            get {
                return ResourceManager.GetString("CustomAlredDivBillingByEmpGroupWithOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dyddiad .
        /// </summary>
        internal static string Date_Textbox {
            get {
                return ResourceManager.GetString("Date_Textbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diwrnod .
        /// </summary>
        internal static string Day_Textbox {
            get {
                return ResourceManager.GetString("Day_Textbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amserlen Manwl gan Weithiwr.
        /// </summary>
        internal static string DetailedSchedulebyEmployeeWithTotals {
            get {
                return ResourceManager.GetString("DetailedSchedulebyEmployeeWithTotals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Math Dyfais.
        /// </summary>
        internal static string Devicetype {
            get {
                return ResourceManager.GetString("Devicetype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galw Label Cyfeiriad Amgylchedd.
        /// </summary>
        internal static string DirectionLabel {
            get {
                return ResourceManager.GetString("DirectionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crynodeb Gweithgaredd Divisional.
        /// </summary>
        internal static string DivisionActivitySummary {
            get {
                return ResourceManager.GetString("DivisionActivitySummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhaniad yn ôl Aelod .
        /// </summary>
        internal static string DivisionByMember {
            get {
                return ResourceManager.GetString("DivisionByMember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhaniad Enw.
        /// </summary>
        internal static string DivisionName {
            get {
                return ResourceManager.GetString("DivisionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amgylchedd Ddim yn Tarfu.
        /// </summary>
        internal static string DND {
            get {
                return ResourceManager.GetString("DND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DND Côadau Rheswm.
        /// </summary>
        internal static string DNDReasonCodes {
            get {
                return ResourceManager.GetString("DNDReasonCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DNIS Amserlen Cyfrifo .
        /// </summary>
        internal static string DNISAccountingInterval {
            get {
                return ResourceManager.GetString("DNISAccountingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DNIS Amserlen Cyfrifo gan Fath yr Alwad .
        /// </summary>
        internal static string DNISAccountingIntervalbyCallType {
            get {
                return ResourceManager.GetString("DNISAccountingIntervalbyCallType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DNIS Crynodeb Cyfrifo.
        /// </summary>
        internal static string DNISAccountingSummary {
            get {
                return ResourceManager.GetString("DNISAccountingSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ger Cyfrifo DNIS .
        /// </summary>
        internal static string DNISAccountingTrace {
            get {
                return ResourceManager.GetString("DNISAccountingTrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DNIS Grwp Grwp gan DNIS .
        /// </summary>
        internal static string DNISGroupAccountingbyDNIS {
            get {
                return ResourceManager.GetString("DNISGroupAccountingbyDNIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DNIS Grŵp Cyfrifo gan Ddosbarth DNIS gan Fath yr Alwad .
        /// </summary>
        internal static string DNISGroupAccountingbyDNISbyCallType {
            get {
                return ResourceManager.GetString("DNISGroupAccountingbyDNISbyCallType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amserlen Grŵp DNIS Cyfrifo.
        /// </summary>
        internal static string DNISGroupAccountingInterval {
            get {
                return ResourceManager.GetString("DNISGroupAccountingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DNIS Grŵp Crynodeb Cyfrifo.
        /// </summary>
        internal static string DNISGroupAccountingSummary {
            get {
                return ResourceManager.GetString("DNISGroupAccountingSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DNIS Grŵp Ger Cyfrifo Trace.
        /// </summary>
        internal static string DNISGroupAccountingTrace {
            get {
                return ResourceManager.GetString("DNISGroupAccountingTrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hyd Amgylchedd.
        /// </summary>
        internal static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gweld Hyd Gan Hyd .
        /// </summary>
        internal static string DurationLabel {
            get {
                return ResourceManager.GetString("DurationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hyd Gogyfer .
        /// </summary>
        internal static string DurationMM_Textbox {
            get {
                return ResourceManager.GetString("DurationMM_Textbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dyddiad Cychwyn Amgylchedd.
        /// </summary>
        internal static string EffectiveDate {
            get {
                return ResourceManager.GetString("EffectiveDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Weithwyr Cludo Divsiona.
        /// </summary>
        internal static string EmpDivBillingByEmpGroup {
            get {
                return ResourceManager.GetString("EmpDivBillingByEmpGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Weithwyr Gyfrif Gyda Tanysgrifiadau.
        /// </summary>
        internal static string EmpGroupAccountWithSubTotals {
            get {
                return ResourceManager.GetString("EmpGroupAccountWithSubTotals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Weithwyr Fanylaidd yn ôl Estyniad.
        /// </summary>
        internal static string EmpGroupDetailedByExtn {
            get {
                return ResourceManager.GetString("EmpGroupDetailedByExtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enw Grŵp Gweithwyr.
        /// </summary>
        internal static string EmpGroupName {
            get {
                return ResourceManager.GetString("EmpGroupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyfnod Amser Galw Math .
        /// </summary>
        internal static string EmpIntervalCallType {
            get {
                return ResourceManager.GetString("EmpIntervalCallType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ger Glynu Cyflogai.
        /// </summary>
        internal static string EmployeeAdherenceTrace {
            get {
                return ResourceManager.GetString("EmployeeAdherenceTrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gweithwyr Cludo Gwasanaethau Costau.
        /// </summary>
        internal static string EmployeeBillingServiceCharges {
            get {
                return ResourceManager.GetString("EmployeeBillingServiceCharges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyflogwr yn ôl Account Cod .
        /// </summary>
        internal static string EmployeeByAccountCode {
            get {
                return ResourceManager.GetString("EmployeeByAccountCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyflogwr yn ôl Estyniad.
        /// </summary>
        internal static string EmployeeByExtension {
            get {
                return ResourceManager.GetString("EmployeeByExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyflogwr yn ôl Rheswm Côd .
        /// </summary>
        internal static string EmployeeByReasonCode {
            get {
                return ResourceManager.GetString("EmployeeByReasonCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tanysgrifiwr y Cludwr yn y Gweithiwr Cymhariaeth.
        /// </summary>
        internal static string EmployeeCarrierSubscriberComparison {
            get {
                return ResourceManager.GetString("EmployeeCarrierSubscriberComparison", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cymhariaeth Gweithiwr.
        /// </summary>
        internal static string EmployeeComparison {
            get {
                return ResourceManager.GetString("EmployeeComparison", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rhaniad y Gweithiwr .
        /// </summary>
        internal static string EmployeeDivision {
            get {
                return ResourceManager.GetString("EmployeeDivision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Weithwyr Cyfrifo gan Estyniad.
        /// </summary>
        internal static string EmployeeGroupAccountingByExtension {
            get {
                return ResourceManager.GetString("EmployeeGroupAccountingByExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Gweithwyr Glynu gan Weithiwr Mis diwrnod .
        /// </summary>
        internal static string EmployeeGroupAdherenceByEmployeeDayOfMonth {
            get {
                return ResourceManager.GetString("EmployeeGroupAdherenceByEmployeeDayOfMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Gweithwyr Glynu erbyn Cyfnod Amser.
        /// </summary>
        internal static string EmployeeGroupAdherenceByPeriod {
            get {
                return ResourceManager.GetString("EmployeeGroupAdherenceByPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Cludadwy Cyflogai gan Weithiwr gan Fath Galw.
        /// </summary>
        internal static string EmployeeGroupBillingByEmpByCallType {
            get {
                return ResourceManager.GetString("EmployeeGroupBillingByEmpByCallType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Weithwyr Cyfrifo Estyniad.
        /// </summary>
        internal static string EmployeeGroupBillingByExtension {
            get {
                return ResourceManager.GetString("EmployeeGroupBillingByExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Gweithwyr yn ôl Account Cod .
        /// </summary>
        internal static string EmployeeGroupByAccountCode {
            get {
                return ResourceManager.GetString("EmployeeGroupByAccountCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Gweithwyr yn ôl Weithiwr erbyn Y Math Galw .
        /// </summary>
        internal static string EmployeeGroupByEmpByCallType {
            get {
                return ResourceManager.GetString("EmployeeGroupByEmpByCallType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Gweithwyr yn ôl Weithiwr .
        /// </summary>
        internal static string EmployeeGroupByEmployee {
            get {
                return ResourceManager.GetString("EmployeeGroupByEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Gweithwyr yn ôl Estyniad.
        /// </summary>
        internal static string EmployeeGroupByExtension {
            get {
                return ResourceManager.GetString("EmployeeGroupByExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grŵp Gweithwyr yn ôl Cyfnod Amser.
        /// </summary>
        internal static string EmployeeGroupByInterval {
            get {
                return ResourceManager.GetString("EmployeeGroupByInterval", resourceCulture);
            }
        }
    }
}
