namespace jaltaRen.Framework.ContactCenterManagement.LookupEx {
    internal partial class de_DE {
        
        internal static string _637 {
            get {
                return ResourceManager.GetString("637", resourceCulture);
            }
        }
        
        internal static string _638 {
            get {
                return ResourceManager.GetString("638", resourceCulture);
            }
        }
        
        internal static string _639 {
            get {
                return ResourceManager.GetString("639", resourceCulture);
            }
        }
        
        internal static string _64 {
            get {
                return ResourceManager.GetString("64", resourceCulture);
            }
        }
        
        internal static string _640 {
            get {
                return ResourceManager.GetString("640", resourceCulture);
            }
        }
        
        internal static string _641 {
            get {
                return ResourceManager.GetString("641", resourceCulture);
            }
        }
        
        internal static string _642 {
            get {
                return ResourceManager.GetString("642", resourceCulture);
            }
        }
        
        internal static string _643 {
            get {
                return ResourceManager.GetString("643", resourceCulture);
            }
        }
        
        internal static string _644 {
            get {
                return ResourceManager.GetString("644", resourceCulture);
            }
        }
        
        internal static string _645 {
            get {
                return ResourceManager.GetString("645", resourceCulture);
            }
        }
        
        internal static string _646 {
            get {
                return ResourceManager.GetString("646", resourceCulture);
            }
        }
        
        internal static string _647 {
            get {
                return ResourceManager.GetString("647", resourceCulture);
            }
        }
        
        internal static string _648 {
            get {
                return ResourceManager.GetString("648", resourceCulture);
            }
        }
        
        internal static string _649 {
            get {
                return ResourceManager.GetString("649", resourceCulture);
            }
        }
        
        internal static string _65 {
            get {
                return ResourceManager.GetString("65", resourceCulture);
            }
        }
        
        internal static string _650 {
            get {
                return ResourceManager.GetString("650", resourceCulture);
            }
        }
        
        internal static string _651 {
            get {
                return ResourceManager.GetString("651", resourceCulture);
            }
        }
        
        internal static string _652 {
            get {
                return ResourceManager.GetString("652", resourceCulture);
            }
        }
        
        internal static string _653 {
            get {
                return ResourceManager.GetString("653", resourceCulture);
            }
        }
        
        internal static string _654 {
            get {
                return ResourceManager.GetString("654", resourceCulture);
            }
        }
        
        internal static string _655 {
            get {
                return ResourceManager.GetString("655", resourceCulture);
            }
        }
        
        internal static string _656 {
            get {
                return ResourceManager.GetString("656", resourceCulture);
            }
        }
        
        internal static string _657 {
            get {
                return ResourceManager.GetString("657", resourceCulture);
            }
        }
        
        internal static string _658 {
            get {
                return ResourceManager.GetString("658", resourceCulture);
            }
        }
        
        internal static string _659 {
            get {
                return ResourceManager.GetString("659", resourceCulture);
            }
        }
        
        internal static string _66 {
            get {
                return ResourceManager.GetString("66", resourceCulture);
            }
        }
        
        internal static string _660 {
            get {
                return ResourceManager.GetString("660", resourceCulture);
            }
        }
        
        internal static string _661 {
            get {
                return ResourceManager.GetString("661", resourceCulture);
            }
        }
        
        internal static string _662 {
            get {
                return ResourceManager.GetString("662", resourceCulture);
            }
        }
        
        internal static string _663 {
            get {
                return ResourceManager.GetString("663", resourceCulture);
            }
        }
        
        internal static string _664 {
            get {
                return ResourceManager.GetString("664", resourceCulture);
            }
        }
        
        internal static string _665 {
            get {
                return ResourceManager.GetString("665", resourceCulture);
            }
        }
        
        internal static string _666 {
            get {
                return ResourceManager.GetString("666", resourceCulture);
            }
        }
        
        internal static string _667 {
            get {
                return ResourceManager.GetString("667", resourceCulture);
            }
        }
        
        internal static string _668 {
            get {
                return ResourceManager.GetString("668", resourceCulture);
            }
        }
        
        internal static string _669 {
            get {
                return ResourceManager.GetString("669", resourceCulture);
            }
        }
        
        internal static string _67 {
            get {
                return ResourceManager.GetString("67", resourceCulture);
            }
        }
        
