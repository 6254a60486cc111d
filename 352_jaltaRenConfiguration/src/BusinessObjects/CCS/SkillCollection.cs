/*
 * Holds a list of Skill entities, read from the same table as Skill itself; Skill uses it to load
 * every stored skill when checking whether a name is unique.
 */
using System;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    [Serializable]
    public class SkillCollection : EntityCollection<SkillCollection, Skill>
    {
        public SkillCollection() { }
        private SkillCollection(IDataReader aDataReader) : base(aDataReader) { }
        /// <summary>
        /// Internal factory that builds a filled collection from an open data reader.
        /// </summary>
        static internal SkillCollection Get(IDataReader aDataReader)
        {
            return new SkillCollection(aDataReader);
        }

        protected override String TableName
        {
            // Reuses Skill's table name so the collection and the entity always read the same
            // table.
            get { return Skill.TableName; }
        }
    }
}
