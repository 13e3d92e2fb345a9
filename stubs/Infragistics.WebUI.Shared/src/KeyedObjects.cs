// Stands in for the maker's shared keyed objects (Infragistics.WebUI.Shared.KeyedObjectBase and
// KeyedObjectCollectionBase), which are not part of this project.
using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// An object that a collection can find by its key.
	/// </summary>
	public abstract class KeyedObjectBase
	{
		private string key = "";

		/// <summary>The key that finds the object in its collection.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public virtual string Key
		{
			get { return key; }
			set { key = value; }
		}
	}

	/// <summary>
	/// A list of keyed objects. The deriving collection adds, inserts and removes its objects
	/// through the Internal methods, which run the CollectionBase hooks such as OnInsertComplete.
	/// </summary>
	[Serializable]
	public abstract class KeyedObjectCollectionBase : CollectionBase, IList
	{
		/// <summary>Whether the collection can be changed.</summary>
		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The position of the object in the collection, or -1.</summary>
		public int IndexOf(object obj)
		{
			return InnerList.IndexOf(obj);
		}

		/// <summary>Adds the object at the end.</summary>
		protected int InternalAdd(object obj)
		{
			return List.Add(obj);
		}

		/// <summary>Inserts the object at the index.</summary>
		protected void InternalInsert(int index, object obj)
		{
			List.Insert(index, obj);
		}

		/// <summary>Removes the object.</summary>
		protected void InternalRemove(object obj)
		{
			List.Remove(obj);
		}

		/// <summary>Removes every object.</summary>
		protected void InternalClear()
		{
			base.Clear();
		}
	}
}