        internal static string _670 {
            get {
                return ResourceManager.GetString("670", resourceCulture);
            }
        }
        
        internal static string _671 {
            get {
                return ResourceManager.GetString("671", resourceCulture);
            }
        }
        
        internal static string _672 {
            get {
                return ResourceManager.GetString("672", resourceCulture);
            }
        }
        
        internal static string _673 {
            get {
                return ResourceManager.GetString("673", resourceCulture);
            }
        }
        
        internal static string _674 {
            get {
                return ResourceManager.GetString("674", resourceCulture);
            }
        }
        
        internal static string _675 {
            get {
                return ResourceManager.GetString("675", resourceCulture);
            }
        }
        
        internal static string _676 {
            get {
                return ResourceManager.GetString("676", resourceCulture);
            }
        }
        
        internal static string _677 {
            get {
                return ResourceManager.GetString("677", resourceCulture);
            }
        }
        
        internal static string _678 {
            get {
                return ResourceManager.GetString("678", resourceCulture);
            }
        }
        
        internal static string _679 {
            get {
                return ResourceManager.GetString("679", resourceCulture);
            }
        }
        
        internal static string _68 {
            get {
                return ResourceManager.GetString("68", resourceCulture);
            }
        }
        
        internal static string _680 {
            get {
                return ResourceManager.GetString("680", resourceCulture);
            }
        }
        
        internal static string _681 {
            get {
                return ResourceManager.GetString("681", resourceCulture);
            }
        }
        
        internal static string _682 {
            get {
                return ResourceManager.GetString("682", resourceCulture);
            }
        }
        
        internal static string _683 {
            get {
                return ResourceManager.GetString("683", resourceCulture);
            }
        }
        
        internal static string _684 {
            get {
                return ResourceManager.GetString("684", resourceCulture);
            }
        }
        
        internal static string _685 {
            get {
                return ResourceManager.GetString("685", resourceCulture);
            }
        }
        
        internal static string _686 {
            get {
                return ResourceManager.GetString("686", resourceCulture);
            }
        }
        
        internal static string _687 {
            get {
                return ResourceManager.GetString("687", resourceCulture);
            }
        }
        
        internal static string _688 {
            get {
                return ResourceManager.GetString("688", resourceCulture);
            }
        }
        
        internal static string _689 {
            get {
                return ResourceManager.GetString("689", resourceCulture);
            }
        }
        
        internal static string _69 {
            get {
                return ResourceManager.GetString("69", resourceCulture);
            }
        }
        
        internal static string _690 {
            get {
                return ResourceManager.GetString("690", resourceCulture);
            }
        }
        
        internal static string _691 {
            get {
                return ResourceManager.GetString("691", resourceCulture);
            }
        }
        
        internal static string _692 {
            get {
                return ResourceManager.GetString("692", resourceCulture);
            }
        }
        
        internal static string _693 {
            get {
                return ResourceManager.GetString("693", resourceCulture);
            }
        }
        
        internal static string _694 {
            get {
                return ResourceManager.GetString("694", resourceCulture);
            }
        }
        
        internal static string _695 {
            get {
                return ResourceManager.GetString("695", resourceCulture);
            }
        }
        
        internal static string _696 {
            get {
                return ResourceManager.GetString("696", resourceCulture);
            }
        }
        
        internal static string _697 {
            get {
                return ResourceManager.GetString("697", resourceCulture);
            }
        }
        
        internal static string _698 {
            get {
                return ResourceManager.GetString("698", resourceCulture);
            }
        }
        
        internal static string _699 {
            get {
                return ResourceManager.GetString("699", resourceCulture);
            }
        }
        
        internal static string _7 {
            get {
                return ResourceManager.GetString("7", resourceCulture);
            }
        }
        
        internal static string _70 {
            get {
                return ResourceManager.GetString("70", resourceCulture);
            }
        }
        
        internal static string _700 {
            get {
                return ResourceManager.GetString("700", resourceCulture);
            }
        }
        
        internal static string _7000 {
            get {
                return ResourceManager.GetString("7000", resourceCulture);
            }
        }
        
        internal static string _7001 {
            get {
                return ResourceManager.GetString("7001", resourceCulture);
            }
        }
        
        internal static string _7002 {
            get {
                return ResourceManager.GetString("7002", resourceCulture);
            }
        }
        
