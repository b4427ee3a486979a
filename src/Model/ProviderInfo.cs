/*
 * Serves one shared provider record, loaded lazily from the data layer on first access and cached
 * in a static field for the rest of the process. Name, degree and license getters turn null into
 * empty strings, while the other fields pass values through unchanged.
 */
using ChartNotesManager.DataLayer;
using System;

namespace ChartNotesManager.Model
{
    [Serializable]
    public sealed class ProviderInfo
    {
        #region Private Members
        private static IDAL iDAL;
        private static ProviderInfo instance;
        private string _firstName;
        private string _lastName;
        private string _degree;
        private string _license;
        private bool? _isActivated;
        private string _lastDateForTrial;
        private string _backUpFolderPath;
        private string _allowedVersionInTrial;

        private ProviderInfo()
        {

        }
        #endregion
        public static ProviderInfo Instance
        {
            get
            {
                // The DAL is created only on the first call; once instance is set, later calls
                // return the cached object without querying again.
                if (instance == null)
                {
                    iDAL = new DAL();
                    instance = iDAL.GetProviderInfo();
                    // When the data layer yields no record, an empty provider with every field at
                    // its default null or false is used instead, so Instance never returns null.
                    if (instance == null)
                    {
                        instance = new ProviderInfo();
                    }
                }

                return instance;
            }
        }

        public string LastSessionChartNoteName { get; set; }
        public string ProviderName { get; set; }
        public string Password { get; set; }
        public bool IsDefaultPasswordChanged { get; set; }
        public string FirstName { get { return _firstName ?? string.Empty; } set { _firstName = value; } }
        public string LastName { get { return _lastName ?? string.Empty; } set { _lastName = value; } }
        public string Degree { get { return _degree ?? string.Empty; } set { _degree = value; } }
        public string License { get { return _license ?? string.Empty; } set { _license = value; } }
        /// <summary>
        /// Left null when unknown, unlike the four string properties above that read as empty.
        /// </summary>
        public bool? IsActivated { get { return _isActivated; } set { _isActivated = value; } }
        public string LastDateForTrial { get { return _lastDateForTrial; } set { _lastDateForTrial = value; } }
        public string BackUpFolderPath { get { return _backUpFolderPath; } set { _backUpFolderPath = value; } }
        public string AllowedVersionInTrial { get { return _allowedVersionInTrial; } set { _allowedVersionInTrial = value; } }
    }
}
