/*
 * Writes each chart note's "ValidationMessage" entry, treating each ExpandoObject as a
 * string-keyed dictionary. SetChartNotesCPTValidationText overwrites that entry. The general and
 * concerns methods append to it, so the CPT pass must run first or their text is lost. Missing
 * keys such as DateOfService make the dictionary indexer throw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using System.ComponentModel;
using ChartNotesManager.Model;
using ChartNotesManager.Views;
using System.Dynamic;
using ChartNotesManager.Enums;

namespace ChartnotesManager.Helper
{
    public class ChartNoteValidation
    {
        /// <summary>
        /// Loaded from ValidationCreator in the constructor. Each predicate that returns true for a
        /// note adds its Message as a bullet line.
        /// </summary>
        public List<ValidationCriteria> ListValidationCriterias { get; set; }
        ValidationCreator creator;
        public ChartNoteValidation()
        {
            creator = new ValidationCreator();
            ListValidationCriterias = creator.GetValidations();
        }


        public void SetChartNotesCPTValidationText(List<ExpandoObject> chartNotes)
        {
            StringBuilder validationText = new StringBuilder();
            validationText.AppendLine("Potential CPT Code Violations");
            bool hasViolation = false;
            foreach (ExpandoObject note in chartNotes)
            {
                foreach (var validationCriteria in ListValidationCriterias)
                {
                    if (validationCriteria.Criteria.Invoke(note))
                    {
                        validationText.AppendLine(String.Format("   - {0}", validationCriteria.Message));
                        // A matching criterion with an empty Message still adds a bare bullet, but
                        // it does not by itself make the text appear.
                        if (!hasViolation && !String.IsNullOrEmpty(validationCriteria.Message))
                        {
                            hasViolation = true;
                        }
                    }
                }
                ((IDictionary<string, object>)note)["ValidationMessage"] = hasViolation ? validationText.ToString() : String.Empty;
                // The builder is reset per note, so each note's text starts with its own heading.
                validationText.Clear();
                validationText.AppendLine("Potential CPT Code Violations");
                hasViolation = false;
            }
        }
        public void SetChartNotesGeneralValidationText(List<ExpandoObject> chartNotes)
        {
            StringBuilder validationText = new StringBuilder();
            validationText.AppendLine("General Violations");
            bool hasViolation = false;
            // Only notes with both a date and the relevant time take part in the duplicate-time
            // groups.
            IEnumerable<ExpandoObject> specficDateNotes = chartNotes.Where(x => ((IDictionary<string, object>)x)["DateOfService"] != null && ((IDictionary<string, object>)x)["AppointmentStartTime"] != null);
            IEnumerable<ExpandoObject> specficEndDateNotes = chartNotes.Where(x => ((IDictionary<string, object>)x)["DateOfService"] != null && ((IDictionary<string, object>)x)["AppointmentEndTime"] != null);
            // The groups are keyed on the time alone, not the date. Notes on different days that
            // start at the same time form one group, which is why the message lists their dates.
            // For example, three notes starting at the same time on three days form one group of
            // 3, and each of the three notes reports it.
            var multipleNoteWithSameStartTime = specficDateNotes.GroupBy(x => ((IDictionary<string, object>)x)["AppointmentStartTime"]);
            var multipleNoteWithSameEndTime = specficEndDateNotes.GroupBy(x => ((IDictionary<string, object>)x)["AppointmentEndTime"]);
            foreach (IDictionary<string, object> note in chartNotes)
            {
                if (note["DateOfService"] == null)
                {
                    validationText.AppendLine(String.Format("   - {0}", "Date of service missing"));
                    hasViolation = true;

                }
                if (note["AppointmentStartTime"] == null)
                {
                    validationText.AppendLine(String.Format("   - {0}", "Appointment start time missing"));
                    hasViolation = true;
                }
                if (note["AppointmentEndTime"] == null)
                {
                    validationText.AppendLine(String.Format("   - {0}", "Appointment stop time missing"));
                    hasViolation = true;
                }
                // The value is compared as text, so a boolean false matches but a null FinalSign
                // does not.
                if (note["FinalSign"]?.ToString() == "False")
                {
                    validationText.AppendLine(String.Format("   - {0}", "Failure to provide final signature"));
                    hasViolation = true;
                }
                // Keys are matched by their string form, so a note finds its own group even when
                // the key is a boxed value.
                var noteWizStartTime = multipleNoteWithSameStartTime.FirstOrDefault(x => x.Key?.ToString() == note["AppointmentStartTime"]?.ToString());
                var noteWizEndTime = multipleNoteWithSameEndTime.FirstOrDefault(x => x.Key?.ToString() == note["AppointmentEndTime"]?.ToString());
                // Two notes sharing a start time are flagged, but an end time needs four or more.
                if (noteWizStartTime != null && noteWizStartTime.Count() >= 2 && noteWizStartTime.Key != null)
                {
                    string time = String.Empty;
                    // DateTime keys are shown as a short time, and any other key type as its plain
                    // text.
                    if (noteWizStartTime.Key.GetType() == typeof(DateTime))
                    {
                        DateTime timeObj = (DateTime)noteWizStartTime.Key;
                        time = timeObj.ToShortTimeString();
                    }
                    else
                    {
                        time = noteWizStartTime.Key.ToString();
                    }

                    validationText.AppendLine(String.Format("   - {0} \n   Dates: [{1}] \n   Time: [{2}]", "\nMultiple Chart notes have same start time", String.Join("; ", noteWizStartTime.Select(x => Convert.ToDateTime(((IDictionary<string, object>)x)["DateOfService"]).ToShortDateString())), time));
                    hasViolation = true;
                }
                if (noteWizEndTime != null && noteWizEndTime.Count() >= 4 && noteWizEndTime.Key != null)
                {
                    string time = String.Empty;
                    if (noteWizEndTime.Key.GetType() == typeof(DateTime))
                    {
                        DateTime timeObj = (DateTime)noteWizEndTime.Key;
                        time = timeObj.ToShortTimeString();
                    }
                    else
                    {
                        time = noteWizEndTime.Key.ToString();
                    }
                    validationText.AppendLine(String.Format("   - {0} \n   Dates: [{1}] \n   Time: [{2}]", "\nMore than 3 Chart notes have same end time", String.Join("; ", noteWizEndTime.Select(x => Convert.ToDateTime(((IDictionary<string, object>)x)["DateOfService"]).ToShortDateString())), time));
                    hasViolation = true;
                }
                // The text is appended after a newline, so the CPT text set earlier is kept.
                note["ValidationMessage"] += (hasViolation ? String.Format("\n{0}", validationText.ToString()) : String.Empty);
                validationText.Clear();
                validationText.AppendLine("General Violations");
                hasViolation = false;
            }
        }
        public void SetChartNotesConcernsText(List<ExpandoObject> chartNotes)
        {
            // Only displayed categories whose name contains "cptcode(psychological)" in any letter
            // case are kept. Only the first of them is checked below.
            List<Category> cptCategories = HomeView.vm.Categories.Where(x => !String.IsNullOrEmpty(x.CategoryName) && !String.IsNullOrEmpty(x.CategoryCaption)).Where(x => !String.IsNullOrEmpty(x.CategoryName) && !String.IsNullOrEmpty(x.CategoryCaption) && x.IsDisplayed && x.CategoryName.ToLower().Contains("cptcode(psychological)")).ToList();
            // repeatNote maps a short date string to 1-based note numbers, and concerns maps a
            // 1-based note number to its text.
            Dictionary<String, List<int>> repeatNote = new Dictionary<string, List<int>>();
            Dictionary<int, System.Text.StringBuilder> concerns = new Dictionary<int, StringBuilder>();
            for (int i = 0; i < chartNotes.Count(); i++)
            {
                // A note without a date of service skips both the CPT check and the duplicate-date
                // check.
                if (((IDictionary<string, object>)chartNotes[i])["DateOfService"] != null)
                {
                    IDictionary<string, object> currentNote = chartNotes[i];
                    var currentNoteDate = (Convert.ToDateTime(currentNote["DateOfService"])).ToShortDateString();
                    Category firstCptCategory = cptCategories.FirstOrDefault();
                    // With no displayed CPT category there is no CPT code to report missing.
                    // Throws if the note lacks the category's key.
                    if (firstCptCategory != null && String.IsNullOrEmpty(currentNote[firstCptCategory.CategoryName]?.ToString()))
                    {
                        concerns.Add(i + 1, new StringBuilder(String.Format("Concerns:\n   - There is no CPT code\n")));
                    }
                    if (!repeatNote.ContainsKey(currentNoteDate))
                    {
                        repeatNote.Add(currentNoteDate, new List<int> { i + 1 });
                    }
                    else
                    {
                        List<int> duplicate = repeatNote[currentNoteDate];
                        duplicate.Add(i + 1);
                        repeatNote[currentNoteDate] = duplicate;
                    }
                }
            }
            // For example, if notes 2 and 5 share a date, each gets "Notes[ 2, 5 ] have same Date
            // of Service [ ... ]". A date that appears only once adds nothing.
            foreach (KeyValuePair<string, List<int>> kvp in repeatNote)
            {
                if (kvp.Value.Count > 1)
                {
                    foreach (var repeat in kvp.Value)
                    {
                        string concerntMessage = String.Format("   - Notes[ {0} ] have same Date of Service [ {1} ]", String.Join(", ", kvp.Value), kvp.Key);
                        // A note that already has the missing-CPT concern gets this line appended.
                        // Otherwise a new block is started, with a leading newline, for the text
                        // appended later.
                        if (concerns.ContainsKey(repeat))
                        {
                            concerns[repeat].AppendLine(concerntMessage);
                        }
                        else
                        {
                            concerns.Add(repeat, new StringBuilder(String.Format("\nConcerns:\n{0}", concerntMessage)));

                        }
                    }
                }
            }
            foreach (var concern in concerns)
            {
                // The 1-based key is turned back into a list index.
                IDictionary<string, object> note = chartNotes[concern.Key - 1];
                note["ValidationMessage"] += String.Format("\n{0}", concern.Value);
            }
        }
    }
}
