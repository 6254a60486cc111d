using System;

namespace SqlFunctions{
   /// <summary>
   /// The class defines the Segments list activity.
   /// </summary>
    internal class SegmentsQuery: ManagementQueryBase, IReportOperation  {
        
        /// <summary>
        /// Returns the information about the Segments list table api.
        /// </summary>
        /// <returns><see cref="System.String"/> Returns the schema.</returns>
        public string GetDescription() { 
            TextBuilder _schema = new TextBuilder();
            _schema.JY("<rsb:info desc='Queries the Segments list using the management API.'>");
            _schema.JY(CommonSchema.M);
            _schema.JY(CommonSchema.s);
            _schema.JY(ManagementQueryBase.J);
            _schema.JY("</rsb:info>");
            string ret = _schema.ToString();
            return ret;
        }

        /// <summary>
        /// Begin generating data for the this table.
        /// </summary>
        /// <param name="input"><see cref="CommandRequest"/> The request object.</param>
        public void Execute(CommandRequest input){
            string _json = "";
            string nextlink = input.lT("nextlink");
            string _urlProfileFilter;
            // A nextlink replaces the built URL entirely on later pages.
            if (!CoreHelpers.IsNullOrEmpty(nextlink)) {
                _json = JH(input, nextlink);
            }
            else {
            // The segments list takes no account, property or max-results filter, so the URL is
            // fixed.
            _urlProfileFilter = ManagementQueryBase.M + "segments";

            _json = JH(input,_urlProfileFilter);
            }

            // Both branches end here, so the first page and later pages share the same response
            // handling.
            JX(_json,input);
        }
    }

}
