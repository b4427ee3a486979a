/*
 * Builds and reshapes chart notes held as ExpandoObject property bags whose keys are category
 * names taken from HomeView.vm.Categories. CreateDefaultChartNote seeds a note with one or more
 * keys per category. The Calculate methods count the filled keys for one requirement flag, and the
 * DataTable converters flatten lists of notes for grids and reports. Clone copies a note and hooks
 * ChartNotesViewModel_PropertyChanged to the copy, so edits on a clone can raise the 90837 notice
 * and the sign-date confirmation. Most methods read the shared HomeView.vm state, so it must be
 * loaded before they run.
 */
using ChartNotesManager.Enums;
using ChartNotesManager.Model;
using ChartNotesManager.Views;
using ChartnotesManager;
using ChartnotesManager.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Runtime;
using System.Windows.Forms;

namespace ChartNotesManager.Helper
{
    public static class ExpandoObjectManager
    {
        /// <summary>
        /// Writes through the dictionary view so names chosen at runtime, including ones with
        /// spaces, can be set; an existing key is overwritten, where Add alone would throw on a
        /// duplicate.
        /// </summary>
        public static void AddProperty(this ExpandoObject expando, string propertyName, object propertyValue)
        {
            IDictionary<string, object> expandoDict = expando as IDictionary<string, object>;
            if (expandoDict.ContainsKey(propertyName))
                expandoDict[propertyName] = propertyValue;
            else
                expandoDict.Add(propertyName, propertyValue);
        }

        /// <summary>
        /// Keys are added in category order after the two UI keys, and that order fixes the value
        /// order the DataTable converters later rely on. Categories lacking a name, a caption or a
        /// CategoryType get no key at all.
        /// </summary>
        public static ExpandoObject CreateDefaultChartNote()
        {
            ExpandoObject chartNote = new ExpandoObject();
            // Both names are in OnlyUIFields, so the report table keeps them as plain columns
            // under their own names.
            chartNote.AddProperty("IsSelected", false);  
            chartNote.AddProperty("ChartNoteQuality", string.Empty);
            
            foreach (var item in HomeView.vm.Categories.Where(x => !string.IsNullOrEmpty(x.CategoryName) && !string.IsNullOrEmpty(x.CategoryCaption)))
            {  
                if (item.CategoryType.HasValue)
                {
                    switch (item.CategoryType.Value)
                    {
                        case CategoryType.Date:
                        case CategoryType.MultiSelect:
                        case CategoryType.SingleSelect:
                        case CategoryType.CheckBox:
                        case CategoryType.Header:
                        case CategoryType.Duration:
                        case CategoryType.Paragraph:
                        case CategoryType.Time:
                             // These types start as null and are filled in by the user.
                             chartNote.AddProperty(item.CategoryName, null);
                            break;

                        case CategoryType.Text:
                            // The match is case-insensitive, so any Text category whose name
                            // contains "hipaa" in any casing is prefilled with the notice resource
                            // text.
                            if (item.CategoryName.ToLower().Contains("hipaa"))
                            {
                                chartNote.AddProperty(item.CategoryName, Resources.HIPPA_Notice);
                            }
                            else
                            {
                                chartNote.AddProperty(item.CategoryName, null);
                            }
                            break;
                        // A SignedDate yields two keys: the date under the name, and a sign flag
                        // stored as the string "False". For example, "Final Signed Date" gives the
                        // flag key "Final Signed", because TrimEnd drops the space that the
                        // removal leaves behind.
                        case CategoryType.SignedDate:
                            chartNote.AddProperty($"{item.CategoryName}", null);
                            chartNote.AddProperty($"{item.CategoryName.Replace("Date", string.Empty).TrimEnd(' ')}", "False");
                            // A name containing "final" also adds one null key per provider field,
                            // placed right after the flag key.
                            if (item.CategoryName.ToLower().Contains("final"))
                            {
                                HomeView.vm.providerFields.ForEach(field =>
                                {
                                    chartNote.AddProperty($"{field}", null);
                                });
                            }
                            break;
                        // Unlike SignedDate, the two extra keys are built from the first word of
                        // the caption, not the name. For example, caption "Supervisor Review"
                        // gives "SupervisorSignDate" and "SupervisorSign".
                        case CategoryType.TextWithDateAndSign:
                            chartNote.AddProperty($"{item.CategoryName}", string.Empty);
                            chartNote.AddProperty($"{item.CategoryCaption.Split(' ').First()}SignDate", null);
                            chartNote.AddProperty($"{item.CategoryCaption.Split(' ').First()}Sign", "False");
                            break;
                    }
                }
            }
            return chartNote;
        }

