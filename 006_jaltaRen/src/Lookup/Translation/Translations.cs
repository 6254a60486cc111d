/*
 * Two translator classes fill the inherited m_ResKeys table, mapping small integer keys to numeric
 * resource ids, and pass a language to the base constructor. SortableFields maps the same keys to
 * data column names as well, so a key can give both a resource id and a column to sort on.
 */
using jaltaRen.Framework.Common;

namespace jaltaRen.Lookup.Translation
{
	#region SortableFields
	
	public class SortableFields : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			// Keys 1 to 8 here match the cases handled in GetDataColumnName.
			m_ResKeys.Add(1, 4019);
			m_ResKeys.Add(2, 4021);
			m_ResKeys.Add(3, 4020);
			m_ResKeys.Add(4, 4022);
			m_ResKeys.Add(5, 4023);
			m_ResKeys.Add(6, 4026);
			m_ResKeys.Add(7, 4066);
			m_ResKeys.Add(8, 4067);
		}		
		
		public SortableFields(Languages eLanguage) 
            : base(eLanguage)
		{
		}

        /// <summary>
        /// The style argument matters only for key 2. For example, (2, 5) gives "CallCount", while
        /// (2, 3) falls through to an empty string. Any unknown key also gives an empty string.
        /// </summary>
        public string GetDataColumnName(int iKey, int style)
        {
            switch(iKey)
            {
                case 1:
                    return "Cost";
                case 2:
                    if(style == 2)
                        return "CallDirection";
                    if(style == 5)
                        return "CallCount";
                    if (style == 7)
                        return "PegCount";

                    //Sanity check.  Default will always be returned.
                    return string.Empty;
                case 3:
                    return "Duration";
                case 4:
                    return "Reporting";
                case 5:
                    return "FullName"; 
                case 6:
                    return "CallStartTime";
                case 7:
                    return "ReasonCount";
                case 8:
                    return "ReasonType";
                default:
                    return string.Empty;
            }
        }
    }
	
	#endregion
	#region RenderTypes
	
	public class RenderTypes : TranslatorBase
	{

		protected override void LoadHashTable()
		{
			// This table starts at key 0, unlike SortableFields, which starts at 1.
			m_ResKeys.Add(0, 386);
            m_ResKeys.Add(1, 4004);
            m_ResKeys.Add(2, 4005);
		
		}		
		
		public RenderTypes(Languages eLanguage) 
            : base(eLanguage)
		{
		}
	}
	
	#endregion
}
