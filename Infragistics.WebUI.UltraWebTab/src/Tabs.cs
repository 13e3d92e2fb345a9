using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI;
using System.Drawing.Design;
using System.Drawing.Imaging;


namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// Represents a collection of tab objects.
	/// </summary>
	public class Tabs : System.Collections.CollectionBase
	{
        /// <summary>
        /// Constructor
        /// </summary>
		public Tabs()
		{
		}

        #region MemberEvents

        /// <summary>
        /// Gets a TabItem object by index.
        /// </summary>
		public TabItem this[int index] 
		{
			get
			{
				// Out-of-range indexes yield null instead of throwing. LoadViewState relies on
				// this when the old and restored collections differ in length.
				return (index >= Count || index < 0) ? null : (TabItem)List[index]; 
			}
		}


        /// <summary>
        /// Gets the UltraWebTab.Tab object at the specified index in the collection.
        /// </summary>
        /// <param name="index">An System.Int32 that represents the index of the tab you want to retrieve from the collection.</param>
        /// <returns>The UltraWebTab.Tab object at the specied index in the collection.</returns>
		public Tab GetTab(int index) 
		{
			//the index to be returned
			int count = 0;

			//currTab
			object currTab;

			// Only Tab items are counted, so separators are skipped. With [Tab, separator, Tab],
			// GetTab(1) returns the third item. A negative index, or one past the last Tab,
			// returns null.
			for (int i=0; i<Count; i++) 
			{
				currTab = this[i];
				if ( currTab is Tab )
					if (count++ == index)
						return (Tab)currTab;
			}
			return null;
		}

        /// <summary>
        /// Adds a Tab object to the end of the collection.
        /// </summary>
        /// <param name="tabItem">The Tab object you want to add to the collection.</param>
        /// <returns>The Infragistics.WebUI.UltraWebTab.Tab object added to the collection.</returns>
		public TabItem Add (TabItem tabItem)
		{
			// add this to the collection
			List.Add (tabItem);
			// List.Add goes through CollectionBase validation, which rejects null. The same item
			// can be added more than once.
			return tabItem;
		}

        /// <summary>
        /// Inserts the specified Tab object at the specified index.
        /// </summary>
        /// <param name="index">An System.Int32 that contains the zero-based index at which the Tab object should be inserted into the collection.</param>
        /// <param name="tabItem">The Tab object you want to insert into the collection.</param>
        /// <returns>The Infragistics.WebUI.UltraWebTab.Tab object inserted in the collection.</returns> 
		public TabItem Insert(int index, TabItem tabItem)
		{
			// The index may equal Count, which appends. Anything outside 0..Count returns null
			// rather than throwing.
			if (index > this.Count || index < 0)
				return null;

			List.Insert (index, tabItem);
			return tabItem;
		}

        /// <summary>
        /// Removes the Tab object from the collection.
        /// </summary>
        /// <param name="tab">The Tab object you want to remove from the collection.</param>
		public void Remove (TabItem tab)
		{
			// Goes through List, so CollectionBase throws ArgumentException if the item is not in
			// the collection.
			List.Remove (tab);
		}

        /// <summary>
        /// Copies the collection to an array, starting at a specified index.
        /// </summary>
        /// <param name="tabs">An array of UltraWebTab.TabItem objects.</param>
        /// <param name="index">An System.Int32 that represents the zero-based index in the array at which copying should begin.</param>
		public void CopyTo (TabItem[] tabs, int index)
		{
			List.CopyTo (tabs, index);
		}

        /// <summary>
        /// Determines whether the Tab belongs to the Tabs collection.
        /// </summary>
        /// <param name="tab">The Tab object you want to test for membership in the collection.</param>
		public bool Contains (TabItem tab)
		{
			return List.Contains (tab);
		}

        /// <summary>
        /// Determines the index of the <see cref="Tab" /> within the collection.
        /// </summary>
        /// <param name="tab">The Tab object you want to find in the collection.</param>
		public int IndexOf (TabItem tab)
		{
            // Returns -1 when the item is absent. With duplicates, it returns the first position.
            return InnerList.IndexOf(tab);
        }

        #endregion //MemberEvents
    }
}
