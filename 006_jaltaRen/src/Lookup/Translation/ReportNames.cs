/*
 * Translates report ids into report names. LoadHashTable fills the inherited m_ResKeys with pairs
 * from an integer report id to a resource key, and many ids share one key and so one name.
 * GetTranslatedReportName picks a language from a culture and builds a separate instance to look
 * up a single id. The two DataTable methods rewrite a value column row by row, preferring a name
 * from RDLReportNames keyed by a string column and falling back to this table's integer ids. Both
 * build that RDLReportNames from m_Language, so they rely on an instance created with a language.
 */
using System;
using System.Linq;
using System.Data;

namespace jaltaRen.Lookup.Translation
{
    public class ReportNames : TranslatorBase
    {
        #region constructor
        /// <summary>
        /// Passes the language to TranslatorBase; the DataTable methods below read it back as
        /// m_Language for their RDLReportNames.
        /// </summary>
        public ReportNames(Languages aELanguage) : base(aELanguage) { }
        // the report pages' form (249 TranslationControllerVB, 252 TranslationController): the language comes with each name
        public ReportNames() { }
        /// <summary>
        /// Looks up one name without using this instance's language. The culture's Name goes to
        /// Utility.getLanguageEnumForCultureString, a new ReportNames is built for that language,
        /// and that instance is asked for aReportId. For example, aReportId 147 goes through
        /// resource key 43, the same key as id 1. A null aCulture throws NullReferenceException
        /// when Name is read.
        /// </summary>
        public string GetTranslatedReportName(int aReportId, System.Globalization.CultureInfo aCulture)
        {
            return new ReportNames(jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(aCulture.Name)).getSingleStringValueForKey(aReportId);
        }
        #endregion constructor

