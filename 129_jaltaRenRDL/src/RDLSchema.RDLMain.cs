using System.Collections.Generic;

namespace jaltaRen.RDL {
	#region RDL Main Structure
	/// <summary>
	/// Top-level container: owner, title, global flag (true by default) and the list of documents,
	/// which starts empty.
	/// </summary>
	public	class RDLMain {

		#region Properties
		public string Owner {
			get { return this.m_owner; }
			set { this.m_owner = value; }
		}
		public bool	Global {
			get { return this.m_global; }
			set { this.m_global	= value; }
		}
		public string Title {
			get { return this.m_title; }
			set { this.m_title = value; }
		}
		public List<RDLDocument> RdlDocs {
			get { return this.m_rdlDocs; }
			set { this.m_rdlDocs = value; }
		}
		#endregion

		#region Private members
		private string m_owner = string.Empty;
		private bool m_global = true;
		private string m_title = string.Empty;

		private List<RDLDocument> m_rdlDocs	= new List<RDLDocument>();
		#endregion
	}
	#endregion	
}
