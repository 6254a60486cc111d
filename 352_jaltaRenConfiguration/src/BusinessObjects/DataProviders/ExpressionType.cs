/*
 * Serializable choice between a DataSet expression (0) and an Sql expression (1).
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    [Serializable]
    public enum ExpressionType
    {
        DataSet,
        Sql,
    }
}
