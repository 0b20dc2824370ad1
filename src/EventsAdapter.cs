using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
    /// <summary>
    /// Binds month headers and events to calendar rows, drawn by a separator view or an event view
    /// depending on isSeparator.
    /// </summary>
    class EventsAdapter : BaseAdapter<ItemList>{

        List<ItemList> items;
        Activity context;

        public EventsAdapter(Activity context, List<ItemList> items)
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

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ItemList item = items[position];
            if (item.isSeparator())
            {
                SeparatorView separator = convertView as SeparatorView;
                if (separator == null)
                    separator = new SeparatorView(context);
                else
                {
                    System.Threading.Interlocked.Increment (ref separator.VersionID);
                    separator.Reset ();
                }
                separator.Title = ((SeparatorItemList)item).title;
                return separator;
            }
            // A recycled view of the other row type is not reused; a reused one gets a new VersionID.
            EventView cell = convertView as EventView;
            if (cell == null)
                cell = new EventView(context);
            else
            {
                System.Threading.Interlocked.Increment (ref cell.VersionID);
                cell.Reset ();
            }
            cell.evento = (Event) item;
            return cell;
        }
    }
}
