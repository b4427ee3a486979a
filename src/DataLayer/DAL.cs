/*
 * Reads and writes the application's XML files under C:/LocalStorage: master categories, category
 * versions, user choices, provider info, custom categories, the patient list and chartnote session
 * files. SaveSession writes the chart notes as a DataTable, whose root element is DocumentElement.
 * Unless the save is a template, three Append methods then reopen the file in turn and add patient
 * info, reminders and a category-version record under that root. LoadSession reads all of these
 * back through a DataSet, restoring the matching category version first. Most methods read or
 * replace state held on HomeView and its view model, and LoadSession reports back to the view
 * through the static callbacks.
 */
using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using ChartNotesManager.Model;
using ChartNotesManager.Views;
using ChartnotesManager;
using ChartnotesManager.Helper;
using ChartnotesManager.Model;
using ChartnotesManager.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
namespace ChartNotesManager.DataLayer
{
    public class DAL : IDAL
    {
        #region [Events]
        /// <summary>
        /// Invoked with false once LoadSession has rebuilt the notes; the null-conditional call
        /// lets loading run with no subscriber.
        /// </summary>
        public static Action<bool> ValidateAndUpdateHomeView { get; set; }
        /// <summary>
        /// Receives the path of the session file LoadSession just read.
        /// </summary>
        public static Action<string> UpdateLoadedFileName { get; set; }
        #endregion
        /// <summary>
        /// Shared between load and save: LoadSession sets it from the session's
        /// ChartnoteCategoryInfo row, and AppendChartNoteCategoryInfoInXML sets it to the version
        /// file it writes.
        /// </summary>
        public static string CategoryFileName { get; set; }
        public ObservableCollection<Category> GetAllCategories()
        {
            ObservableCollection<Category> results = new ObservableCollection<Category>();
            // When the view model already holds categories, that same collection is returned;
            // otherwise the default file is read on every call and the result is not stored back.
            if (HomeView.vm.Categories is null)
            {
                //If current category dont specify any category version type then use default one
                this.FillCategoriessFromXML(ref results);
                return results;
            }

            return HomeView.vm.Categories;
        }

        public UserChoices GetUserChoices()
        {
            // Returns null when the file is absent, so callers must handle a missing choices file.
            var filePath = @"C:/LocalStorage/UserChoices.xml";
            if (File.Exists(filePath))
            {
                var serializer = new XmlSerializer(typeof(UserChoices));
                using (var reader = new StreamReader(filePath))
                {
                    return serializer.Deserialize(reader) as UserChoices;
                }
            }

            return null;
        }

        public void LoadSession(string fileName)
        {
            // The existing PatientInfo object is updated field by field instead of being replaced,
            // so anything already bound to it sees the loaded values.
            PatientInfo currentPatientInfo = HomeView.vm.PatientInfo;
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(File.ReadAllText(fileName)));
            var dt = ds.Tables["ChartNotes"];

            if (ds.Tables.Contains("ChartnoteCategoryInfo"))
            {
                // Only the first row is read; the path is the one AppendChartNoteCategoryInfoInXML
                // recorded when the session was saved.
                CategoryFileName = ds.Tables["ChartnoteCategoryInfo"].Rows[0].Field<string>("FileName");
                ObservableCollection<Category> versionCategories = new ObservableCollection<Category>();
                if (File.Exists(CategoryFileName))
                {
                    // The version's categories replace the view model's before the rows are
                    // converted, so the date-column test below uses the category types the session
                    // was saved with.
                    FillCategoriessFromXML(ref versionCategories, CategoryFileName);
                    HomeView.vm.Categories = versionCategories;
                    MasterDataManager.RefreshRows?.Invoke(false);
                }
                else
                {
                    // When the version file is gone, the user is warned and loading continues with
                    // the categories already in memory.
                    var message = $"Category version[{CategoryFileName}], using which the selected chartnote was created is not present at it's location. Application may not work correctly.";
                    CustomMessageBox messageBox = new CustomMessageBox(ChartnotesManager.Properties.Resources.SeriousWarning, message, MessageBoxButtons.OK, Screens.Default, false, false);
                    messageBox.ShowDialog();
                }
            }