        internal static string _7003 {
            get {
                return ResourceManager.GetString("7003", resourceCulture);
            }
        }
        
        internal static string _701 {
            get {
                return ResourceManager.GetString("701", resourceCulture);
            }
        }
        
        internal static string _702 {
            get {
                return ResourceManager.GetString("702", resourceCulture);
            }
        }
        
        internal static string _703 {
            get {
                return ResourceManager.GetString("703", resourceCulture);
            }
        }
        
        internal static string _704 {
            get {
                return ResourceManager.GetString("704", resourceCulture);
            }
        }
        
        internal static string _705 {
            get {
                return ResourceManager.GetString("705", resourceCulture);
            }
        }
        
        internal static string _706 {
            get {
                return ResourceManager.GetString("706", resourceCulture);
            }
        }
        
        internal static string _707 {
            get {
                return ResourceManager.GetString("707", resourceCulture);
            }
        }
        
        internal static string _708 {
            get {
                return ResourceManager.GetString("708", resourceCulture);
            }
        }
        
        internal static string _709 {
            get {
                return ResourceManager.GetString("709", resourceCulture);
            }
        }
        
        internal static string _71 {
            get {
                return ResourceManager.GetString("71", resourceCulture);
            }
        }
        
        internal static string _710 {
            get {
                return ResourceManager.GetString("710", resourceCulture);
            }
        }
        
        internal static string _711 {
            get {
                return ResourceManager.GetString("711", resourceCulture);
            }
        }
        
        internal static string _712 {
            get {
                return ResourceManager.GetString("712", resourceCulture);
            }
        }
        
        internal static string _713 {
            get {
                return ResourceManager.GetString("713", resourceCulture);
            }
        }
        
        internal static string _714 {
            get {
                return ResourceManager.GetString("714", resourceCulture);
            }
        }
        
        internal static string _715 {
            get {
                return ResourceManager.GetString("715", resourceCulture);
            }
        }
        
        internal static string _716 {
            get {
                return ResourceManager.GetString("716", resourceCulture);
            }
        }
        
        internal static string _717 {
            get {
                return ResourceManager.GetString("717", resourceCulture);
            }
        }
        
        internal static string _718 {
            get {
                return ResourceManager.GetString("718", resourceCulture);
            }
        }
        
        internal static string _719 {
            get {
                return ResourceManager.GetString("719", resourceCulture);
            }
        }
        
        internal static string _72 {
            get {
                return ResourceManager.GetString("72", resourceCulture);
            }
        }
        
        internal static string _720 {
            get {
                return ResourceManager.GetString("720", resourceCulture);
            }
        }
        
        internal static string _721 {
            get {
                return ResourceManager.GetString("721", resourceCulture);
            }
        }
        
        internal static string _722 {
            get {
                return ResourceManager.GetString("722", resourceCulture);
            }
        }
        
        internal static string _723 {
            get {
                return ResourceManager.GetString("723", resourceCulture);
            }
        }
        
        internal static string _724 {
            get {
                return ResourceManager.GetString("724", resourceCulture);
            }
        }
        
        internal static string _725 {
            get {
                return ResourceManager.GetString("725", resourceCulture);
            }
        }
        
        internal static string _726 {
            get {
                return ResourceManager.GetString("726", resourceCulture);
            }
        }
        
        internal static string _727 {
            get {
                return ResourceManager.GetString("727", resourceCulture);
            }
        }
        
        internal static string _728 {
            get {
                return ResourceManager.GetString("728", resourceCulture);
            }
        }
        
        internal static string _729 {
            get {
                return ResourceManager.GetString("729", resourceCulture);
            }
        }
        
        internal static string _73 {
            get {
                return ResourceManager.GetString("73", resourceCulture);
            }
        }
        
        internal static string _730 {
            get {
                return ResourceManager.GetString("730", resourceCulture);
            }
        }
        
        internal static string _731 {
            get {
                return ResourceManager.GetString("731", resourceCulture);
            }
        }
        
        internal static string _732 {
            get {
                return ResourceManager.GetString("732", resourceCulture);
            }
        }
        
        internal static string _733 {
            get {
                return ResourceManager.GetString("733", resourceCulture);
            }
        }
        
        internal static string _734 {
            get {
                return ResourceManager.GetString("734", resourceCulture);
            }
        }
        
        internal static string _735 {
            get {
                return ResourceManager.GetString("735", resourceCulture);
            }
        }
        
