/*
 * Keeps the ordered list of Group objects for an UltraWebListbar and gives each added group a
 * back-reference to this collection. It also carries the groups across postbacks through
 * IStateManager. SaveViewState writes one entry per group in list order. LoadViewState rebuilds
 * new Group objects in that same order and copies templates from oldGroups by position. So
 * oldGroups, when set, must line up index for index with the saved groups.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{
	[PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty )]
	public class Groups : KeyedObjectCollectionBase, IStateManager, IEnumerable
	{
		private bool _isTrackingViewState = false;
		private bool				_saveAll = true;
		internal ArrayList			oldGroups;

		/// <summary>
		/// Starts before the first group and rereads Count on every call. MoveNext returns false
		/// once location reaches Count, and Current returns null there instead of throwing.
		/// </summary>
		private class GroupEnumerator: IEnumerator
		{
			private Groups theGroups;
			private int location;
			public GroupEnumerator(Groups theGroups)
			{
				this.theGroups = theGroups;
				location = -1;
			}
			public bool MoveNext()
			{
				location++;
				if  (location >= theGroups.Count)
					return false;
				return true;
			}
			public object Current
			{
				get
				{
					if (location >= theGroups.Count)
						return null;
					return theGroups[location];
				}
			}
			public void Reset()
			{
				location = -1;
			}
		}

		public Groups(UltraWebListbar owner)
		{
			control = owner;
		}
		private Style groupStyle = new Style();
		public UltraWebListbar Control
		{
			get
			{
				return control;
			}
		}
		private UltraWebListbar control = null;

		/// <summary>
		/// Every inserted group gets the back-reference. In design mode the Group type descriptor
		/// is refreshed so designers re-read its properties.
		/// </summary>
		protected override void OnInsertComplete(int i, object val)
		{
			((Group)val).ownerGroups = this;

			if ( this.Control != null && this.Control.Site != null && this.Control.Site.DesignMode )
			{
				TypeDescriptor.Refresh(typeof(Group));
			}
		}

		public Group this[int index]
		{
			get{
				// A negative index, or one at or past Count, yields null instead of throwing.
				if (index >= Count || index < 0)
					return null;
				return (Group)List[index];
				}
			set{}
		}
		public override bool IsReadOnly
		{
			get{return false;}
		}
		/// <summary>
		/// Linear search that returns the first group whose Key matches, so with duplicate keys
		/// only the first is found. Example: with keys a and b, FromKey("b") stops at i = 1. A
		/// missing key leaves i = Count, so the method returns null.
		/// </summary>
		public Group FromKey(string key)
		{
			int i = 0;			
			for (i = 0; i < Count; i++)
			{
				if (this[i].Key == key)
					break;				
			}
			
			if (i >= Count || i < 0)
				return null;
			return (Group)List[i];
		}

		public Group Add(Group group)
		{
			if (group == null)
				return null;
			group.ownerGroups = this;
			InternalAdd(group);
			return group;
		}

		public Group Insert(int index,Group group)
		{
			if (group == null)
				return null;
			group.ownerGroups = this;
			InternalInsert(index,group);
			return group;
		}

		public Group Add(String text)
		{
			return Add(new Group(text));
		}

		public Group Add(String text,String key)
		{
			return Add(new Group(text,key));
		}

		public Group Add(String text,Style style)
		{
			return Add(new Group(text,style));
		}

		public Group Insert(int index,String text)
		{
			return Insert(index,new Group(text));
		}

		public Group Insert(int index,String text,Style style)
		{
			return Insert(index,new Group(text,style));
		}

		public void Remove(Group group)
		{
			InternalRemove(group);
		}
		/// <summary>
		/// Clears the control's selection first, then empties each group's Items, then removes the
		/// groups. It reads control, so the collection needs an owner.
		/// </summary>
		public void Clear()
		{
			control.SelectedItem = null;
			foreach(Group g in this)
			{
				g.Items.Clear();
			}
			InternalClear();
		}
		
		internal int index(Group group)
		{
			return List.IndexOf(group);
		}

		internal void setReferences(UltraWebListbar lbar)
		{
			control = lbar;
			for (int i=0; i<List.Count; i++)
			{
				this[i].ownerGroups = this;
				this[i].setReferences();
			}
		}
		public IEnumerator GetEnumerator()
		{
			return new GroupEnumerator(this);
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return _isTrackingViewState; }
		}

		/// <summary>
		/// An empty saved list keeps the existing groups; otherwise they are cleared and rebuilt in
		/// saved order. Example: with three states and two old groups, groups 0 and 1 get templates
		/// and group 2 gets none.
		/// </summary>
		void IStateManager.LoadViewState( object savedState )
		{
			if ( savedState == null )
				return;

			ArrayList states = (ArrayList)savedState;			
			int count = states.Count;
			if ( count > 0 )
				this.Clear();
			for ( int i = 0; i < count; i++ )
			{
				Group group = new Group();
				if ( _isTrackingViewState )
					((IStateManager)group).TrackViewState();

				this.Add( group );
				((IStateManager)group).LoadViewState( states[i] );
				if ( oldGroups != null && oldGroups.Count > i && oldGroups[i] != null )
				{
					group.Template = ((Group)oldGroups[i]).Template;
					group.templateGroup = ((Group)oldGroups[i]).templateGroup;
				}
			}
		}

		void IStateManager.TrackViewState()
		{
			_isTrackingViewState = true;
			foreach ( Group g in InnerList )
			{
				((IStateManager)g).TrackViewState();
			}
		}

		/// <summary>
		/// Each group is marked dirty before saving so its full state is written. An empty
		/// collection saves null, which LoadViewState skips.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			if (_saveAll)
			{
				if (InnerList.Count == 0)
					return null;
				
				ArrayList states = new ArrayList(this.Count);				
				for ( int i = 0; i < this.Count; i++ )
				{
					Group group = (Group)List[i];
					group.SetDirty();
					states.Add( ((IStateManager)group).SaveViewState() );
				}

				if ( states.Count > 0 )
					return states;
			}
			return null;
		}
	}
}
