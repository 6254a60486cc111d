using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace jaltaRen.Collections
{
	/// <summary>
	/// Compares items by the value of one of their properties.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class PropertyComparer<T> : IComparer<T> {
		/// <summary>
		/// Only its Name is used; values are read by reflection instead of through the descriptor.
		/// </summary>
		readonly PropertyDescriptor _property;
		readonly ListSortDirection _direction;

		/// <summary>
		/// A standard constructor for initialising this new data type.
		/// </summary>
		/// <param name="property">The property in question.</param>
		/// <param name="direction">The direction in which items are sorted.</param>
		public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
		{
			_property = property;
			_direction = direction;
		}

		/// <summary>
		/// Perform a comparison between two values to determine the lesser of the two by using some switching logic.
		/// </summary>
		/// <param name="xWord">The first item to compare against.</param>
		/// <param name="yWord">The second item to compare against.</param>
		/// <returns>A result of value 0, 1 or -1 based upon the comparison.</returns>
		public int Compare(T xWord, T yWord)
		{
			// Each item is looked up on its own runtime type, so x and y may be different types
			// that both have a property of this name.
			var xValue = GetPropertyValue(xWord, _property.Name);
			var yValue = GetPropertyValue(yWord, _property.Name);
			return _direction == ListSortDirection.Ascending ? CompareAscending(xValue, yValue) : CompareDescending(xValue, yValue);
		}

		/// <summary>
		/// Compare two types and check if they are equal.
		/// </summary>
		/// <param name="xWord">A comparative object.</param>
		/// <param name="yWord">An object to be compared.</param>
		/// <returns>Whether or not the two objects were equal.</returns>
		public bool Equals(T xWord, T yWord)
		{
			// Not part of IComparer<T>, so a sort using this comparer does not call it.
			return xWord.Equals(yWord);
		}

		/// <summary>
		/// Access the hash of a generic type.
		/// </summary>
		/// <param name="obj">The generic typed object to access.</param>
		/// <returns>A hash value for this object.</returns>
		public int GetHashCode(T obj)
		{
			return obj.GetHashCode();
		}

		/// <summary>
		/// Perform a comparison on two items using the comparer interface to maximum effect.
		/// </summary>
		/// <param name="xValue"></param>
		/// <param name="yValue"></param>
		/// <returns></returns>
		private int CompareAscending(object xValue, object yValue)
		{
			int result;

			if (xValue == null || yValue == null)
			{
				result = xValue == yValue ? 0 : (xValue == null ? -1 : 1);
			}
			else if (xValue is IComparable)
			{
				// yValue is passed as object, so its type must suit xValue's CompareTo; many
				// built-in types throw ArgumentException for a different type.
				result = ((IComparable)xValue).CompareTo(yValue);
			}
			else if (xValue.Equals(yValue))
			{
				result = 0;
			}
			else
			{
				// Last resort for unequal values with no ordering: compares their ToString text
				// using the current culture's rules.
				result = xValue.ToString().CompareTo(yValue.ToString());
			}

			return result;
		}

		/// <summary>
		/// Compare two items and return the reverse in order of thier magnitude.
		/// </summary>
		/// <param name="xValue">A comparative value.</param>
		/// <param name="yValue">A value to compare against.</param>
		/// <returns>The object values compared against one-another in descending order.</returns>
		private int CompareDescending(object xValue, object yValue)
		{
			// Negation turns 1 into -1 and keeps 0. A CompareTo result of int.MinValue stays
			// int.MinValue in unchecked arithmetic.
			return CompareAscending(xValue, yValue) * -1;
		}

		/// <summary>
		/// Perform the operation of grabbing a property by using the reflection class of some given object.
		/// </summary>
		/// <param name="value">The object whose reflection is examined.</param>
		/// <param name="property">The string name of some property in that object.</param>
		/// <returns>The object at the property given by its name.</returns>
		private object GetPropertyValue(T value, string property)
		{
			// Looked up on every comparison, against the object's runtime type, so properties
			// declared on derived classes are found too.
			PropertyInfo propertyInfo = value.GetType().GetProperty(property);
			return propertyInfo.GetValue(value, null);
		}
	}
}