        internal static string _736 {
            get {
                return ResourceManager.GetString("736", resourceCulture);
            }
        }
        
        internal static string _737 {
            get {
                return ResourceManager.GetString("737", resourceCulture);
            }
        }
        
        internal static string _738 {
            get {
                return ResourceManager.GetString("738", resourceCulture);
            }
        }
        
        internal static string _739 {
            get {
                return ResourceManager.GetString("739", resourceCulture);
            }
        }
        
        internal static string _74 {
            get {
                return ResourceManager.GetString("74", resourceCulture);
            }
        }
        
        internal static string _740 {
            get {
                return ResourceManager.GetString("740", resourceCulture);
            }
        }
        
        internal static string _741 {
            get {
                return ResourceManager.GetString("741", resourceCulture);
            }
        }
        
        internal static string _742 {
            get {
                return ResourceManager.GetString("742", resourceCulture);
            }
        }
        
        internal static string _743 {
            get {
                return ResourceManager.GetString("743", resourceCulture);
            }
        }
        
        internal static string _744 {
            get {
                return ResourceManager.GetString("744", resourceCulture);
            }
        }
        
        internal static string _745 {
            get {
                return ResourceManager.GetString("745", resourceCulture);
            }
        }
        
        internal static string _746 {
            get {
                return ResourceManager.GetString("746", resourceCulture);
            }
        }
        
        internal static string _747 {
            get {
                return ResourceManager.GetString("747", resourceCulture);
            }
        }
        
        internal static string _748 {
            get {
                return ResourceManager.GetString("748", resourceCulture);
            }
        }
        
        internal static string _749 {
            get {
                return ResourceManager.GetString("749", resourceCulture);
            }
        }
        
        internal static string _75 {
            get {
                return ResourceManager.GetString("75", resourceCulture);
            }
        }
        
        internal static string _750 {
            get {
                return ResourceManager.GetString("750", resourceCulture);
            }
        }
        
        internal static string _751 {
            get {
                return ResourceManager.GetString("751", resourceCulture);
            }
        }
        
        internal static string _752 {
            get {
                return ResourceManager.GetString("752", resourceCulture);
            }
        }
        
        internal static string _753 {
            get {
                return ResourceManager.GetString("753", resourceCulture);
            }
        }
        
        internal static string _754 {
            get {
                return ResourceManager.GetString("754", resourceCulture);
            }
        }
        
        internal static string _755 {
            get {
                return ResourceManager.GetString("755", resourceCulture);
            }
        }
        
        internal static string _756 {
            get {
                return ResourceManager.GetString("756", resourceCulture);
            }
        }
        
        internal static string _757 {
            get {
                return ResourceManager.GetString("757", resourceCulture);
            }
        }
        
        internal static string _758 {
            get {
                return ResourceManager.GetString("758", resourceCulture);
            }
        }
        
        internal static string _759 {
            get {
                return ResourceManager.GetString("759", resourceCulture);
            }
        }
        
        internal static string _76 {
            get {
                return ResourceManager.GetString("76", resourceCulture);
            }
        }
        
        internal static string _760 {
            get {
                return ResourceManager.GetString("760", resourceCulture);
            }
        }
        
        internal static string _761 {
            get {
                return ResourceManager.GetString("761", resourceCulture);
            }
        }
        
        internal static string _762 {
            get {
                return ResourceManager.GetString("762", resourceCulture);
            }
        }
        
        internal static string _763 {
            get {
                return ResourceManager.GetString("763", resourceCulture);
            }
        }
        
        internal static string _764 {
            get {
                return ResourceManager.GetString("764", resourceCulture);
            }
        }
        
        internal static string _765 {
            get {
                return ResourceManager.GetString("765", resourceCulture);
            }
        }
        
        internal static string _766 {
            get {
                return ResourceManager.GetString("766", resourceCulture);
            }
        }
        
        internal static string _767 {
            get {
                return ResourceManager.GetString("767", resourceCulture);
            }
        }
        
        internal static string _768 {
            get {
                return ResourceManager.GetString("768", resourceCulture);
            }
        }
        
        internal static string _769 {
            get {
                return ResourceManager.GetString("769", resourceCulture);
            }
        }
        
        internal static string _77 {
            get {
                return ResourceManager.GetString("77", resourceCulture);
            }
        }
        
