/*
 * Builds a list of chart-note validation rules. Each rule is a predicate over a note held as an
 * ExpandoObject, returns true when the note breaks the rule, and comes with the message to show.
 * The constructor reads HomeView.vm.Categories once to pick out the displayed CPT code columns,
 * the documentation columns and the extended-session reason column. It then registers nine
 * criteria in a set order. Each predicate reads note values by category name or by the
 * AppointmentStartTime and AppointmentEndTime keys. The time rules get their minutes from
 * TimeHelper.GetAppointmentDuration, and callers take the list through GetValidations.
 */
using ChartNotesManager.Model;
using ChartnotesManager;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace ChartnotesManager.Helper
{
    /// <summary>
    /// The category lists are fixed when an instance is built, so a new instance is needed to pick
    /// up later changes to HomeView.vm.Categories.
    /// </summary>
    public class ValidationCreator
    {
        /// <summary>
        /// GetValidations returns this list as-is, so callers share it and can change it.
        /// </summary>
        private List<ValidationCriteria> ListValidationCriterias;
        /// <summary>
        /// Displayed categories whose name contains cptcode(psychological) in any case. Every CPT
        /// predicate scans them in this order.
        /// </summary>
        private List<Category> CPT_Code_Categories;
        private Category ExtendedSessionReasonCategory;
        /// <summary>
        /// Categories whose text counts as session documentation for the rules on appointments of
        /// 60 minutes or more.
        /// </summary>
        private List<Category> MandatoryDocumentationCategories;
        /// <summary>
        /// The single-use predicate resets and sets this field on every call, so only the result of
        /// its latest call is meaningful.
        /// </summary>
        private bool IsSingleUseCPTCodeUsed;

        /// <summary>
        /// Codes are matched as substrings, so any value that contains 90837 counts.
        /// </summary>
        private List<string> ExtendedSessionsCPTCodes = new List<string>()
        {
           "90837"
        };

        /// <summary>
        /// These codes may appear only once across all the notes checked by the same predicate
        /// instance.
        /// </summary>
        private List<string> SingleUseCPTCodes = new List<string>()
        {
           "90791"
        };

        public ValidationCreator()
        {
            ListValidationCriterias = new List<ValidationCriteria>();
            MandatoryDocumentationCategories = new List<Category>();
            // This query is deferred and runs again for each ToList below.
            var allCategories = HomeView.vm.Categories.Where(x => !string.IsNullOrEmpty(x.CategoryName) && !string.IsNullOrEmpty(x.CategoryCaption));
            CPT_Code_Categories = allCategories.Where(x => !string.IsNullOrEmpty(x.CategoryName) && !string.IsNullOrEmpty(x.CategoryCaption) 
                                && x.IsDisplayed && x.CategoryName.ToLower().Contains("cptcode(psychological)")).ToList();
            // && binds tighter than ||, so a name containing session and note is taken even when
            // the category is not displayed, while the extended-reason side needs IsDisplayed.
            // ToLower makes both name tests case-insensitive.
            MandatoryDocumentationCategories = allCategories.Where(x => x.IsDisplayed && x.CategoryName.ToLower().Contains("extended") && x.CategoryName.ToLower().Contains("reason")
                                || x.CategoryName.ToLower().Contains("session") && x.CategoryName.ToLower().Contains("note")).ToList();
            // This searches the unfiltered Categories and checks the name itself. If no displayed
            // match exists, the field stays null and the extended-session rule never flags.
            ExtendedSessionReasonCategory = HomeView.vm.Categories.FirstOrDefault(x => x.IsDisplayed && !string.IsNullOrEmpty(x.CategoryName) && x.CategoryName.ToLower().Contains("extended") && x.CategoryName.ToLower().Contains("reason"));
            SetValidationCriterias();
        }

        /// <summary>
        /// Returns the live list, not a copy, in the order SetValidationCriterias added the rules.
        /// </summary>
        public List<ValidationCriteria> GetValidations()
        {
            return ListValidationCriterias;
        }

        /// <summary>
        /// The order here is the order in which callers see the rules and their messages.
        /// </summary>
        private void SetValidationCriterias()
        {
            AddValidationCriteria(GetExtendedSessionCriteria());
            AddValidationCriteria(GetSingleUseCPTCodeCriteria());
            AddValidationCriteria(GetOneCodeUsedMultipleTimesCodeCriteria());
            AddValidationCriteria(GetPrimaryandSecondaryCodeCriteria());
            AddValidationCriteria(GetCPT_Time_90837_GreaterThan_CodeCriteria());
            AddValidationCriteria(GetCPT_Time_90834_LessOrMoreThan_CodeCriteria());
            AddValidationCriteria(GetCPT_Time_90832_LessOrMoreThan_CodeCriteria());
            AddValidationCriteria(GetCPT_Time__LessThan91AndMoreThan60_CodeCriteria());
            AddValidationCriteria(GetCPT_Time__MoreThan90_CodeCriteria());
        }

        /// <summary>
        /// Flags a note that holds 90837 in a CPT column when the Extended Session Reason value is
        /// null or empty.
        /// </summary>
        private ValidationCriteria GetExtendedSessionCriteria()
        {
            ValidationCriteria ValidationCriteria = new ValidationCriteria();
            Func<ExpandoObject, bool> Criteria = (x =>
            {
                // Returns on the first CPT category that holds an extended-session code, so a
                // 90837 in any CPT column needs the reason.
                foreach (var cptCodeCategory in CPT_Code_Categories)
                {
                    if (ExtendedSessionReasonCategory != null)
                    {
                        // The IDictionary indexer reads by key, so the note must carry a member
                        // for each CPT category name and for the reason category.
                        var cptCode = ((IDictionary<String, Object>)x)[cptCodeCategory.CategoryName]?.ToString();
                        var extendedSessionReasonCosding = ((IDictionary<String, Object>)x)[ExtendedSessionReasonCategory.CategoryName]?.ToString();
                        // Any(cptCode.Contains) checks the value against each listed code as a
                        // substring. With a value of 90837 and an empty reason, the rule returns
                        // true.
                        if (cptCode != null && ExtendedSessionsCPTCodes.Any(cptCode.Contains))
                        {
                            return string.IsNullOrEmpty(extendedSessionReasonCosding);
                        }

                    }

                }
                // Reached when no CPT column holds an extended-session code or when no reason
                // category exists, so the note passes.
                return false;

            });
            ValidationCriteria.Criteria = Criteria;
            ValidationCriteria.Message = "There should be an Extended Session Reason for a 90837 CPT code."; ;
            return ValidationCriteria;
        }

        private ValidationCriteria GetSingleUseCPTCodeCriteria()
        {
            ValidationCriteria ValidationCriteria = new ValidationCriteria();
            // The counter is declared outside the lambda, so it lives as long as this criterion
            // and counts across every note it checks. A first note with 90791 takes it to 1 and
            // passes. A second note with 90791 takes it to 2 and is flagged. A later note without
            // 90791 passes because the flag is reset.
            int singleUseCPTCodeUseCount = 0;
            Func<ExpandoObject, bool> Criteria = (x =>
            {
                // Only a note that itself uses a single-use code is flagged, once the code has
                // been used more than once.
                IsSingleUseCPTCodeUsed = false;
                foreach (var cptCodeCategory in CPT_Code_Categories)
                {

                    var cptCode = ((IDictionary<String, Object>)x)[cptCodeCategory.CategoryName]?.ToString();
                    if (cptCode != null && SingleUseCPTCodes.Any(cptCode.Contains))
                    {
                        // Once the count passes 1, every later matching column keeps the flag
                        // true, so a note with 90791 in two columns is flagged on its own.
                        IsSingleUseCPTCodeUsed = ++singleUseCPTCodeUseCount > 1;
                    }

                }
                return IsSingleUseCPTCodeUsed;

            });
            ValidationCriteria.Criteria = Criteria;
            ValidationCriteria.Message = $"Can use {string.Join(",", SingleUseCPTCodes)} only once";
            return ValidationCriteria;
        }

        /// <summary>
        /// Flags a note whose non-null CPT values include an exact duplicate.
        /// </summary>
        private ValidationCriteria GetOneCodeUsedMultipleTimesCodeCriteria()
        {
            ValidationCriteria ValidationCriteria = new ValidationCriteria();
            Func<ExpandoObject, bool> Criteria = (x =>
            {
                List<string> cptCodes = new List<string>();
                foreach (var cptCodeCategory in CPT_Code_Categories)
                {

                    var cptCode = ((IDictionary<String, Object>)x)[cptCodeCategory.CategoryName]?.ToString();
                    // Null values are skipped, but empty strings are kept and compared, so two
                    // columns that hold empty strings count as a repeat.
                    if (cptCode != null)
                    {
                        cptCodes.Add(cptCode);
                    }

                }
                return CheckForRepeatedCPTCode(cptCodes);

            });
            ValidationCriteria.Criteria = Criteria;
            ValidationCriteria.Message = "Cannot have the same CPT used more than once in one chart note";
            return ValidationCriteria;
        }
        /// <summary>
        /// Flags a note when exactly two non-null CPT values are gathered, the first contains 90839
        /// and the second does not contain 90840.
        /// </summary>
        private ValidationCriteria GetPrimaryandSecondaryCodeCriteria()
        {
            ValidationCriteria ValidationCriteria = new ValidationCriteria();
            Func<ExpandoObject, bool> Criteria = (x =>
            {
                List<string> cptCodes = new List<string>();
                foreach (var cptCodeCategory in CPT_Code_Categories)
                {

                    var cptCode = ((IDictionary<String, Object>)x)[cptCodeCategory.CategoryName]?.ToString();
                    if (cptCode != null)
                    {
                        cptCodes.Add(cptCode);
                    }

                }
                // First and second follow CPT_Code_Categories order after null values are dropped,
                // so a null first column moves the next value into first place.
                return CheckForPrimarySecondaryPair(cptCodes);

            });
            ValidationCriteria.Criteria = Criteria;
            ValidationCriteria.Message = "90839 may have a 90840 only as the second cpt code";
            return ValidationCriteria;
        }

        /// <summary>
        /// Flags 90837 when the duration is under 53 minutes or when either appointment time is
        /// missing.
        /// </summary>
        private ValidationCriteria GetCPT_Time_90837_GreaterThan_CodeCriteria()
        {
            ValidationCriteria ValidationCriteria = new ValidationCriteria();

            Func<ExpandoObject, bool> Criteria = (x =>
            {
                foreach (var cptCodeCategory in CPT_Code_Categories)
                {
                    var cptCode = ((IDictionary<String, Object>)x)[cptCodeCategory.CategoryName]?.ToString();
                    if (cptCode != null && cptCode.Contains("90837"))
                    {

                        var startTime = ((IDictionary<String, Object>)x)["AppointmentStartTime"]?.ToString();
                        var endTime = ((IDictionary<String, Object>)x)["AppointmentEndTime"]?.ToString();

                        if (startTime != null && endTime != null)
                        {
                            double? time = TimeHelper.GetAppointmentDuration(startTime,endTime);
                            // A null duration fails the pattern, so the note passes. A duration of
                            // 52.5 minutes flags, and 53 passes.
                            return time is double and < 53;
                        }
                        // This is reached only when a time is missing, so a missing time flags
                        // 90837, unlike in the 90834 and 90832 rules.
                        if (startTime == null || endTime == null)
                        {
                            return true;
                        }
                    }
                }
                return false;
            });
            ValidationCriteria.Criteria = Criteria;
            ValidationCriteria.Message = "CPT  Time for 90837 must be 53 or more minutes.";
            return ValidationCriteria;
        }

        /// <summary>
        /// The allowed range is 38 to 53 minutes inclusive: 37 or 54 flags and 45 passes. A missing
        /// time moves the loop on to the next CPT column, and the note passes.
        /// </summary>
        private ValidationCriteria GetCPT_Time_90834_LessOrMoreThan_CodeCriteria()
        {
            ValidationCriteria ValidationCriteria = new ValidationCriteria();

            Func<ExpandoObject, bool> Criteria = (x =>
            {
                foreach (var cptCodeCategory in CPT_Code_Categories)
                {
                    var cptCode = ((IDictionary<String, Object>)x)[cptCodeCategory.CategoryName]?.ToString();
                    if (cptCode != null && cptCode.Contains("90834"))
                    {

                        var startTime = ((IDictionary<String, Object>)x)["AppointmentStartTime"]?.ToString();
                        var endTime = ((IDictionary<String, Object>)x)["AppointmentEndTime"]?.ToString();

                        if (startTime != null && endTime != null)
                        {
                            double? time = TimeHelper.GetAppointmentDuration(startTime, endTime);
                            return time is double and (< 38 or > 53);
                        }
                    }
                }
                return false;
            });
            ValidationCriteria.Criteria = Criteria;
            ValidationCriteria.Message = "CPT  Time for 90834 must be less than 53 minutes and more than 38";
            return ValidationCriteria;
        }

        /// <summary>
        /// The allowed range is 16 minutes up to but not including 37: 15 or 37 flags and 36
        /// passes. A missing time passes.
        /// </summary>
        private ValidationCriteria GetCPT_Time_90832_LessOrMoreThan_CodeCriteria()
        {
            ValidationCriteria ValidationCriteria = new ValidationCriteria();

            Func<ExpandoObject, bool> Criteria = (x =>
            {
                foreach (var cptCodeCategory in CPT_Code_Categories)
                {
                    var cptCode = ((IDictionary<String, Object>)x)[cptCodeCategory.CategoryName]?.ToString();
                    if (cptCode != null && cptCode.Contains("90832"))
                    {

                        var startTime = ((IDictionary<String, Object>)x)["AppointmentStartTime"]?.ToString();
                        var endTime = ((IDictionary<String, Object>)x)["AppointmentEndTime"]?.ToString();

                        if (startTime != null && endTime != null)
                        {
                            double? time = TimeHelper.GetAppointmentDuration(startTime, endTime);
                            return time is double and (< 16 or >= 37);
                        }
                    }
                }
                return false;
            });
            ValidationCriteria.Criteria = Criteria;
            ValidationCriteria.Message = "CPT  90832 must be 16 minutes or more and less than 37 minutes";
            return ValidationCriteria;
        }

        /// <summary>
        /// Flags an appointment of 60 to just under 91 minutes when every documentation column is
        /// null or empty, whatever the CPT code is.
        /// </summary>
        private ValidationCriteria GetCPT_Time__LessThan91AndMoreThan60_CodeCriteria()
        {
            ValidationCriteria ValidationCriteria = new ValidationCriteria();

            Func<ExpandoObject, bool> Criteria = (x =>
            {
                string? notesBody = String.Empty;
                // The text of every documentation category counts, so either one documents the
                // session.
                foreach (var cat in MandatoryDocumentationCategories)
                {
                    var notesContent = ((IDictionary<String, Object>)x)[cat.CategoryName]?.ToString();
                    if (notesContent != null)
                    {
                        notesBody += notesContent;
                    }
                }

                var startTime = ((IDictionary<String, Object>)x)["AppointmentStartTime"]?.ToString();
                var endTime = ((IDictionary<String, Object>)x)["AppointmentEndTime"]?.ToString();

                // The times are passed on even when null, and only a non-null duration can flag.
                // For example, 75 minutes with no reason or note text returns true, and 59 minutes
                // returns false.
                double? time = TimeHelper.GetAppointmentDuration(startTime, endTime);
                return time is double and >= 60 and < 91 && string.IsNullOrEmpty(notesBody);
            });
            ValidationCriteria.Criteria = Criteria;
            ValidationCriteria.Message = "Appointment duration is between 60 to 90 minutes. Recommend, you document the reason by selecting Extended Session Reason OR documenting your session note";
            return ValidationCriteria;
        }

        /// <summary>
        /// Same documentation check as the 60 to 90 minute rule, for durations over 90 minutes: 91
        /// flags and exactly 90 does not.
        /// </summary>
        private ValidationCriteria GetCPT_Time__MoreThan90_CodeCriteria()
        {
            ValidationCriteria ValidationCriteria = new ValidationCriteria();

            Func<ExpandoObject, bool> Criteria = (x =>
            {
                string? notesBody = string.Empty;
                foreach (var cat in MandatoryDocumentationCategories)
                {
                    var notesContent = ((IDictionary<String, Object>)x)[cat.CategoryName]?.ToString();
                    if (notesContent != null)
                    {
                        notesBody += notesContent;
                    }
                }

                var startTime = ((IDictionary<String, Object>)x)["AppointmentStartTime"]?.ToString();
                var endTime = ((IDictionary<String, Object>)x)["AppointmentEndTime"]?.ToString();

                double? time = TimeHelper.GetAppointmentDuration(startTime, endTime);
                return time is double and > 90 && string.IsNullOrEmpty(notesBody);
            });
            ValidationCriteria.Criteria = Criteria;
            ValidationCriteria.Message = "Appointment duration is greater than 90 minutes. Recommend, you document the reason by selecting Extended Session Reason OR documenting your session note";
            return ValidationCriteria;
        }

        /// <summary>
        /// This method is public, so callers can append their own criteria after the nine built-in
        /// ones.
        /// </summary>
        public void AddValidationCriteria(ValidationCriteria validationCriteria)
        {
            ListValidationCriterias.Add(validationCriteria);
        }

        /// <summary>
        /// Compares every pair once with ordinal Equals, and an empty or one-item list returns
        /// false. For example, 90834, 90853, 90834 returns true at i=0, j=2.
        /// </summary>
        private bool CheckForRepeatedCPTCode(List<string> cptCodes)
        {
            for (int i = 0; i < cptCodes.Count; i++)
            {
                var cptCode = cptCodes[i];
                for (int j = i + 1; j < cptCodes.Count; j++)
                {
                    if (cptCode.Equals(cptCodes[j]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool CheckForPrimarySecondaryPair(List<string> cptCodes)
        {
            // Any count other than two returns false, so 90839 alone, or 90839 with two other
            // codes, is never flagged here. 90839 then 90840 passes, and 90839 then 90834 flags.
            if (cptCodes.Count == 2 && cptCodes[0].Contains("90839") && !cptCodes[1].Contains("90840"))
            {
                return true;
            }
            return false;
        }
    }
}
