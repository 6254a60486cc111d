/*
 * Choice passed as duplicateAction to IEntityCollection.ImportFromCSV. Values 0 to 4 are implicit,
 * and ForceUpdate onward are explicit 5 to 9, continuing the run.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    public enum ImportDuplicatesAction
    {
        UndoImportWhenDuplicateExist,
        ReplaceOnImport,
        ReplaceOnlyWithNoInserts,
        Skip,
        TreatDupAsLookup,
        ForceUpdate = 5,
        IgnoreDuplicate = 6,
        ReplaceDuplicate = 7,
        TreatDuplicateAsLookup = 8,
        Undo = 9,
    }
}
