using System;


namespace jaltaRen.Framework.ContactCenterManagement.LookupEx {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class cy_GB {

        /// <summary>
        ///   Looks up a localized string similar to Do you really want to delete ?.
        /// </summary>
        internal static string _4035 {
            get {
                return ResourceManager.GetString("4035", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        internal static string _4036 {
            get {
                return ResourceManager.GetString("4036", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        internal static string _4037 {
            get {
                return ResourceManager.GetString("4037", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading....
        /// </summary>
        internal static string _4038 {
            get {
                return ResourceManager.GetString("4038", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete ?.
        /// </summary>
        internal static string _4039 {
            get {
                return ResourceManager.GetString("4039", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please fill out the optional parameters..
        /// </summary>
        internal static string _404 {
            get {
                return ResourceManager.GetString("404", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string _4040 {
            get {
                return ResourceManager.GetString("4040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string _4041 {
            get {
                return ResourceManager.GetString("4041", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception has occurred..
        /// </summary>
        internal static string _4042 {
            get {
                return ResourceManager.GetString("4042", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Rows.
        /// </summary>
        internal static string _4043 {
            get {
                return ResourceManager.GetString("4043", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning !.
        /// </summary>
        internal static string _4044 {
            get {
                return ResourceManager.GetString("4044", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleted Successfully!..
        /// </summary>
        internal static string _4045 {
            get {
                return ResourceManager.GetString("4045", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        internal static string _4046 {
            get {
                return ResourceManager.GetString("4046", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to From.
        /// </summary>
        internal static string _4047 {
            get {
                return ResourceManager.GetString("4047", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updated Successfully..
        /// </summary>
        internal static string _4048 {
            get {
                return ResourceManager.GetString("4048", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inserted Successfully..
        /// </summary>
        internal static string _4049 {
            get {
                return ResourceManager.GetString("4049", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error !.
        /// </summary>
        internal static string _405 {
            get {
                return ResourceManager.GetString("405", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No data fetch based on search criteria..
        /// </summary>
        internal static string _4050 {
            get {
                return ResourceManager.GetString("4050", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download.
        /// </summary>
        internal static string _4051 {
            get {
                return ResourceManager.GetString("4051", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        internal static string _4052 {
            get {
                return ResourceManager.GetString("4052", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perfect! You&apos;re done..
        /// </summary>
        internal static string _4053 {
            get {
                return ResourceManager.GetString("4053", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Required.
        /// </summary>
        internal static string _4054 {
            get {
                return ResourceManager.GetString("4054", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        internal static string _4055 {
            get {
                return ResourceManager.GetString("4055", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gib.
        /// </summary>
        internal static string _4056 {
            get {
                return ResourceManager.GetString("4056", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mib.
        /// </summary>
        internal static string _4057 {
            get {
                return ResourceManager.GetString("4057", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kib.
        /// </summary>
        internal static string _4058 {
            get {
                return ResourceManager.GetString("4058", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bytes.
        /// </summary>
        internal static string _4059 {
            get {
                return ResourceManager.GetString("4059", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failure!.
        /// </summary>
        internal static string _406 {
            get {
                return ResourceManager.GetString("406", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By.
        /// </summary>
        internal static string _4060 {
            get {
                return ResourceManager.GetString("4060", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page.
        /// </summary>
        internal static string _4061 {
            get {
                return ResourceManager.GetString("4061", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to / Page Size.
        /// </summary>
        internal static string _4062 {
            get {
                return ResourceManager.GetString("4062", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to of.
        /// </summary>
        internal static string _4063 {
            get {
                return ResourceManager.GetString("4063", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload.
        /// </summary>
        internal static string _4064 {
            get {
                return ResourceManager.GetString("4064", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Input valid Email address..
        /// </summary>
        internal static string _4065 {
            get {
                return ResourceManager.GetString("4065", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The sender&apos;s email address format is incorrect..
        /// </summary>
        internal static string _4066 {
            get {
                return ResourceManager.GetString("4066", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to And.
        /// </summary>
        internal static string _4067 {
            get {
                return ResourceManager.GetString("4067", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string _4068 {
            get {
                return ResourceManager.GetString("4068", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Submit.
        /// </summary>
        internal static string _4069 {
            get {
                return ResourceManager.GetString("4069", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please choose file..
        /// </summary>
        internal static string _407 {
            get {
                return ResourceManager.GetString("407", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No data fetch based on selected criteria..
        /// </summary>
        internal static string _4070 {
            get {
                return ResourceManager.GetString("4070", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to submit?.
        /// </summary>
        internal static string _4071 {
            get {
                return ResourceManager.GetString("4071", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation !.
        /// </summary>
        internal static string _4072 {
            get {
                return ResourceManager.GetString("4072", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to cancel?.
        /// </summary>
        internal static string _4073 {
            get {
                return ResourceManager.GetString("4073", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Exchange.
        /// </summary>
        internal static string _4075 {
            get {
                return ResourceManager.GetString("4075", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Message Inbox.
        /// </summary>
        internal static string _408 {
            get {
                return ResourceManager.GetString("408", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compose Message.
        /// </summary>
        internal static string _409 {
            get {
                return ResourceManager.GetString("409", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        internal static string _41 {
            get {
                return ResourceManager.GetString("41", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Outbox.
        /// </summary>
        internal static string _410 {
            get {
                return ResourceManager.GetString("410", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Sent Items.
        /// </summary>
        internal static string _411 {
            get {
                return ResourceManager.GetString("411", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters.
        /// </summary>
        internal static string _412 {
            get {
                return ResourceManager.GetString("412", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        internal static string _4126 {
            get {
                return ResourceManager.GetString("4126", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language Settings.
        /// </summary>
        internal static string _4128 {
            get {
                return ResourceManager.GetString("4128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string _413 {
            get {
                return ResourceManager.GetString("413", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact Number.
        /// </summary>
        internal static string _4135 {
            get {
                return ResourceManager.GetString("4135", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Message.
        /// </summary>
        internal static string _4137 {
            get {
                return ResourceManager.GetString("4137", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        internal static string _414 {
            get {
                return ResourceManager.GetString("414", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Source.
        /// </summary>
        internal static string _415 {
            get {
                return ResourceManager.GetString("415", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Go to Home.
        /// </summary>
        internal static string _416 {
            get {
                return ResourceManager.GetString("416", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Home.
        /// </summary>
        internal static string _417 {
            get {
                return ResourceManager.GetString("417", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Addition.
        /// </summary>
        internal static string _419 {
            get {
                return ResourceManager.GetString("419", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        internal static string _42 {
            get {
                return ResourceManager.GetString("42", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Compare View.
        /// </summary>
        internal static string _421 {
            get {
                return ResourceManager.GetString("421", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Profile View.
        /// </summary>
        internal static string _422 {
            get {
                return ResourceManager.GetString("422", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        internal static string _423 {
            get {
                return ResourceManager.GetString("423", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geo Point.
        /// </summary>
        internal static string _424 {
            get {
                return ResourceManager.GetString("424", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count.
        /// </summary>
        internal static string _425 {
            get {
                return ResourceManager.GetString("425", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        internal static string _426 {
            get {
                return ResourceManager.GetString("426", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phrase.
        /// </summary>
        internal static string _427 {
            get {
                return ResourceManager.GetString("427", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sentiment.
        /// </summary>
        internal static string _428 {
            get {
                return ResourceManager.GetString("428", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        internal static string _429 {
            get {
                return ResourceManager.GetString("429", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select option.
        /// </summary>
        internal static string _43 {
            get {
                return ResourceManager.GetString("43", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue.
        /// </summary>
        internal static string _430 {
            get {
                return ResourceManager.GetString("430", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User.
        /// </summary>
        internal static string _431 {
            get {
                return ResourceManager.GetString("431", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Source Name.
        /// </summary>
        internal static string _432 {
            get {
                return ResourceManager.GetString("432", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Displaying Records!.
        /// </summary>
        internal static string _433 {
            get {
                return ResourceManager.GetString("433", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More.
        /// </summary>
        internal static string _434 {
            get {
                return ResourceManager.GetString("434", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Picture.
        /// </summary>
        internal static string _435 {
            get {
                return ResourceManager.GetString("435", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Typing.
        /// </summary>
        internal static string _436 {
            get {
                return ResourceManager.GetString("436", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Idle.
        /// </summary>
        internal static string _437 {
            get {
                return ResourceManager.GetString("437", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hold.
        /// </summary>
        internal static string _438 {
            get {
                return ResourceManager.GetString("438", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Console.
        /// </summary>
        internal static string _439 {
            get {
                return ResourceManager.GetString("439", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email supported file types.
        /// </summary>
        internal static string _44 {
            get {
                return ResourceManager.GetString("44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        internal static string _440 {
            get {
                return ResourceManager.GetString("440", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personalization.
        /// </summary>
        internal static string _441 {
            get {
                return ResourceManager.GetString("441", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to call.
        /// </summary>
        internal static string _442 {
            get {
                return ResourceManager.GetString("442", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        internal static string _443 {
            get {
                return ResourceManager.GetString("443", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        internal static string _444 {
            get {
                return ResourceManager.GetString("444", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Versions.
        /// </summary>
        internal static string _445 {
            get {
                return ResourceManager.GetString("445", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags.
        /// </summary>
        internal static string _446 {
            get {
                return ResourceManager.GetString("446", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created On.
        /// </summary>
        internal static string _447 {
            get {
                return ResourceManager.GetString("447", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created By.
        /// </summary>
        internal static string _448 {
            get {
                return ResourceManager.GetString("448", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updated By.
        /// </summary>
        internal static string _449 {
            get {
                return ResourceManager.GetString("449", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personalization Attribute.
        /// </summary>
        internal static string _45 {
            get {
                return ResourceManager.GetString("45", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date of birth.
        /// </summary>
        internal static string _450 {
            get {
                return ResourceManager.GetString("450", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        internal static string _451 {
            get {
                return ResourceManager.GetString("451", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Case.
        /// </summary>
        internal static string _452 {
            get {
                return ResourceManager.GetString("452", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extension.
        /// </summary>
        internal static string _453 {
            get {
                return ResourceManager.GetString("453", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gender.
        /// </summary>
        internal static string _454 {
            get {
                return ResourceManager.GetString("454", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product Details.
        /// </summary>
        internal static string _455 {
            get {
                return ResourceManager.GetString("455", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolution.
        /// </summary>
        internal static string _456 {
            get {
                return ResourceManager.GetString("456", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service Call Number.
        /// </summary>
        internal static string _457 {
            get {
                return ResourceManager.GetString("457", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load.
        /// </summary>
        internal static string _458 {
            get {
                return ResourceManager.GetString("458", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and.
        /// </summary>
        internal static string _459 {
            get {
                return ResourceManager.GetString("459", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter.
        /// </summary>
        internal static string _46 {
            get {
                return ResourceManager.GetString("46", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter.
        /// </summary>
        internal static string _460 {
            get {
                return ResourceManager.GetString("460", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login.
        /// </summary>
        internal static string _461 {
            get {
                return ResourceManager.GetString("461", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logout.
        /// </summary>
        internal static string _462 {
            get {
                return ResourceManager.GetString("462", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activity.
        /// </summary>
        internal static string _463 {
            get {
                return ResourceManager.GetString("463", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work Item.
        /// </summary>
        internal static string _464 {
            get {
                return ResourceManager.GetString("464", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting Started.
        /// </summary>
        internal static string _465 {
            get {
                return ResourceManager.GetString("465", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempt.
        /// </summary>
        internal static string _466 {
            get {
                return ResourceManager.GetString("466", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Case Category.
        /// </summary>
        internal static string _467 {
            get {
                return ResourceManager.GetString("467", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warehouse.
        /// </summary>
        internal static string _468 {
            get {
                return ResourceManager.GetString("468", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrap-Up.
        /// </summary>
        internal static string _469 {
            get {
                return ResourceManager.GetString("469", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempt Month.
        /// </summary>
        internal static string _47 {
            get {
                return ResourceManager.GetString("47", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction Amount.
        /// </summary>
        internal static string _470 {
            get {
                return ResourceManager.GetString("470", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PID.
        /// </summary>
        internal static string _471 {
            get {
                return ResourceManager.GetString("471", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merchant ID.
        /// </summary>
        internal static string _472 {
            get {
                return ResourceManager.GetString("472", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction Code.
        /// </summary>
        internal static string _473 {
            get {
                return ResourceManager.GetString("473", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction Code Description.
        /// </summary>
        internal static string _474 {
            get {
                return ResourceManager.GetString("474", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference ID.
        /// </summary>
        internal static string _475 {
            get {
                return ResourceManager.GetString("475", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction Date &amp; Time.
        /// </summary>
        internal static string _476 {
            get {
                return ResourceManager.GetString("476", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction Currency.
        /// </summary>
        internal static string _477 {
            get {
                return ResourceManager.GetString("477", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction Reference ID.
        /// </summary>
        internal static string _478 {
            get {
                return ResourceManager.GetString("478", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction Code Reason.
        /// </summary>
        internal static string _479 {
            get {
                return ResourceManager.GetString("479", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempt Year.
        /// </summary>
        internal static string _48 {
            get {
                return ResourceManager.GetString("48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization ID.
        /// </summary>
        internal static string _480 {
            get {
                return ResourceManager.GetString("480", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account Number.
        /// </summary>
        internal static string _481 {
            get {
                return ResourceManager.GetString("481", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account Name.
        /// </summary>
        internal static string _482 {
            get {
                return ResourceManager.GetString("482", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Mode.
        /// </summary>
        internal static string _483 {
            get {
                return ResourceManager.GetString("483", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Number.
        /// </summary>
        internal static string _484 {
            get {
                return ResourceManager.GetString("484", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Gateway.
        /// </summary>
        internal static string _485 {
            get {
                return ResourceManager.GetString("485", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payee Agent.
        /// </summary>
        internal static string _486 {
            get {
                return ResourceManager.GetString("486", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Brand.
        /// </summary>
        internal static string _487 {
            get {
                return ResourceManager.GetString("487", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt No.
        /// </summary>
        internal static string _488 {
            get {
                return ResourceManager.GetString("488", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account Management.
        /// </summary>
        internal static string _489 {
            get {
                return ResourceManager.GetString("489", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempt Status.
        /// </summary>
        internal static string _49 {
            get {
                return ResourceManager.GetString("49", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Details.
        /// </summary>
        internal static string _490 {
            get {
                return ResourceManager.GetString("490", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment ID.
        /// </summary>
        internal static string _491 {
            get {
                return ResourceManager.GetString("491", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Status.
        /// </summary>
        internal static string _492 {
            get {
                return ResourceManager.GetString("492", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Currency.
        /// </summary>
        internal static string _493 {
            get {
                return ResourceManager.GetString("493", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction Amount &amp; Currency.
        /// </summary>
        internal static string _494 {
            get {
                return ResourceManager.GetString("494", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Date &amp; Time.
        /// </summary>
        internal static string _495 {
            get {
                return ResourceManager.GetString("495", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Reason.
        /// </summary>
        internal static string _496 {
            get {
                return ResourceManager.GetString("496", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Time.
        /// </summary>
        internal static string _497 {
            get {
                return ResourceManager.GetString("497", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reason.
        /// </summary>
        internal static string _498 {
            get {
                return ResourceManager.GetString("498", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Date.
        /// </summary>
        internal static string _499 {
            get {
                return ResourceManager.GetString("499", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yr.
        /// </summary>
        internal static string _4sds {
            get {
                return ResourceManager.GetString("4sds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempt Type.
        /// </summary>
        internal static string _5 {
            get {
                return ResourceManager.GetString("5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Period.
        /// </summary>
        internal static string _50 {
            get {
                return ResourceManager.GetString("50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accept.
        /// </summary>
        internal static string _500 {
            get {
                return ResourceManager.GetString("500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the copyright line.
        /// </summary>
        internal static string _5000 {
            get {
                return ResourceManager.GetString("5000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Right Reserved..
        /// </summary>
        internal static string _5001 {
            get {
                return ResourceManager.GetString("5001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Posted On.
        /// </summary>
        internal static string _501 {
            get {
                return ResourceManager.GetString("501", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        internal static string _502 {
            get {
                return ResourceManager.GetString("502", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Password.
        /// </summary>
        internal static string _503 {
            get {
                return ResourceManager.GetString("503", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Required.
        /// </summary>
        internal static string _504 {
            get {
                return ResourceManager.GetString("504", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        internal static string _505 {
            get {
                return ResourceManager.GetString("505", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due Date.
        /// </summary>
        internal static string _506 {
            get {
                return ResourceManager.GetString("506", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID.
        /// </summary>
        internal static string _507 {
            get {
                return ResourceManager.GetString("507", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        internal static string _508 {
            get {
                return ResourceManager.GetString("508", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Submit.
        /// </summary>
        internal static string _509 {
            get {
                return ResourceManager.GetString("509", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempt Type.
        /// </summary>
        internal static string _51 {
            get {
                return ResourceManager.GetString("51", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Case Number.
        /// </summary>
        internal static string _510 {
            get {
                return ResourceManager.GetString("510", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assigned To.
        /// </summary>
        internal static string _511 {
            get {
                return ResourceManager.GetString("511", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Role.
        /// </summary>
        internal static string _512 {
            get {
                return ResourceManager.GetString("512", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Data.
        /// </summary>
        internal static string _513 {
            get {
                return ResourceManager.GetString("513", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data.
        /// </summary>
        internal static string _514 {
            get {
                return ResourceManager.GetString("514", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Individual.
        /// </summary>
        internal static string _515 {
            get {
                return ResourceManager.GetString("515", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to search.
        /// </summary>
        internal static string _516 {
            get {
                return ResourceManager.GetString("516", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delivery Method.
        /// </summary>
        internal static string _517 {
            get {
                return ResourceManager.GetString("517", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMS.
        /// </summary>
        internal static string _518 {
            get {
                return ResourceManager.GetString("518", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        internal static string _519 {
            get {
                return ResourceManager.GetString("519", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discard Changes.
        /// </summary>
        internal static string _52 {
            get {
                return ResourceManager.GetString("52", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Follow up.
        /// </summary>
        internal static string _520 {
            get {
                return ResourceManager.GetString("520", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation.
        /// </summary>
        internal static string _521 {
            get {
                return ResourceManager.GetString("521", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception.
        /// </summary>
        internal static string _522 {
            get {
                return ResourceManager.GetString("522", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed.
        /// </summary>
        internal static string _523 {
            get {
                return ResourceManager.GetString("523", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AddContactView.
        /// </summary>
        internal static string _524 {
            get {
                return ResourceManager.GetString("524", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        internal static string _525 {
            get {
                return ResourceManager.GetString("525", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Archieve.
        /// </summary>
        internal static string _526 {
            get {
                return ResourceManager.GetString("526", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inbox.
        /// </summary>
        internal static string _527 {
            get {
                return ResourceManager.GetString("527", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Contact.
        /// </summary>
        internal static string _528 {
            get {
                return ResourceManager.GetString("528", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The details you have entered does not exist. Do you want to add ?.
        /// </summary>
        internal static string _529 {
            get {
                return ResourceManager.GetString("529", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selective Closure.
        /// </summary>
        internal static string _53 {
            get {
                return ResourceManager.GetString("53", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Required.
        /// </summary>
        internal static string _530 {
            get {
                return ResourceManager.GetString("530", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid.
        /// </summary>
        internal static string _531 {
            get {
                return ResourceManager.GetString("531", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Permanent.
        /// </summary>
        internal static string _532 {
            get {
                return ResourceManager.GetString("532", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OKAY.
        /// </summary>
        internal static string _533 {
            get {
                return ResourceManager.GetString("533", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Taxes.
        /// </summary>
        internal static string _534 {
            get {
                return ResourceManager.GetString("534", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miscellaneous.
        /// </summary>
        internal static string _535 {
            get {
                return ResourceManager.GetString("535", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        internal static string _536 {
            get {
                return ResourceManager.GetString("536", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personal.
        /// </summary>
        internal static string _537 {
            get {
                return ResourceManager.GetString("537", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NA.
        /// </summary>
        internal static string _538 {
            get {
                return ResourceManager.GetString("538", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid RTN.
        /// </summary>
        internal static string _539 {
            get {
                return ResourceManager.GetString("539", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pay.
        /// </summary>
        internal static string _54 {
            get {
                return ResourceManager.GetString("54", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discard.
        /// </summary>
        internal static string _540 {
            get {
                return ResourceManager.GetString("540", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Attempt.
        /// </summary>
        internal static string _541 {
            get {
                return ResourceManager.GetString("541", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Attempt.
        /// </summary>
        internal static string _542 {
            get {
                return ResourceManager.GetString("542", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Attempt.
        /// </summary>
        internal static string _543 {
            get {
                return ResourceManager.GetString("543", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proceed.
        /// </summary>
        internal static string _544 {
            get {
                return ResourceManager.GetString("544", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempt ID.
        /// </summary>
        internal static string _545 {
            get {
                return ResourceManager.GetString("545", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Campaign ID.
        /// </summary>
        internal static string _546 {
            get {
                return ResourceManager.GetString("546", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid email address.
        /// </summary>
        internal static string _547 {
            get {
                return ResourceManager.GetString("547", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usage Exceeded.
        /// </summary>
        internal static string _548 {
            get {
                return ResourceManager.GetString("548", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter .
        /// </summary>
        internal static string _549 {
            get {
                return ResourceManager.GetString("549", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment galaxy.
        /// </summary>
        internal static string _55 {
            get {
                return ResourceManager.GetString("55", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Advertisement.
        /// </summary>
        internal static string _550 {
            get {
                return ResourceManager.GetString("550", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select State.
        /// </summary>
        internal static string _551 {
            get {
                return ResourceManager.GetString("551", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage.
        /// </summary>
        internal static string _552 {
            get {
                return ResourceManager.GetString("552", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter Email Address.
        /// </summary>
        internal static string _553 {
            get {
                return ResourceManager.GetString("553", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please write Your message..
        /// </summary>
        internal static string _554 {
            get {
                return ResourceManager.GetString("554", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interface Sent Successfully.
        /// </summary>
        internal static string _555 {
            get {
                return ResourceManager.GetString("555", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VIP Call.
        /// </summary>
        internal static string _556 {
            get {
                return ResourceManager.GetString("556", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to capture lat / lon ! You may have to adjust your location privacy settings to access this functionality..
        /// </summary>
        internal static string _557 {
            get {
                return ResourceManager.GetString("557", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string _558 {
            get {
                return ResourceManager.GetString("558", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Reports.
        /// </summary>
        internal static string _559 {
            get {
                return ResourceManager.GetString("559", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ATTEMPT.
        /// </summary>
        internal static string _56 {
            get {
                return ResourceManager.GetString("56", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Policy should have atleast
        ///1 upper-case letter[A-Z]
        ///1 special character[@#&amp;*_.]
        ///1 digit [0-9]
        ///1 lower-case [a-z].
        /// </summary>
        internal static string _560 {
            get {
                return ResourceManager.GetString("560", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failure.
        /// </summary>
        internal static string _561 {
            get {
                return ResourceManager.GetString("561", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Permanent Number.
        /// </summary>
        internal static string _562 {
            get {
                return ResourceManager.GetString("562", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing state or invalid state.
        /// </summary>
        internal static string _563 {
            get {
                return ResourceManager.GetString("563", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The timestamp is not appropriate..
        /// </summary>
        internal static string _564 {
            get {
                return ResourceManager.GetString("564", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing or invalid state amount..
        /// </summary>
        internal static string _565 {
            get {
                return ResourceManager.GetString("565", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string _566 {
            get {
                return ResourceManager.GetString("566", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing request ID.
        /// </summary>
        internal static string _567 {
            get {
                return ResourceManager.GetString("567", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string _568 {
            get {
                return ResourceManager.GetString("568", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to perform proper tax calculation, verify no more than 1 primary taxing authority for the address..
        /// </summary>
        internal static string _569 {
            get {
                return ResourceManager.GetString("569", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DATE.
        /// </summary>
        internal static string _57 {
            get {
                return ResourceManager.GetString("57", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to perform proper tax calculation, verify correct country..
        /// </summary>
        internal static string _570 {
            get {
                return ResourceManager.GetString("570", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Estimated Income.
        /// </summary>
        internal static string _571 {
            get {
                return ResourceManager.GetString("571", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Estimated Tax.
        /// </summary>
        internal static string _572 {
            get {
                return ResourceManager.GetString("572", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid fulfillment total.
        /// </summary>
        internal static string _573 {
            get {
                return ResourceManager.GetString("573", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid state variable. Expected &quot;initial&quot; or &quot;final&quot;.
        /// </summary>
        internal static string _574 {
            get {
                return ResourceManager.GetString("574", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ATTEMPT DETAILS.
        /// </summary>
        internal static string _575 {
            get {
                return ResourceManager.GetString("575", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PERSONALIZATION ATTRIBUTES.
        /// </summary>
        internal static string _576 {
            get {
                return ResourceManager.GetString("576", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMS PROVIDERS.
        /// </summary>
        internal static string _577 {
            get {
                return ResourceManager.GetString("577", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no internet..
        /// </summary>
        internal static string _578 {
            get {
                return ResourceManager.GetString("578", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        internal static string _579 {
            get {
                return ResourceManager.GetString("579", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ACCOUNT DETAILS.
        /// </summary>
        internal static string _58 {
            get {
                return ResourceManager.GetString("58", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        internal static string _580 {
            get {
                return ResourceManager.GetString("580", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polling.
        /// </summary>
        internal static string _581 {
            get {
                return ResourceManager.GetString("581", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send.
        /// </summary>
        internal static string _582 {
            get {
                return ResourceManager.GetString("582", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to word.
        /// </summary>
        internal static string _583 {
            get {
                return ResourceManager.GetString("583", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chars.
        /// </summary>
        internal static string _584 {
            get {
                return ResourceManager.GetString("584", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        internal static string _585 {
            get {
                return ResourceManager.GetString("585", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DOWNLOAD LOGS.
        /// </summary>
        internal static string _586 {
            get {
                return ResourceManager.GetString("586", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PAYMENT DETAILS.
        /// </summary>
        internal static string _587 {
            get {
                return ResourceManager.GetString("587", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Attempt.
        /// </summary>
        internal static string _588 {
            get {
                return ResourceManager.GetString("588", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid IP Address.
        /// </summary>
        internal static string _589 {
            get {
                return ResourceManager.GetString("589", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Type.
        /// </summary>
        internal static string _59 {
            get {
                return ResourceManager.GetString("59", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid email address.
        /// </summary>
        internal static string _590 {
            get {
                return ResourceManager.GetString("590", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Reset!.
        /// </summary>
        internal static string _591 {
            get {
                return ResourceManager.GetString("591", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Existing user.
        /// </summary>
        internal static string _592 {
            get {
                return ResourceManager.GetString("592", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This User URI you are trying to add is already configured on the switch..
        /// </summary>
        internal static string _593 {
            get {
                return ResourceManager.GetString("593", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URI in no non registrated..
        /// </summary>
        internal static string _594 {
            get {
                return ResourceManager.GetString("594", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to get sip server information..
        /// </summary>
        internal static string _595 {
            get {
                return ResourceManager.GetString("595", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter valid 10 digit mobile number.
        /// </summary>
        internal static string _596 {
            get {
                return ResourceManager.GetString("596", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Message.
        /// </summary>
        internal static string _597 {
            get {
                return ResourceManager.GetString("597", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outside administrative hours, So you will get response from Administrator tommorow..
        /// </summary>
        internal static string _598 {
            get {
                return ResourceManager.GetString("598", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please write Your message..
        /// </summary>
        internal static string _599 {
            get {
                return ResourceManager.GetString("599", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolve.
        /// </summary>
        internal static string _6 {
            get {
                return ResourceManager.GetString("6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string _60 {
            get {
                return ResourceManager.GetString("60", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail invalid recipient address supplied.
        /// </summary>
        internal static string _600 {
            get {
                return ResourceManager.GetString("600", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail invalid sender address.
        /// </summary>
        internal static string _601 {
            get {
                return ResourceManager.GetString("601", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail invalid Mean function return.
        /// </summary>
        internal static string _602 {
            get {
                return ResourceManager.GetString("602", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail invalid parameters.
        /// </summary>
        internal static string _603 {
            get {
                return ResourceManager.GetString("603", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail result greater than 128 bytes.
        /// </summary>
        internal static string _604 {
            get {
                return ResourceManager.GetString("604", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string _605 {
            get {
                return ResourceManager.GetString("605", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mail SMTP header string exceed RFC limit of 1024 bytes.
        /// </summary>
        internal static string _606 {
            get {
                return ResourceManager.GetString("606", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail incorrect sequence of operations!.
        /// </summary>
        internal static string _607 {
            get {
                return ResourceManager.GetString("607", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail sender not specified.
        /// </summary>
        internal static string _608 {
            get {
                return ResourceManager.GetString("608", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail fail recipient refused to accept mail.
        /// </summary>
        internal static string _609 {
            get {
                return ResourceManager.GetString("609", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error!.
        /// </summary>
        internal static string _61 {
            get {
                return ResourceManager.GetString("61", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail fail variable has already been initialized.
        /// </summary>
        internal static string _610 {
            get {
                return ResourceManager.GetString("610", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail content with no messgae body.
        /// </summary>
        internal static string _611 {
            get {
                return ResourceManager.GetString("611", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail content type not specified.
        /// </summary>
        internal static string _612 {
            get {
                return ResourceManager.GetString("612", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail unsupported MIME character set.
        /// </summary>
        internal static string _613 {
            get {
                return ResourceManager.GetString("613", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail content type does not support MIME character sets.
        /// </summary>
        internal static string _614 {
            get {
                return ResourceManager.GetString("614", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail file within a base64 parts encoding not found.
        /// </summary>
        internal static string _615 {
            get {
                return ResourceManager.GetString("615", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail unable to delete temporary file.
        /// </summary>
        internal static string _616 {
            get {
                return ResourceManager.GetString("616", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail unable to read mail.
        /// </summary>
        internal static string _617 {
            get {
                return ResourceManager.GetString("617", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail unable to write mail file.
        /// </summary>
        internal static string _618 {
            get {
                return ResourceManager.GetString("618", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail the instance has already been disposed.
        /// </summary>
        internal static string _619 {
            get {
                return ResourceManager.GetString("619", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Week.
        /// </summary>
        internal static string _62 {
            get {
                return ResourceManager.GetString("62", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail data stream is not available for reading.
        /// </summary>
        internal static string _620 {
            get {
                return ResourceManager.GetString("620", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail AVP data has invalid length.
        /// </summary>
        internal static string _621 {
            get {
                return ResourceManager.GetString("621", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail the value can not contain control characters and other non-printable characters.
        /// </summary>
        internal static string _622 {
            get {
                return ResourceManager.GetString("622", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail unknown encoding type.
        /// </summary>
        internal static string _623 {
            get {
                return ResourceManager.GetString("623", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail failed to compute message id.
        /// </summary>
        internal static string _624 {
            get {
                return ResourceManager.GetString("624", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail protocol Message ID is empty.
        /// </summary>
        internal static string _625 {
            get {
                return ResourceManager.GetString("625", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail MIME message has no parts.
        /// </summary>
        internal static string _626 {
            get {
                return ResourceManager.GetString("626", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Month.
        /// </summary>
        internal static string _627 {
            get {
                return ResourceManager.GetString("627", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        internal static string _628 {
            get {
                return ResourceManager.GetString("628", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monday.
        /// </summary>
        internal static string _629 {
            get {
                return ResourceManager.GetString("629", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saturday.
        /// </summary>
        internal static string _63 {
            get {
                return ResourceManager.GetString("63", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuesday.
        /// </summary>
        internal static string _630 {
            get {
                return ResourceManager.GetString("630", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wednesday.
        /// </summary>
        internal static string _631 {
            get {
                return ResourceManager.GetString("631", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        internal static string _632 {
            get {
                return ResourceManager.GetString("632", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Friday.
        /// </summary>
        internal static string _633 {
            get {
                return ResourceManager.GetString("633", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail location must be within the same mail box as the save folder to use rename.
        /// </summary>
        internal static string _634 {
            get {
                return ResourceManager.GetString("634", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail unable to locate mail files in the preceding directory or one to its ancestors.
        /// </summary>
        internal static string _635 {
            get {
                return ResourceManager.GetString("635", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail unknown format.
        /// </summary>
        internal static string _636 {
            get {
                return ResourceManager.GetString("636", resourceCulture);
            }
        }
    }
}
