/*
 * Holds the MatrixRow children of an RDL MatrixRows element for XmlSerializer, and gives callers
 * list-like access to them. Every method works through MatrixRowCollection, whose getter creates
 * and stores an empty list whenever the field is null. Because of this, the members work both on a
 * fresh object and after the list has been set to null.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace jaltaRen.RDL
{
	[Serializable()]
	[XmlType(TypeName="MatrixRowsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class MatrixRowsType 
	{				
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;


		/// <summary>
		/// DispId -4 marks this method as the COM enumerator, so COM clients can iterate the rows
		/// with For Each.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)] 
			public System.Collections.IEnumerator GetEnumerator()
		{
			return MatrixRowCollection.GetEnumerator();
		}

		
		/// <summary>
		/// XmlElement on a collection field makes each MatrixRow a direct sibling element, with no
		/// wrapper.
		/// </summary>
		[XmlElement(Type=typeof(MatrixRowType), ElementName="MatrixRow", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MatrixRowTypeCollection __MatrixRowCollection;
		
		
		public MatrixRowType Add( MatrixRowType obj )
		{
			return MatrixRowCollection.Add( obj  );
		}

			
		[XmlIgnore()]
		public MatrixRowType this[int index]
		{
			get
			{
				return MatrixRowCollection[index];
			}
		}

			
		[XmlIgnore()]
		public int Count
		{
			get
			{
				return MatrixRowCollection.Count;
			}
		}

			
		public void Clear()
		{
			MatrixRowCollection.Clear();
		}

			
		/// <summary>
		/// Looks up the row at index, removes it through the collection and returns the same
		/// instance to the caller.
		/// </summary>
		public MatrixRowType Remove(int index)
		{
			MatrixRowType obj = MatrixRowCollection[index];

			MatrixRowCollection.Remove( obj  );
			return obj;
		}

			
		/// <summary>
		/// Casting to ArrayList binds ArrayList.Remove, which accepts any object and ignores one
		/// that is not present.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList)MatrixRowCollection).Remove( obj  );
		}


			
		[XmlIgnore()]
		public MatrixRowTypeCollection MatrixRowCollection 
		{
			get 
			{
				if (__MatrixRowCollection==null)
				{
					__MatrixRowCollection=new MatrixRowTypeCollection();
				}
				return __MatrixRowCollection;
			}
			set	
			{
				__MatrixRowCollection=value;
			}
		}
	}
}