        /// <summary>
        /// Keys listed here become report columns under their raw names instead of being mapped to
        /// a category caption.
        /// </summary>
        public static string[] OnlyUIFields = new string[] { "IsSelected", "IsCopied", "ChartNoteQuality", "RowNumber", "ValidationMessage", "Patient Progress" };
        /// <summary>
        /// Returns null, not an empty table, for an empty input. Columns are added as new keys
        /// appear, and each row takes the note's values in its own key order, so values land under
        /// the right columns only when notes share the same key order.
        /// </summary>
        public static DataTable ExpandoListToDataTable(this IEnumerable<dynamic> items)
        {
            var exList = items.ToArray();
            if (exList.Count() == 0)
            {
                return null;
            }
            DataTable dt = new DataTable();
            foreach (var x in exList)
            {
                foreach (var property in ((IDictionary<string, object>)x).Keys)
                {
                    if (!dt.Columns.Contains(property))
                    {
                        dt.Columns.Add(property);
                    }
                }
                dt.Rows.Add(((IDictionary<string, object>)x).Values.ToArray());
            }
            return dt;
        }
        /// <summary>
        /// Columns use category captions instead of names. Keys containing "DocumentElement" are
        /// found on the first note only, then removed from a clone of every note, which leaves the
        /// source notes untouched.
        /// </summary>
        public static DataTable ExpandoListToDataTableForReport(this IEnumerable<dynamic> items)
        {
            var exList = items.ToArray();
            if (exList.Count() == 0)
            {
                return null;
            }
            DataTable dt = new DataTable();
            var firstRow = exList.First();
            List<string> fieldsToExclude = new List<string>();

            // firstRow is dynamic, and enumerating an ExpandoObject yields KeyValuePair<string,
            // object> items, hence item.Key.
            foreach (var item in firstRow)
            {
                if (item.Key.Contains("DocumentElement"))
                {
                    fieldsToExclude.Add(item.Key);
                }
            }
            foreach (var dr in exList)
            {
                // Clone also attaches the property-changed handler to this copy, which is only
                // used here to drop keys and read values.
                var copyofD = (dynamic)((ExpandoObject)dr).Clone();
                fieldsToExclude.ForEach(item => ((IDictionary<string, object>)copyofD).Remove(item));

                foreach (var key in ((IDictionary<string, object>)copyofD).Keys)
                {
                    if (OnlyUIFields.Contains(key))
                    {
                        if (!dt.Columns.Contains(key))
                        {
                            dt.Columns.Add(key);
                        }
                    }
                    else
                    {
                        // Keys matching no category name add no column of their own, but their
                        // values still go into the row array below.
                        Model.Category cat = HomeView.vm.Categories.FirstOrDefault(x => x.CategoryName == key);
                        if (cat != null)
                        {
                            var categoryCaption = cat.CategoryCaption;
                            if (!dt.Columns.Contains(categoryCaption))
                            {
                                dt.Columns.Add(categoryCaption);
                                // The flag key and provider-field keys match no category name, so
                                // they add no column themselves. Adding their columns here, right
                                // after the date column, lets their values, which follow the date
                                // key in the note, fall into them by position.
                                if (cat.CategoryType == CategoryType.SignedDate)
                                {
                                    dt.Columns.Add(categoryCaption.Replace("Date", string.Empty).TrimEnd(' '));
                                    if (cat.CategoryType == CategoryType.SignedDate && cat.CategoryName.ToLower().Contains("final"))
                                    {
                                        HomeView.vm.providerFields.ForEach(field =>
                                        {
                                            dt.Columns.Add(field);
                                        });
                                    }

                                }
                                // The same positional scheme applies here: the "XSignDate" and
                                // "XSign" keys find no category, so their columns are added here
                                // with spaced display names.
                                if (cat.CategoryType == CategoryType.TextWithDateAndSign)
                                {
                                    dt.Columns.Add($"{cat.CategoryCaption.Split(' ').First()} Sign Date");
                                    dt.Columns.Add($"{cat.CategoryCaption.Split(' ').First()} Sign");
                                }
                            }
                        }
                    }
                }
                // Values are placed by position, so the column order built above must match the
                // clone's key order.
                dt.Rows.Add(((IDictionary<string, object>)copyofD).Values.ToArray());
            }
            return dt;
        }
        /// <summary>
        /// Headers come from each public property's DisplayName attribute; Single() throws when a
        /// property has none. Nullable&lt;T&gt; is unwrapped because a DataColumn cannot take a
        /// nullable type, so int? becomes an int column.
        /// </summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> items)
        {
            var tb = new DataTable(typeof(T).Name);

            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (var prop in props)
            {
                Type t = prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) ? Nullable.GetUnderlyingType(prop.PropertyType) : prop.PropertyType;
                tb.Columns.Add(prop.GetCustomAttributes(typeof(DisplayNameAttribute), true).Cast<DisplayNameAttribute>().Single().DisplayName, t);
            }

