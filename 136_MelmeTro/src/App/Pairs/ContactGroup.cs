/*
 * Holds one contact group: a title, self and edit links, a system-group flag and a list of
 * ExtendedProperty entries. ToXml builds an Atom group entry with the escaped title followed by
 * each property's own fragment. WriteOutputs pushes the same fields into an RSBContext and lets
 * each property add its own outputs.
 */
using System;
using MelmeTro;
namespace App.Pairs
{
	internal sealed class ContactGroup : ContactBase
	{		
		// class attributes
		private EntryList extendedProperties = new EntryList();
		private string title = "";
		private string selflink = "";
		private string editlink = "";
		private bool systemgroup = false;
		
		public ContactGroup() {}

		/// <summary>
		/// The links and the system flag are not part of the XML; only the title and the extended
		/// properties are written.
		/// </summary>
		public string ToXml()
		{
			InfoBuilder rs = new InfoBuilder();
			rs.qB("<atom:entry xmlns:atom='http://www.w3.org/2005/Atom' xmlns:gd='http://schemas.google.com/g/2005'>");
			rs.qB("<atom:category scheme='http://schemas.google.com/g/2005#kind' term='http://schemas.google.com/contact/2008#group'/>");
			rs.qB("<atom:title type='text'>" + ApiHelper.jM(title) + "</atom:title>");
			for(int i=0; i < this.extendedProperties.qf(); i++) rs.qB(((ExtendedProperty)this.extendedProperties.qU(i)).ToXml());
			rs.qB("</atom:entry>");
			return rs.jq();
		}
		
		public void SetSelfLink(string v) { this.selflink = v; }
		public string GetSelfLink() { return this.selflink; }
		public void SetEditLink(string v) { this.editlink = v; }
		public string GetEditLink() { return this.editlink; }
		
		public string GetGroupName() { return this.title; }
		public void SetGroupName(string v) { this.title = v; }

		public bool GetIsSystemGroup() { return this.systemgroup; }
		public void SetIsSystemGroup(bool v) { this.systemgroup = v; }

		public void AddMember(string Name, string field, ExtendedPropertyType o)
		{
			this.extendedProperties.Add(new ExtendedProperty(Name, field, o));
		}
		/// <summary>
		/// Rebuilds the list without properties whose name matches field, ignoring case, and keeps
		/// the others in order; a null field throws.
		/// </summary>
		public void RemoveMembers(string field)
		{
			EntryList tmp = new EntryList();
			for(int i=0; i < this.extendedProperties.qf(); i++)
			{
				ExtendedProperty tmpprop = (ExtendedProperty)this.extendedProperties.qU(i);
				if(tmpprop.GetPropertyName().ToLower().Equals(field.ToLower())) continue;
				tmp.Add(tmpprop);
			}
			this.extendedProperties.Clear();
			this.extendedProperties.qM(tmp);
		}

		public void WriteOutputs(RSBContext context)
		{
			context.SetOutput("group", this.GetGroupName());
			context.SetOutput("selflink", this.GetSelfLink());
			context.SetOutput("editlink", this.GetEditLink());
			// Concatenating the bool with "" turns it into "True" or "False".
			context.SetOutput("systemgroup", this.GetIsSystemGroup() + "");
			for(int i=0; i < this.extendedProperties.qf(); i++) ((ExtendedProperty)this.extendedProperties.qU(i)).WriteOutputs(context);
		}
	}
}