            if (ds.Tables.Contains("PatientInfo"))
            {
                var dtPatientInfo = ds.Tables["PatientInfo"];
                // Only the first patient row is used. Names and DOB are stored encrypted and
                // decrypted here, while PatientID and Gender are stored as plain text.
                var loadedPatientInfo = dtPatientInfo.AsEnumerable().Select(row =>
                {
                    var result =
                        new PatientInfo
                        {
                            FirstName = EncryptDecryptHelper.Decrypt(row.Field<string>("FirstName")),
                            LastName = EncryptDecryptHelper.Decrypt(row.Field<string>("LastName"))

                        };

                    // A file with no Gender column gives -1, the same value used for "no patient"
                    // below.
                    result.Gender = dtPatientInfo.Columns.Contains("Gender") ? row.Field<string>("Gender").ToInt() : -1;
                    result.PatientID = row.Field<string>("PatientID");
                    // An empty DOB gives null, and Decrypt is only called on non-empty text.
                    result.DOB = string.IsNullOrEmpty(row.Field<string>("DOB")) ? (DateTime?)null : Convert.ToDateTime(EncryptDecryptHelper.Decrypt(row.Field<string>("DOB")));
                    return result;
                }).FirstOrDefault();

                if (loadedPatientInfo != null)
                {
                    currentPatientInfo.PatientID = loadedPatientInfo.PatientID;
                    currentPatientInfo.FirstName = loadedPatientInfo.FirstName;
                    currentPatientInfo.LastName = loadedPatientInfo.LastName;
                    currentPatientInfo.Gender = loadedPatientInfo.Gender;
                    // DateTime.MinValue is treated the same as a missing date of birth.
                    currentPatientInfo.DOB = (loadedPatientInfo.DOB != null) && (loadedPatientInfo.DOB != DateTime.MinValue) ? loadedPatientInfo.DOB : null;

                    HomeView.PopulatePatientInfo?.Invoke();
                }
            }
            else
            {
                // A session without patient info clears the current fields, so the previous
                // patient's details do not remain on screen.
                currentPatientInfo.PatientID = string.Empty;
                currentPatientInfo.FirstName = string.Empty;
                currentPatientInfo.LastName = string.Empty;
                currentPatientInfo.Gender = -1;
                currentPatientInfo.DOB = null;
                HomeView.PopulatePatientInfo?.Invoke();
            }

            // When the file has no Reminder table, the existing ReminderConfiguration is left
            // unchanged.
            if (ds.Tables.Contains("Reminder"))
            {
                var dtReminder = ds.Tables["Reminder"];
                HomeView.ReminderConfiguration = dtReminder.AsEnumerable().Select(row => new Reminder
                {
                    CategoryName = row.Field<string>("CategoryName"),
                    SourceNoteIndex = row.Field<string>("SourceNoteIndex").ToInt(),
                    TargetNoteIndex = row.Field<string>("TargetNoteIndex").ToInt()
                }).ToList();
            }

            // Checking there is no note present in the collection before applying chartnotes from session.
            HomeView.vm.ChartNotesCollection.Clear();

            // Each row becomes an ExpandoObject keyed by column name, so the grid sees every
            // column of the file as a property.
            foreach (DataRow row in dt.Rows)
            {
                IDictionary<string, object> expando = new ExpandoObject();

                foreach (DataColumn col in dt.Columns)
                {
                    // Columns whose name contains "time" are shown as clock time only, for example
                    // "02:30 PM"; values of date columns (Date and SignedDate categories and the
                    // sign dates) are shown as a date, for example "Mon, Mar/4/2024".
                    if (col.ToString().ToLower().Contains("time"))
                    {
                        // Any cell text that parses as a date is reformatted to its time.
                        if (DateTime.TryParse(row[col.ColumnName].ToString(), out DateTime dateTime))
                        {
                            expando.Add(col.ToString(), dateTime.ToString("hh:mm tt"));
                        }
                        else
                        {
                            // Text that does not parse is kept as the raw cell value, and an empty
                            // cell becomes null.
                            expando.Add(col.ToString(), row[col.ColumnName].ToString() == string.Empty ? null : row[col.ColumnName]);
                        }
                    }
                    else
                    {
                        // The time test runs first, so a column whose name contains "time" is
                        // never formatted as a date, even when it is a Date category.
                        if ((HomeView.vm.Categories.Any(x => x.CategoryName == col.ColumnName && (x.CategoryType == CategoryType.Date || x.CategoryType == CategoryType.SignedDate)) || col.ColumnName.EndsWith("SignDate")) && DateTime.TryParse(row[col.ColumnName].ToString(), out DateTime dateTime))
                        {
                            expando.Add(col.ToString(), dateTime.ToString("ddd, MMM/d/yyyy"));
                        }
                        else
                        {
                            expando.Add(col.ToString(), row[col.ColumnName].ToString() == string.Empty ? null : row[col.ColumnName]);
                        }
                    }
                }

                ((INotifyPropertyChanged)expando).PropertyChanged += ExpandoObjectManager.ChartNotesViewModel_PropertyChanged;
                // The property-changed handler is attached before the note joins the collection,
                // so edits to loaded notes are tracked like those to new ones.
                HomeView.vm.ChartNotesCollection.Add((ExpandoObject)expando);
            }
            // Custom categories are reloaded only after the notes are in place, and the view
            // callbacks fire last.
            LoadCustomCategories();
            ValidateAndUpdateHomeView?.Invoke(false);
            UpdateLoadedFileName?.Invoke(fileName);
        }