        #region overrides
         /// <summary>
         /// The pairs are not in id order: 500 to 507 sit between 144 and 145, and 832 to 834 sit
         /// between 226 and 227. Each id is added only once, so search the whole method before
         /// adding one. Ids 16, 19, 60, 61 and 235 have no entry.
         /// </summary>
         protected override void LoadHashTable()
        {
            // Ids 1 to 15 take consecutive keys 43 to 57, so id n uses n + 42.
            m_ResKeys.Add(1, 43);
            m_ResKeys.Add(2, 44);
            m_ResKeys.Add(3, 45);
            m_ResKeys.Add(4, 46);
            m_ResKeys.Add(5, 47);
            m_ResKeys.Add(6, 48);
            m_ResKeys.Add(7, 49);
            m_ResKeys.Add(8, 50);
            m_ResKeys.Add(9, 51);
            m_ResKeys.Add(10, 52);
            m_ResKeys.Add(11, 53);
            m_ResKeys.Add(12, 54);
            m_ResKeys.Add(13, 55);
            m_ResKeys.Add(14, 56);
            m_ResKeys.Add(15, 57);
            // Id 16 is skipped; 17 and 18 continue the run with 58 and 59.
            m_ResKeys.Add(17, 58);
            m_ResKeys.Add(18, 59);
            // Id 19 is skipped; from 20 to 52, id n uses n + 40, so 52 gets 92.
            m_ResKeys.Add(20, 60);
            m_ResKeys.Add(21, 61);
            m_ResKeys.Add(22, 62);
            m_ResKeys.Add(23, 63);
            m_ResKeys.Add(24, 64);
            m_ResKeys.Add(25, 65);
            m_ResKeys.Add(26, 66);
            m_ResKeys.Add(27, 67);
            m_ResKeys.Add(28, 68);
            m_ResKeys.Add(29, 69);
            m_ResKeys.Add(30, 70);
            m_ResKeys.Add(31, 71);
            m_ResKeys.Add(32, 72);
            m_ResKeys.Add(33, 73);
            m_ResKeys.Add(34, 74);
            m_ResKeys.Add(35, 75);
            m_ResKeys.Add(36, 76);
            m_ResKeys.Add(37, 77);
            m_ResKeys.Add(38, 78);
            m_ResKeys.Add(39, 79);
            m_ResKeys.Add(40, 80);
            m_ResKeys.Add(41, 81);
            m_ResKeys.Add(42, 82);
            m_ResKeys.Add(43, 83);
            m_ResKeys.Add(44, 84);
            m_ResKeys.Add(45, 85);
            m_ResKeys.Add(46, 86);
            m_ResKeys.Add(47, 87);
            m_ResKeys.Add(48, 88);
            m_ResKeys.Add(49, 89);
            m_ResKeys.Add(50, 90);
            m_ResKeys.Add(51, 91);
            m_ResKeys.Add(52, 92);
            // Id 53 takes 9300, outside the run; ids 54 to 59 take 94 to 99.
            m_ResKeys.Add(53, 9300);
            m_ResKeys.Add(54, 94);
            m_ResKeys.Add(55, 95);
            m_ResKeys.Add(56, 96);
            m_ResKeys.Add(57, 97);
            m_ResKeys.Add(58, 98);
            m_ResKeys.Add(59, 99);
            // Ids 60 and 61 are skipped; from 62 to 140, id n uses n + 38, so 100 gets 138 and 140
            // gets 178.
            m_ResKeys.Add(62, 100);
            m_ResKeys.Add(63, 101);
            m_ResKeys.Add(64, 102);
            m_ResKeys.Add(65, 103);
            m_ResKeys.Add(66, 104);
            m_ResKeys.Add(67, 105);
            m_ResKeys.Add(68, 106);
            m_ResKeys.Add(69, 107);
            m_ResKeys.Add(70, 108);
            m_ResKeys.Add(71, 109);
            m_ResKeys.Add(72, 110);
            m_ResKeys.Add(73, 111);
            m_ResKeys.Add(74, 112);
            m_ResKeys.Add(75, 113);
            m_ResKeys.Add(76, 114);
            m_ResKeys.Add(77, 115);
            m_ResKeys.Add(78, 116);
            m_ResKeys.Add(79, 117);
            m_ResKeys.Add(80, 118);
            m_ResKeys.Add(81, 119);
            m_ResKeys.Add(82, 120);
            m_ResKeys.Add(83, 121);
            m_ResKeys.Add(84, 122);
            m_ResKeys.Add(85, 123);
            m_ResKeys.Add(86, 124);
            m_ResKeys.Add(87, 125);
            m_ResKeys.Add(88, 126);
            m_ResKeys.Add(89, 127);
            m_ResKeys.Add(90, 128);
            m_ResKeys.Add(91, 129);
            m_ResKeys.Add(92, 130);
            m_ResKeys.Add(93, 131);
            m_ResKeys.Add(94, 132);
            m_ResKeys.Add(95, 133);
            m_ResKeys.Add(96, 134);
            m_ResKeys.Add(97, 135);
            m_ResKeys.Add(98, 136);
            m_ResKeys.Add(99, 137);
            m_ResKeys.Add(100, 138);
            m_ResKeys.Add(101, 139);
            m_ResKeys.Add(102, 140);
            m_ResKeys.Add(103, 141);
            m_ResKeys.Add(104, 142);
            m_ResKeys.Add(105, 143);
            m_ResKeys.Add(106, 144);
            m_ResKeys.Add(107, 145);
            m_ResKeys.Add(108, 146);
            m_ResKeys.Add(109, 147);
            m_ResKeys.Add(110, 148);
            m_ResKeys.Add(111, 149);
            m_ResKeys.Add(112, 150);
            m_ResKeys.Add(113, 151);
            m_ResKeys.Add(114, 152);
            m_ResKeys.Add(115, 153);
            m_ResKeys.Add(116, 154);
            m_ResKeys.Add(117, 155);
            m_ResKeys.Add(118, 156);
            m_ResKeys.Add(119, 157);
            m_ResKeys.Add(120, 158);
            m_ResKeys.Add(121, 159);
            m_ResKeys.Add(122, 160);
            m_ResKeys.Add(123, 161);
            m_ResKeys.Add(124, 162);
            m_ResKeys.Add(125, 163);
            m_ResKeys.Add(126, 164);
            m_ResKeys.Add(127, 165);
            m_ResKeys.Add(128, 166);
            m_ResKeys.Add(129, 167);
            m_ResKeys.Add(130, 168);
            m_ResKeys.Add(131, 169);
            m_ResKeys.Add(132, 170);
            m_ResKeys.Add(133, 171);
            m_ResKeys.Add(134, 172);
            m_ResKeys.Add(135, 173);
            m_ResKeys.Add(136, 174);
            m_ResKeys.Add(137, 175);
            m_ResKeys.Add(138, 176);
            m_ResKeys.Add(139, 177);
            m_ResKeys.Add(140, 178);
            // Ids 141 to 144 take 425 to 428.
            m_ResKeys.Add(141, 425);
            m_ResKeys.Add(142, 426);
            m_ResKeys.Add(143, 427);
            m_ResKeys.Add(144, 428);
            // Ids 500 to 507 take 179 to 186, the keys right after 140's key 178.
            m_ResKeys.Add(500, 179);
            m_ResKeys.Add(501, 180);
            m_ResKeys.Add(502, 181);
            m_ResKeys.Add(503, 182);
            m_ResKeys.Add(504, 183);
            m_ResKeys.Add(505, 184);
            m_ResKeys.Add(506, 185);
            m_ResKeys.Add(507, 186);
            // From 145 to 164 the ids come in pairs that reuse keys already in the table: 145 and
            // 147 both use 43 like id 1, 146 and 148 use 44 like id 2, and 155 and 156 use 140
            // like id 102.
            m_ResKeys.Add(145, 43);
            m_ResKeys.Add(146, 44);
            m_ResKeys.Add(147, 43);
            m_ResKeys.Add(148, 44);
            m_ResKeys.Add(149, 45);
            m_ResKeys.Add(150, 45);
            m_ResKeys.Add(151, 474);
            m_ResKeys.Add(152, 474);
            m_ResKeys.Add(153, 475);
            m_ResKeys.Add(154, 475);
            m_ResKeys.Add(155, 140);
            m_ResKeys.Add(156, 140);
            m_ResKeys.Add(157, 142);
            m_ResKeys.Add(158, 142);
            m_ResKeys.Add(159, 141);
            m_ResKeys.Add(160, 141);
            m_ResKeys.Add(161, 143);
            m_ResKeys.Add(162, 143);
            m_ResKeys.Add(163, 46);
            m_ResKeys.Add(164, 46);
            // Ids 165 to 182 reuse keys of lower ids; for example, 165 takes 76 like id 36, and
            // 166 takes 53 like id 11.
            m_ResKeys.Add(165, 76);
            m_ResKeys.Add(166, 53);
            m_ResKeys.Add(167, 54);
            m_ResKeys.Add(168, 88);
            m_ResKeys.Add(169, 55);
            m_ResKeys.Add(170, 56);
            m_ResKeys.Add(171, 172);
            m_ResKeys.Add(172, 173);
            m_ResKeys.Add(173, 174);
            m_ResKeys.Add(174, 75);
            m_ResKeys.Add(175, 50);
            m_ResKeys.Add(176, 87);
            m_ResKeys.Add(177, 57);
            m_ResKeys.Add(178, 176);
            m_ResKeys.Add(179, 177);
            m_ResKeys.Add(180, 82);
            m_ResKeys.Add(181, 51);
            m_ResKeys.Add(182, 52);
            // Ids 183 to 191 repeat the keys of 165 to 173, ids 192 and 193 add 81 and 49, and ids
            // 194 to 199 repeat the keys of 174 to 179.
            m_ResKeys.Add(183, 76);
            m_ResKeys.Add(184, 53);
            m_ResKeys.Add(185, 54);
            m_ResKeys.Add(186, 88);
            m_ResKeys.Add(187, 55);
            m_ResKeys.Add(188, 56);
            m_ResKeys.Add(189, 172);
            m_ResKeys.Add(190, 173);
            m_ResKeys.Add(191, 174);
            m_ResKeys.Add(192, 81);
            m_ResKeys.Add(193, 49);
            m_ResKeys.Add(194, 75);
            m_ResKeys.Add(195, 50);
            m_ResKeys.Add(196, 87);
            m_ResKeys.Add(197, 57);
            m_ResKeys.Add(198, 176);
            m_ResKeys.Add(199, 177);
            // Ids 200 and 201 take 476 and 477, keys no other id uses.
            m_ResKeys.Add(200, 476);
            m_ResKeys.Add(201, 477);
            // Ids 202 to 211 repeat the distinct keys of 145 to 164 in order, and ids 212 to 226
            // repeat the keys of 165 to 179.
            m_ResKeys.Add(202, 43);
            m_ResKeys.Add(203, 44);
            m_ResKeys.Add(204, 45);
            m_ResKeys.Add(205, 474);
            m_ResKeys.Add(206, 475);
            m_ResKeys.Add(207, 140);
            m_ResKeys.Add(208, 142);
            m_ResKeys.Add(209, 141);
            m_ResKeys.Add(210, 143);
            m_ResKeys.Add(211, 46);
            m_ResKeys.Add(212, 76);
            m_ResKeys.Add(213, 53);
            m_ResKeys.Add(214, 54);
            m_ResKeys.Add(215, 88);
            m_ResKeys.Add(216, 55);
            m_ResKeys.Add(217, 56);
            m_ResKeys.Add(218, 172);
            m_ResKeys.Add(219, 173);
            m_ResKeys.Add(220, 174);
            m_ResKeys.Add(221, 75);
            m_ResKeys.Add(222, 50);
            m_ResKeys.Add(223, 87);
            m_ResKeys.Add(224, 57);
            m_ResKeys.Add(225, 176);
            m_ResKeys.Add(226, 177);
            // Ids 832 to 834 take 91 to 93; 91 and 92 are also the keys of ids 51 and 52.
            m_ResKeys.Add(832, 91);
            m_ResKeys.Add(833, 92);
            m_ResKeys.Add(834, 93);
            // Ids 227 to 229 take 558 to 560; ids 508 and 509 take 566 and 568.
            m_ResKeys.Add(227, 558);
            m_ResKeys.Add(228, 559);
            m_ResKeys.Add(229, 560);
            m_ResKeys.Add(508, 566);
            m_ResKeys.Add(509, 568);
            // Ids 230 to 234 take 580 to 584; 235 has no entry; ids 236 and 237 take 586 and 587.
            m_ResKeys.Add(230, 580);
            m_ResKeys.Add(231, 581);
            m_ResKeys.Add(232, 582);
            m_ResKeys.Add(233, 583);
            m_ResKeys.Add(234, 584);
            m_ResKeys.Add(236, 586);
            m_ResKeys.Add(237, 587);
            // Ids 238 to 241 take 596 to 599, and id 242 takes 667.
            m_ResKeys.Add(238, 596);
            m_ResKeys.Add(239, 597);
            m_ResKeys.Add(240, 598);
            m_ResKeys.Add(241, 599);
            m_ResKeys.Add(242, 667);
            // From 243 to 307, id n uses n + 359, so 243 gets 602 and 307 gets 666.
            m_ResKeys.Add(243, 602);
            m_ResKeys.Add(244, 603);
            m_ResKeys.Add(245, 604);
            m_ResKeys.Add(246, 605);
            m_ResKeys.Add(247, 606);
            m_ResKeys.Add(248, 607);
            m_ResKeys.Add(249, 608);
            m_ResKeys.Add(250, 609);
            m_ResKeys.Add(251, 610);
            m_ResKeys.Add(252, 611);
            m_ResKeys.Add(253, 612);
            m_ResKeys.Add(254, 613);
            m_ResKeys.Add(255, 614);
            m_ResKeys.Add(256, 615);
            m_ResKeys.Add(257, 616);
            m_ResKeys.Add(258, 617);
            m_ResKeys.Add(259, 618);
            m_ResKeys.Add(260, 619);
            m_ResKeys.Add(261, 620);
            m_ResKeys.Add(262, 621);
            m_ResKeys.Add(263, 622);
            m_ResKeys.Add(264, 623);
            m_ResKeys.Add(265, 624);
            m_ResKeys.Add(266, 625);
            m_ResKeys.Add(267, 626);
            m_ResKeys.Add(268, 627);
            m_ResKeys.Add(269, 628);
            m_ResKeys.Add(270, 629);
            m_ResKeys.Add(271, 630);
            m_ResKeys.Add(272, 631);
            m_ResKeys.Add(273, 632);
            m_ResKeys.Add(274, 633);
            m_ResKeys.Add(275, 634);
            m_ResKeys.Add(276, 635);
            m_ResKeys.Add(277, 636);
            m_ResKeys.Add(278, 637);
            m_ResKeys.Add(279, 638);
            m_ResKeys.Add(280, 639);
            m_ResKeys.Add(281, 640);
            m_ResKeys.Add(282, 641);
            m_ResKeys.Add(283, 642);
            m_ResKeys.Add(284, 643);
            m_ResKeys.Add(285, 644);
            m_ResKeys.Add(286, 645);
            m_ResKeys.Add(287, 646);
            m_ResKeys.Add(288, 647);
            m_ResKeys.Add(289, 648);
            m_ResKeys.Add(290, 649);
            m_ResKeys.Add(291, 650);
            m_ResKeys.Add(292, 651);
            m_ResKeys.Add(293, 652);
            m_ResKeys.Add(294, 653);
            m_ResKeys.Add(295, 654);
            m_ResKeys.Add(296, 655);
            m_ResKeys.Add(297, 656);
            m_ResKeys.Add(298, 657);
            m_ResKeys.Add(299, 658);
            m_ResKeys.Add(300, 659);
            m_ResKeys.Add(301, 660);
            m_ResKeys.Add(302, 661);
            m_ResKeys.Add(303, 662);
            m_ResKeys.Add(304, 663);
            m_ResKeys.Add(305, 664);
            m_ResKeys.Add(306, 665);
            m_ResKeys.Add(307, 666);
            // Ids 308 to 313 take 672 to 677; ids 314, 315 and 316 take 934, 945 and 953.
            m_ResKeys.Add(308, 672);
            m_ResKeys.Add(309, 673);
            m_ResKeys.Add(310, 674);
            m_ResKeys.Add(311, 675);
            m_ResKeys.Add(312, 676);
            m_ResKeys.Add(313, 677);
            m_ResKeys.Add(314, 934);
            m_ResKeys.Add(315, 945);
            m_ResKeys.Add(316, 953);
            // From 317 to 331, id n uses n + 642, ending at 973.
            m_ResKeys.Add(317, 959);
            m_ResKeys.Add(318, 960);
            m_ResKeys.Add(319, 961);
            m_ResKeys.Add(320, 962);
            m_ResKeys.Add(321, 963);
            m_ResKeys.Add(322, 964);
            m_ResKeys.Add(323, 965);
            m_ResKeys.Add(324, 966);
            m_ResKeys.Add(325, 967);
            m_ResKeys.Add(326, 968);
            m_ResKeys.Add(327, 969);
            m_ResKeys.Add(328, 970);
            m_ResKeys.Add(329, 971);
            m_ResKeys.Add(330, 972);
            m_ResKeys.Add(331, 973);
            // Ids 332 and 333 take 982 and 983, and ids 334 and 335 take 985 and 986. From 336 to
            // 362, id n uses n + 652, ending at 1014.
            m_ResKeys.Add(332, 982);
            m_ResKeys.Add(333, 983);
            m_ResKeys.Add(334, 985);
            m_ResKeys.Add(335, 986);
            m_ResKeys.Add(336, 988);
            m_ResKeys.Add(337, 989);
            m_ResKeys.Add(338, 990);
            m_ResKeys.Add(339, 991);
            m_ResKeys.Add(340, 992);
            m_ResKeys.Add(341, 993);
            m_ResKeys.Add(342, 994);
            m_ResKeys.Add(343, 995);
            m_ResKeys.Add(344, 996);
            m_ResKeys.Add(345, 997);
            m_ResKeys.Add(346, 998);
            m_ResKeys.Add(347, 999);
            m_ResKeys.Add(348, 1000);
            m_ResKeys.Add(349, 1001);
            m_ResKeys.Add(350, 1002);
            m_ResKeys.Add(351, 1003);
            m_ResKeys.Add(352, 1004);
            m_ResKeys.Add(353, 1005);
            m_ResKeys.Add(354, 1006);
            m_ResKeys.Add(355, 1007);
            m_ResKeys.Add(356, 1008);
            m_ResKeys.Add(357, 1009);
            m_ResKeys.Add(358, 1010);
            m_ResKeys.Add(359, 1011);
            m_ResKeys.Add(360, 1012);
            m_ResKeys.Add(361, 1013);
            m_ResKeys.Add(362, 1014);
            // Ids 363 to 368 take 1044 to 1049; ids 369 and 370 take 1059 and 1060.
            m_ResKeys.Add(363, 1044);
            m_ResKeys.Add(364, 1045);
            m_ResKeys.Add(365, 1046);
            m_ResKeys.Add(366, 1047);
            m_ResKeys.Add(367, 1048);
            m_ResKeys.Add(368, 1049);
            m_ResKeys.Add(369, 1059);
            m_ResKeys.Add(370, 1060);
            // From 371 to 380, id n uses n + 712, so 380 gets 1092.
            m_ResKeys.Add(371, 1083);
            m_ResKeys.Add(372, 1084);
            m_ResKeys.Add(373, 1085);
            m_ResKeys.Add(374, 1086);
            m_ResKeys.Add(375, 1087);
            m_ResKeys.Add(376, 1088);
            m_ResKeys.Add(377, 1089);
            m_ResKeys.Add(378, 1090);
            m_ResKeys.Add(379, 1091);
            m_ResKeys.Add(380, 1092);
            // Ids 382 and 383 take 1096 and 1095, in reverse order to their ids; ids 384 to 386
            // take 1097 to 1099.
            m_ResKeys.Add(381, 1094);
            m_ResKeys.Add(382, 1096);
            m_ResKeys.Add(383, 1095);
            m_ResKeys.Add(384, 1097);
            m_ResKeys.Add(385, 1098);
            m_ResKeys.Add(386, 1099);
            // Id 387 takes 2000, ids 388 to 396 take 2068 to 2076, and id 397 takes 1100.
            m_ResKeys.Add(387, 2000);
            m_ResKeys.Add(388, 2068);
            m_ResKeys.Add(389, 2069);
            m_ResKeys.Add(390, 2070);
            m_ResKeys.Add(391, 2071);
            m_ResKeys.Add(392, 2072);
            m_ResKeys.Add(393, 2073);
            m_ResKeys.Add(394, 2074);
            m_ResKeys.Add(395, 2075);
            m_ResKeys.Add(396, 2076);
            m_ResKeys.Add(397, 1100);
            // Ids 398 to 406 take 2081 to 2089, ids 407 to 413 take 2095 to 2101, and id 414 takes
            // 2105.
            m_ResKeys.Add(398, 2081);
            m_ResKeys.Add(399, 2082);
            m_ResKeys.Add(400, 2083);
            m_ResKeys.Add(401, 2084);
            m_ResKeys.Add(402, 2085);
            m_ResKeys.Add(403, 2086);
            m_ResKeys.Add(404, 2087);
            m_ResKeys.Add(405, 2088);
            m_ResKeys.Add(406, 2089);
            m_ResKeys.Add(407, 2095);
            m_ResKeys.Add(408, 2096);
            m_ResKeys.Add(409, 2097);
            m_ResKeys.Add(410, 2098);
            m_ResKeys.Add(411, 2099);
            m_ResKeys.Add(412, 2100);
            m_ResKeys.Add(413, 2101);
            m_ResKeys.Add(414, 2105);
            // Ids 415 and 416 both take 93, the key of id 834.
            m_ResKeys.Add(415, 93);
            m_ResKeys.Add(416, 93);
            // The block from 510 to 531 mixes new keys with reused ones. Ids 518 and 519 take 126
            // and 127 like ids 88 and 89. Ids 524 to 526 take 125, 120 and 121 like ids 87, 82 and
            // 83.
            m_ResKeys.Add(510, 592);
            m_ResKeys.Add(511, 593);
            m_ResKeys.Add(512, 594);
            m_ResKeys.Add(513, 595);
            m_ResKeys.Add(514, 1050);
            m_ResKeys.Add(515, 1051);
            m_ResKeys.Add(516, 1061);
            m_ResKeys.Add(517, 1062);
            m_ResKeys.Add(518, 126);
            m_ResKeys.Add(519, 127);
            m_ResKeys.Add(520, 1063);
            m_ResKeys.Add(521, 1064);
            m_ResKeys.Add(522, 1065);
            m_ResKeys.Add(523, 1066);
            m_ResKeys.Add(524, 125);
            m_ResKeys.Add(525, 120);
            m_ResKeys.Add(526, 121);
            m_ResKeys.Add(527, 2067);
            // Ids 528 and 529 reuse 91 and 92, the keys of ids 51, 52, 832 and 833.
            m_ResKeys.Add(528, 91);
            m_ResKeys.Add(529, 92);
            m_ResKeys.Add(530, 4030);
            m_ResKeys.Add(531, 2108);
            // Ids 726, 728, 735 and 737 take keys 3400 above the id, so 726 gets 4126; ids 746 and
            // 747 take 4072 and 4073.
            m_ResKeys.Add(726, 4126);
            m_ResKeys.Add(728, 4128);
            m_ResKeys.Add(735, 4135);
            m_ResKeys.Add(737, 4137);
            m_ResKeys.Add(746, 4072);
            m_ResKeys.Add(747, 4073);
        }
        #endregion overrides

