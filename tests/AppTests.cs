/*
 * Drives the app end to end through Phone: each test launches it against the sample site, taps
 * rows, buttons and tabs by their visible text and checks the printed screen, where a list row's
 * cells are joined with " | " and hidden views are left out. Lines joins expected lines with the
 * platform newline, so Contains, EndsWith and Equal check a run of consecutive screen lines, not
 * scattered ones. Some tests replace or drop feeds to reach the warning dialogs, and one builds an
 * adapter directly to check how it reuses a row view.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Xunit;

namespace SylaTor.Tests
{
	public class AppTests
	{
		static string Lines (params string[] lines)
		{
			return string.Join (Environment.NewLine, lines);
		}

		[Fact]
		public void LaunchShowsFourTabsWithNewsFirst ()
		{
			// The first screen is read with no tap: News is selected because it is the first tab
			// added.
			using (var phone = new Phone ()) {
				string screen = phone.Screen ();
				Assert.Contains (Lines ("=== Beach Soccer ===", "Tabs: [News] | What's up | Calendar | Multimedia", "--- NEWS ---"), screen);
				// The image URL is the served site's address plus the feed's path, so the expected
				// text is built from phone.Url rather than a fixed host.
				Assert.Contains ($"image {phone.Url}/images/news31.png (loaded) | Nazaré hosts the Atlantic Sand Trophy | 02/07/2026", screen);
			}
		}

		[Fact]
		public void NewsRowOpensArticleWhoseEventButtonOpensItsEventAndShareSharesTheLink ()
		{
			using (var phone = new Phone ()) {
				string article = phone.Tap ("Nazaré hosts the Atlantic Sand Trophy");
				// The article shows its title, image, upper-cased heading, its body lines with an
				// empty line between them, the EVENT button, and the menu items printed as "Menu:
				// Share".
				Assert.Contains (Lines ("=== Nazaré hosts the Atlantic Sand Trophy ===",
					$"image {phone.Url}/images/news31.png (loaded)",
					"NAZARÉ HOSTS THE ATLANTIC SAND TROPHY",
					"The Atlantic Sand Trophy comes to Nazaré on 24 July.", "", "Tickets at the beach.",
					"EVENT", "Menu: Share"), article);

				// Menu returns true when the item exists; the shared line written to Output holds
				// the title, then the title followed by the article's link.
				Assert.True (phone.Device.Menu ("Share"));
				Assert.Contains ("Shared: Nazaré hosts the Atlantic Sand Trophy / Nazaré hosts the Atlantic Sand Trophy http://www.selrano.com/news/31", phone.Output.ToString ());

				string evento = phone.Tap ("EVENT");
				Assert.Contains (Lines ("ATLANTIC SAND TROPHY", "EVENT INFO", "SQUADS"), evento);
				// This event's detail offers EVENT INFO and SQUADS but no SCHEDULE, so not every
				// event gets every section.
				Assert.DoesNotContain ("SCHEDULE", evento);
				// Squad rows start with the flag cell, so the country name follows " | ".
				Assert.Contains ("| PORTUGAL", phone.Tap ("SQUADS"));
			}
		}

		[Fact]
		public void NewsWithoutEventHidesTheEventButton ()
		{
			using (var phone = new Phone ()) {
				string article = phone.Tap ("New season calendar published");
				Assert.Contains ("See the Calendar tab.", article);
				// The hidden button is neither printed nor tappable: Device.Tap returns false here
				// instead of failing the test as Phone.Tap would.
				Assert.DoesNotContain ("EVENT", article);
				Assert.False (phone.Device.Tap ("EVENT"));
			}
		}

		[Fact]
		public void WhatsUpShowsTheCurrentEventAndItsInfoEvenAfterACalendarPick ()
		{
			using (var phone = new Phone ()) {
				// Picking an event in the calendar and going back must leave What's up on the
				// current event, the Mediterranean cup, with all five of its sections.
				phone.Tap ("Calendar");
				phone.Tap ("Autumn Beach Clinic");
				phone.Back ();
				string now = phone.Tap ("What's up");
				Assert.Contains (Lines ("--- Mediterranean Beach Soccer Cup ---", $"image {phone.Url}/images/poster12.png (loaded)",
					"MEDITERRANEAN BEACH SOCCER CUP", "EVENT INFO", "SQUADS", "SCHEDULE", "RESULTS", "STANDINGS"), now);
				Assert.Contains (Lines ("=== EVENT INFO ===", "Four squads meet on the sand of Barcelona.", "",
					"Matches every day from 17:00.", "Free entry & open stands."), phone.Tap ("EVENT INFO"));
			}
		}

		[Fact]
		public void CalendarGroupsEventsUnderTheirMonthAndOpensTheirDetail ()
		{
			using (var phone = new Phone ()) {
				string calendar = phone.Tap ("Calendar");
				Assert.Contains (Lines ("--- CALENDAR ---", "July",
					$"image {phone.Url}/images/event12.png (loaded) | Mediterranean Beach Soccer Cup | 10/07 - 12/07",
					$"image {phone.Url}/images/event13.png (loaded) | Atlantic Sand Trophy | 24/07 - 25/07", "August",
					$"image {phone.Url}/images/event14.png (loaded) | Autumn Beach Clinic | 20/08 - 21/08"), calendar);
				// Tapping a month header is accepted but opens nothing, so the screen is
				// unchanged.
				Assert.Equal (calendar, phone.Tap ("July"));

				// The Autumn clinic offers only EVENT INFO, as the screen ends right after it.
				Assert.EndsWith (Lines ("AUTUMN BEACH CLINIC", "EVENT INFO"), phone.Tap ("Autumn Beach Clinic"));
				phone.Back ();
				// After Back the calendar is shown again, and the Atlantic trophy's detail has its
				// own info text and squads, so the detail follows the tapped row.
				Assert.EndsWith (Lines ("ATLANTIC SAND TROPHY", "EVENT INFO", "SQUADS"), phone.Tap ("Atlantic Sand Trophy"));
				Assert.Contains ("Two squads, one weekend in Nazaré.", phone.Tap ("EVENT INFO"));
				phone.Back ();
				Assert.Contains ($"image {phone.Url}/images/flags/POR.png (loaded) | PORTUGAL", phone.Tap ("SQUADS"));
			}
		}

		[Fact]
		public void SquadsShowEachNameUpperCasedWithItsFlag ()
		{
			using (var phone = new Phone ()) {
				phone.Tap ("What's up");
				// Each squad name is upper-cased and follows its flag cell.
				Assert.Contains (Lines ("=== SQUADS ===", $"image {phone.Url}/images/flags/ESP.png (loaded) | SPAIN",
					$"image {phone.Url}/images/flags/POR.png (loaded) | PORTUGAL"), phone.Tap ("SQUADS"));
			}
		}

		[Fact]
		public void ScheduleGroupsMatchesUnderTheDateTheyFirstAppearWith ()
		{
			using (var phone = new Phone ()) {
				phone.Tap ("What's up");
				string flag = $"image {phone.Url}/images/flags/";
				// Each date header appears once, above the matches first listed with it; a row
				// gives time, group, both flags and the teams as "Spain VS Portugal". The run
				// stops at the 07/12 header because Contains checks only up to there.
				Assert.Contains (Lines ("=== SCHEDULE ===", "07/10",
					$"17:00 | Group A | {flag}ESP.png (loaded) | Spain VS Portugal | {flag}POR.png (loaded)",
					$"18:30 | Group B | {flag}BRA.png (loaded) | Brazil VS Italy | {flag}ITA.png (loaded)", "07/11",
					$"17:00 | Group A | {flag}POR.png (loaded) | Portugal VS Spain | {flag}ESP.png (loaded)",
					$"18:30 | Group B | {flag}ITA.png (loaded) | Italy VS Brazil | {flag}BRA.png (loaded)", "07/12"), phone.Tap ("SCHEDULE"));
			}
		}

		[Fact]
		public void ResultsShowMatchesUnderUpperCasedDays ()
		{
			using (var phone = new Phone ()) {
				phone.Tap ("What's up");
				string flag = $"image {phone.Url}/images/flags/";
				// Days become upper-cased headers; a result row gives a flag, the upper-cased
				// team, the score as "4 - 3", then the other team and its flag.
				Assert.Contains (Lines ("=== RESULTS ===", "FRIDAY",
					$"{flag}ESP.png (loaded) | SPAIN | 4 - 3 | PORTUGAL | {flag}POR.png (loaded)",
					$"{flag}BRA.png (loaded) | BRAZIL | 6 - 4 | ITALY | {flag}ITA.png (loaded)", "SATURDAY",
					$"{flag}POR.png (loaded) | PORTUGAL | 5 - 4 | SPAIN | {flag}ESP.png (loaded)"), phone.Tap ("RESULTS"));
			}
		}

		[Fact]
		public void StandingsOrderHeatsByPriorityWithAHeaderRowForGroups ()
		{
			using (var phone = new Phone ()) {
				phone.Tap ("What's up");
				// Opened after the squads and the schedule, whose connections must be given back.
				phone.Tap ("SQUADS");
				phone.Back ();
				phone.Tap ("SCHEDULE");
				phone.Back ();
				string flag = $"image {phone.Url}/images/flags/";
				// Spain's row follows the results: 4-3 against Portugal and 4-5 in the return give
				// 8 goals for, 8 against, GD 8 - 8 = 0, one win, one loss and 3 points; Brazil's 6
				// points for two wins agree with three per win. Group heats get a column header
				// row, while the third place and final heats show the pairing with a "-" between
				// the teams.
				Assert.Contains (Lines ("=== STANDINGS ===", "GROUP A", "P | W | W+ | L | GF | GA | GD | P",
					$"{flag}ESP.png (loaded) | SPAIN | 2 | 1 | 0 | 1 | 8 | 8 | 0 | 3",
					$"{flag}POR.png (loaded) | PORTUGAL | 2 | 1 | 0 | 1 | 8 | 8 | 0 | 3",
					"GROUP B", "P | W | W+ | L | GF | GA | GD | P",
					$"{flag}BRA.png (loaded) | BRAZIL | 2 | 2 | 0 | 0 | 9 | 6 | 3 | 6",
					$"{flag}ITA.png (loaded) | ITALY | 2 | 0 | 0 | 2 | 6 | 9 | -3 | 0",
					"THIRD PLACE", $"{flag}ESP.png (loaded) | SPAIN | - | ITALY | {flag}ITA.png (loaded)",
					"FINAL", $"{flag}BRA.png (loaded) | BRAZIL | - | PORTUGAL | {flag}POR.png (loaded)"), phone.Tap ("STANDINGS"));
			}
		}

		[Fact]
		public void AStandingsHeaderRowReusedForATeamShowsTheFlag ()
		{
			using (new Phone ()) {
				// Only the adapter is exercised here, with no screen, though a Phone is still
				// opened around it; the first item is a header (buida set) and the second a team.
				var adapter = new StandingsAdapter (new Activity (), new List<ItemList> {
					new Statistic { buida = true }, new Statistic { team = "Spain", flag = "/images/flags/ESP.png" }
				});
				View header = adapter.GetView (0, null, null);
				// The header row hides the flag cell.
				Assert.Equal (ViewStates.Invisible, header.FindViewById<ImageView> (Resource.Id.statFlag).Visibility);
				// Passing the header view back as convertView must return that same view with the
				// flag visible again, so a reused row may not keep the header's hidden flag.
				Assert.Same (header, adapter.GetView (1, header, null));
				Assert.Equal (ViewStates.Visible, header.FindViewById<ImageView> (Resource.Id.statFlag).Visibility);
			}
		}

		[Fact]
		public void MultimediaLeadsToTheAlbumsAndAnAlbumToItsPhotos ()
		{
			using (var phone = new Phone ()) {
				Assert.Contains (Lines ("--- MULTIMEDIA ---", "PHOTOS", "VIDEOS"), phone.Tap ("Multimedia"));
				Assert.Contains (Lines ("=== PHOTOS ===",
					$"image {phone.Url}/system/coverphotos/5/cover/opening.png (loaded) | Opening day | Barcelona, 10 July",
					$"image {phone.Url}/system/coverphotos/6/cover/camp.png (loaded) | Training camp | Nazaré, June"), phone.Tap ("PHOTOS"));
				// An album screen is titled with the album's name and lists each photo's thumbnail
				// with its caption; EndsWith shows nothing follows the last photo.
				Assert.EndsWith (Lines ("=== Opening day ===",
					$"image {phone.Url}/system/photos/51/thumb/kickoff.png (loaded) | Kick-off on the sand",
					$"image {phone.Url}/system/photos/52/thumb/bicycle.png (loaded) | A bicycle kick"), phone.Tap ("Opening day"));
			}
		}

		[Fact]
		public void VideosListCutsDescriptionsAndARowPlaysTheVideo ()
		{
			using (var phone = new Phone ()) {
				phone.Tap ("Multimedia");
				string videos = phone.Tap ("VIDEOS");
				// The first description is cut mid-sentence, so the row ends with "at" and the
				// line break, while the short second description is shown whole.
				Assert.Contains ($"image {phone.Url}/system/videoimgs/8/thumb/opening.png (loaded) | Opening match highlights | Spain and Portugal open the cup in Barcelona: seven goals, two overhead kicks and a winner in the last minute, watched by a full stand on the beach at" + Environment.NewLine, videos);
				Assert.Contains ("| Best goals of the week | Ten goals from the group stage.", videos);

				string video = phone.Tap ("Opening match highlights");
				// The video screen embeds the player by its src attribute and shows the title
				// upper-cased above the start of the description.
				Assert.Contains ("src=\"http://www.youtube.com/embed/aBcD3fGh1jK?rel=0\"", video);
				Assert.Contains (Lines ("OPENING MATCH HIGHLIGHTS", "Spain and Portugal open the cup"), video);
			}
		}

		[Fact]
		public void AFeedThatCannotBeReadOrParsedShowsAWarning ()
		{
			var feeds = new Dictionary<string, string> { { "/videos.xml", "<document" }, { "/photoalbums.xml", "<rss/>" } };
			using (var phone = new Phone (feeds)) {
				phone.Tap ("Multimedia");
				Assert.EndsWith ("Dialog: Warning: Malformed Xml was found in the Rss Feed.", phone.Tap ("VIDEOS"));
				phone.Back ();
				phone.Back ();
				Assert.EndsWith ("Dialog: Warning: Malformed Xml was found in the Rss Feed.", phone.Tap ("PHOTOS"));
			}
			// A null body makes the server answer 404, which the album screen reports as a
			// download failure carrying the WebException message.
			using (var phone = new Phone (new Dictionary<string, string> { { "/photoalbums/6/photos.xml", null } })) {
				phone.Tap ("Multimedia");
				phone.Tap ("PHOTOS");
				Assert.EndsWith ("Dialog: Warning: The rss feed could not be downloaded: The remote server returned an error: (404) Not Found.", phone.Tap ("Training camp"));
			}
			// "{}" parses as JSON but lacks the "event" key, so the error comes from the
			// dictionary lookup rather than the parser.
			using (var phone = new Phone (new Dictionary<string, string> { { "/event_actual.json", "{}" } })) {
				Assert.EndsWith ("Dialog: Warning: The feed could not be loaded: The given key 'event' was not present in the dictionary.", phone.Tap ("What's up"));
			}
			// The schedule feed is dropped and the ranking feed cut after "[", so one screen fails
			// on download and the other on parsing, both behind the same warning prefix.
			feeds = new Dictionary<string, string> { { "/events/12/schedule_app.json", null }, { "/events/12/ranking_app.json", "[" } };
			using (var phone = new Phone (feeds)) {
				phone.Tap ("What's up");
				Assert.EndsWith ("Dialog: Warning: The feed could not be loaded: The remote server returned an error: (404) Not Found.", phone.Tap ("SCHEDULE"));
				phone.Back ();
				phone.Back ();
				Assert.EndsWith ("Dialog: Warning: The feed could not be loaded: Incomplete JSON input. At line 1, column 1.", phone.Tap ("STANDINGS"));
			}
		}
	}
}
