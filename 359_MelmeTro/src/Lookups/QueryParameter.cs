using System;

namespace Lookups
{
    /// <summary>
    /// QueryParameter is an internal class which contained all relevant data
    /// about one parameter.  
    /// </summary>
    internal sealed class QueryParameter:DataValueBase
    {
        internal int Kind;              // The kind (length) of the parameter.
        internal int Flags;             // Parameter flag
        internal int ColumnIndex;       // The column index of the parameter.
        internal int Precision;         // The precision of the parameter.

        public string Name = "";        // Parameter name.
        private string m_desc = "";     // Parameter description.
        private string m_globalStructureName = "";  // The data structure type of the parameter.

        public ByteStream Buffer = new ByteStream();   // The raw data of the parameter.

        /// <summary>
        /// Default Constructor
        /// </summary>
        public QueryParameter()
        {
            Name = "";
            m_globalStructureName = "";
            // The raw buffer starts empty for the default constructor.
            Buffer.by();

            Kind = 0;
            Flags = 0;
            // -1 marks column index and precision as not set, as the getters report.
            ColumnIndex = -1;
            Precision = -1;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">The name of the param</param>
        /// <param name="text">The initial text of the raw data.</param>
        /// <param name="len">The length of the data structure</param>
        public QueryParameter(string name, string text, int len)
        {
            Name = name;
            m_globalStructureName = "";
            // Kind holds the length given by the caller; Flags stays 0 and ColumnIndex and
            // Precision stay unset.
            Buffer.bm(text);

            Kind = len;
            Flags = 0;
            ColumnIndex = -1;
            Precision = -1;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name of the parameter</param>
        /// <param name="text">The initial text of the raw data</param>
        /// <param name="desc">The description of the parameter</param>
        /// <param name="len">The length of the parameter</param>
        /// <param name="flag">The flag for the parameter</param>
        /// <param name="column">The column index of the parameter</param>
        /// <param name="next">The global structure name of the parameter</param>
        public QueryParameter(string name, string text, string desc, int len, int flag, int column, string next)
        {
            Name = name;
            m_globalStructureName = next;
            Buffer.bm(text);

            Kind = len;
            Flags = flag;
            ColumnIndex = column;
            Precision = -1;

            // The description goes through SetDescription, so the other constructors leave it as
            // the empty field default.
            SetDescription(desc);
        }

        /// <summary>
        /// Returns the raw data structure of the parameter.
        /// </summary>
        /// <returns>The raw structure of the param.</returns>
        public byte[] GetBytes()
        {
            // Returns what the buffer holds; it is not checked against Kind.
            return this.Buffer.bb();
        }

        /// <summary>
        /// This returns the original parameter name
        /// </summary>
        /// <returns>Parameter Name</returns>
        public string GetName()
        {
            return this.Name;
        }

        /// <summary>
        /// This returns the kind (length) of the parameter.
        /// </summary>
        /// <returns>the kind of the parameter</returns>
        public int GetKind()
        {
            return this.Kind;
        }

        /// <summary>
        /// This returns the column index of the parameter.
        /// </summary>
        /// <returns>The column index, -1 if not set.</returns>
        public int GetColumnIndex()
        {
            return this.ColumnIndex;
        }

        /// <summary>
        /// This returns the raw data of the parameter as text.
        /// </summary>
        /// <returns>The raw data as text.</returns>
        public string GetBufferText()
        {
            return this.Buffer.bu();
        }

        /// <summary>
        /// This returns the current length of the raw data.
        /// </summary>
        /// <returns>the length of the raw data.</returns>
        internal int GetBufferLength()
        {
            return this.Buffer.bN();
        }

        /// <summary>
        /// This returns the precision of the parameter.
        /// </summary>
        /// <returns>The precision, -1 if not set.</returns>
        public int GetPrecision()
        {
            return this.Precision;
        }

        /// <summary>
        /// This returns the description of the parameter.
        /// </summary>
        /// <returns>The description of the parameter.</returns>
        public string GetDescription()
        {
            return this.m_desc;
        }

        /// <summary>
        /// Returns the global structure name of the relevant param.
        /// </summary>
        /// <returns>The global structure name</returns>
        public string GetGlobalStructureName()
        {
            // This returns the global structure name set by the seven-argument
            // constructor, or an empty string otherwise.
            return this.m_globalStructureName;
        }

        /// <summary>
        /// Sets the name of the param
        /// </summary>
        /// <param name="name">Set the param name</param>
        /// <returns>0 on success</returns>
        public int SetName(string name)
        {
            this.Name = name;
            return 0;
        }

        /// <summary>
        /// Sets the raw data of the param from text.
        /// </summary>
        /// <param name="text">The text of the raw data</param>
        /// <returns>The result of the buffer</returns>
        public int SetBufferText(string text)
        {
            return this.Buffer.bm(text);
        }

        /// <summary>
        /// Set the raw data for the current param.
        /// </summary>
        /// <param name="in_data">The raw data structure of the parameter.</param>
        /// <param name="offset">Start offset in the raw data.</param>
        /// <returns>The result of the buffer</returns>
        public int FillFromBytes(byte[] in_data, int offset)
        {
            // offset is the start position in in_data, not in the parameter buffer.
            return this.Buffer.ro(in_data, offset);
        }

        /// <summary>
        /// Sets the column index of the param.
        /// </summary>
        /// <param name="value">The column index.</param>
        /// <returns>0 on success</returns>
        public int SetColumnIndex(int value)
        {
            this.ColumnIndex = value;
            return 0;
        }

        /// <summary>
        /// Sets the precision of the param.
        /// </summary>
        /// <param name="value">The precision.</param>
        /// <returns>0 on success</returns>
        public int SetPrecision(int value)
        {
            this.Precision = value;
            return 0;
        }

        /// <summary>
        /// Set the raw data for the current param.
        /// </summary>
        /// <param name="in_data">The raw data structure of the parameter.</param>
        /// <returns>The result of the buffer</returns>
        public int SetBytes(byte[] in_data)
        {
            return this.Buffer.bv(in_data);
        }

        /// <summary>
        /// Sets the kind (length) of the current param.
        /// </summary>
        /// <param name="in_len">Set the kind of the parameter.</param>
        /// <returns>0 on success</returns>
        public int SetKind(int in_len)
        {
            this.Kind = in_len;
            return 0;
        }

        /// <summary>
        /// Set the description of the param.
        /// </summary>
        /// <param name="desc">Set the param description</param>
        /// <returns>0 on success</returns>
        public int SetDescription(string desc)
        {
            this.m_desc = desc;
            return 0;
        }
    }
}
