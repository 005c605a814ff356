/*
 * Drives the running application over HTTP: Get fetches a page, Post sends the three-mitigation
 * grid using the indexed field names that model binding reads, and CheckedBoxes pulls the names of
 * checked boxes out of the returned HTML. The tests compare those names with the expected grid
 * state, and a GET after a POST shows whether the posted choices were kept.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    // Requests the running application at BASE_URL (./test.sh starts it through ./run.sh).
    public class PageTests
    {
        /// <summary>
        /// Paths are appended directly, so the URL needs its trailing slash.
        /// </summary>
        static readonly string BaseUrl = Environment.GetEnvironmentVariable("BASE_URL") ?? "http://127.0.0.1:8380/";

        // GetMitigationsGrid's state: each mitigation checks its own type.
        static readonly string[] InitialBoxes = { "[0].MitigationTypes[0]", "[1].MitigationTypes[1]", "[2].MitigationTypes[2]" };

        static string Get(string path)
        {
            using (var client = new WebClient())
                return client.DownloadString(BaseUrl + path);
        }

        // Posts the grid as the form does, with the given descriptions and boxes checked.
        static string Post(string[] descriptions, params string[] checkedBoxes)
        {
            var form = new NameValueCollection();
            // The grid is fixed at three rows, so descriptions needs at least three entries;
            // mitigation ids run 1 to 3 while type ids run 0 to 2.
            for (int i = 0; i < 3; i++)
            {
                form.Add("[" + i + "].MitigationId", (i + 1).ToString());
                form.Add("[" + i + "].Description", descriptions[i]);
                for (int j = 0; j < 3; j++)
                {
                    string box = "[" + i + "].MitigationTypes[" + j + "]";
                    form.Add(box + ".Key.MitigationTypeId", j.ToString());
                    form.Add(box + ".Key.Name", new[] { "One", "Two", "Three" }[j]);
                    // Every box is sent with an explicit true or false, so any box not listed in
                    // checkedBoxes posts as unchecked.
                    form.Add(box + ".Value", checkedBoxes.Contains(box) ? "true" : "false");
                }
            }
            using (var client = new WebClient())
                return Encoding.UTF8.GetString(client.UploadValues(BaseUrl, form));
        }

        static string[] CheckedBoxes(string page)
        {
            // Relies on checked coming right before name; for example checked="checked"
            // name="[0].MitigationTypes[0].Value" yields [0].MitigationTypes[0], and matches keep
            // page order.
            return Regex.Matches(page, "checked=\"checked\" name=\"([^\"]+)\\.Value\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void AboutPageIsShownInsideTheLayout()
        {
            string page = Get("Home/About");
            Assert.Contains("<h2>About</h2>", page);
            Assert.Contains("<a href=\"/\">Home</a>", page);
            Assert.Contains("<a href=\"/Home/About\">About</a>", page);
        }

        [Fact]
        public void HomePageChecksEachMitigationsOwnType()
        {
            string page = Get("");
            Assert.Contains("Welcome to ASP.NET MVC!", page);
            Assert.Equal(3, Regex.Matches(page, "name=\"\\[\\d\\]\\.MitigationId\" type=\"hidden\"").Count);
            Assert.Equal(InitialBoxes, CheckedBoxes(page));
        }

        [Fact]
        public void PostedBoxesComeBackCheckedAndAreNotStored()
        {
            string page = Post(new[] { "a", "b", "c" }, "[0].MitigationTypes[2]", "[2].MitigationTypes[0]", "[2].MitigationTypes[1]");
            Assert.Equal(new[] { "[0].MitigationTypes[2]", "[2].MitigationTypes[0]", "[2].MitigationTypes[1]" }, CheckedBoxes(page));
            Assert.Contains("name=\"[1].Description\" type=\"text\" value=\"b\"", page);
            // A fresh GET still shows the initial boxes, so the post changed no stored state.
            Assert.Equal(InitialBoxes, CheckedBoxes(Get("")));
        }

        [Fact]
        public void EmptyDescriptionIsRequired()
        {
            // No boxes are checked; only the blank second description should produce a message.
            string page = Post(new[] { "a", "", "c" });
            Assert.Single(Regex.Matches(page, "The Description field is required.").Cast<Match>());
        }
    }
}