        internal static string _770 {
            get {
                return ResourceManager.GetString("770", resourceCulture);
            }
        }
        
        internal static string _771 {
            get {
                return ResourceManager.GetString("771", resourceCulture);
            }
        }
        
        internal static string _772 {
            get {
                return ResourceManager.GetString("772", resourceCulture);
            }
        }
        
        internal static string _773 {
            get {
                return ResourceManager.GetString("773", resourceCulture);
            }
        }
        
        internal static string _774 {
            get {
                return ResourceManager.GetString("774", resourceCulture);
            }
        }
        
        internal static string _775 {
            get {
                return ResourceManager.GetString("775", resourceCulture);
            }
        }
        
        internal static string _776 {
            get {
                return ResourceManager.GetString("776", resourceCulture);
            }
        }
        
        internal static string _777 {
            get {
                return ResourceManager.GetString("777", resourceCulture);
            }
        }
        
        internal static string _778 {
            get {
                return ResourceManager.GetString("778", resourceCulture);
            }
        }
        
        internal static string _779 {
            get {
                return ResourceManager.GetString("779", resourceCulture);
            }
        }
        
        internal static string _78 {
            get {
                return ResourceManager.GetString("78", resourceCulture);
            }
        }
        
        internal static string _780 {
            get {
                return ResourceManager.GetString("780", resourceCulture);
            }
        }
        
        internal static string _781 {
            get {
                return ResourceManager.GetString("781", resourceCulture);
            }
        }
        
        internal static string _782 {
            get {
                return ResourceManager.GetString("782", resourceCulture);
            }
        }
        
        internal static string _783 {
            get {
                return ResourceManager.GetString("783", resourceCulture);
            }
        }
        
        internal static string _784 {
            get {
                return ResourceManager.GetString("784", resourceCulture);
            }
        }
        
        internal static string _785 {
            get {
                return ResourceManager.GetString("785", resourceCulture);
            }
        }
        
        internal static string _786 {
            get {
                return ResourceManager.GetString("786", resourceCulture);
            }
        }
        
        internal static string _787 {
            get {
                return ResourceManager.GetString("787", resourceCulture);
            }
        }
        
        internal static string _788 {
            get {
                return ResourceManager.GetString("788", resourceCulture);
            }
        }
        
        internal static string _789 {
            get {
                return ResourceManager.GetString("789", resourceCulture);
            }
        }
        
        internal static string _79 {
            get {
                return ResourceManager.GetString("79", resourceCulture);
            }
        }
        
        internal static string _790 {
            get {
                return ResourceManager.GetString("790", resourceCulture);
            }
        }
        
        internal static string _791 {
            get {
                return ResourceManager.GetString("791", resourceCulture);
            }
        }
        
        internal static string _792 {
            get {
                return ResourceManager.GetString("792", resourceCulture);
            }
        }
        
        internal static string _793 {
            get {
                return ResourceManager.GetString("793", resourceCulture);
            }
        }
        
        internal static string _794 {
            get {
                return ResourceManager.GetString("794", resourceCulture);
            }
        }
        
        internal static string _795 {
            get {
                return ResourceManager.GetString("795", resourceCulture);
            }
        }
        
        internal static string _796 {
            get {
                return ResourceManager.GetString("796", resourceCulture);
            }
        }
        
        internal static string _797 {
            get {
                return ResourceManager.GetString("797", resourceCulture);
            }
        }
        
        internal static string _798 {
            get {
                return ResourceManager.GetString("798", resourceCulture);
            }
        }
        
        internal static string _799 {
            get {
                return ResourceManager.GetString("799", resourceCulture);
            }
        }
        
        internal static string _8 {
            get {
                return ResourceManager.GetString("8", resourceCulture);
            }
        }
        
        internal static string _80 {
            get {
                return ResourceManager.GetString("80", resourceCulture);
            }
        }
        
        internal static string _800 {
            get {
                return ResourceManager.GetString("800", resourceCulture);
            }
        }
        
        internal static string _801 {
            get {
                return ResourceManager.GetString("801", resourceCulture);
            }
        }
        
        internal static string _802 {
            get {
                return ResourceManager.GetString("802", resourceCulture);
            }
        }
        
        internal static string _803 {
            get {
                return ResourceManager.GetString("803", resourceCulture);
            }
        }
        
