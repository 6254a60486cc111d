namespace Resources {
    public partial class ZENVAFENWebstrings {
        
        public static string _518 {
            get {
                return ResourceManager.GetString("518", resourceCulture);
            }
        }

        public static string _519 {
            get {
                return ResourceManager.GetString("519", resourceCulture);
            }
        }

        public static string _52 {
            get {
                return ResourceManager.GetString("52", resourceCulture);
            }
        }

        public static string _520 {
            get {
                return ResourceManager.GetString("520", resourceCulture);
            }
        }

        public static string _521 {
            get {
                return ResourceManager.GetString("521", resourceCulture);
            }
        }

        public static string _522 {
            get {
                return ResourceManager.GetString("522", resourceCulture);
            }
        }

        public static string _523 {
            get {
                return ResourceManager.GetString("523", resourceCulture);
            }
        }

        public static string _524 {
            get {
                return ResourceManager.GetString("524", resourceCulture);
            }
        }

        public static string _525 {
            get {
                return ResourceManager.GetString("525", resourceCulture);
            }
        }

        public static string _526 {
            get {
                return ResourceManager.GetString("526", resourceCulture);
            }
        }

        public static string _527 {
            get {
                return ResourceManager.GetString("527", resourceCulture);
            }
        }

        public static string _528 {
            get {
                return ResourceManager.GetString("528", resourceCulture);
            }
        }

        public static string _529 {
            get {
                return ResourceManager.GetString("529", resourceCulture);
            }
        }

        public static string _53 {
            get {
                return ResourceManager.GetString("53", resourceCulture);
            }
        }

        public static string _530 {
            get {
                return ResourceManager.GetString("530", resourceCulture);
            }
        }

        public static string _531 {
            get {
                return ResourceManager.GetString("531", resourceCulture);
            }
        }

        public static string _532 {
            get {
                return ResourceManager.GetString("532", resourceCulture);
            }
        }

        public static string _533 {
            get {
                return ResourceManager.GetString("533", resourceCulture);
            }
        }

        public static string _534 {
            get {
                return ResourceManager.GetString("534", resourceCulture);
            }
        }

        public static string _535 {
            get {
                return ResourceManager.GetString("535", resourceCulture);
            }
        }

        public static string _536 {
            get {
                return ResourceManager.GetString("536", resourceCulture);
            }
        }

        public static string _537 {
            get {
                return ResourceManager.GetString("537", resourceCulture);
            }
        }

        public static string _538 {
            get {
                return ResourceManager.GetString("538", resourceCulture);
            }
        }

        public static string _539 {
            get {
                return ResourceManager.GetString("539", resourceCulture);
            }
        }

        public static string _54 {
            get {
                return ResourceManager.GetString("54", resourceCulture);
            }
        }

        public static string _540 {
            get {
                return ResourceManager.GetString("540", resourceCulture);
            }
        }

        public static string _541 {
            get {
                return ResourceManager.GetString("541", resourceCulture);
            }
        }

        public static string _542 {
            get {
                return ResourceManager.GetString("542", resourceCulture);
            }
        }

        public static string _543 {
            get {
                return ResourceManager.GetString("543", resourceCulture);
            }
        }

        public static string _544 {
            get {
                return ResourceManager.GetString("544", resourceCulture);
            }
        }

        public static string _545 {
            get {
                return ResourceManager.GetString("545", resourceCulture);
            }
        }

        public static string _546 {
            get {
                return ResourceManager.GetString("546", resourceCulture);
            }
        }

        public static string _547 {
            get {
                return ResourceManager.GetString("547", resourceCulture);
            }
        }

        public static string _548 {
            get {
                return ResourceManager.GetString("548", resourceCulture);
            }
        }

        public static string _549 {
            get {
                return ResourceManager.GetString("549", resourceCulture);
            }
        }

        public static string _55 {
            get {
                return ResourceManager.GetString("55", resourceCulture);
            }
        }

        public static string _550 {
            get {
                return ResourceManager.GetString("550", resourceCulture);
            }
        }

        public static string _551 {
            get {
                return ResourceManager.GetString("551", resourceCulture);
            }
        }

        public static string _552 {
            get {
                return ResourceManager.GetString("552", resourceCulture);
            }
        }

        public static string _553 {
            get {
                return ResourceManager.GetString("553", resourceCulture);
            }
        }

        public static string _554 {
            get {
                return ResourceManager.GetString("554", resourceCulture);
            }
        }

        public static string _555 {
            get {
                return ResourceManager.GetString("555", resourceCulture);
            }
        }

        public static string _556 {
            get {
                return ResourceManager.GetString("556", resourceCulture);
            }
        }

        public static string _557 {
            get {
                return ResourceManager.GetString("557", resourceCulture);
            }
        }

        public static string _558 {
            get {
                return ResourceManager.GetString("558", resourceCulture);
            }
        }

        public static string _559 {
            get {
                return ResourceManager.GetString("559", resourceCulture);
            }
        }

        public static string _56 {
            get {
                return ResourceManager.GetString("56", resourceCulture);
            }
        }

        public static string _560 {
            get {
                return ResourceManager.GetString("560", resourceCulture);
            }
        }

        public static string _561 {
            get {
                return ResourceManager.GetString("561", resourceCulture);
            }
        }

        public static string _562 {
            get {
                return ResourceManager.GetString("562", resourceCulture);
            }
        }

        public static string _563 {
            get {
                return ResourceManager.GetString("563", resourceCulture);
            }
        }

        public static string _564 {
            get {
                return ResourceManager.GetString("564", resourceCulture);
            }
        }

        public static string _565 {
            get {
                return ResourceManager.GetString("565", resourceCulture);
            }
        }

        public static string _566 {
            get {
                return ResourceManager.GetString("566", resourceCulture);
            }
        }

        public static string _567 {
            get {
                return ResourceManager.GetString("567", resourceCulture);
            }
        }

        public static string _568 {
            get {
                return ResourceManager.GetString("568", resourceCulture);
            }
        }

        public static string _569 {
            get {
                return ResourceManager.GetString("569", resourceCulture);
            }
        }

        public static string _57 {
            get {
                return ResourceManager.GetString("57", resourceCulture);
            }
        }

        public static string _570 {
            get {
                return ResourceManager.GetString("570", resourceCulture);
            }
        }

        public static string _571 {
            get {
                return ResourceManager.GetString("571", resourceCulture);
            }
        }

        public static string _572 {
            get {
                return ResourceManager.GetString("572", resourceCulture);
            }
        }

        public static string _573 {
            get {
                return ResourceManager.GetString("573", resourceCulture);
            }
        }

        public static string _574 {
            get {
                return ResourceManager.GetString("574", resourceCulture);
            }
        }

        public static string _575 {
            get {
                return ResourceManager.GetString("575", resourceCulture);
            }
        }

        public static string _576 {
            get {
                return ResourceManager.GetString("576", resourceCulture);
            }
        }

        public static string _577 {
            get {
                return ResourceManager.GetString("577", resourceCulture);
            }
        }

        public static string _578 {
            get {
                return ResourceManager.GetString("578", resourceCulture);
            }
        }

        public static string _579 {
            get {
                return ResourceManager.GetString("579", resourceCulture);
            }
        }

        public static string _58 {
            get {
                return ResourceManager.GetString("58", resourceCulture);
            }
        }

        public static string _580 {
            get {
                return ResourceManager.GetString("580", resourceCulture);
            }
        }

        public static string _581 {
            get {
                return ResourceManager.GetString("581", resourceCulture);
            }
        }

        public static string _582 {
            get {
                return ResourceManager.GetString("582", resourceCulture);
            }
        }

        public static string _583 {
            get {
                return ResourceManager.GetString("583", resourceCulture);
            }
        }

        public static string _584 {
            get {
                return ResourceManager.GetString("584", resourceCulture);
            }
        }

        public static string _585 {
            get {
                return ResourceManager.GetString("585", resourceCulture);
            }
        }

        public static string _586 {
            get {
                return ResourceManager.GetString("586", resourceCulture);
            }
        }

        public static string _587 {
            get {
                return ResourceManager.GetString("587", resourceCulture);
            }
        }

        public static string _588 {
            get {
                return ResourceManager.GetString("588", resourceCulture);
            }
        }

        public static string _589 {
            get {
                return ResourceManager.GetString("589", resourceCulture);
            }
        }

        public static string _59 {
            get {
                return ResourceManager.GetString("59", resourceCulture);
            }
        }

        public static string _590 {
            get {
                return ResourceManager.GetString("590", resourceCulture);
            }
        }

        public static string _591 {
            get {
                return ResourceManager.GetString("591", resourceCulture);
            }
        }

        public static string _592 {
            get {
                return ResourceManager.GetString("592", resourceCulture);
            }
        }

        public static string _593 {
            get {
                return ResourceManager.GetString("593", resourceCulture);
            }
        }

        public static string _594 {
            get {
                return ResourceManager.GetString("594", resourceCulture);
            }
        }

        public static string _595 {
            get {
                return ResourceManager.GetString("595", resourceCulture);
            }
        }

        public static string _596 {
            get {
                return ResourceManager.GetString("596", resourceCulture);
            }
        }

        public static string _597 {
            get {
                return ResourceManager.GetString("597", resourceCulture);
            }
        }

        public static string _598 {
            get {
                return ResourceManager.GetString("598", resourceCulture);
            }
        }

        public static string _599 {
            get {
                return ResourceManager.GetString("599", resourceCulture);
            }
        }

        public static string _6 {
            get {
                return ResourceManager.GetString("6", resourceCulture);
            }
        }

        public static string _60 {
            get {
                return ResourceManager.GetString("60", resourceCulture);
            }
        }

        public static string _600 {
            get {
                return ResourceManager.GetString("600", resourceCulture);
            }
        }

        public static string _601 {
            get {
                return ResourceManager.GetString("601", resourceCulture);
            }
        }

        public static string _602 {
            get {
                return ResourceManager.GetString("602", resourceCulture);
            }
        }

        public static string _603 {
            get {
                return ResourceManager.GetString("603", resourceCulture);
            }
        }

        public static string _604 {
            get {
                return ResourceManager.GetString("604", resourceCulture);
            }
        }

        public static string _605 {
            get {
                return ResourceManager.GetString("605", resourceCulture);
            }
        }

        public static string _606 {
            get {
                return ResourceManager.GetString("606", resourceCulture);
            }
        }

        public static string _607 {
            get {
                return ResourceManager.GetString("607", resourceCulture);
            }
        }

        public static string _608 {
            get {
                return ResourceManager.GetString("608", resourceCulture);
            }
        }

        public static string _609 {
            get {
                return ResourceManager.GetString("609", resourceCulture);
            }
        }

        public static string _61 {
            get {
                return ResourceManager.GetString("61", resourceCulture);
            }
        }

        public static string _610 {
            get {
                return ResourceManager.GetString("610", resourceCulture);
            }
        }

        public static string _611 {
            get {
                return ResourceManager.GetString("611", resourceCulture);
            }
        }

        public static string _612 {
            get {
                return ResourceManager.GetString("612", resourceCulture);
            }
        }

        public static string _613 {
            get {
                return ResourceManager.GetString("613", resourceCulture);
            }
        }

        public static string _614 {
            get {
                return ResourceManager.GetString("614", resourceCulture);
            }
        }

        public static string _615 {
            get {
                return ResourceManager.GetString("615", resourceCulture);
            }
        }

        public static string _616 {
            get {
                return ResourceManager.GetString("616", resourceCulture);
            }
        }

        public static string _6160ProductName {
            get {
                return ResourceManager.GetString("6160ProductName", resourceCulture);
            }
        }

        public static string _6160WebSiteLinkHeader {
            get {
                return ResourceManager.GetString("6160WebSiteLinkHeader", resourceCulture);
            }
        }

        public static string _6160WebSiteLinkIPAddressFieldErrMsgName {
            get {
                return ResourceManager.GetString("6160WebSiteLinkIPAddressFieldErrMsgName", resourceCulture);
            }
        }

        public static string _6160WebSiteLinkMessage {
            get {
                return ResourceManager.GetString("6160WebSiteLinkMessage", resourceCulture);
            }
        }

        public static string _6160WebSiteLinkPage {
            get {
                return ResourceManager.GetString("6160WebSiteLinkPage", resourceCulture);
            }
        }

        public static string _6160WebSiteLinkPageDirFieldErrMsgName {
            get {
                return ResourceManager.GetString("6160WebSiteLinkPageDirFieldErrMsgName", resourceCulture);
            }
        }

        public static string _6160WebSiteLinkProtocol {
            get {
                return ResourceManager.GetString("6160WebSiteLinkProtocol", resourceCulture);
            }
        }

        public static string _6160WebSiteLinkTestLinkNow {
            get {
                return ResourceManager.GetString("6160WebSiteLinkTestLinkNow", resourceCulture);
            }
        }

        public static string _6160WebSiteLinkTestToolTip {
            get {
                return ResourceManager.GetString("6160WebSiteLinkTestToolTip", resourceCulture);
            }
        }

        public static string _617 {
            get {
                return ResourceManager.GetString("617", resourceCulture);
            }
        }

        public static string _618 {
            get {
                return ResourceManager.GetString("618", resourceCulture);
            }
        }

        public static string _619 {
            get {
                return ResourceManager.GetString("619", resourceCulture);
            }
        }

        public static string _62 {
            get {
                return ResourceManager.GetString("62", resourceCulture);
            }
        }

        public static string _620 {
            get {
                return ResourceManager.GetString("620", resourceCulture);
            }
        }

        public static string _621 {
            get {
                return ResourceManager.GetString("621", resourceCulture);
            }
        }

        public static string _622 {
            get {
                return ResourceManager.GetString("622", resourceCulture);
            }
        }

        public static string _623 {
            get {
                return ResourceManager.GetString("623", resourceCulture);
            }
        }

        public static string _624 {
            get {
                return ResourceManager.GetString("624", resourceCulture);
            }
        }

        public static string _625 {
            get {
                return ResourceManager.GetString("625", resourceCulture);
            }
        }

        public static string _626 {
            get {
                return ResourceManager.GetString("626", resourceCulture);
            }
        }

        public static string _627 {
            get {
                return ResourceManager.GetString("627", resourceCulture);
            }
        }

        public static string _628 {
            get {
                return ResourceManager.GetString("628", resourceCulture);
            }
        }

        public static string _629 {
            get {
                return ResourceManager.GetString("629", resourceCulture);
            }
        }

        public static string _63 {
            get {
                return ResourceManager.GetString("63", resourceCulture);
            }
        }

        public static string _630 {
            get {
                return ResourceManager.GetString("630", resourceCulture);
            }
        }

        public static string _631 {
            get {
                return ResourceManager.GetString("631", resourceCulture);
            }
        }

        public static string _633 {
            get {
                return ResourceManager.GetString("633", resourceCulture);
            }
        }

        public static string _634 {
            get {
                return ResourceManager.GetString("634", resourceCulture);
            }
        }

        public static string _635 {
            get {
                return ResourceManager.GetString("635", resourceCulture);
            }
        }

        public static string _636 {
            get {
                return ResourceManager.GetString("636", resourceCulture);
            }
        }

        public static string _637 {
            get {
                return ResourceManager.GetString("637", resourceCulture);
            }
        }

        public static string _638 {
            get {
                return ResourceManager.GetString("638", resourceCulture);
            }
        }

        public static string _639 {
            get {
                return ResourceManager.GetString("639", resourceCulture);
            }
        }

        public static string _64 {
            get {
                return ResourceManager.GetString("64", resourceCulture);
            }
        }

        public static string _640 {
            get {
                return ResourceManager.GetString("640", resourceCulture);
            }
        }

        public static string _641 {
            get {
                return ResourceManager.GetString("641", resourceCulture);
            }
        }

        public static string _642 {
            get {
                return ResourceManager.GetString("642", resourceCulture);
            }
        }

        public static string _643 {
            get {
                return ResourceManager.GetString("643", resourceCulture);
            }
        }

        public static string _644 {
            get {
                return ResourceManager.GetString("644", resourceCulture);
            }
        }

        public static string _645 {
            get {
                return ResourceManager.GetString("645", resourceCulture);
            }
        }

        public static string _646 {
            get {
                return ResourceManager.GetString("646", resourceCulture);
            }
        }

        public static string _647 {
            get {
                return ResourceManager.GetString("647", resourceCulture);
            }
        }

        public static string _648 {
            get {
                return ResourceManager.GetString("648", resourceCulture);
            }
        }

        public static string _649 {
            get {
                return ResourceManager.GetString("649", resourceCulture);
            }
        }

        public static string _65 {
            get {
                return ResourceManager.GetString("65", resourceCulture);
            }
        }

        public static string _650 {
            get {
                return ResourceManager.GetString("650", resourceCulture);
            }
        }

        public static string _651 {
            get {
                return ResourceManager.GetString("651", resourceCulture);
            }
        }

        public static string _652 {
            get {
                return ResourceManager.GetString("652", resourceCulture);
            }
        }

        public static string _653 {
            get {
                return ResourceManager.GetString("653", resourceCulture);
            }
        }

        public static string _654 {
            get {
                return ResourceManager.GetString("654", resourceCulture);
            }
        }

        public static string _655 {
            get {
                return ResourceManager.GetString("655", resourceCulture);
            }
        }

        public static string _656 {
            get {
                return ResourceManager.GetString("656", resourceCulture);
            }
        }

        public static string _657 {
            get {
                return ResourceManager.GetString("657", resourceCulture);
            }
        }

        public static string _658 {
            get {
                return ResourceManager.GetString("658", resourceCulture);
            }
        }

        public static string _659 {
            get {
                return ResourceManager.GetString("659", resourceCulture);
            }
        }

        public static string _66 {
            get {
                return ResourceManager.GetString("66", resourceCulture);
            }
        }

        public static string _660 {
            get {
                return ResourceManager.GetString("660", resourceCulture);
            }
        }

        public static string _661 {
            get {
                return ResourceManager.GetString("661", resourceCulture);
            }
        }

        public static string _662 {
            get {
                return ResourceManager.GetString("662", resourceCulture);
            }
        }

        public static string _663 {
            get {
                return ResourceManager.GetString("663", resourceCulture);
            }
        }

        public static string _664 {
            get {
                return ResourceManager.GetString("664", resourceCulture);
            }
        }

        public static string _665 {
            get {
                return ResourceManager.GetString("665", resourceCulture);
            }
        }

        public static string _666 {
            get {
                return ResourceManager.GetString("666", resourceCulture);
            }
        }

        public static string _667 {
            get {
                return ResourceManager.GetString("667", resourceCulture);
            }
        }

        public static string _668 {
            get {
                return ResourceManager.GetString("668", resourceCulture);
            }
        }

        public static string _669 {
            get {
                return ResourceManager.GetString("669", resourceCulture);
            }
        }

        public static string _67 {
            get {
                return ResourceManager.GetString("67", resourceCulture);
            }
        }

        public static string _670 {
            get {
                return ResourceManager.GetString("670", resourceCulture);
            }
        }

        public static string _671 {
            get {
                return ResourceManager.GetString("671", resourceCulture);
            }
        }

        public static string _672 {
            get {
                return ResourceManager.GetString("672", resourceCulture);
            }
        }

        public static string _673 {
            get {
                return ResourceManager.GetString("673", resourceCulture);
            }
        }

        public static string _674 {
            get {
                return ResourceManager.GetString("674", resourceCulture);
            }
        }

        public static string _675 {
            get {
                return ResourceManager.GetString("675", resourceCulture);
            }
        }

        public static string _676 {
            get {
                return ResourceManager.GetString("676", resourceCulture);
            }
        }

        public static string _677 {
            get {
                return ResourceManager.GetString("677", resourceCulture);
            }
        }

        public static string _678 {
            get {
                return ResourceManager.GetString("678", resourceCulture);
            }
        }

        public static string _679 {
            get {
                return ResourceManager.GetString("679", resourceCulture);
            }
        }

        public static string _68 {
            get {
                return ResourceManager.GetString("68", resourceCulture);
            }
        }

        public static string _680 {
            get {
                return ResourceManager.GetString("680", resourceCulture);
            }
        }

        public static string _681 {
            get {
                return ResourceManager.GetString("681", resourceCulture);
            }
        }

        public static string _682 {
            get {
                return ResourceManager.GetString("682", resourceCulture);
            }
        }

        public static string _683 {
            get {
                return ResourceManager.GetString("683", resourceCulture);
            }
        }

        public static string _684 {
            get {
                return ResourceManager.GetString("684", resourceCulture);
            }
        }

        public static string _685 {
            get {
                return ResourceManager.GetString("685", resourceCulture);
            }
        }

        public static string _686 {
            get {
                return ResourceManager.GetString("686", resourceCulture);
            }
        }

        public static string _687 {
            get {
                return ResourceManager.GetString("687", resourceCulture);
            }
        }

        public static string _688 {
            get {
                return ResourceManager.GetString("688", resourceCulture);
            }
        }

        public static string _689 {
            get {
                return ResourceManager.GetString("689", resourceCulture);
            }
        }

        public static string _69 {
            get {
                return ResourceManager.GetString("69", resourceCulture);
            }
        }

        public static string _690 {
            get {
                return ResourceManager.GetString("690", resourceCulture);
            }
        }

        public static string _691 {
            get {
                return ResourceManager.GetString("691", resourceCulture);
            }
        }

        public static string _692 {
            get {
                return ResourceManager.GetString("692", resourceCulture);
            }
        }

        public static string _693 {
            get {
                return ResourceManager.GetString("693", resourceCulture);
            }
        }

        public static string _694 {
            get {
                return ResourceManager.GetString("694", resourceCulture);
            }
        }

        public static string _695 {
            get {
                return ResourceManager.GetString("695", resourceCulture);
            }
        }

        public static string _696 {
            get {
                return ResourceManager.GetString("696", resourceCulture);
            }
        }

        public static string _697 {
            get {
                return ResourceManager.GetString("697", resourceCulture);
            }
        }

        public static string _698 {
            get {
                return ResourceManager.GetString("698", resourceCulture);
            }
        }

        public static string _699 {
            get {
                return ResourceManager.GetString("699", resourceCulture);
            }
        }

        public static string _7 {
            get {
                return ResourceManager.GetString("7", resourceCulture);
            }
        }

        public static string _70 {
            get {
                return ResourceManager.GetString("70", resourceCulture);
            }
        }

        public static string _700 {
            get {
                return ResourceManager.GetString("700", resourceCulture);
            }
        }

        public static string _701 {
            get {
                return ResourceManager.GetString("701", resourceCulture);
            }
        }

        public static string _702 {
            get {
                return ResourceManager.GetString("702", resourceCulture);
            }
        }

        public static string _703 {
            get {
                return ResourceManager.GetString("703", resourceCulture);
            }
        }

        public static string _704 {
            get {
                return ResourceManager.GetString("704", resourceCulture);
            }
        }

        public static string _705 {
            get {
                return ResourceManager.GetString("705", resourceCulture);
            }
        }

        public static string _706 {
            get {
                return ResourceManager.GetString("706", resourceCulture);
            }
        }

        public static string _707 {
            get {
                return ResourceManager.GetString("707", resourceCulture);
            }
        }

        public static string _708 {
            get {
                return ResourceManager.GetString("708", resourceCulture);
            }
        }

        public static string _709 {
            get {
                return ResourceManager.GetString("709", resourceCulture);
            }
        }

        public static string _71 {
            get {
                return ResourceManager.GetString("71", resourceCulture);
            }
        }

        public static string _710 {
            get {
                return ResourceManager.GetString("710", resourceCulture);
            }
        }

        public static string _711 {
            get {
                return ResourceManager.GetString("711", resourceCulture);
            }
        }

        public static string _712 {
            get {
                return ResourceManager.GetString("712", resourceCulture);
            }
        }

        public static string _713 {
            get {
                return ResourceManager.GetString("713", resourceCulture);
            }
        }

        public static string _714 {
            get {
                return ResourceManager.GetString("714", resourceCulture);
            }
        }

        public static string _715 {
            get {
                return ResourceManager.GetString("715", resourceCulture);
            }
        }

        public static string _716 {
            get {
                return ResourceManager.GetString("716", resourceCulture);
            }
        }

        public static string _717 {
            get {
                return ResourceManager.GetString("717", resourceCulture);
            }
        }

        public static string _718 {
            get {
                return ResourceManager.GetString("718", resourceCulture);
            }
        }

        public static string _719 {
            get {
                return ResourceManager.GetString("719", resourceCulture);
            }
        }

        public static string _72 {
            get {
                return ResourceManager.GetString("72", resourceCulture);
            }
        }

        public static string _720 {
            get {
                return ResourceManager.GetString("720", resourceCulture);
            }
        }

        public static string _721 {
            get {
                return ResourceManager.GetString("721", resourceCulture);
            }
        }

        public static string _722 {
            get {
                return ResourceManager.GetString("722", resourceCulture);
            }
        }

        public static string _723 {
            get {
                return ResourceManager.GetString("723", resourceCulture);
            }
        }

        public static string _724 {
            get {
                return ResourceManager.GetString("724", resourceCulture);
            }
        }

        public static string _725 {
            get {
                return ResourceManager.GetString("725", resourceCulture);
            }
        }

        public static string _726 {
            get {
                return ResourceManager.GetString("726", resourceCulture);
            }
        }

        public static string _727 {
            get {
                return ResourceManager.GetString("727", resourceCulture);
            }
        }

        public static string _728 {
            get {
                return ResourceManager.GetString("728", resourceCulture);
            }
        }

        public static string _729 {
            get {
                return ResourceManager.GetString("729", resourceCulture);
            }
        }

        public static string _73 {
            get {
                return ResourceManager.GetString("73", resourceCulture);
            }
        }

        public static string _730 {
            get {
                return ResourceManager.GetString("730", resourceCulture);
            }
        }

        public static string _731 {
            get {
                return ResourceManager.GetString("731", resourceCulture);
            }
        }

        public static string _732 {
            get {
                return ResourceManager.GetString("732", resourceCulture);
            }
        }

        public static string _733 {
            get {
                return ResourceManager.GetString("733", resourceCulture);
            }
        }

        public static string _734 {
            get {
                return ResourceManager.GetString("734", resourceCulture);
            }
        }

        public static string _735 {
            get {
                return ResourceManager.GetString("735", resourceCulture);
            }
        }

        public static string _736 {
            get {
                return ResourceManager.GetString("736", resourceCulture);
            }
        }

        public static string _737 {
            get {
                return ResourceManager.GetString("737", resourceCulture);
            }
        }

        public static string _738 {
            get {
                return ResourceManager.GetString("738", resourceCulture);
            }
        }

        public static string _739 {
            get {
                return ResourceManager.GetString("739", resourceCulture);
            }
        }

        public static string _74 {
            get {
                return ResourceManager.GetString("74", resourceCulture);
            }
        }

        public static string _740 {
            get {
                return ResourceManager.GetString("740", resourceCulture);
            }
        }

        public static string _741 {
            get {
                return ResourceManager.GetString("741", resourceCulture);
            }
        }

        public static string _742 {
            get {
                return ResourceManager.GetString("742", resourceCulture);
            }
        }

        public static string _743 {
            get {
                return ResourceManager.GetString("743", resourceCulture);
            }
        }

        public static string _744 {
            get {
                return ResourceManager.GetString("744", resourceCulture);
            }
        }

        public static string _745 {
            get {
                return ResourceManager.GetString("745", resourceCulture);
            }
        }

        public static string _746 {
            get {
                return ResourceManager.GetString("746", resourceCulture);
            }
        }

        public static string _747 {
            get {
                return ResourceManager.GetString("747", resourceCulture);
            }
        }

        public static string _748 {
            get {
                return ResourceManager.GetString("748", resourceCulture);
            }
        }

        public static string _749 {
            get {
                return ResourceManager.GetString("749", resourceCulture);
            }
        }

        public static string _75 {
            get {
                return ResourceManager.GetString("75", resourceCulture);
            }
        }

        public static string _750 {
            get {
                return ResourceManager.GetString("750", resourceCulture);
            }
        }

        public static string _751 {
            get {
                return ResourceManager.GetString("751", resourceCulture);
            }
        }

        public static string _752 {
            get {
                return ResourceManager.GetString("752", resourceCulture);
            }
        }

        public static string _753 {
            get {
                return ResourceManager.GetString("753", resourceCulture);
            }
        }

        public static string _754 {
            get {
                return ResourceManager.GetString("754", resourceCulture);
            }
        }

        public static string _755 {
            get {
                return ResourceManager.GetString("755", resourceCulture);
            }
        }

        public static string _756 {
            get {
                return ResourceManager.GetString("756", resourceCulture);
            }
        }

        public static string _757 {
            get {
                return ResourceManager.GetString("757", resourceCulture);
            }
        }

        public static string _758 {
            get {
                return ResourceManager.GetString("758", resourceCulture);
            }
        }

        public static string _759 {
            get {
                return ResourceManager.GetString("759", resourceCulture);
            }
        }

        public static string _76 {
            get {
                return ResourceManager.GetString("76", resourceCulture);
            }
        }

        public static string _760 {
            get {
                return ResourceManager.GetString("760", resourceCulture);
            }
        }

        public static string _761 {
            get {
                return ResourceManager.GetString("761", resourceCulture);
            }
        }

        public static string _762 {
            get {
                return ResourceManager.GetString("762", resourceCulture);
            }
        }

        public static string _763 {
            get {
                return ResourceManager.GetString("763", resourceCulture);
            }
        }

        public static string _764 {
            get {
                return ResourceManager.GetString("764", resourceCulture);
            }
        }

        public static string _765 {
            get {
                return ResourceManager.GetString("765", resourceCulture);
            }
        }

        public static string _766 {
            get {
                return ResourceManager.GetString("766", resourceCulture);
            }
        }

        public static string _767 {
            get {
                return ResourceManager.GetString("767", resourceCulture);
            }
        }

        public static string _768 {
            get {
                return ResourceManager.GetString("768", resourceCulture);
            }
        }

        public static string _769 {
            get {
                return ResourceManager.GetString("769", resourceCulture);
            }
        }

        public static string _77 {
            get {
                return ResourceManager.GetString("77", resourceCulture);
            }
        }

        public static string _770 {
            get {
                return ResourceManager.GetString("770", resourceCulture);
            }
        }

        public static string _771 {
            get {
                return ResourceManager.GetString("771", resourceCulture);
            }
        }

        public static string _772 {
            get {
                return ResourceManager.GetString("772", resourceCulture);
            }
        }

        public static string _773 {
            get {
                return ResourceManager.GetString("773", resourceCulture);
            }
        }

        public static string _774 {
            get {
                return ResourceManager.GetString("774", resourceCulture);
            }
        }

        public static string _775 {
            get {
                return ResourceManager.GetString("775", resourceCulture);
            }
        }

        public static string _776 {
            get {
                return ResourceManager.GetString("776", resourceCulture);
            }
        }

        public static string _777 {
            get {
                return ResourceManager.GetString("777", resourceCulture);
            }
        }

        public static string _778 {
            get {
                return ResourceManager.GetString("778", resourceCulture);
            }
        }

        public static string _779 {
            get {
                return ResourceManager.GetString("779", resourceCulture);
            }
        }

        public static string _78 {
            get {
                return ResourceManager.GetString("78", resourceCulture);
            }
        }

        public static string _780 {
            get {
                return ResourceManager.GetString("780", resourceCulture);
            }
        }

        public static string _781 {
            get {
                return ResourceManager.GetString("781", resourceCulture);
            }
        }

        public static string _782 {
            get {
                return ResourceManager.GetString("782", resourceCulture);
            }
        }

        public static string _783 {
            get {
                return ResourceManager.GetString("783", resourceCulture);
            }
        }

        public static string _784 {
            get {
                return ResourceManager.GetString("784", resourceCulture);
            }
        }

        public static string _785 {
            get {
                return ResourceManager.GetString("785", resourceCulture);
            }
        }

        public static string _786 {
            get {
                return ResourceManager.GetString("786", resourceCulture);
            }
        }

        public static string _787 {
            get {
                return ResourceManager.GetString("787", resourceCulture);
            }
        }
    }
}
