/*
 * Declares the data-access contract for reading and saving categories, master data, sessions,
 * provider details, problems and patients.
 */
using ChartNotesManager.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ChartNotesManager.DataLayer
{
    interface IDAL
    {
        ObservableCollection<Category> GetAllCategories();
        void SaveMasterData(ObservableCollection<Category> categories, string fileNmae = null);
        UserChoices GetUserChoices();
        void SaveProviderInfo();
        void SaveSession(string fileName, bool isTemplate = false);
        void LoadSession(string fileName);
        void LoadCustomCategories();
        ProviderInfo GetProviderInfo();
        ObservableCollection<Diagnosis> GetAllProblems();
        List<string> GetCategoryVersions();
        /// <summary>
        /// ref lets an implementation replace the caller's collection, not just add to it.
        /// </summary>
        void FillCategoriessFromXML(ref ObservableCollection<Category> result, string fileName = null);

        void SaveAllPatientsInfo();
        List<PatientInfo> GetAllPatients();
    }
}