        internal static string _804 {
            get {
                return ResourceManager.GetString("804", resourceCulture);
            }
        }
        
        internal static string _805 {
            get {
                return ResourceManager.GetString("805", resourceCulture);
            }
        }
        
        internal static string _806 {
            get {
                return ResourceManager.GetString("806", resourceCulture);
            }
        }
        
        internal static string _807 {
            get {
                return ResourceManager.GetString("807", resourceCulture);
            }
        }
        
        internal static string _808 {
            get {
                return ResourceManager.GetString("808", resourceCulture);
            }
        }
        
        internal static string _809 {
            get {
                return ResourceManager.GetString("809", resourceCulture);
            }
        }
        
        internal static string _81 {
            get {
                return ResourceManager.GetString("81", resourceCulture);
            }
        }
        
        internal static string _810 {
            get {
                return ResourceManager.GetString("810", resourceCulture);
            }
        }
        
        internal static string _811 {
            get {
                return ResourceManager.GetString("811", resourceCulture);
            }
        }
        
        internal static string _812 {
            get {
                return ResourceManager.GetString("812", resourceCulture);
            }
        }
        
        internal static string _813 {
            get {
                return ResourceManager.GetString("813", resourceCulture);
            }
        }
        
        internal static string _814 {
            get {
                return ResourceManager.GetString("814", resourceCulture);
            }
        }
        
        internal static string _815 {
            get {
                return ResourceManager.GetString("815", resourceCulture);
            }
        }
        
        internal static string _816 {
            get {
                return ResourceManager.GetString("816", resourceCulture);
            }
        }
        
        internal static string _817 {
            get {
                return ResourceManager.GetString("817", resourceCulture);
            }
        }
        
        internal static string _818 {
            get {
                return ResourceManager.GetString("818", resourceCulture);
            }
        }
        
        internal static string _819 {
            get {
                return ResourceManager.GetString("819", resourceCulture);
            }
        }
        
        internal static string _82 {
            get {
                return ResourceManager.GetString("82", resourceCulture);
            }
        }
        
        internal static string _820 {
            get {
                return ResourceManager.GetString("820", resourceCulture);
            }
        }
        
        internal static string _821 {
            get {
                return ResourceManager.GetString("821", resourceCulture);
            }
        }
        
        internal static string _822 {
            get {
                return ResourceManager.GetString("822", resourceCulture);
            }
        }
        
        internal static string _823 {
            get {
                return ResourceManager.GetString("823", resourceCulture);
            }
        }
        
        internal static string _824 {
            get {
                return ResourceManager.GetString("824", resourceCulture);
            }
        }
        
        internal static string _825 {
            get {
                return ResourceManager.GetString("825", resourceCulture);
            }
        }
        
        internal static string _826 {
            get {
                return ResourceManager.GetString("826", resourceCulture);
            }
        }
        
        internal static string _827 {
            get {
                return ResourceManager.GetString("827", resourceCulture);
            }
        }
        
        internal static string _828 {
            get {
                return ResourceManager.GetString("828", resourceCulture);
            }
        }
        
        internal static string _829 {
            get {
                return ResourceManager.GetString("829", resourceCulture);
            }
        }
        
        internal static string _83 {
            get {
                return ResourceManager.GetString("83", resourceCulture);
            }
        }
        
        internal static string _830 {
            get {
                return ResourceManager.GetString("830", resourceCulture);
            }
        }
        
        internal static string _831 {
            get {
                return ResourceManager.GetString("831", resourceCulture);
            }
        }
        
        internal static string _832 {
            get {
                return ResourceManager.GetString("832", resourceCulture);
            }
        }
        
        internal static string _833 {
            get {
                return ResourceManager.GetString("833", resourceCulture);
            }
        }
        
        internal static string _834 {
            get {
                return ResourceManager.GetString("834", resourceCulture);
            }
        }
        
        internal static string _835 {
            get {
                return ResourceManager.GetString("835", resourceCulture);
            }
        }
        
        internal static string _836 {
            get {
                return ResourceManager.GetString("836", resourceCulture);
            }
        }
        
        internal static string _837 {
            get {
                return ResourceManager.GetString("837", resourceCulture);
            }
        }
        
        internal static string _838 {
            get {
                return ResourceManager.GetString("838", resourceCulture);
            }
        }
        
        internal static string _839 {
            get {
                return ResourceManager.GetString("839", resourceCulture);
            }
        }
        
