/*
 * Checks two list behaviours, each against a fresh Env with its own site, data folder and lists
 * file. First, a finished run writes its leads into the ticked list only, and Add to list then
 * ignores unchanged leads and updates a changed one. Second, Refresh shows a list added to the
 * file by hand while keeping the ticks already set.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Obsalin;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    public class ListTests
    {
        [Fact]
        public void ARunSavesItsLeadsIntoTheTickedListThenAddToListIgnoresOrUpdatesThem()
        {
            using var env = new Env();
            // Category index 1 with limit 3: StartRun ticks only node 0, so all three leads land
            // in the first list and the second stays empty.
            var form = env.Run(1, 3);
            var lists = JArray.Parse(File.ReadAllText(App.ListsFile));
            Assert.Equal(new[] { "Asha Menon", "Ravi Kumar", "Meera Nair" }, lists[0]["Leads"].Select(l => (string)l["Name"]));
            Assert.Empty(lists[1]["Leads"]);
            Assert.Equal(3, Ui.Run(() => env.Session.JmlInsert));

            Ui.Do(() => form.BtnAddList.PerformClick());
            // A second save finds every seller already present with the same name, phone and
            // address, so all three count as ignored.
            Ui.WaitFor(() => env.Logged(string.Format(T.SavedToLists, 0, 0, 3)));

            // Changing one stored phone makes that lead differ from the run's copy, so the next
            // save overwrites it (1 updated) and ignores the other two.
            lists[0]["Leads"][1]["Phone"] = "0000";
            File.WriteAllText(App.ListsFile, lists.ToString());
            Ui.Do(() => form.BtnAddList.PerformClick());
            Ui.WaitFor(() => env.Logged(string.Format(T.SavedToLists, 0, 1, 2)));
            Assert.True(Ui.Run(() => env.Logged(string.Format(T.Sum10, 3))));
        }

        [Fact]
        public void RefreshShowsAListAddedToTheFileAndKeepsTheTicks()
        {
            using var env = new Env();
            var form = env.Open();
            // The tick is set on the session rather than on a tree node, so the last assertion
            // shows that the tick survives the nodes being rebuilt.
            Ui.Do(() => env.Session.ListIds.Add("2"));
            var lists = JArray.Parse(File.ReadAllText(App.ListsFile));
            lists.Add(new JObject { ["Id"] = "3", ["Name"] = "Added by hand", ["Leads"] = new JArray() });
            File.WriteAllText(App.ListsFile, lists.ToString());
            Ui.Do(() => form.BtnRefreshList.PerformClick());
            Ui.WaitFor(() => form.SaveToList.Nodes.Count == 3);
            Ui.Do(() =>
            {
                Assert.Equal("3", form.SaveToList.Nodes[2].Name);
                Assert.Equal("Added by hand", form.SaveToList.Nodes[2].Text);
                // The tree's Text joins the names of the checked nodes; only list 2 is ticked, so
                // it reads that list's name alone.
                Assert.Equal("Follow up", form.SaveToList.Text);
            });
        }
    }
}