        /// <summary>
        /// Overwrites sValueFieldName in each row of MyDataTable with a translated name. The string
        /// in sGuidField is tried first against RDLReportNames. Only if that translator lacks it is
        /// the integer in sKeyFieldName tried against this instance. A row that matches neither
        /// keeps its value, and an empty table comes back unchanged.
        /// </summary>
        public DataTable replaceDataTableColumnValue(string sKeyFieldName, string sValueFieldName, string sGuidField, System.Data.DataTable MyDataTable)
        {
            // The RDL translator is built anew on each call, with this instance's language.
            RDLReportNames xlator = new RDLReportNames(this.m_Language);

            foreach (System.Data.DataRow currentRow in MyDataTable.Rows)
            {
                // A row whose sGuidField string is a known RDL key takes that name, even if its
                // integer key also has an entry here.
                if (xlator.ContainsKey(currentRow[sGuidField].ToString()))
                {
                    currentRow[sValueFieldName] = xlator.getSingleStringValueForKey(currentRow[sGuidField].ToString());
                }
                else
                {
                    // Otherwise the integer key is looked up in m_CachedResources, and a row
                    // without an entry keeps its value. A DBNull in sKeyFieldName makes
                    // Convert.ToInt32 throw InvalidCastException.
                    if (m_CachedResources.ContainsKey(Convert.ToInt32(currentRow[sKeyFieldName])))
                    {
                        currentRow[sValueFieldName] = this.getSingleStringValueForKey(Convert.ToInt32(currentRow[sKeyFieldName]));
                    }
                }
            }

            // Returns the same table, changed in place.
            return MyDataTable;
        }

