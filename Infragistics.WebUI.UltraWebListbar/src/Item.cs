/*
 * Defines a list-bar item whose simple settings live in a lazily created ASP.NET StateBag, plus
 * three Style objects and a key, and the collection that holds such items. Items.SaveViewState
 * marks each item's bag dirty so that every stored value is written. Each item then packs its
 * state into a five-slot array. Items.LoadViewState reverses this: it rebuilds fresh items from
 * that list in the same order and hands each its slot array. Items link back to their collection
 * through ownerItems, which Index, ID and Control read, so an item outside a collection reports -1
 * and null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Every string property returns "" when nothing is stored, so reading a property that was
	/// never set never yields null.
	/// </summary>
	public class Item : KeyedObjectBase,IStateManager
	{
        /// <summary>
        /// The StateBag key under which AccessKey is stored; all other properties use literal key
        /// names.
        /// </summary>
        private const string AccessKeyID	= "A";
		/// <summary>
		/// Set only through TrackViewState, and read when the bag is created so that a late-created
		/// bag starts tracking too.
		/// </summary>
		private bool isTrackingViewState;
        /// <summary>
        /// Stays null until the first property access, so an item that was never touched saves an
        /// empty slot 0.
        /// </summary>
        private StateBag _viewState;
        /// <summary>
        /// Set by Items.Add, Insert, setReferences and OnInsertComplete; null means the item is
        /// detached.
        /// </summary>
        internal Items ownerItems = null;
        private Style selectedStyle;
		private Style defaultStyle;
        private Style hoverStyle;

        /// <summary>
        /// Styles start as empty instances rather than null, so TrackViewState and LoadViewState
        /// can reach them without null checks in the normal case.
        /// </summary>
        public Item()
		{
            this.Text = SR.GetString("ItemTextDefault");
            this.SelectedStyle = new Style();
            this.DefaultStyle = new Style();
			this.HoverStyle = new Style();       
        }

		/// <summary>
		/// this() runs first and sets the resource default Text, which is then overwritten here.
		/// </summary>
		public Item(string text, string image) : this()
		{
			Image = image;
			Text = text;
		}
		public Item(string text, string image, string key) : this(text, image)
		{
			Key = key;
		}		
		/// <summary>
		/// Image may be null here, as Items.Add(text, style) passes it; the Image getter still
		/// reads back "" in that case.
		/// </summary>
		public Item(string text, string img, Style style) : this(text, img)
		{
			DefaultStyle = style;
		}

		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		public string ToolTip 
		{
			get 
			{
				object obj = ViewState["tooltip"];
				if(obj != null)
					return (string)obj;
				return "";
			}
			set 
			{
				ViewState["tooltip"] = value;
			}
		}

		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
 		[DefaultValue(true)]
		public bool Enabled 
		{
			get 
			{
				object obj = ViewState["enabled"];
				// A missing entry counts as enabled, so items default to true without storing
				// anything.
				return ((obj == null) || ((bool)obj));
			}
			set 
			{
				ViewState["enabled"] = value;
			}
		}

		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[Editor(typeof(TextAlignEditor), typeof(UITypeEditor))]
		public string Align 
		{
			get 
			{
				object obj = ViewState["align"];
				if(obj != null)
					return (string)obj;
				return "";
			}
			set 
			{
				ViewState["align"] = value;
			}
		}

		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
        [Editor(typeof(Infragistics.WebUI.UltraWebTab.FilePathUIEditor), typeof(UITypeEditor))]
		public string Image 
		{
			get 
			{
				object obj = ViewState["image"];
				if(obj != null)
					return (string)obj;
				return "";
			}
			set 
			{
				ViewState["image"] = value;
			}
		}

		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
        [Editor(typeof(Infragistics.WebUI.UltraWebTab.FilePathUIEditor), typeof(UITypeEditor))]
		public string SelectedImage 
		{
			get 
			{
				object obj = ViewState["selectedImage"];
				if(obj != null)
					return (string)obj;
				return "";
			}
			set 
			{
				ViewState["selectedImage"] = value;
			}
		}

		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		public string TargetUrl 
		{
			get 
			{
				object obj = ViewState["targetUrl"];
				if(obj != null)
					return (string)obj;
				return "";
			}
			set 
			{
				ViewState["targetUrl"] = value;
			}
		}

		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		public string TargetFrame 
		{
			get 
			{
				object obj = ViewState["targetFrame"];
				if(obj != null)
					return (string)obj;
				return "";
			}
			set 
			{
				ViewState["targetFrame"] = value;
			}
		}
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		public string Text 
		{
			get 
			{
				object obj = ViewState["text"];
				if(obj != null)
					return (string)obj;
				return "";
			}
			set 
			{
				ViewState["text"] = value;
			}
		}

        [LocalizedCategory("LC_Data")]
        [TypeConverter(typeof(Infragistics.WebUI.Design.TagConverter))]
		[DefaultValue(null)]
		public object Tag 
		{
			get 
			{
				return ViewState["tag"];
			}
			set 
			{
				ViewState["tag"] = value;
			}
		}

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_Item_AccessKey")]
        [DefaultValue("")]
		[NotifyParentProperty(true)]
        public string AccessKey
		{
			get 
			{
				object obj = ViewState[AccessKeyID];
				// A stored value that is not a string, or no value at all, reads as an empty
				// string.
				return obj as string ?? String.Empty;
			}
			set 
			{
				// Null, "" and single characters are accepted; "ab" throws before anything is
				// stored.
				if(value != null && value.Length > 1)
				{
					throw new ArgumentException("Value should contain no more than 1 letter.");
				}
				ViewState[AccessKeyID] = value;
			}
		}

		public override string ToString()
		{
			return "Item - \"" + this.Text + "\"";
		}

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get
			{
				// The position is looked up on each read, so removing an earlier item shifts this
				// value.
				if (ownerItems != null)
					return ownerItems.IndexOf(this);
				else
					return -1;
			}
		}

        [DefaultValue("Item")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ID
        {
            get
            {
                // The result follows the position, so an item at position 2 gives "Item_2" and a
                // detached item gives "Item_-1".
                return "Item_" + this.Index;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraWebListbar Control
		{
			get
			{
                // Walks item to collection to group to control; only the detached case is guarded
                // here.
                if (this.ownerItems == null)
                {
                    return null;
                }

                return this.ownerItems.ownerGroup.Control;
			}
		}

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_Item_P_SelectedStyle")]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
        [DefaultValue("")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style SelectedStyle
        {
            get
            {
                return this.selectedStyle;
            }
            set
            {
                this.selectedStyle = value;
            }
        }

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_Item_P_DefaultStyle")]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
        [DefaultValue("")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style DefaultStyle
		{
			get
			{
                return this.defaultStyle;
			}
			set
			{
				this.defaultStyle = value;
			}
		}

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Item_P_HoverStyle")]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
        [DefaultValue("")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style HoverStyle
		{
			get
			{
                return this.hoverStyle;
			}
			set
			{
                this.hoverStyle = value;
			}
		}

		/// <summary>
		/// A CSS class alone counts as content, so a style holding only a class name is still
		/// saved.
		/// </summary>
		private bool HasCssClass(Style style)
		{
            return style.CssClass != null && style.CssClass.Length > 0;
		}
		
        /// <summary>
        /// Decides whether SaveViewState fills slot 3; a null or empty style leaves the slot null,
        /// and LoadViewState then skips it.
        /// </summary>
        internal bool HasDefaultStyle()
		{
            if(this.DefaultStyle == null)
				return false;
			else
                return this.DefaultStyle.IsEmpty() == false || this.HasCssClass(this.DefaultStyle) == true;
		}
		internal bool HasHoverStyle()
		{
			if(this.HoverStyle == null)
				return false;
			else
                return this.HoverStyle.IsEmpty() == false || this.HasCssClass(this.HoverStyle) == true;
		}
		internal bool HasSelectedStyle()
		{
			if(this.SelectedStyle == null)
				return false;
			else
                return this.SelectedStyle.IsEmpty() == false || this.HasCssClass(this.SelectedStyle) == true;
		}	
	
		/// <summary>
		/// Dropping the bag returns every bag-backed property to its default on the next read; the
		/// three styles and the key are kept.
		/// </summary>
		public void Reset()
		{
			_viewState = null;
		}		
		protected bool IsTrackingViewState
		{
			get { return isTrackingViewState; }
			set { isTrackingViewState = value; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected StateBag ViewState
        {
            get
            {
                if (_viewState == null)
                {
                    // The false argument makes keys case-sensitive, so "text" and "Text" would be
                    // separate entries.
                    _viewState = new StateBag(false);
                    // Without this, values set after tracking began would not be marked as changed
                    // and would be missing from the next save.
                    if (IsTrackingViewState)
                    {
                        ((IStateManager)_viewState).TrackViewState();
                    }
                }
                return _viewState;
            }
        }

		internal void SetDirty()
		{
			// Marking every stored key dirty makes the next save write all values, not just those
			// changed since tracking began.
			if (_viewState != null)
			{
				ICollection keys = _viewState.Keys;
				foreach (string key in keys)
				{
					_viewState.SetItemDirty(key, true);
				}
			}
		}

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
        {
            get { return this.IsTrackingViewState; }
        }

        void IStateManager.LoadViewState(object savedState)
        {
            if (null == savedState)
            {
                return;
            }
            // The array layout is fixed by SaveViewState: 0 bag, 1 hover, 2 selected, 3 default, 4
            // key.
            Object[] states = (Object[])savedState;
            if (states.Length != 5)
            {
                throw new ArgumentException("Invalid ViewState");
            }
            if (null != states[0])
            {
                ((IStateManager)ViewState).LoadViewState(states[0]);
            }
            if (null != states[1])
            {
                ((IStateManager)HoverStyle).LoadViewState(states[1]);
            }
            if (null != states[2])
            {
                ((IStateManager)SelectedStyle).LoadViewState(states[2]);
            }
            if (null != states[3])
            {
                ((IStateManager)DefaultStyle).LoadViewState(states[3]);
            }
            if (null != states[4])
            {
                // The key is restored last and only when one was saved.
                Key = (string)states[4];
            }
        }

        object IStateManager.SaveViewState()
        {
            // A null slot means nothing was stored for that part, and LoadViewState leaves that
            // part as it is.
            Object[] states = new Object[5];
            if (_viewState != null)
            {
                states[0] = ((IStateManager)_viewState).SaveViewState();
            }
            if (HasHoverStyle())
			{
                states[1] = ((IStateManager)HoverStyle).SaveViewState();					
			}
            if (HasSelectedStyle())
			{
                states[2] = ((IStateManager)SelectedStyle).SaveViewState();					
			}
            if (HasDefaultStyle())
			{
                states[3] = ((IStateManager)DefaultStyle).SaveViewState();					
			}
			// The key is always written, even when null.
			states[4] = Key;
            return states;
        }

        void IStateManager.TrackViewState()
        {
            // The flag is set first so that a bag created later by the ViewState getter also
            // tracks.
            IsTrackingViewState = true;
            if (_viewState != null)
            {
                ((IStateManager)_viewState).TrackViewState();
            }
            if (HoverStyle != null)
			{
                ((IStateManager)HoverStyle).TrackViewState();					
			}
            if (SelectedStyle != null)
			{
                ((IStateManager)SelectedStyle).TrackViewState();					
			}
            if (DefaultStyle != null)
			{
                ((IStateManager)DefaultStyle).TrackViewState();					
			}
        }

        #endregion
    }

	[Serializable]
	public class Items : KeyedObjectCollectionBase, IStateManager, IEnumerable
	{
        /// <summary>
        /// Read in LoadViewState so that rebuilt items start tracking before their state is loaded.
        /// </summary>
        private bool _isTrackingViewState;

		internal Group ownerGroup = null;

		//Gets the item at the specified index.
		public Item this[int index]
		{
			get
			{
				// Out-of-range positions yield null instead of throwing; the enumerator relies on
				// this when Current is read before MoveNext, with position -1.
				if (index >= this.Count || index < 0)
				{
					return null;
				}
				else
				{
					return (Item)this.List[index];
				}
			}
			set
			{
			}
		}
		public Items(Group owner)
		{
			ownerGroup = owner;
		}

		//Adds item 'item' to the collection.
		public Item Add (Item item)
		{
			// Null input is ignored and returned as null, without adding anything.
			if (item == null)
				return null;

			// The owner is set before the add so the item can report its Index and Control as soon
			// as it is in the list.
			item.ownerItems = this;
			InternalAdd(item);
			return item;
		}

		//Inserts 'item' to the collection.
		public Item Insert (int index, Item item)
		{
			if (item == null)
				return null;

			item.ownerItems = this;
			InternalInsert(index, item);
			return item;
		}

		//Adds an item to the collection.
		public Item Add(string text)
		{
			return Add(new Item(text, ""));
		}

		//Adds an item to the collection.
		public Item Add(string text, string key)
		{
			return Add(new Item(text, "", key));
		}

		//Adds an item to the collection.
		public Item Add(string text, Style style)
		{
			// Passing a null image stores null under "image", which the getter still reads back as
			// "".
			return Add(new Item(text, null, style));
		}

		//Inserts an item to the collection.
		public Item Insert (int index, string text)
		{
			return Insert(index, text, null);
		}

		//Inserts an item to the collection.
		public Item Insert (int index, string text, Style style)
		{
			return Insert(index, new Item(text, null, style));
		}

		//Removes the item 'item' from the collection.
		public void Remove (Item item)
		{
			InternalRemove(item);
		}

		//Clears the object's collection.
        public void Clear()
        {
            InternalClear();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int index(Item item)
        {
            return this.List.IndexOf(item);
        }

		/// <summary>
		/// A hook that runs after an insert completes and sets the owner again, so an item that
		/// reaches the list by another route is still linked.
		/// </summary>
		protected override void OnInsertComplete(int i, object val)
		{
			((Item)val).ownerItems = this;
		}

		public override bool IsReadOnly
		{
			get{return false;}   //Returns whether the collection is read only or not.
		}

		/// <summary>
		/// A linear scan that returns the first item whose Key equals key; when nothing matches, i
		/// ends at Count and null is returned.
		/// </summary>
		public Item FromKey(string key)
		{
			int i = 0;
			for (i = 0; i < this.Count; i ++)
			{
				if (this[i].Key == key)
					break;
			}
			if (i>=Count || i < 0)
				return null;
			else				
                return (Item)this.List[i];
		}
        /// <summary>
        /// Relinks every item to this collection, for example after items were placed in the list
        /// without passing through Add.
        /// </summary>
        internal void setReferences()
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                this[i].ownerItems = this;
            }
    }

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new ItemEnumerator(this);
		}
		
		/// <summary>
		/// Reads Count on every step instead of taking a snapshot, so items added during
		/// enumeration are visited.
		/// </summary>
		private class ItemEnumerator : IEnumerator
		{
			private Items theItems;
			private int location;
			
			public ItemEnumerator(Items theItems)
			{
				this.theItems = theItems;
				// -1 sits before the first item, so the first MoveNext moves to position 0.
				this.location = -1;
			}

			#region IEnumerator Members

			public bool MoveNext()
			{
				location++;
				if (location >= theItems.Count)
					return false;
				return true;
			}

			public object Current
			{
				get
				{
					// With three items, the fourth MoveNext sets location to 3 and returns false,
					// and Current then gives null.
					if (location >= theItems.Count)
						return null;
					return theItems[location];
				}
			}

			public void Reset()
			{
				location = -1;
			}

			#endregion
		}
		#endregion

        #region IStateManager Members

        bool IStateManager.IsTrackingViewState
        {
            get { return _isTrackingViewState; }
        }

        void IStateManager.LoadViewState(object savedState)
        {
            if (null == savedState)
            {
                return;
            }
            // Each entry is one item's five-slot array, in the order SaveViewState produced them.
            ArrayList state = (ArrayList)savedState;

            int count = state.Count;
            if (count > 0)
            {
                // Existing items are discarded only when saved state has entries, so an empty list
                // leaves the collection as it is.
                this.Clear();

            }
            for (int i = 0; i < count; i++)
            {
                Item it = new Item();
                // Tracking starts before loading, so loaded values are treated like changes made
                // after tracking began.
                if (_isTrackingViewState)
                {
                    ((IStateManager)it).TrackViewState();
                }
                // Adding before loading gives the item its owner while its state is restored.
                this.Add(it);
                ((IStateManager)it).LoadViewState(state[i]);
            }
        }

        void IStateManager.TrackViewState()
        {
            // Tracking is pushed to each current item; items created later in LoadViewState pick
            // it up through the flag.
            _isTrackingViewState = true;
            foreach (Item it in this.InnerList)
            {
                ((IStateManager)it).TrackViewState();
            }
        }



        object IStateManager.SaveViewState()
        {
            // An empty collection returns null, which LoadViewState treats as nothing to restore.
            if (_saveAll)
            {
                if (this.InnerList.Count == 0)
                {
                    return null;
                }
                ArrayList state = new ArrayList(this.Count);
                for (int i = 0; i < this.Count; i++)
                {
                    Item it = (Item)this.List[i];
                    // Without marking the bag dirty, values set before tracking began would be
                    // left out, and the rebuilt item would lose them.
                    it.SetDirty();
                    state.Add(((IStateManager)it).SaveViewState());
                }
                if (state.Count > 0)
                {
                    return state;
                }
            }
            // Reached when nothing was saved, giving the same null result as the empty case.
            return null;
        }

        private bool _saveAll=true;


        #endregion

    }
}
