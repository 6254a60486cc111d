/*
 * Sets the value of a global option set through one request and reports the outcome. Oz prepares
 * state with g and Q, then PerformUpdate reads Table, ColumnName and OptionSetInt from cgv,
 * validates them, stores them back under IHN keys and passes cgv with this object to Ob on G cast
 * to MxM. Fk appends each MwY it receives to results. PerformUpdate and GetEntityAttributes each
 * clear that list before their own Ob call and then read it. Output is one @affectedrows row
 * followed by one row per successful result.
 */
using EvdeFen.Sql;

namespace rms220i
{
    /// <summary>
    /// Provides methods for performing SetGlobalOptionSetValue operations.
    /// </summary>
    class Mzg : MLN, RY, us
    {
        public void Fk(MwY input)
        {
            // Rows collected here are the ones PerformUpdate and GetEntityAttributes read back
            // after handing this object to Ob.
            this.results.Add(input);
        }

        public string Fl()
        {
            string result = "";
            return result;
        }

        public void Oz(MxH input)
        {
            this.g(input);

            this.Q();

            // Only DY is passed to i; any other exception from PerformUpdate leaves Oz unhandled.
            try
            {
                this.PerformUpdate();
            }
            catch (DY ex)
            {
                i(ex);
            }

        }

        /// <summary>
        /// Performs an Update.
        /// </summary>
        private void PerformUpdate()
        {
            SqlUpdateStatement updateStatement = this.cgs.GetUpdate();
            // An UPDATE with a SELECT source is rejected before any value is read, since it could
            // target several rows.
            if (updateStatement.GetSelect() != null)
            {
                throw new DY("CoreException", "The Global OptionSet exists multi-rows, Please specify one of the rows");
            }

            MLN.T(this.cgs, this.cgv);

            string table = this.cgv.tq("Table");
            string columnName = AC.sq(this.cgv.tq("ColumnName"));
            string pickValue = this.cgv.tq("OptionSetInt");
            SqlCollection<SqlColumn> columns = updateStatement.GetColumns();
            string pickValueAlias = qe.K(columns, "OptionSetString");

            // OptionSetInt is required whether or not a table is given.
            if (AC.OJ(pickValue))
            {
                throw new DY("CoreException", "The Column 'OptionSetValue' is invalid.");
            }

            // Without a table, the DisplayName value goes under IHN.VJ and OptionSetString is not
            // required; with a table, OptionSetString must be present.
            if (AC.OJ(table))
            {
                string displayName = qe.K(columns, "DisplayName");
                this.cgv.bt(IHN.VJ, displayName);
            }
            else if (AC.OJ(pickValueAlias))
            {
                throw new DY("CoreException", "The Column 'OptionSetString' is invalid.");
            }
            else
            {
                string internalTableName = D.f(table);

                Hzs<string, string> columnDict = GetEntityAttributes(internalTableName);
                // GetEntityAttributes clears and refills results; the update below clears the list
                // again before its own request.
                if (!columnDict.ContainsKey(columnName))
                {
                    throw new DY("CoreException", AC.kL("The column {0} does not belong to the table {1}.", new string[] { columnName, internalTableName }));
                }

                this.cgv.bt(IHN.e, internalTableName);
            }

            this.cgv.bt(IHN.Vc, columnName);
            this.cgv.bt(IHN.lJ, pickValue);
            this.cgv.bt(IHN.ls, pickValueAlias);

            //execute the update request 
            this.results.Clear();
            ((MxM)G).Ob(this.cgy.ry(), this.cgv, this);

            // The first result without success true throws its errormessage, so no output rows are
            // written even if earlier results succeeded.
            int success = 0;
            for (int i = 0; i < this.results.a(); i++)
            {
                MwY valueObject = (MwY)this.results.L(i);
                if (AC.tt(valueObject.tq("success"), false))
                {
                    success++;
                }
                else
                {
                    throw new DY("CoreException", valueObject.tq("errormessage"));
                }
            }

            this.G.hr("@affectedrows", "" + success);
            this.G.te();

            // Each successful result adds a row repeating the same table, column and value.
            for (int i = 0; i < this.results.a(); i++)
            {
                MwY valueObject = (MwY)this.results.L(i);
                if (AC.tt(valueObject.tq("success"), false))
                {
                    this.G.hr("TableName", table);
                    this.G.hr("ColumnName", columnName);
                    this.G.hr("OptionSetInt", pickValue);
                    this.G.te();
                }
            }
        }

        /// <summary>
        /// Gets the attributes of the specified CRM entity.
        /// </summary>
        /// <param name="tableLogicalName"></param>
        /// <returns>return a entity by <key:attributeLogicalName, value:displaynameLabel></returns>
        private Hzs<string, string> GetEntityAttributes(string tableLogicalName)
        {
            results.Clear();
            this.cgv.bt("table", tableLogicalName);
            Hzs<string, string> ret = new Hzs<string, string>();
            ((MxM)G).Ob(new Itt(), this.cgv, this);

            for (int i = 0; i < this.results.a(); i++)
            {
                MwY valueObject = (MwY)this.results.L(i);
                string displaynameLabel = valueObject.tq("crmdisplayname");
                string attributeLogicalName = valueObject.tq("InternalColumnName");
                // Rows missing either the display name or the internal column name are left out of
                // the map.
                if (!AC.OJ(displaynameLabel) && !AC.OJ(attributeLogicalName))
                {
                    ret.d(attributeLogicalName, displaynameLabel);
                }
            }

            return ret;
        }

        private MsC results;
        public Mzg()
        {
            results = new MsC();
        }
    }
}
