/*
 * Three index-migration choices valued 0 to 2 in declaration order, so reordering them changes
 * their numbers.
 */
using System.Xml.Serialization;
using jaltaRen.ZENVAFEN;
using jaltaRen.BAL;
using Newtonsoft.Json;

namespace jaltaRen.ZENVAFEN
{
    public enum MigrationOption
    {
        DeleteIndexesAsMigrated ,
        DeleteIndexesAfterMigration ,
        KeepOldIndexes
        
    }

}