        /// <summary>
        /// Tries the RDL name first and treats a "MISSING RESOURCE" result as not found;
        /// replaceDataTableColumnValue checks ContainsKey instead. Rows whose
        /// FKReportGroupClassifier is 9 are skipped and keep their value. Subclasses may override
        /// this method.
        /// </summary>
        public virtual DataTable replaceDataTableColumnValueCustom(string sKeyFieldName, string sKeyFieldName2, string sValueFieldName, System.Data.DataTable MyDataTable)
        {
            RDLReportNames xlator = new RDLReportNames(this.m_Language);

            foreach (System.Data.DataRow currentRow in MyDataTable.Rows)
            {
                // FKReportGroupClassifier is a fixed column name, not a parameter. Every row must
                // have an integer there, because Int32.Parse throws on anything else.
                if (Int32.Parse(currentRow["FKReportGroupClassifier"].ToString()) != 9)
                {
                    // Without a string key, the integer id in sKeyFieldName is translated by this
                    // table alone.
                    if (currentRow[sKeyFieldName2] == System.DBNull.Value)
                    {
                        currentRow[sValueFieldName] = this.getSingleStringValueForKey(Convert.ToInt32(currentRow[sKeyFieldName]));
                    }
                    else
                    {
                        // The RDL text is written to the column first and then checked there.
                        currentRow[sValueFieldName] = xlator.getSingleStringValueForKey(Convert.ToString(currentRow[sKeyFieldName2]));

                        // Text starting with "MISSING RESOURCE" is replaced by the integer lookup.
                        // For example, a row whose sKeyFieldName holds 145 then gets the text this
                        // instance gives for that id, which maps to key 43 above.
                        if (currentRow[sValueFieldName].ToString().StartsWith("MISSING RESOURCE"))
                        {
                            currentRow[sValueFieldName] = this.getSingleStringValueForKey(Convert.ToInt32(currentRow[sKeyFieldName]));
                        }
                    }
                }
            }

            // Returns the same table, changed in place.
            return MyDataTable;
        }
    }
}
