namespace jaltaRen.BAL.DataAnalysis.Reporting.Next.Types
{
    /// <summary>
    /// The kind of the party that answered a conversation segment (DralelioConvSegment.AnsweringPartyType).
    /// Nothing in the tree sets or reads a value of it yet, so it names none.
    /// </summary>
    enum AnsweringPartyType
    {
    }

}
