/*
 * Holds one sort rule, made of a direction and an expression, and turns it into a field name and a
 * SQL direction keyword.
 */
using System;

namespace jaltaRen.RDL
{
    public class Sorting
    {
        public Direction DirectionType
        {
            get { return m_directionType; }
            set { m_directionType = value; }
        }

        public string SortExpression
        {
            get { return m_sortExpression; }
            set { m_sortExpression = value; }
        }
        private Direction m_directionType;
        private string m_sortExpression;

        /// <summary>
        /// Example: in "=Fields!Name.Value" the field name starts at 8 and ".Value" sits at 12,
        /// giving "Name". A null expression yields null, and an expression without "=Fields!"
        /// yields an empty string.
        /// </summary>
        public string GetSortExpressionName()
        {
            if (this.SortExpression == null)
                return null;
            
            int start = this.SortExpression.IndexOf("=Fields!");
            if (start != -1)
            {
                // If ".Value" is missing, an empty string is returned.
                int end = this.SortExpression.IndexOf(".Value");
                start = start + "=Fields!".Length;
                // This check also covers ".Value" appearing before the field name.
                if (end < start)
                    return string.Empty;
                return this.SortExpression.Substring(start, end - start);
            }
            else
                return string.Empty;
                    
        }

        public string GetSQLDirection()
        {
            // Any direction other than Descending, including enum values not listed below, gives
            // "asc".
            string sqlDirection = "asc";

            switch (this.DirectionType)
            {
                case Direction.Ascending:
                    sqlDirection = "asc";
                    break;

                case Direction.Descending:
                    sqlDirection = "desc";
                    break;
            }
            return sqlDirection;
        }

    }
}