        public void LoadCustomCategories()
        {
            var filePath = @"C:/LocalStorage/CustomCategories.xml";
            if (File.Exists(filePath))
            {
                // The old list is emptied only when a file exists to replace it; with no file, the
                // current custom categories are kept.
                HomeView.CustomSelectedCategories.Clear();
                using (StreamReader reader = new StreamReader(filePath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<Category>), new XmlRootAttribute("Custom_Categories"));
                    HomeView.CustomSelectedCategories = (List<Category>)serializer.Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// Fills gaps before the table is written. Int32, Single, Double and Decimal cells that
        /// hold DBNull become 0, and string cells that are DBNull or only whitespace become "" (for
        /// example "  " becomes ""). Columns of other types are left as they are. Types are matched
        /// by their full type name.
        /// </summary>
        public void SetValueForNull(DataTable dt)
        {
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (dt.Columns[i].DataType.ToString() == "System.Int32" ||
                        dt.Columns[i].DataType.ToString() == "System.Single" ||
                        dt.Columns[i].DataType.ToString() == "System.Double" ||
                        dt.Columns[i].DataType.ToString() == "System.Decimal")
                    {
                        //Checking Column for value DBnull 
                        if (dt.Rows[j][i] == DBNull.Value)
                        {
                            dt.Rows[j][i] = 0;
                        }
                    }
                    else if (dt.Columns[i].DataType.ToString() == "System.String")
                    {
                        if (dt.Rows[j][i] == DBNull.Value || dt.Rows[j][i].ToString().Trim() == "")
                        {
                            dt.Rows[j][i] = string.Empty;
                        }
                    }
                }
            }
        }

