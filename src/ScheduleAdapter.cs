/*
 * Backs the schedule list with a flat list that mixes separators and matches, in the order given.
 * For each position GetView either shows a separator's title unchanged in a SeparatorView or binds
 * the entry as a Match to a ScheduleItemView. A recycled view is kept only when it is already the
 * wanted type, and then gets its VersionID bumped and Reset called; otherwise a new view is
 * created for this activity.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
    class ScheduleAdapter : BaseAdapter<ItemList>{

        List<ItemList> items;
        Activity context;
        
        
        
        public ScheduleAdapter(Activity context, List<ItemList> items)
            : base()
        {
            this.context = context;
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
            if (item != null)
                if (item.isSeparator())
                {
                    SeparatorView cell = EnsureSeparatorView(convertView);
                    // Unlike the results list, the title is shown as given, not uppercased.
                    cell.Title = ((SeparatorItemList)item).title;
                    view = cell;
                } else
                {
                    ScheduleItemView cell = EnsureStandardCellView(convertView);
                    // Any non-separator entry must be a Match, or this cast throws.
                    cell.match = (Match) item;
                    view = cell;
                }
            return view;
        }
        
        #endregion
        
        //if reuse is not working return a new cell view or a recicled one
        private ScheduleItemView EnsureStandardCellView(View convertView)
        {
            // The as test gives null both for no recycled view and for a recycled view of another
            // row type, so a separator's view is never rebound as a match.
            ScheduleItemView cell = convertView as ScheduleItemView;
            if (cell == null)
            {
                cell = new ScheduleItemView(context);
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
