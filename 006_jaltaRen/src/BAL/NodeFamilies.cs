/*
 * Numbers the families a node belongs to, with None as 0 and so the default; 3 is unused. These
 * are plain codes, not flags: Custom (5) equals Voice | OpenMedia.
 */
namespace jaltaRen.BAL
{
    public enum NodeFamilies
    {
        None = 0,
        Voice = 1,
        Email = 2,
        OpenMedia = 4,
        Custom = 5,
        WallBoardService = 6,
        Chat = 7,
        Multimedia = 8,
        CCS6120 = 9,
        Administrative = 10,
        CallCosting = 11,
        CCS6125 = 12,
        TrafficAnalysis = 13,
        VWM = 14,
        SMS = 15,
        Unknown = 16,
        CallCenter = 17,
        Informational = 18,
        Interactive_Queue = 19,
        Web_Collaboration = 20,
        CCSWeb = 21
    }
}
