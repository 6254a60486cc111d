/*
 * Uploads a file as a Salesforce Attachment record linked to a parent object, then writes the new
 * record's id back to the caller. Execute takes the content either as ready base64 data with a
 * file name or by reading the file at fullpath. It then picks a MIME type from the file extension,
 * fills this.Request with Attachment fields and runs an AddOperation with this object as the
 * result collector. HandleResponse stores each returned record in Results, and Execute reads the
 * first entry afterwards and then clears Results.
 */
using System;

namespace SalesforceOps{
	/// <summary>
	/// Класс, реализующий загрузку файла вложения 
	/// в источник данных
	/// </summary>
	internal class SalesforceAttachmentOperation : BulkOperationBase, ICommand, IResultCollector{
		public SalesforceAttachmentOperation(){}
		
		public void Execute(CommandContext key){
			// we call the base class to set up the common
			// API call arguments that all invocations 
			// in this class require.
			base.Initialize(key);

			string s_base64data;
			string s_filename;
			// The file at fullpath is used when either base64data or filename fails the xR check,
			// so both inline values must pass it to skip reading the file.
			if(ConnectionUtils.xR(key.yA("base64data")) || ConnectionUtils.xR(key.yA("filename"))){
				if(ConnectionUtils.xR(key.yA("fullpath"))){
					throw new ConfigurationException("You must specify either the Base64Data and the FileName or the FullPath to the file.");
				}

				string fullpath = key.yA("fullpath");
				
				PathUtils fh = new PathUtils(fullpath);
				if(!fh.nU()){
					throw new ConfigurationException("Could not locate the file specified in the FullPath.");
				}
				
				if(ConnectionUtils.xR(key.yA("filename"))){
					// The name starts just after the last backslash: for C:\docs\report.pdf that
					// index is 7, so the start is 8. With no backslash, LastIndexOf gives -1 and
					// the start is 0, so the whole path is passed.
					s_filename = StringUtil.c(fullpath,fullpath.LastIndexOf('\\')+1,fullpath.Length);
				}else{
					s_filename = key.yA("filename");
				}

				byte[] file_bytes = null;

				file_bytes = ConnectionUtils.nl(key,fullpath);

				s_base64data = ConnectionUtils.xc(file_bytes);
			}else{
				s_base64data = key.yA("base64data");
				s_filename = key.yA("filename");
			}
			
			// The extension starts after the last dot: for Report.PDF the start is 7, and ToLower
			// lets PDF match the "pdf" case. A name without a dot gives a start of 0, so the whole
			// lowercased name is compared and normally matches no case.
			string s_file_extension = StringUtil.c(s_filename,s_filename.LastIndexOf('.')+1,s_filename.Length).ToLower();

			// Determine content type
			string s_content_type = "text/plain";
			if (!ConnectionUtils.xR(s_file_extension)){
				if (s_file_extension.ToLower().Equals("xls")){
					s_content_type = "application/vnd.ms-excel";
				}else if (s_file_extension.ToLower().Equals("xlsx")){
					s_content_type = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
				}else if (s_file_extension.ToLower().Equals("txt")){
					s_content_type = "text/plain";
				}else if (s_file_extension.ToLower().Equals("doc")){
					s_content_type = "application/msword";
				}else if (s_file_extension.ToLower().Equals("docx")){
					s_content_type = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
				}else if (s_file_extension.ToLower().Equals("htm") || s_file_extension.ToLower().Equals("html")){
					s_content_type = "text/html";
				}else if (s_file_extension.ToLower().Equals("pdf")){
					s_content_type = "application/pdf";
				}else if (s_file_extension.ToLower().Equals("ppt") || s_file_extension.ToLower().Equals("pps")){
					s_content_type = "application/vnd.ms-powerpoint";
				}else if (s_file_extension.ToLower().Equals("odt")) {
					s_content_type = "application/vnd.oasis.opendocument.text";
				}else if (s_file_extension.ToLower().Equals("ods")) {
					s_content_type = "application/vnd.oasis.opendocument.spreadsheet";
				}else if (s_file_extension.ToLower().Equals("rtf")) {
					s_content_type = "application/rtf";
				}else if (s_file_extension.ToLower().Equals("csv")){
					s_content_type = "text/csv";
				}else if (s_file_extension.ToLower().Equals("tsv") || s_file_extension.ToLower().Equals("tab")) {
					s_content_type = "text/tab-separated-values";
				}else if (s_file_extension.ToLower().Equals("sxw")){
					s_content_type = "application/vnd.sun.xml.writer";
				}
			}else{
				s_content_type = "text/plain";
			}
		
			// Each value set under a new: key is paired with a datatype: key declaring it as
			// String. parentid comes from the caller's objectid input.
			this.Request.nD("objectname",	"Attachment");
			this.Request.nD("new:parentid",	key.yA("objectid"));
			this.Request.nD("datatype:parentid",	"String");
			this.Request.nD("new:name",	s_filename);
			this.Request.nD("datatype:name",	"String");
			this.Request.nD("new:body",	s_base64data);
			this.Request.nD("datatype:body",	"String");
			this.Request.nD("new:contenttype",	s_content_type);
			this.Request.nD("datatype:contenttype",	"String");
			((CommandRunner)key).B(new AddOperation(),this.Request,this);
			
			// Entry 0 is the record that HandleResponse appended during the AddOperation call. Its
			// sf:id value becomes the id output, and Results is cleared so later calls on this
			// object start empty.
			ResultRecord record = (ResultRecord)Results.nB(0);
			key.yl("id", record.nn("sf:id" ) );
			key.nD();
			Results.Clear();
		}

        public void HandleResponse(ConnectionProperties key){
            // Responses that are not a ResultWrapper fail this cast with InvalidCastException.
            ResultRecord record = ((ResultWrapper)key).nF();
			Results.Add(record);
        }


		public string GetDescription(){
			DescriptionBuilder builder = new DescriptionBuilder();
			builder.nE("<rsb:info                     desc='Perform a TwitterOps operation.'>");
			builder.nE("<input name='*'               desc='Inputs may vary for various operations.' />");
			builder.nE("<output name='id'             desc='Id of the returned entity.' />");
			builder.nE("<output name='*'              desc='Entities may be returned with many values.' />");
			builder.nE("</rsb:info>");
			string description = builder.nt();
			return description;
		}
	}
}
