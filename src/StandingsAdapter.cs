/*
 * Backs the standings list, whose flat list holds three kinds of rows: separators, matches and
 * team statistics. GetView shows a separator's title in a SeparatorView. For any other entry it
 * reads the entry's tipus as a RankingItem, sending a match to a ResultsItemView and everything
 * else to a StandingsItemView as a Statistic. Each of the three Ensure helpers keeps the recycled
 * view only when it is already the needed type, bumping its VersionID and calling Reset, and
 * otherwise builds a new one.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
    public class StandingsAdapter : BaseAdapter<ItemList>{

        List<ItemList> items;
        Activity context;
        
        
        
        public StandingsAdapter(Activity context, List<ItemList> items)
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
        
        //return a View component depending of current item's type 
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ItemList item = items[position];

            View view = null;
            // A null entry is not drawn; GetView then returns null.
            if (item != null)
                if (item.isSeparator())
                {
                    SeparatorView cell = EnsureSeparatorView(convertView);
                    cell.Title = ((SeparatorItemList)item).title;
                    view = cell;
                } else
                {
                    // The comparison is exact and case sensitive: a tipus of match takes the
                    // results branch, while Match or null fall to the statistic branch. Each
                    // branch's cast must fit the entry's real type, or it throws
                    // InvalidCastException.
                    if (((RankingItem)item).tipus == "match") {
                        ResultsItemView cell = EnsureResultsCellView(convertView);
                        cell.match = (Match) item;
                        view = cell;
                    } else {
                        StandingsItemView cell = EnsureStandingsCellView(convertView);
                        cell.statistic = (Statistic) item;
                        view = cell;
                    }
                }
            return view;
        }
        
        #endregion
        
        //if reuse is not working return a new cell view or a recicled one

        private ResultsItemView EnsureResultsCellView(View convertView)
        {
            // Null when nothing is recycled, and also when the recycled view is a separator or a
            // standings row, since one list view mixes all three row types.
            ResultsItemView cell = convertView as ResultsItemView;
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

        private StandingsItemView EnsureStandingsCellView(View convertView)
        {
            StandingsItemView cell = convertView as StandingsItemView;
            if (cell == null)
            {
                cell = new StandingsItemView(context);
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
