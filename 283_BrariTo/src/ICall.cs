/*
 * Declares how a call hands over its extra database fields.
 */
using System.Collections.Generic;

namespace BrariTo
{
	public interface ICall
	{
        /// <summary>
        /// Each returned field supplies its descriptor and its raw data bytes.
        /// </summary>
        List<IDatabaseField> GetExtraDatabaseFields();
	}
}
