/*
 * Plain settings record for a named criteria set, its file and whether it is enabled.
 */
namespace SPAInternal.Objects
{
    public class CriteriaSetItem
    {
        public string CriteriaSetName { get; set; }
        public string CriteriaFile { get; set; }
        public bool Enabled { get; set; }
    }
}
