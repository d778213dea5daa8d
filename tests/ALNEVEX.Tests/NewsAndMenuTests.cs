/*
 * Drives the app through the `DeviceApp` test harness to check the side menu, the home page tiles
 * and their hint, the imprint link, the news overview, paging and refreshing of the press list,
 * and the article page. Each test starts its own `DeviceApp`, sends it text commands such as tap,
 * back, menu or scroll, and asserts on the rendered screen text or on the logged output lines such
 * as `[browser]` or `[alert]`. One test reaches into the shown press list view model and runs its
 * paging command through `Phone.Run`.
 */
using System.Linq;
using ALNEVEX.ViewModels.News;
using Xunit;

namespace ALNEVEX.Tests
{
    /// <summary>
    /// Menu, home tiles, imprint and the news jobs on the phone.
    /// </summary>
    public class NewsAndMenuTests
    {
        [Fact]
        public void EveryMenuEntryOpensItsSectionAndImprintOpensTheBrowser()
        {
            var app = new DeviceApp();
            // Each pair is a menu entry label and the page title it must open, for example
            // "Nachrichten" opens "Newsübersicht".
            var sections = new[]
            {
                ("Übersicht", "Übersicht"), ("Nachrichten", "Newsübersicht"), ("News", "News"), ("Finanzamtsuche", "Finanzamtsuche"),
                ("Rechner & Ratgeber", "Rechner & Ratgeber"), ("Brutto-Netto-Rechner", "Brutto-Netto-Rechner"), ("Pendlerrechner", "Pendlerrechner"),
                ("Zoll", "Zoll Überblick"), ("Freigrenzen, Freimengen", "Freigrenzen und Freimengen"), ("Internetshopping, Versandhandel", "Internetshopping"),
                ("Übersiedlung", "Übersiedlungen"), ("Auto", "Auto"), ("Zollauskunft", "Zollauskunft")
            };
            foreach (var (entry, title) in sections)
            {
                // Appending "\n" to the screen makes the match end at the title line, so the entry
                // "News" cannot pass on a screen titled "Newsübersicht". The menu number is looked
                // up by the entry text with two leading spaces.
                Assert.StartsWith("== " + title + "\n", app.Do("tap " + app.Number("  " + entry + "\n".TrimEnd())) + "\n");
                // The menu is reopened after each section so the next entry can be tapped from it.
                app.Do("menu");
            }
            // The imprint opens no page of its own, so the menu stays on screen and only a browser
            // line is logged.
            Assert.StartsWith("== Menü", app.Tap("Impressum"));
            Assert.Contains("[browser] https://www.finance-portal.example/services/impressum/impressum.html", app.Output);
        }

        [Fact]
        public void HomeTilesPushTheirPagesAndBackReturns()
        {
            var app = new DeviceApp();
            app.Do("menu");
            // The "Familienbonus Plus" hint shows on the home page until the calculator tile has
            // been tapped.
            Assert.Contains("NEU: Familienbonus Plus", app.Screen);
            // Tile 3 comes last, so the first three tiles are checked while the hint is still
            // shown, and tapping tile 3 is what removes it before the check after the loop.
            var tiles = new[] { (1, "Newsübersicht"), (2, "Finanzamtsuche"), (4, "Zoll Überblick"), (3, "Rechner & Ratgeber") };
            foreach (var (tile, title) in tiles)
            {
                Assert.StartsWith("== " + title, app.Do("tap " + tile));
                Assert.StartsWith("== Übersicht", app.Do("back"));
            }
            Assert.DoesNotContain("Familienbonus", app.Screen);
        }

        [Fact]
        public void TheHintStaysHiddenOnTheNextStartOnceTheCalculatorTileWasTapped()
        {
            var app = new DeviceApp();
            // The commands run in order, and "quit" ends this run so that a new `DeviceApp` on the
            // same home folder starts from the settings it left behind.
            app.Do("menu", "tap 3", "back", "quit");
            Assert.DoesNotContain("Familienbonus", new DeviceApp(app.Home).Screen);
        }

