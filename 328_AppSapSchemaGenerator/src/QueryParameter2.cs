/*
 * Holds one query filter as a name, range option, lower and upper limit, and index. The
 * parameterless constructor leaves empty strings and an index of -1.
 */
using System;
using System.Windows.Forms;

using System.Data.Sql;
using EvdeFen.Sql;

namespace App.SapSchemaGenerator {
	internal class QueryParameter2 { 
		public QueryParameter2() {
		} 
		public QueryParameter2(string paramName, string rangeOption, string lowerLimit, string upperLimit, int index) { 
			ParamName = paramName; 
			RangeOption = rangeOption; 
			LowerLimit = lowerLimit; 
			UpperLimit = upperLimit; 
			this.Index = index; 
		} 
		
		public string ParamName = ""; 
		public string RangeOption = ""; 
		public string LowerLimit = ""; 
		public string UpperLimit = ""; 
		public int Index = -1; 
	} 
}
