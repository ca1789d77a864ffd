using System;
using System.Collections;
using System.Windows.Forms;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DiscBurnerApi.MediaItem;

namespace FreeDiscBurner
{
	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		/// <summary>
		/// Specifies the column to be sorted
		/// </summary>
		private int m_sortColumn;
		/// <summary>
		/// Specifies the order in which to sort (i.e. 'Ascending').
		/// </summary>
		private SortOrder m_sortOrder;

		/// <summary>
		/// Class constructor
		/// </summary>
		public ListViewColumnSorter()
		{
			// Initialize the column to '0'
			this.m_sortColumn = 0;

			// Initialize the sort order to 'none'
			this.m_sortOrder = SortOrder.None;
		}
		/// <summary>
		/// This method is inherited from the IComparer interface.  It compares the two list items passed
		/// by the selected column.
		/// </summary>
		/// <param name="x">First object to be compared</param>
		/// <param name="y">Second object to be compared</param>
		/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and
		/// positive if 'x' is greater than 'y'</returns>
		public int Compare(object /*ListViewItem*/ x, object /*ListViewItem*/ y)
		{
			// Cast the objects to be compared to ListViewItem objects
			ListViewItem itemX = (ListViewItem)x;
			ListViewItem itemY = (ListViewItem)y;

			// A row with no Tag whose text matches this message is a special entry and sorts
			// first. The check on x runs before the check on y, so if both are special entries, x
			// wins.
			if (itemX.Tag == null && itemX.Text == Messages.Strings.Get(0))
				return -1;
			if (itemY.Tag == null && itemY.Text == Messages.Strings.Get(8))
				return 1;

			// Rows with fewer than three columns compare as equal, which leaves them where they
			// are. The indexes below need at least three columns.
			if (itemX.SubItems.Count < 3 || itemY.SubItems.Count < 3)
				return 0;

			string nameX = itemX.Text;
			string nameY = itemY.Text;
			string dateTextX = itemX.SubItems[1].Text;
			string dateTextY = itemY.SubItems[1].Text;
			string typeX = itemX.SubItems[2].Text;
			string typeY = itemY.SubItems[2].Text;

			// Only rows whose Tag holds an IMediaItem can be compared by folder or size. Any other
			// untagged row compares as equal.
			if (itemX.Tag == null || itemY.Tag == null)
				return 0;

			double sizeX = ((IMediaItem)(itemX.Tag)).SizeOnDisc;
			double sizeY = ((IMediaItem)(itemY.Tag)).SizeOnDisc;

			// Directories go before files
			if (((IMediaItem)itemX.Tag).IsDirectory)
			{
				// Folders come before files whatever the sort order, because this check returns
				// before the order is applied.
				if (!((IMediaItem)itemY.Tag).IsDirectory)
					return -1;
			}
			else
			{
				if (((IMediaItem)itemY.Tag).IsDirectory)
					return 1;
			}

			// Compare the two items
			int result = 0;

			// A column number outside 0 to 3 leaves the result at 0, which keeps rows within a
			// group in place.
			switch (this.m_sortColumn)
			{
				case 0:
					result = nameX.CompareTo(nameY);
					break;

				case 1:
					// The date column is parsed with the current culture's rules, so its text must
					// be in a form that Convert.ToDateTime accepts.
					DateTime dateX = Convert.ToDateTime(dateTextX);
					DateTime dateY = Convert.ToDateTime(dateTextY);
					result = dateX.CompareTo(dateY);
					break;

				case 2:
					result = typeX.CompareTo(typeY);
					break;

				case 3:
					result = sizeX.CompareTo(sizeY);
					break;
			}

			if (this.m_sortOrder == SortOrder.Ascending)
				return result;

			// Determine whether the sort order is descending
			if (this.m_sortOrder == SortOrder.Descending)
				// Invert the value returned by the comparison
				return -result;

			// With SortOrder.None every pair within a group compares as equal, but special entries
			// and the folder/file split are still applied.
			return 0; // no sort order
		}
		/// <summary>
		/// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
		/// </summary>
		public int SortColumn
		{
			get
			{
				return this.m_sortColumn;
			}
			set
			{
				this.m_sortColumn = value;
			}
		}
		/// <summary>
		/// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
		/// </summary>
		public SortOrder Order
		{
			get
			{
				return this.m_sortOrder;
			}
			set
			{
				this.m_sortOrder = value;
			}
		}
	}
}