            foreach (var item in items)
            {
                var values = new object[props.Length];
                for (var i = 0; i < props.Length; i++)
                {
                    // Values are read in the same property order used to create the columns, so
                    // positions match.
                    values[i] = props[i].GetValue(item, null);
                }

                tb.Rows.Add(values);
            }
            return tb;
        }

        /// <summary>
        /// Each Calculate method keeps only the categories with one requirement flag set and counts
        /// their filled values in the note.
        /// </summary>
        public static int CalculateTotalBR(this ExpandoObject expando, List<Category> categories)
        {
            var categoriesFiltered = categories.Where(x => x.BillingRequired).ToList();
            return CountOfNonEmptyCategories(expando, categoriesFiltered);
        }

        public static int CalculateTotalCR(this ExpandoObject expando, List<Category> categories)
        {
            var categoriesFiltered = categories.Where(x => x.ContractuallyRequired).ToList();
            return CountOfNonEmptyCategories(expando, categoriesFiltered);
        }

        public static int CalculateTotalER(this ExpandoObject expando, List<Category> categories)
        {
            var categoriesFiltered = categories.Where(x => x.EthicallyRequired).ToList();
            return CountOfNonEmptyCategories(expando, categoriesFiltered);
        }

        public static int CalculateTotalLR(this ExpandoObject expando, List<Category> categories)
        {
            var categoriesFiltered = categories.Where(x => x.LegallyRequired).ToList();
            return CountOfNonEmptyCategories(expando, categoriesFiltered);
        }

        public static int CalculateTotalCT(this ExpandoObject expando, List<Category> categories)
        {
            var categoriesFiltered = categories.Where(x => x.ClinicalThoroughness).ToList();
            return CountOfNonEmptyCategories(expando, categoriesFiltered);
        }
        public static int CalculateTotalMT(this ExpandoObject expando, List<Category> categories)
        {
            var categoriesFiltered = categories.Where(x => x.MedicalNecessity).ToList();
            return CountOfNonEmptyCategories(expando, categoriesFiltered);
        }

        /// <summary>
        /// A category scores when its value is non-null and its text is non-empty, so a stored
        /// false counts, since its text is "False". The dictionary indexer throws
        /// KeyNotFoundException if a filtered category's name is not a key in the note.
        /// </summary>
        private static int CountOfNonEmptyCategories(ExpandoObject expando, List<Category> categoriesFiltered)
        {
            int count = 0;
            categoriesFiltered.ForEach(cat =>
            {
                if (((IDictionary<string, object>)expando)[cat.CategoryName] != null && !string.IsNullOrEmpty(((IDictionary<string, object>)expando)[cat.CategoryName].ToString()))
                    count++;
                // A SignedDate category scores a second point when its sign flag is true. The flag
                // key is the name with "Date" removed and trailing spaces trimmed, e.g.
                // "FinalSignedDate" gives "FinalSigned".
                if (cat.CategoryType == CategoryType.SignedDate && ((IDictionary<string, object>)expando)[cat.CategoryName.Replace("Date", string.Empty).TrimEnd(' ')] != null && ((IDictionary<string, object>)expando)[cat.CategoryName.Replace("Date", string.Empty).TrimEnd(' ')].ToBool())
                    count++;
            });
            return count;
        }

