/*
 * Declares how schema metadata is read and changed, as contracts for a metadata source, for
 * visitable schema objects and for resolving type names. IVisitable.Accept takes an
 * IMetadataSource, and several IMetadataSource methods take an IVisitable as their target, so the
 * two interfaces refer to each other. SchemaReaderBase keeps a context set through Attach and
 * reads column schema from a data reader. SchemaKinds sets three numeric codes when the type is
 * first used.
 */
using System;
using System.Data;






namespace DataAccess
{
    internal interface IMetadataSource
    {
        SchemaItem GetRootSchema();

        SchemaItem GetCurrentSchema();

        SchemaItem GetDefaultSchema();

        int FindColumnOrdinal(string name);

        string QuoteIdentifier(string identifier);

        string BuildName(string prefix, int index);

        void RenameItem(string oldName, string newName);

        void DefineColumn(string name, string typeName, int size);

        void RemoveItem(string name);

        SchemaItem CreateDefinition();

        void Flush();

        void SetAlias(string name, string alias);

        string GetDescription(string key);

        object GetValue(string name);

        SchemaItem[] FindItemsByName(string name, SchemaItem scope, SchemaItem parent);

        void DropObject(IVisitable target);

        void CreateObject(IVisitable target, SchemaItem context);

        void AlterObject(IVisitable target, SchemaItem context, ObjectDefinition definition);

        void ApplyChange(IVisitable target, SchemaItem context, ObjectDefinition definition, SchemaItem previous);

        SchemaItem[] ListChildren(IVisitable target, SchemaItem context);

        SchemaItem[] FindRelatedItems(IVisitable target, SchemaItem context, SchemaItem parent);

    }
    internal interface IVisitable
    {
        string GetName();

        void Accept(IMetadataSource source);

    }
    internal interface ITypeResolver
    {
        Type ResolveType(string typeName);
    }
    internal abstract partial class SchemaReaderBase : ISchemaHost
    {
        /// <summary>
        /// Stores the context in x, replacing any context attached earlier; the argument is not
        /// checked for null.
        /// </summary>
        protected internal void Attach(SchemaContext c)
        {
            this.x = c;
        }

        /// <summary>
        /// Only the reader's schema table is used here, while the settings c and the filter list k
        /// are ignored, so an override must apply any filtering itself.
        /// </summary>
        internal virtual System.Data.DataTable ReadSchema(ConnectionSettings c, System.Data.IDataReader j, FilterList<FilterCriteria> k)
        {
            System.Data.DataTable p = j.GetSchemaTable();
            return p;
        }
        /// <summary>
        /// Passes tableName and restrictions unchanged to O on the object returned by y(), and
        /// returns that table as it is.
        /// </summary>
        public virtual DataTable QuerySchema(string tableName, string[] restrictions)
        {
            DataTable d = this.y().O(tableName, restrictions);
            return d;
        }
    }
    internal sealed class SchemaKinds : SchemaBase
    {
        /// <summary>
        /// Runs once, before the type is first used, and sets V, k and Y to 0, 1 and 2.
        /// </summary>
        static SchemaKinds()
        {
            V = 0;
            k = 1;
            Y = 2;
        }
    }
}
