/*
 * One team's standings row: games played, wins, win_plus, losses, goals for, goals against, goal
 * difference and points, with the heat data inherited from RankingItem. The constructor sets tipus
 * to "statistic" so it differs from Match.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace SylaTor
{
	public class Statistic:RankingItem
	{
		//{"id":58263,"team":"Russia","flag":"PR_Russia.svg","played":0,"win":0,"win_plus":0,"loss":0,"goalsF":0,"goalsA":0,"goalsD":0,"points":0,"heat":"HEAT A","heat_priority":0}
		public bool buida;
		public int id { get; set; }
		public string team { get; set; }
		public string flag { get; set; }
		public int played { get; set; }
		public int win { get; set; }
		public int win_plus { get; set; }
		public int loss { get; set; }
		public int goalsF { get; set; }
		public int goalsA { get; set; }
		public int goalsD { get; set; }
		public int points { get; set; }

		//Constructor
		public Statistic(){
			this.tipus = "statistic";
		}

	}
}
