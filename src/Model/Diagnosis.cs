/*
 * Holds one numbered problem entry with its diagnosis code and an observable list of categories.
 */
using System.Collections.ObjectModel;

namespace ChartNotesManager.Model
{
    public class Diagnosis
    {
        public int SequenceNo { get; set; }
        public string ProblemName { get; set; }
        public string DiagnosisCode { get; set; }
        public ObservableCollection<Category> Categories { get; set; }
    }
}
