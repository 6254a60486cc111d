using System;
using System.Collections;

namespace SalesforceOps {

   // CSV parsing is much harder than it might seem at first glance:
   //    a field may contain the separator or a line break when it is enclosed in quotes,
   //    and a quote inside a quoted field is escaped by doubling it

   /// <summary>Parses delimited text into rows and applies filters, sorting, column selection and the row range.</summary>
   internal class CsvTable {

      public static string CommaFormat = "comma";
      public static string TabFormat = "tab";
      public static string CsvFormat = "CSV";

      private string text; // row data
      private NodeList columnNames; // the normalized column names
      private NodeList rows; // the parsed rows

      public void SetColumnIndices(NodeList indices) {
         columnIndices = indices;
      }

      public bool HasData() {
         bool hasData = rows.nA() > 0;
         return hasData;
      }

      public bool HeaderEnabled() {
         bool enabled = hasHeader;
         return enabled;
      }

      public int HeaderRowCount() {
         int count = hasHeader ? 1 : 0;
         return count;
      }

      private static string Quote = "\"";    // the valid include wrapper, for CSV it is (")
      /// <summary>
      /// Uses the platform line break, so text with other line endings is not split into rows.
      /// </summary>
      public CsvTable(string text, string separator, bool hasHeader) : this(text, separator, NewLine, hasHeader) {
      }

      public static string CommaSeparator = ",";
      public static string TabSeparator = "\t";
      public static string NewLine = System.Environment.NewLine;
      private string separator = CommaSeparator;
      private string lineBreak = NewLine;

      // row filters, each element is a RowFilter
      private NodeList filters = new NodeList();
      public static string ColumnPrefix = "c";
      private NodeList columnIndices = new NodeList();
      private NodeList sorts = new NodeList();

      private bool hasHeader = true;

      /// <summary>
      /// Parses all rows once here; the filters, sorts and column selection set later act only on
      /// ExtractRows.
      /// </summary>
      public CsvTable(string text, string separator, string lineBreak, bool hasHeader) {
         this.separator = separator;
         this.lineBreak = lineBreak;
         this.text = text;
         this.hasHeader = hasHeader;

         // set up the rows in their native format
         rows = ParseRows(text, this.separator, this.lineBreak);

         // normalize the column names
         columnNames = this.BuildColumnNames(rows);
      }

      // the column names, restricted to the selected columns
      public NodeList SelectColumnHeaders() {

         if (columnIndices.nA() <= 0)
            return columnNames;

         NodeList ret = new NodeList();
         for (int i = 0; i < columnIndices.nA(); i++)
            ret.Add(columnNames.nF(CsvHelpers.ToInt(columnIndices.nF(i))));

         return ret;
      }

      /// <summary>Applies the filters, the sorting, the column selection and the row range</summary>
      public NodeList ExtractRows(int skip, int maxRows) {
         if (!this.HasData()) return null;

         NodeList ret = new NodeList();
         NodeDictionary fieldSortNamesToIndexes = new NodeDictionary();

         // apply filters
         if (filters.nA() > 0) {

            // keep the header rows
            if (this.HeaderEnabled())
               for (int i = 0; i < this.HeaderRowCount(); i++)
                  ret.Add(rows.nF(i));

            // a row is kept only if it matches every filter
            for (int i = this.HeaderRowCount(); i < rows.nA(); i++) {
               NodeList rowAsVector = (NodeList)rows.nF(i);

               bool bFound = true;
               for (int j = 0; j < filters.nA(); j++) {
                  RowFilter filter = (RowFilter)filters.nF(j);

                  // The filter's operator code is used as the column index of the value it tests.
                  bFound = filter.Matches((string)rowAsVector.nF(filter.GetOperatorCode()), fieldSortNamesToIndexes);
                  if (!bFound) break;
               }

               if (bFound)
                  ret.Add(rowAsVector);
            }
         } else
            ret.nl((ICollection)rows);


         // bubble sort by the sort columns
         if (ret.nA() > this.HeaderRowCount() + 1 && sorts.nA() > 0) {
            int count = ret.nA();

            for (int pass = this.HeaderRowCount(); pass <= count - 1 - this.HeaderRowCount(); pass++) {
               for (int i = count - 1; i > pass; i--) {
                  for (int j = 0; j < sorts.nA(); j++) {
                     SortSpec sort = (SortSpec)sorts.nF(j);

                     string current = (string)((NodeList)ret.nF(i)).nF(sort.GetColumnIndex());
                     string previous = (string)((NodeList)ret.nF(i - 1)).nF(sort.GetColumnIndex());
                     int comparison = CsvHelpers.CompareValues(current, previous, fieldSortNamesToIndexes);

                     // equal values are decided by the next sort column
                     if (comparison != 0) {
                        // Swaps when the lower row should come first; after the first sort column
                        // that differs the next pairs are compared.
                        if ((sort.IsDescending() && comparison < 0) ||
                            (!sort.IsDescending() && comparison > 0)) {
                           NodeList temp = (NodeList)ret.nF(i);
                           ret.nl(ret.nF(i - 1), i);
                           ret.nl((object)temp, i - 1);
                        }

                        break;
                     }
                  }
               }
            }
         }

         // keep only the selected columns
         if (ret.nA() > this.HeaderRowCount() && columnIndices.nA() > 0) {
            // Applies to the header row too, so headers and data stay aligned.
            for (int i = 0; i < ret.nA(); i++) {
               NodeList newRow = new NodeList();
               for (int j = 0; j < columnIndices.nA(); j++) {
                  newRow.Add(((NodeList)ret.nF(i)).nF(CsvHelpers.ToInt(columnIndices.nF(j))));

               }
               ret.nl((object)newRow, i);
            }
         }

         // skip rows after the header
         if (skip != 0) {
            // A negative skip, or one leaving no data rows, returns null; removal always hits the
            // first data row.
            if (skip >= 0 && skip < ret.nA() - this.HeaderRowCount()) {
               for (int i = this.HeaderRowCount(); i < this.HeaderRowCount() + skip; i++) ret.nA(this.HeaderRowCount());
            } else return null;
         }

         // clip off a certain number of rows at the end
         if (maxRows > -1 && maxRows < ret.nA() - this.HeaderRowCount()) {
            for (int i = ret.nA(); i > maxRows + this.HeaderRowCount(); i--)
               ret.nA(ret.nA() - 1);
         } else if (maxRows < -1) return null;

         return ret;
      }