        internal static string _84 {
            get {
                return ResourceManager.GetString("84", resourceCulture);
            }
        }
        
        internal static string _840 {
            get {
                return ResourceManager.GetString("840", resourceCulture);
            }
        }
        
        internal static string _841 {
            get {
                return ResourceManager.GetString("841", resourceCulture);
            }
        }
        
        internal static string _842 {
            get {
                return ResourceManager.GetString("842", resourceCulture);
            }
        }
        
        internal static string _843 {
            get {
                return ResourceManager.GetString("843", resourceCulture);
            }
        }
        
        internal static string _844 {
            get {
                return ResourceManager.GetString("844", resourceCulture);
            }
        }
        
        internal static string _845 {
            get {
                return ResourceManager.GetString("845", resourceCulture);
            }
        }
        
        internal static string _846 {
            get {
                return ResourceManager.GetString("846", resourceCulture);
            }
        }
        
        internal static string _847 {
            get {
                return ResourceManager.GetString("847", resourceCulture);
            }
        }
        
        internal static string _848 {
            get {
                return ResourceManager.GetString("848", resourceCulture);
            }
        }
        
        internal static string _849 {
            get {
                return ResourceManager.GetString("849", resourceCulture);
            }
        }
        
        internal static string _85 {
            get {
                return ResourceManager.GetString("85", resourceCulture);
            }
        }
        
        internal static string _850 {
            get {
                return ResourceManager.GetString("850", resourceCulture);
            }
        }
        
        internal static string _851 {
            get {
                return ResourceManager.GetString("851", resourceCulture);
            }
        }
        
        internal static string _852 {
            get {
                return ResourceManager.GetString("852", resourceCulture);
            }
        }
        
        internal static string _853 {
            get {
                return ResourceManager.GetString("853", resourceCulture);
            }
        }
        
        internal static string _854 {
            get {
                return ResourceManager.GetString("854", resourceCulture);
            }
        }
        
        internal static string _855 {
            get {
                return ResourceManager.GetString("855", resourceCulture);
            }
        }
        
        internal static string _856 {
            get {
                return ResourceManager.GetString("856", resourceCulture);
            }
        }
        
        internal static string _857 {
            get {
                return ResourceManager.GetString("857", resourceCulture);
            }
        }
        
        internal static string _858 {
            get {
                return ResourceManager.GetString("858", resourceCulture);
            }
        }
        
        internal static string _859 {
            get {
                return ResourceManager.GetString("859", resourceCulture);
            }
        }
        
        internal static string _86 {
            get {
                return ResourceManager.GetString("86", resourceCulture);
            }
        }
        
        internal static string _860 {
            get {
                return ResourceManager.GetString("860", resourceCulture);
            }
        }
        
        internal static string _861 {
            get {
                return ResourceManager.GetString("861", resourceCulture);
            }
        }
        
        internal static string _862 {
            get {
                return ResourceManager.GetString("862", resourceCulture);
            }
        }
        
        internal static string _863 {
            get {
                return ResourceManager.GetString("863", resourceCulture);
            }
        }
        
        internal static string _864 {
            get {
                return ResourceManager.GetString("864", resourceCulture);
            }
        }
        
        internal static string _865 {
            get {
                return ResourceManager.GetString("865", resourceCulture);
            }
        }
        
        internal static string _866 {
            get {
                return ResourceManager.GetString("866", resourceCulture);
            }
        }
        
        internal static string _867 {
            get {
                return ResourceManager.GetString("867", resourceCulture);
            }
        }
        
        internal static string _868 {
            get {
                return ResourceManager.GetString("868", resourceCulture);
            }
        }
        
        internal static string _869 {
            get {
                return ResourceManager.GetString("869", resourceCulture);
            }
        }
        
        internal static string _87 {
            get {
                return ResourceManager.GetString("87", resourceCulture);
            }
        }
        
        internal static string _870 {
            get {
                return ResourceManager.GetString("870", resourceCulture);
            }
        }
        
        internal static string _871 {
            get {
                return ResourceManager.GetString("871", resourceCulture);
            }
        }
        
        internal static string _872 {
            get {
                return ResourceManager.GetString("872", resourceCulture);
            }
        }
        
        internal static string _873 {
            get {
                return ResourceManager.GetString("873", resourceCulture);
            }
        }
        