        /// <summary>
        /// Nested ExpandoObjects are copied recursively; other values, lists included, are shared
        /// with the original. The handler is attached only after every key is added, so copying
        /// itself raises no change events.
        /// </summary>
        public static ExpandoObject Clone(this ExpandoObject original)
        {
            var clone = new ExpandoObject();
            var _original = (IDictionary<string, object>)original;
            var _clone = (IDictionary<string, object>)clone;

            foreach (var kvp in _original)
                _clone.Add(kvp.Key, kvp.Value is ExpandoObject
                                        ? Clone((ExpandoObject)kvp.Value)
                                        : kvp.Value);
            ((INotifyPropertyChanged)clone).PropertyChanged += ChartNotesViewModel_PropertyChanged;
            return clone;
        }
        /// <summary>
        /// The target fields are looked up again on every change. The first Date category's name is
        /// the date key, and the first SingleSelect whose name contains "cptcode(psychological)" is
        /// the CPT key; if either is missing, its branch is skipped.
        /// </summary>
        public static void ChartNotesViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string cptCodeDate = HomeView.vm.Categories.Where(x => x.CategoryType == CategoryType.Date).FirstOrDefault()?.CategoryName;
            string cptCode = HomeView.vm.Categories.Where(x => x.CategoryType == CategoryType.SingleSelect && x.CategoryName.ToLower().Contains("cptcode(psychological)")).FirstOrDefault()?.CategoryName;
            // Once the user has turned this off, the notice is skipped. Otherwise it appears only
            // when the changed property is the CPT key itself and its text contains "90837".
            if (!UserChoices.Instance.StopShowingCPTCode90837PrerequisitePopUp)
            {
                dynamic expando = sender;
                if (cptCode != null && (expando as IDictionary<string, object>).ContainsKey(cptCode))
                {
                    var cptValue = ((IDictionary<string, object>)expando)[cptCode];
                    if (cptValue != null)
                    {
                        if (e?.PropertyName == cptCode && cptValue.ToString().Contains("90837"))
                        {
                            CustomMessageBox customMessageBox = new CustomMessageBox(Resources.InformationTitle, "There should be an Extended Session Reason for a 90837 CPT code.", MessageBoxButtons.OK, Screens.ExtendedSessionReason, true, false, null);
                            customMessageBox.ShowDialog();
                        }
                    }
                }
            }
            if (cptCodeDate != null && (sender as IDictionary<string, object>).ContainsKey(cptCodeDate))
            {
                dynamic expando = sender; 
                var dateValue = ((IDictionary<string, object>)expando)[cptCodeDate];
                if (dateValue != null)
                {
                    if (e?.PropertyName == cptCodeDate)
                    {
                        // On Yes, every SignedDate key is overwritten with the formatted date, or
                        // with null when the date text is empty; on No, nothing changes. Each
                        // write raises PropertyChanged and re-enters this handler, but the prompt
                        // reappears only if a written name equals the date key.
                        if (new CustomMessageBox("Confirmation?", Resources.ConfirmSignedDateChangeOnDOSChange, MessageBoxButtons.YesNo, Screens.Default, false, false, null).ShowDialog() == DialogResult.Yes)
                        {
                            string changedDate = null;
                            if (!string.IsNullOrEmpty(dateValue?.ToString()))
                            {
                                // Text that Convert.ToDateTime cannot parse throws here.
                                changedDate = Convert.ToDateTime(dateValue).ToString("ddd, MMM/d/yyyy");
                            }
                            foreach (var cat in HomeView.vm.Categories.Where(x => x.CategoryType == CategoryType.SignedDate))
                                ((IDictionary<string, object>)expando)[cat.CategoryName] = changedDate;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Null or empty text is returned unchanged. Brackets and braces are stripped first, so
        /// "[FirstName]" and "{FirstName}" both become the bare token. The replacements that follow
        /// are literal and case-sensitive.
        /// </summary>
        public static string ReplaceParaGraphText(this string text)
        {
            if(string.IsNullOrEmpty(text))
            {
                return text;
            }
            var patientInfo = HomeView.vm.PatientInfo;
            text = text.Replace("[", string.Empty).Replace("]", string.Empty);
            text = text.Replace("{", string.Empty).Replace("}", string.Empty);
            // When PII is hidden, every name token becomes "Name".
            text = text.Replace("FirstName", HomeView.IsPIIDisplayed ? patientInfo.FirstName : "Name");
            text = text.Replace("LastName", HomeView.IsPIIDisplayed ? patientInfo.LastName : "Name");
            text = text.Replace("ThePatient", "The " + (HomeView.IsPIIDisplayed ? patientInfo.FirstName : "Name"));
            string title = string.Empty;
            string his = string.Empty;
            string him = string.Empty;
            string himself = string.Empty;
            string heShe = string.Empty;
            // Gender 0 selects the male forms and 1 the female forms. Any other value leaves all
            // five empty, so with PII displayed, the tokens are simply removed from the text.
            switch (patientInfo.Gender)
            {
                case 0:
                    title = "Mr.";
                    his = "His";
                    him = "Him";
                    himself = "Himself";
                    heShe = "He";
                    break;
                case 1:
                    title = "Ms.";
                    his = "Her";
                    him = "Her";
                    himself = "Herself";
                    heShe = "She";
                    break;
            }
            // With PII hidden, tokens such as "He-She" and "Mr./Ms." stay in the text as written,
            // with both lower- and title-case forms replaced when PII is shown.
            if (HomeView.IsPIIDisplayed)
            {
                text = text.Replace("Mr./Ms.", title);
                text = text.Replace("His-Her", his).Replace("his-her", his.ToLower());
                text = text.Replace("Him-Her", him).Replace("him-her", him.ToLower());
                text = text.Replace("Himself-Herself", himself).Replace("himself-herself", himself.ToLower());
                text = text.Replace("He-She", heShe).Replace("he-she", heShe.ToLower());
            }
            return text;
        }
    }
}
