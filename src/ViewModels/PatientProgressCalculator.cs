using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace ChartnotesManager.ViewModels
{
    /// <summary>
    /// Fills each note's "Patient Progress" from the measurement towards the goal: the leading
    /// number of the value of the category whose name holds both "Measurement" and "Goal",
    /// compared with the earliest note (by date of service, then grid order) that has one.
    /// </summary>
    public class PatientProgressCalculator
    {
        private static readonly Regex LeadingNumber = new Regex(@"^\s*(-?\d+(?:\.\d+)?)");

        public void UpdateProgressInChartNotes(IEnumerable<ExpandoObject> chartNotes)
        {
            var notes = chartNotes.Cast<IDictionary<string, object>>().ToList();
            string goalCategory = notes.SelectMany(note => note.Keys).FirstOrDefault(key => key.Contains("Measurement") && key.Contains("Goal"));
            if (goalCategory == null)
            {
                return;
            }

            // The same note object can stand in the grid twice, so values are kept by position.
            var measured = notes.Select(note => new { Note = note, Value = ReadMeasurement(note, goalCategory) }).ToList();
            var baseline = measured.Where(x => x.Value.HasValue).OrderBy(x => ReadDateOfService(x.Note)).FirstOrDefault();
            foreach (var item in measured)
            {
                string progress = null;
                if (item.Value.HasValue)
                {
                    double value = item.Value.Value;
                    double first = baseline.Value.Value;
                    progress = item.Note == baseline.Note
                        ? $"Baseline: {Show(value)}"
                        : $"{Show(value)} (change from baseline {Show(first)}: {(value - first).ToString("+0.##;-0.##;0", CultureInfo.InvariantCulture)})";
                }
                // Written to every note, so all notes keep the same keys; unchanged values are
                // not rewritten.
                if (!item.Note.ContainsKey(HomeView.ProgressMeasureProperty) || !Equals(item.Note[HomeView.ProgressMeasureProperty], progress))
                {
                    item.Note[HomeView.ProgressMeasureProperty] = progress;
                }
            }
        }

        private static string Show(double number) => number.ToString(CultureInfo.InvariantCulture);

        private static double? ReadMeasurement(IDictionary<string, object> note, string goalCategory)
        {
            note.TryGetValue(goalCategory, out object value);
            Match match = LeadingNumber.Match(value?.ToString() ?? string.Empty);
            if (match.Success && double.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
            {
                return number;
            }
            return null;
        }

        /// <summary>
        /// Notes without a readable date of service sort after the dated ones, in grid order.
        /// </summary>
        private static DateTime ReadDateOfService(IDictionary<string, object> note)
        {
            note.TryGetValue("DateOfService", out object value);
            if (value is DateTime date)
            {
                return date;
            }
            return DateTime.TryParse(value?.ToString(), out date) ? date : DateTime.MaxValue;
        }
    }
}