        internal static string _874 {
            get {
                return ResourceManager.GetString("874", resourceCulture);
            }
        }
        
        internal static string _875 {
            get {
                return ResourceManager.GetString("875", resourceCulture);
            }
        }
        
        internal static string _876 {
            get {
                return ResourceManager.GetString("876", resourceCulture);
            }
        }
        
        internal static string _877 {
            get {
                return ResourceManager.GetString("877", resourceCulture);
            }
        }
        
        internal static string _878 {
            get {
                return ResourceManager.GetString("878", resourceCulture);
            }
        }
        
        internal static string _879 {
            get {
                return ResourceManager.GetString("879", resourceCulture);
            }
        }
        
        internal static string _88 {
            get {
                return ResourceManager.GetString("88", resourceCulture);
            }
        }
        
        internal static string _880 {
            get {
                return ResourceManager.GetString("880", resourceCulture);
            }
        }
        
        internal static string _881 {
            get {
                return ResourceManager.GetString("881", resourceCulture);
            }
        }
        
        internal static string _882 {
            get {
                return ResourceManager.GetString("882", resourceCulture);
            }
        }
        
        internal static string _883 {
            get {
                return ResourceManager.GetString("883", resourceCulture);
            }
        }
        
        internal static string _884 {
            get {
                return ResourceManager.GetString("884", resourceCulture);
            }
        }
        
        internal static string _885 {
            get {
                return ResourceManager.GetString("885", resourceCulture);
            }
        }
        
        internal static string _886 {
            get {
                return ResourceManager.GetString("886", resourceCulture);
            }
        }
        
        internal static string _887 {
            get {
                return ResourceManager.GetString("887", resourceCulture);
            }
        }
        
        internal static string _888 {
            get {
                return ResourceManager.GetString("888", resourceCulture);
            }
        }
        
        internal static string _889 {
            get {
                return ResourceManager.GetString("889", resourceCulture);
            }
        }
        
        internal static string _89 {
            get {
                return ResourceManager.GetString("89", resourceCulture);
            }
        }
        
        internal static string _890 {
            get {
                return ResourceManager.GetString("890", resourceCulture);
            }
        }
        
        internal static string _891 {
            get {
                return ResourceManager.GetString("891", resourceCulture);
            }
        }
        
        internal static string _892 {
            get {
                return ResourceManager.GetString("892", resourceCulture);
            }
        }
        
        internal static string _893 {
            get {
                return ResourceManager.GetString("893", resourceCulture);
            }
        }
        
        internal static string _894 {
            get {
                return ResourceManager.GetString("894", resourceCulture);
            }
        }
        
        internal static string _895 {
            get {
                return ResourceManager.GetString("895", resourceCulture);
            }
        }
        
        internal static string _896 {
            get {
                return ResourceManager.GetString("896", resourceCulture);
            }
        }
        
        internal static string _897 {
            get {
                return ResourceManager.GetString("897", resourceCulture);
            }
        }
        
        internal static string _898 {
            get {
                return ResourceManager.GetString("898", resourceCulture);
            }
        }
        
        internal static string _899 {
            get {
                return ResourceManager.GetString("899", resourceCulture);
            }
        }
        
        internal static string _9 {
            get {
                return ResourceManager.GetString("9", resourceCulture);
            }
        }
        
        internal static string _90 {
            get {
                return ResourceManager.GetString("90", resourceCulture);
            }
        }
        
        internal static string _900 {
            get {
                return ResourceManager.GetString("900", resourceCulture);
            }
        }
        
        internal static string _901 {
            get {
                return ResourceManager.GetString("901", resourceCulture);
            }
        }
        
        internal static string _902 {
            get {
                return ResourceManager.GetString("902", resourceCulture);
            }
        }
        
        internal static string _903 {
            get {
                return ResourceManager.GetString("903", resourceCulture);
            }
        }
        
        internal static string _904 {
            get {
                return ResourceManager.GetString("904", resourceCulture);
            }
        }
        
        internal static string _905 {
            get {
                return ResourceManager.GetString("905", resourceCulture);
            }
        }
        
        internal static string _906 {
            get {
                return ResourceManager.GetString("906", resourceCulture);
            }
        }
        
        internal static string _907 {
            get {
                return ResourceManager.GetString("907", resourceCulture);
            }
        }
    }
}
