/*
 * Data for one match between two squads: result text, date, time, day and flag file names, with
 * heat inherited from RankingItem. The constructor sets tipus to "match", which sets it apart from
 * Statistic, where tipus is "statistic".
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
	public class Match:RankingItem
	{
		//{"id":58595,"squad1":"... (PUR)","squad2":"... (POR)","result":"3 - 5","score_result":"","date":"05/17","time":"18:30","day":"Saturday","heat":"HEAT 9","flag1":"PR_Puerto_Rico.svg","flag2":"PR_Portugal.svg"}
		public int id { get; set; }
		public string squad1 { get; set; }
		public string squad2 { get; set; }
		public string result { get; set; }
		public string date { get; set; }
		public string time { get; set; }
		public string day { get; set; }
		public string flag1 { get; set; }
		public string flag2 { get; set; }

		//Constructor
		public Match(){
			this.tipus = "match";
		}
	}
}