        [Fact]
        public void NewsOverviewShowsPinnedEntriesFirstAndLeadsToThePressList()
        {
            var app = new DeviceApp();
            // Only lines that start with "[" and contain " · " count as news rows, which leaves
            // out headings and the "MEHR NEWS" link.
            var rows = app.Tap("Nachrichten").Split('\n').Where(l => l.StartsWith("[") && l.Contains(" · ")).ToList();
            Assert.Equal(10, rows.Count);
            // Pinned entries come first, so item 4 leads and item 1 follows, while the last of the
            // ten rows is item 10.
            Assert.EndsWith("Pressemeldung 4", rows[0]);
            Assert.EndsWith("Pressemeldung 1", rows[1]);
            Assert.EndsWith("Pressemeldung 10", rows[9]);
            Assert.StartsWith("== News", app.Tap("MEHR NEWS"));
            Assert.Contains("Pressemeldung 1\n", app.Screen);
        }

        [Fact]
        public void AFailingFeedShowsTheAlert()
        {
            var app = new DeviceApp();
            DeviceApp.Offline(() => app.Tap("Nachrichten"));
            Assert.Contains("[alert] Fehler: Das Service konnte nicht geladen werden, da es nur online verfügbar ist.", app.Output);
            // With the feed failing, no rows load and the link to the full press list is not shown
            // either.
            Assert.DoesNotContain("MEHR NEWS", app.Screen);
        }

        [Fact]
        public void PressNewsPageUntilTheLastPageAndRefreshFromTheFirst()
        {
            var app = new DeviceApp();
            app.Tap("  News");
            Assert.Contains("Pressemeldung 10\n", app.Screen);
            Assert.DoesNotContain("Pressemeldung 11\n", app.Screen);
            // The first page holds ten items, followed by a "Lädt" loading row.
            Assert.Contains("Lädt", app.Screen);

            // The Loading row appears twice before its page has come.
            var news = DeviceApp.ShownViewModel<PressNewsViewModel>();
            app.Phone.Run(() =>
            {
                for (var i = 0; i < 2; i++)
                {
                    // The last item is the loading row. Passing it to the command asks for the
                    // next page, and `CanExecute` keeps the command from running when paging is
                    // not allowed.
                    if (news.NextPageCommand.CanExecute(news.Items.Last())) news.NextPageCommand.Execute(news.Items.Last());
                }
            });
            // After the two runs, one more page of ten has been added, giving 20 rows.
            Assert.Equal(20, app.Do("screen").Split('\n').Count(l => l.Contains("Pressemeldung")));
            Assert.Contains("Pressemeldung 20\n", app.Screen);
            app.Do("scroll 1");
            // Scrolling fetches the last page, which holds only five items and stops at 25. With
            // nothing left to load, the loading row goes away.
            Assert.EndsWith("Pressemeldung 25", app.Screen);
            Assert.DoesNotContain("Lädt", app.Screen);
            Assert.Equal(25, app.Screen.Split('\n').Count(l => l.Contains("Pressemeldung")));

            // A refresh loads from the first page again, so the list drops back to ten rows and
            // the loading row returns.
            app.Do("refresh 1");
            Assert.Equal(10, app.Screen.Split('\n').Count(l => l.Contains("Pressemeldung")));
            Assert.Contains("Lädt", app.Screen);
        }

        [Fact]
        public void AnArticleShowsItsTextImageOrVideoAndOpensWebLinksInTheBrowser()
        {
            var app = new DeviceApp();
            app.Tap("  News");
            var article = app.Tap("Pressemeldung 2\n".TrimEnd());
            Assert.Contains("(Web) Pressemeldung 2 12/11/2026 Bildunterschrift 2 Text der Pressemeldung 2.", article);
            // A plain article shows its own image.
            Assert.Contains("(Image) http://content.example/fileadmin/Content/img/presse1.jpg", article);

            app.Tap("(Link) Mehr");
            Assert.Contains("[browser] http://www.example.org/meldung/2", app.Output);

            app.Do("back");
            var video = app.Tap("Pressemeldung 3");
            Assert.Contains("(Image) http://video.example/thumb/2.jpg", video);
            Assert.Contains("-> http://video.example/watch/2", video);
            // For a video article, the video thumbnail and watch link take the place of the
            // article image.
            Assert.DoesNotContain("presse2.jpg", video);
        }
    }
}
