/*
 * Holds a source note index, a category name and a target note index.
 */
namespace ChartnotesManager.Model
{
    public class Reminder
    {
        public int SourceNoteIndex {  get; set; } 
        public string CategoryName { get; set; }
        public int TargetNoteIndex { get; set; }
    }
}
