/*
 * Implements DbParameterCollection over a KeyedCollection keyed by ParameterName. Name lookups go
 * through the keyed collection's dictionary, while positional access, insertion and removal keep
 * list order. Public typed indexers cast the results of the protected GetParameter overrides and
 * route writes through SetParameter. Added objects are cast to AzureParameter, so another
 * DbParameter type fails with InvalidCastException.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Data.Common;

namespace System.Data.CData.Azure {
public class AzureParameterCollection : DbParameterCollection
{
	/// <summary>
	/// Adding a second parameter with the same ParameterName makes the keyed collection throw
	/// ArgumentException.
	/// </summary>
	private KeyedCollection<String, AzureParameter> _parameters = new MyCollection();
	
	public override int Count
	{
		get
		{
			return _parameters.Count;
		}
	}
	
	public override Boolean IsFixedSize
	{
		get
		{
			return false;
		}
	}
	
	public override Boolean IsReadOnly
	{
		get
		{
			return false;
		}
	}
	
	public override Boolean IsSynchronized
	{
		get
		{
			return false;
		}
	}
	
	public override Object SyncRoot
	{
		get
		{
			return null;
		}
	}
	
	public AzureParameter this[String name]
	{
		get
		{
			return (AzureParameter)GetParameter(name);
		}
		
		set
		{
			SetParameter(name, value);
		}
	}
	
	public AzureParameter this[int index]
	{
		
		get
		{
			return (AzureParameter)GetParameter(index);
		}

		set
		{
			SetParameter(index, value);
		}
	}
	
	
	public override int Add(Object azureParameter)
	{
		AzureParameter parameter = (AzureParameter)azureParameter;
		_parameters.Add(parameter);
		// The keyed collection appends at the end, so Count - 1 is the new item's index, e.g. 0
		// for the first parameter.
		return Count - 1;
	}
	
	public AzureParameter Add(String name)
	{
		// The value is null, so the new parameter's DbType starts as Object.
		AzureParameter parameter = new AzureParameter(name, null);
		Add(parameter);
		return parameter;
	}
	
	public AzureParameter AddWithValue(String name, Object value)
	{
		AzureParameter parameter = new AzureParameter(name, value);
		Add(parameter);
		return parameter;
	}
	
	public override void AddRange(Array values)
	{
		
		// Each element is cast in turn, so a non-AzureParameter element throws
		// InvalidCastException after the earlier elements are already added.
		foreach (AzureParameter value in values)
		{
			_parameters.Add(value);
		}
	}
	
	public override void Clear()
	{
		_parameters.Clear();
	}
	
	public override Boolean Contains(String value)
	{
		// Key lookup, so this matches by ParameterName, with case-sensitive comparison.
		return _parameters.Contains(value);
	}
	
	/// <summary>
	/// Compares by reference, so a different AzureParameter with the same name and value is not
	/// found.
	/// </summary>
	public override Boolean Contains(Object value)
	{
		foreach (Object o in _parameters)
		{
			if (value == o)
			{
				return true;
			}
		}
		return false;
	}
	
	public override void CopyTo(Array array, int index)
	{
		for (int i = 0; i < Count && i < index + array.Length; i++)
		{
			array.SetValue(this[i], i + index);
		}
	}
	
	public override IEnumerator GetEnumerator()
	{
		return _parameters.GetEnumerator();
	}
	
	/// <summary>
	/// The keyed collection throws KeyNotFoundException for an unknown name instead of returning
	/// null.
	/// </summary>
	protected override DbParameter GetParameter(String parameterName)
	{
		return _parameters[parameterName];
	}
	
	protected override DbParameter GetParameter(int index)
	{
		return _parameters[index];
	}
	
	/// <summary>
	/// Linear, case-sensitive scan over ParameterName; -1 means no match.
	/// </summary>
	public override int IndexOf(String parameterName)
	{
		for (int i = 0; i < Count; i++)
		{
			if (_parameters[i].ParameterName == parameterName)
			{
				return i;
			}
		}
		return -1;
	}
	
	public override int IndexOf(Object value)
	{
		return _parameters.IndexOf((AzureParameter)value);
	}
	
	public override void Insert(int index, Object value)
	{
		_parameters.Insert(index, (AzureParameter)value);
	}
	
	public override void Remove(Object value)
	{
		_parameters.Remove((AzureParameter)value);
	}
	
	public override void RemoveAt(String parameterName)
	{
		// An unknown name gives -1, which RemoveAt rejects with ArgumentOutOfRangeException.
		_parameters.RemoveAt(IndexOf(parameterName));
	}
	
	public override void RemoveAt(int index)
	{
		_parameters.RemoveAt(index);
	}
	
	protected override void SetParameter(String parameterName, DbParameter value)
	{
		// Removing and then inserting at the same index replaces the entry in place and keeps its
		// position. The key then comes from the new value's own ParameterName.
		int index = IndexOf(parameterName);
		if (index >= 0)
		{
			_parameters.RemoveAt(index);
		}
		Insert(index, value);
	}
	
	protected override void SetParameter(int index, DbParameter value)
	{
		// The keyed collection's item replacement also re-keys its dictionary to the new item's
		// ParameterName.
		_parameters[index] = (AzureParameter)value;
	}

	private sealed class MyCollection : KeyedCollection<String, AzureParameter>
	{
		/// <summary>
		/// The key is taken when an item is stored, so renaming a stored parameter leaves its old
		/// key in the lookup.
		/// </summary>
		protected override String GetKeyForItem(AzureParameter item)
		{
			return item.ParameterName;
		}
	}
	
}
}
