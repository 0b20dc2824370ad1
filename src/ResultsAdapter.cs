/*
 * Feeds a list view from a flat list of ItemList entries that mixes separators and matches.
 * GetView asks each entry whether it is a separator. A separator's title is shown uppercased in a
 * SeparatorView; any other entry is bound as a Match to a ResultsItemView. Each Ensure helper
 * reuses the recycled view when it already has the wanted type, bumping its VersionID and calling
 * Reset, and otherwise builds a new one.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
    class ResultsAdapter : BaseAdapter<ItemList>{

        List<ItemList> items;
        Activity context;
        
        
        
        public ResultsAdapter(Activity context, List<ItemList> items)
            : base()
        {
            this.context = context;
            // The list is kept by reference, so later changes the caller makes to it show up in
            // Count and GetView.
            this.items = items;
        }

        public override ItemList this[int position]
        {
            get { return items[position]; }
        }

        public override int Count 
        {
            get { return items.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        #region implemented abstract members of BaseAdapter
        
        //return the view for the Item in position position
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ItemList item = items[position];

            View view = null;
            // A null entry leaves view null, and that null is returned.
            if (item != null)
                if (item.isSeparator())
                {
                    SeparatorView cell = EnsureSeparatorView(convertView);
                    cell.Title = ((SeparatorItemList)item).title.ToUpper();
                    view = cell;
                } else
                {
                    ResultsItemView cell = EnsureStandardCellView(convertView);
                    // Every entry that is not a separator must be a Match, or this cast throws
                    // InvalidCastException.
                    cell.match = (Match) item;
                    view = cell;
                }
            return view;
        }
        
        #endregion
        
        //if reuse is not working return a new cell view or a recicled one
        private ResultsItemView EnsureStandardCellView(View convertView)
        {
            ResultsItemView cell = convertView as ResultsItemView;
            // Null both when no view is recycled and when the recycled view is of another row
            // type, such as a SeparatorView.
            if (cell == null)
            {
                cell = new ResultsItemView(context);
            }
            else
            {
                System.Threading.Interlocked.Increment (ref cell.VersionID);
				cell.Reset ();
            }
            return cell; 
        }
        
        private SeparatorView EnsureSeparatorView(View convertView)
        {
            SeparatorView cell = convertView as SeparatorView;
            if (cell == null)
            {
                cell = new SeparatorView(context);
            }
            else
            {
				System.Threading.Interlocked.Increment (ref cell.VersionID);
				cell.Reset ();
            }
            return cell;
        }
    }
}