        public void SaveProviderInfo()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ProviderInfo));
            // Overwrites the file each time with the current singleton.
            using (StreamWriter writer = new StreamWriter(@"C:/LocalStorage/ProviderInfo.xml"))
            {
                serializer.Serialize(writer, ProviderInfo.Instance);
            }
        }

        public void SaveSession(string fileName, bool isTemplate = false)
        {
            // Works from a snapshot of the current notes; ExpandoListToDataTable turns their
            // properties into columns.
            List<ExpandoObject> list = HomeView.vm.ChartNotesCollection.ToList();
            DataTable dt = ExpandoObjectManager.ExpandoListToDataTable(list);
            SetValueForNull(dt);
            // These two columns should be false, when we are creating session or templates.
            // This is being done to not to restore grouping during template load.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The table must have IsSelected and IsCopied columns, because the DataRow indexer
                // throws on an unknown column name.
                dt.Rows[i]["IsSelected"] = false;
                dt.Rows[i]["IsCopied"] = false;
            }
            dt.TableName = "ChartNotes";
            // Writing a table with no DataSet produces the DocumentElement root that the Append
            // methods look up.
            dt.WriteXml(fileName);
            // Templates hold only the notes; patient data, reminders and the category version are
            // written for sessions only.
            if (!isTemplate)
            {
                AppendPatientInfoInXML(fileName, HomeView.vm.PatientInfo);
                AppendRemindersInfoInXML(fileName, HomeView.ReminderConfiguration);
                // A session save needs at least one note whose DateOfService converts to a date,
                // because First throws on an empty list.
                var firstChartnote = list.First();
                var firstNoteDOS = Convert.ToDateTime(((IDictionary<string, object>)firstChartnote)["DateOfService"]);
                AppendChartNoteCategoryInfoInXML(fileName, firstNoteDOS);
            }
            // Provider info and custom categories are saved for templates and sessions alike.
            SaveProviderInfo();
            SaveCustomChartNoteQuality();
        }

        public void SaveCustomChartNoteQuality()
        {
            List<Category> list = HomeView.CustomSelectedCategories;
            // The Custom_Categories root matches the one LoadCustomCategories expects when it
            // reads the file.
            XmlSerializer serializer = new XmlSerializer(typeof(List<Category>), new XmlRootAttribute("Custom_Categories"));
            using (StreamWriter writer = new StreamWriter(@"C:/LocalStorage/CustomCategories.xml"))
            {
                serializer.Serialize(writer, list);
            }
        }

        public void AppendPatientInfoInXML(string FullPath, PatientInfo patientInfo)
        {
            patientInfo.UpdateDBNullValues();
            // A copy is serialized so the encrypted names never overwrite the live patient object;
            // DOB is left unset on the copy and filled in after serialization.
            var temp = new PatientInfo();
            temp.PatientID = patientInfo.PatientID;
            temp.FirstName = EncryptDecryptHelper.Encrypt(patientInfo.FirstName);
            temp.LastName = EncryptDecryptHelper.Encrypt(patientInfo.LastName);
            temp.Gender = patientInfo.Gender;

            XmlDocument xd = new XmlDocument();
            xd.LoadXml(File.ReadAllText(FullPath));
            // AppendChild on the root's navigator adds the serialized object as the last child of
            // DocumentElement. The empty namespaces stop the xsi and xsd declarations from being
            // written.
            XPathNavigator rootNavigator = xd.GetElementsByTagName("DocumentElement")[0].CreateNavigator();
            var emptyNamespaces = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
            using (XmlWriter writer = rootNavigator.AppendChild())
            {
                var serializer = new XmlSerializer(temp.GetType());
                writer.WriteWhitespace("");
                serializer.Serialize(writer, temp, emptyNamespaces);
                // Closing the writer commits the appended XML into the document before it is
                // saved.
                writer.Close();
            }
            var dobNode = xd.GetElementsByTagName("DOB")[0];
            // The text of the first DOB element is replaced with the encrypted short-date string
            // of the live patient's DOB.
            dobNode.InnerText = EncryptDecryptHelper.Encrypt(patientInfo.DOB?.ToShortDateString());
            xd.Save(FullPath);
        }

        public void AppendRemindersInfoInXML(string FullPath, List<Reminder> Reminders)
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(File.ReadAllText(FullPath));
            XPathNavigator rootNavigator = xd.GetElementsByTagName("DocumentElement")[0].CreateNavigator();
            var emptyNamespaces = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
            using (XmlWriter writer = rootNavigator.AppendChild())
            {
                var serializer = new XmlSerializer(Reminders.GetType());
                writer.WriteWhitespace("");
                // The reminder list is written under the same root, and LoadSession reads its
                // Reminder elements back as the Reminder table.
                serializer.Serialize(writer, Reminders, emptyNamespaces);
                writer.Close();
            }
            xd.Save(FullPath);
        }

        public void AppendChartNoteCategoryInfoInXML(string xmlPath, DateTime firstNoteDOS)
        {
            ChartnoteCategoryInfo categoryInfo = new ChartnoteCategoryInfo();
            var month = firstNoteDOS.Month.ToString().PadLeft(2, '0');
            var day = firstNoteDOS.Day.ToString().PadLeft(2, '0');
            var year = firstNoteDOS.Year;
            // The date is written month, day, year with zero padding, so 4 March 2024 becomes
            // "03042024". A patient with first name F and last name L then gets the file
            // Categories_F_L_03042024.xml.
            var categoryFN = string.Format("{0}{1}{2}", month, day, year);
            var sessionFN = String.Format("{0}_{1}_{2}", HomeView.vm.PatientInfo.FirstName, HomeView.vm.PatientInfo.LastName, categoryFN);
            // Path.GetFileName keeps only the part after the last directory separator, so a
            // separator inside a name cannot move the file out of Category_Versions.
            categoryInfo.FileName = $@"C:/LocalStorage/Category_Versions/Categories_{Path.GetFileName(sessionFN)}.xml";
            CategoryFileName = categoryInfo.FileName;
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(File.ReadAllText(xmlPath));
            XPathNavigator rootNavigator = xd.GetElementsByTagName("DocumentElement")[0].CreateNavigator();
            var emptyNamespaces = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
            using (XmlWriter writer = rootNavigator.AppendChild())
            {
                var serializer = new XmlSerializer(typeof(ChartnoteCategoryInfo));
                writer.WriteWhitespace("");
                serializer.Serialize(writer, categoryInfo, emptyNamespaces);
                writer.Close();
            }
            xd.Save(xmlPath);
            // The current categories are written to the version file named in the session. A later
            // save for the same patient and date overwrites that file.
            SaveMasterData(HomeView.vm.Categories, $@"C:/LocalStorage/Category_Versions/Categories_{Path.GetFileName(sessionFN)}.xml");
        }

        public ProviderInfo GetProviderInfo()
        {
            var filePath = @"C:/LocalStorage/ProviderInfo.xml";
            if (File.Exists(filePath))
            {
                var serializer = new XmlSerializer(typeof(ProviderInfo));
                using (var reader = new StreamReader(filePath))
                {
                    return serializer.Deserialize(reader) as ProviderInfo;
                }
            }

            // Null means no provider file has been saved yet.
            return null;
        }

        public void FillCategoriessFromXML(ref ObservableCollection<Category> result, string fileName = null)
        {
            var xs = new XmlSerializer(typeof(ObservableCollection<Category>));
            using (var reader = new StreamReader(fileName ?? @"C:/LocalStorage/Categories.xml"))
            {
                // The ref argument is replaced by the newly deserialized collection, not filled. A
                // null fileName reads the default Categories.xml, and the file must exist because
                // StreamReader throws when it does not.
                result = xs.Deserialize(reader) as ObservableCollection<Category>;
            }
        }

        public void SaveMasterData(ObservableCollection<Category> categories, string fileNmae = null)
        {
            var xs = new XmlSerializer(typeof(ObservableCollection<Category>));
            // A null path overwrites the default master file that GetAllCategories falls back to.
            using (var writer = new StreamWriter(fileNmae ?? @"C:/LocalStorage/Categories.xml"))
            {
                xs.Serialize(writer, categories);
            }
        }

        /// <summary>
        /// The problems are the options of the Diagnosis(primary) category, each written "Name (Code)",
        /// numbered from 1 in their order.
        /// </summary>
        public ObservableCollection<Diagnosis> GetAllProblems()
        {
            // A missing Diagnosis(primary) category gives an empty collection.
            var options = this.GetAllCategories().FirstOrDefault(x => x.CategoryName == "Diagnosis(primary)")?.CategoryOptions ?? new List<CategoryOptions>();
            return new ObservableCollection<Diagnosis>(options.Select((option, index) =>
            {
                // Splitting "Pain (P1)" on both parentheses gives "Pain ", "P1" and "", which
                // yields the name "Pain", the code "P1" and the sequence number 1 for the first
                // option. An option without parentheses gets an empty code.
                var parts = option.Options.Split('(', ')');
                return new Diagnosis { SequenceNo = index + 1, ProblemName = parts[0].Trim(), DiagnosisCode = parts.Length > 1 ? parts[1] : string.Empty };
            }));
        }

        public List<string> GetCategoryVersions()
        {
            List<string> categoryVersions = new List<string>();
            var categoryVersionFolderPath = new DirectoryInfo(@"C:/LocalStorage/Category_Versions");
            // Only file names are returned, not full paths, and the folder must exist because
            // GetFiles throws otherwise.
            foreach (var file in categoryVersionFolderPath.GetFiles("*" + ".xml"))
            {
                categoryVersions.Add(file.Name);
            }
            return categoryVersions;
        }

        public void SaveAllPatientsInfo()
        {
            var xs = new XmlSerializer(typeof(List<PatientInfo>));
            // Overwrites the patient list file with HomeView.TotalPatients.
            using (var writer = new StreamWriter(@"C:/LocalStorage/AllPatients.xml"))
            {
                xs.Serialize(writer, HomeView.TotalPatients);
            }
        }

        public List<PatientInfo> GetAllPatients()
        {
            var result = new List<PatientInfo>();
            var xs = new XmlSerializer(typeof(List<PatientInfo>));
            // A missing file gives an empty list rather than null.
            if (File.Exists(@"C:/LocalStorage/AllPatients.xml"))
            {
                using (var reader = new StreamReader(@"C:/LocalStorage/AllPatients.xml"))
                {
                    result = xs.Deserialize(reader) as List<PatientInfo>;
                }
            }
            return result;
        }
    }
}
