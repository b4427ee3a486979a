using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using ChartNotesManager.Model;
using ChartnotesManager.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;

namespace ChartNotesManager.ViewModels
{
    /// <summary>
    /// The state behind the home window: the chart notes shown as grid columns, the categories
    /// shown as rows, the patient, and the selection and copy state. MVVMContext creates it.
    /// </summary>
    public class ChartNotesViewModel
    {
        /// <summary>
        /// The report columns that hold the provider's details next to the final signature.
        /// </summary>
        public List<string> providerFields = new List<string> { "First Name", "Last Name", "Degree", "License" };

        public ChartNotesViewModel()
        {
            ChartNotesCollection = new ObservableCollection<ExpandoObject>();
            ChartNotesCollection.CollectionChanged += ChartNotesCollection_CollectionChanged;
            PatientInfo = new PatientInfo { PatientID = string.Empty, FirstName = string.Empty, LastName = string.Empty, Gender = -1 };
        }

        public ObservableCollection<ExpandoObject> ChartNotesCollection { get; }

        /// <summary>
        /// Null until the data layer loads them.
        /// </summary>
        public ObservableCollection<Category> Categories { get; set; }

        /// <summary>
        /// One instance for the whole session; loading a session updates it in place.
        /// </summary>
        public PatientInfo PatientInfo { get; }

        public UserChoices userChoices => UserChoices.Instance;

        /// <summary>
        /// True once a note is added, removed or edited; changes to the UI-only fields
        /// (selection, copy marks, progress, ...) do not count.
        /// </summary>
        public bool IsDirty { get; set; }

        public int FocusedRecord { get; set; }

        public bool FocusedRecordSelected { get; set; }

        public List<ExpandoObject> CopiedRecords { get; set; }

        public ExpandoObject DefaultChartNote { get; set; }

        public List<ExpandoObject> GetSelectedChartNotes()
        {
            return ChartNotesCollection.Where(note => ((IDictionary<string, object>)note).TryGetValue("IsSelected", out object isSelected) && isSelected.ToBool()).ToList();
        }

        /// <summary>
        /// Gives every note the keys that ExpandoObjectManager.CreateDefaultChartNote makes for
        /// these categories, with the same default values, where the note lacks them (notes
        /// loaded from files saved with fewer categories). Existing values are kept.
        /// </summary>
        public void AddProperties(IEnumerable<Category> categories)
        {
            foreach (IDictionary<string, object> note in ChartNotesCollection)
            {
                AddMissingProperty(note, "IsSelected", false);
                AddMissingProperty(note, "ChartNoteQuality", string.Empty);
                foreach (var category in categories.Where(x => x.CategoryType.HasValue))
                {
                    string name = category.CategoryName;
                    switch (category.CategoryType.Value)
                    {
                        case CategoryType.Text:
                            AddMissingProperty(note, name, name.ToLower().Contains("hipaa") ? Resources.HIPPA_Notice : null);
                            break;
                        case CategoryType.SignedDate:
                            AddMissingProperty(note, name, null);
                            AddMissingProperty(note, name.Replace("Date", string.Empty).TrimEnd(' '), "False");
                            if (name.ToLower().Contains("final"))
                            {
                                providerFields.ForEach(field => AddMissingProperty(note, field, null));
                            }
                            break;
                        case CategoryType.TextWithDateAndSign:
                            string signPrefix = category.CategoryCaption.Split(' ').First();
                            AddMissingProperty(note, name, string.Empty);
                            AddMissingProperty(note, $"{signPrefix}SignDate", null);
                            AddMissingProperty(note, $"{signPrefix}Sign", "False");
                            break;
                        default:
                            AddMissingProperty(note, name, null);
                            break;
                    }
                }
            }
        }

        private static void AddMissingProperty(IDictionary<string, object> note, string key, object value)
        {
            if (!note.ContainsKey(key))
            {
                note.Add(key, value);
            }
        }

        private void ChartNotesCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (INotifyPropertyChanged note in e.OldItems)
                {
                    note.PropertyChanged -= ChartNote_PropertyChanged;
                }
            }
            if (e.NewItems != null)
            {
                foreach (INotifyPropertyChanged note in e.NewItems)
                {
                    note.PropertyChanged += ChartNote_PropertyChanged;
                }
            }
            // The record-number row and the report read each note's place under "RowNumber".
            for (int i = 0; i < ChartNotesCollection.Count; i++)
            {
                ((IDictionary<string, object>)ChartNotesCollection[i])["RowNumber"] = i + 1;
            }
            IsDirty = true;
        }

        private void ChartNote_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!ExpandoObjectManager.OnlyUIFields.Contains(e.PropertyName))
            {
                IsDirty = true;
            }
        }
    }
}
