/*
 * Implements a DbParameter whose properties are plain backing fields, except Value. The Value
 * setter also recomputes DbType from the value's runtime type through sG.K, or sets Object for
 * null. The constructors chain to the parameterless one for defaults and then apply a name, type,
 * value or source column. ResetDbType, Clone and the '@' helpers work from the same fields.
 */
using System.Data;
using System.Data.Common;

namespace System.Data.CData.Azure {
public class AzureParameter : DbParameter, ICloneable
{
	private DbType _dbType;
	
	private ParameterDirection _direction;
	
	private Boolean _isNullable;
	
	private String _name;
	
	private int _size;
	
	private String _sourceColumn;
	
	private Boolean _sourceColumnNullMapping;
	
	private DataRowVersion _sourceVersion;
	
	private Object _value;
	
	public override DbType DbType
	{
		
		get
		{
			return _dbType;
		}
		
		set
		{
			_dbType = value;
		}
	}
	
	public override ParameterDirection Direction
	{
		get
		{
			return _direction;
		}
		
		set
		{
			_direction = value;
		}
	}
	
	public override Boolean IsNullable
	{
		
		get
		{
			return _isNullable;
		}
		
		set
		{
			_isNullable = value;
		}
	}
	
	public override String ParameterName
	{
		get
		{
			return _name;
		}
		
		set
		{
			_name = value;
		}
	}
	
	public override int Size
	{
		get
		{
			return _size;
		}
		
		set
		{
			_size = value;
		}
	}
	
	public override String SourceColumn
	{
		get
		{
			return _sourceColumn;
		}
		
		set
		{
			_sourceColumn = value;
		}
	}
	
	public override Boolean SourceColumnNullMapping
	{
		
		get
		{
			return _sourceColumnNullMapping;
		}
		
		set
		{
			_sourceColumnNullMapping = value;
		}
	}
	
	public override DataRowVersion SourceVersion
	{
		get
		{
			return _sourceVersion;
		}
		
		set
		{
			_sourceVersion = value;
		}
	}
	
	public override Object Value
	{
		get
		{
			return _value;
		}
		
		set
		{
			// Because this recomputes DbType, assigning Value after DbType discards an explicit
			// type; assign DbType afterwards to keep it.
			SetValue(value);
		}
	}
	
	public AzureParameter() : base()
	{
		// Puts every field to its default, so a new parameter starts as an
		// unnamed Input parameter of type Object.
		Value = null;
		DbType = DbType.Object;
		ParameterName = null;
		SourceColumn = null;
		
		IsNullable = true;
		SourceVersion = DataRowVersion.Current;
		
		Direction = ParameterDirection.Input;
	}
	
	public AzureParameter(String name, DbType dbType) : this ()
	{
		ParameterName = name;
		// Runs after the chained constructor's Value = null has set Object, so the explicit type
		// given here survives.
		this.DbType   = dbType;
	}
	
	public AzureParameter(String name, Object value) : this ()
	{
		ParameterName = name;
		Value = value;
	}
	
	public AzureParameter(String name, DbType dbType, String sourceColumn) : this (name, dbType)
	{
		// Chains through the (name, dbType) constructor first, so the explicit DbType is already
		// in place when the source column is set.
		SourceColumn = sourceColumn;
	}
	
	public override void ResetDbType()
	{
		// Re-derives DbType from the current Value, or Object when Value is null; other fields
		// are kept.
		SetValue(_value);
	}
	
	public static Boolean IsParam(String name)
	{
		if (String.IsNullOrEmpty(name))
		{
			throw new ArgumentNullException("name");
		}
		
		return name.StartsWith("@");
	}
	
	private void SetValue(Object value)
	{
		_value = value;
		
		if (value == null)
		{
			DbType = DbType.Object;
		}
		else
		{
			DbType = AzureProvider.Internal.sG.K(value.GetType()); 
		}
	}

	internal String GetUnprefixedName()
	{
		if (
			String.IsNullOrEmpty(ParameterName))
		{
			return ParameterName;
		} else
		{
			if (ParameterName.StartsWith("@"))
			{
				return ParameterName.Substring(1);
			} else
			{
				return ParameterName;
			} 
		}
	}

	/// <summary>
	/// The constructor derives DbType from Value, so copying DbType afterwards keeps an explicitly
	/// set type. Only name, value, DbType and Direction carry over; other fields keep the
	/// parameterless constructor's values.
	/// </summary>
	public AzureParameter Clone()
	{
		AzureParameter clone = new AzureParameter(ParameterName, Value);
		clone.DbType = DbType;
		clone.Direction = Direction;
		return clone;
	}
	
	Object ICloneable.Clone()
	{
		// Routes ICloneable to the typed Clone, so both return the same kind of new
		// AzureParameter.
		return Clone();
	}
}
}
