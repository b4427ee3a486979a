/*
 * Holds basic patient identity and can swap null name and ID strings for empty ones.
 */
using System;

namespace ChartNotesManager.Model
{
    public class PatientInfo
    {
        public string PatientID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }

        public int Gender { get; set; }
        public DateTime? DOB { get; set; }

        /// <summary>
        /// Only the three string fields are touched; DOB stays null if unset and Gender keeps its
        /// value.
        /// </summary>
        public void UpdateDBNullValues()
        {
            if (FirstName == null)
            {
                FirstName = string.Empty;
            }

            if (LastName == null)
            {
                LastName = string.Empty;
            }

            if (PatientID == null)
            {
                PatientID = string.Empty;
            }
        }
    }
}
