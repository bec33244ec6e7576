// Stand-in for the suite's lead-list service that the tool saves its leads to: the lists and
// their leads live in one JSON file. A lead already in a list (same seller) is updated when its
// data changed and ignored when it did not.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Obsalin
{
    public class LeadList
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<Lead> Leads { get; set; } = new List<Lead>();
    }

    public class LeadListService
    {
        private readonly string FilePath;

        public LeadListService(string filePath)
        {
            FilePath = filePath;
        }

        public List<LeadList> GetLists() => JsonConvert.DeserializeObject<List<LeadList>>(File.ReadAllText(FilePath));

        /// <summary>Writes the leads into the lists; returns how many were inserted, updated and ignored.</summary>
        public int[] Save(IEnumerable<string> listIds, IEnumerable<Lead> leads)
        {
            var counts = new int[3];
            var lists = GetLists();
            foreach (var list in lists.Where(l => listIds.Contains(l.Id)))
            {
                foreach (var lead in leads)
                {
                    var index = list.Leads.FindIndex(l => l.Id == lead.Id);
                    if (index < 0)
                    {
                        list.Leads.Add(lead);
                        counts[0]++;
                    }
                    else if (list.Leads[index].Name == lead.Name && list.Leads[index].Phone == lead.Phone && list.Leads[index].Address == lead.Address)
                        counts[2]++;
                    else
                    {
                        list.Leads[index] = lead;
                        counts[1]++;
                    }
                }
            }
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(lists, Formatting.Indented));
            return counts;
        }
    }
}