      // build the column names from the header row, or number them
      private NodeList BuildColumnNames(NodeList parsedRows) {
         if (parsedRows.nA() <= 0)
            return new NodeList();

         NodeList ret = new NodeList();
         NodeDictionary hshColNames = new NodeDictionary();

         for (int i = 0; i < ((NodeList)parsedRows.nF(0)).nA(); i++) {
            // get a name
            string name;
            if (this.HeaderEnabled()) {
               // the names are in the header row
               string header = ((string)((NodeList)parsedRows.nF(this.HeaderRowCount() - 1)).nF(i));
               name = CsvHelpers.IsEmpty(header) ? ColumnPrefix + (i + 1) : header;
               name = name.ToLower();
            }

            else name = ColumnPrefix + (i + 1);

            // a repeated name gets a running number
            if (hshColNames.ContainsKey(name)) {
               ret.Add(name + hshColNames.nE(name));
               hshColNames.nM(name, CsvHelpers.ToInt(hshColNames.nE(name)) + 1);
            } else {
               ret.Add(name);
               hshColNames.nM(name, 1);
            }
         }

         return ret;
      }


      /// <summary>
      /// Splits on separator and line break outside quotes. Quotes toggle quoting and are removed,
      /// doubled quotes inside quotes give one quote, and short rows are padded with null up to the
      /// widest row.
      /// </summary>
      private static NodeList ParseRows(string text, string separator, string lineBreak) {
         NodeList ret = new NodeList();
         if (CsvHelpers.IsEmpty(text))
            return ret;

         NodeList fields = new NodeList();
         DescriptionBuilder current = new DescriptionBuilder();
         bool inQuotes = false;

         int maxColumns = -1;
         int quoteLen = Quote.Length;
         int lineLen = lineBreak.Length;
         int sepLen = separator.Length;

         // the text must end with a line break
         if (!text.EndsWith(lineBreak)) text += lineBreak;

         for (int i = 0; i < text.Length; i++) {
            current.nE(text[i]);

            // if there is a quote match, it will be at the end of the current field
            if (current.nU() >= quoteLen && Quote.Equals(StringUtil.U(current, current.nU() - quoteLen, current.nU()))) {
               // A doubled quote inside quotes keeps the first quote in the field and skips the
               // second.
               if (inQuotes && text.Length >= (i + 1 + quoteLen) && Quote.Equals(StringUtil.c(text, i + 1, i + 1 + quoteLen)))
                  i += quoteLen; // escaped quote passes through
               else {
                  current.nE(current.nU() - quoteLen, current.nU());
                  inQuotes = !inQuotes;
               }
            }

            // similar checking for the separator and the line break
            else if (!inQuotes && current.nU() >= sepLen && separator.Equals(StringUtil.U(current, current.nU() - sepLen, current.nU()))) {
               // Removes the matched separator from the field before storing it, so each field
               // holds only its text.
               current.nE(current.nU() - sepLen, current.nU());
               fields.Add(current.nt());
               current.nE(0, current.nU());
            } else if (!inQuotes && current.nU() >= lineLen && lineBreak.Equals(StringUtil.U(current, current.nU() - lineLen, current.nU()))) {
               current.nE(current.nU() - lineLen, current.nU());
               fields.Add(current.nt());
               ret.Add(fields);
               maxColumns = System.Math.Max(maxColumns, fields.nA());
               fields = new NodeList();
               current.nE(0, current.nU());
            }
         }

         // pad lengths
         for (int i = 0; i < ret.nA(); i++) {
            NodeList temp = (NodeList)ret.nF(i);
            while (temp.nA() < maxColumns)
               temp.Add(null);
         }

         return ret;
      }
   }
}
