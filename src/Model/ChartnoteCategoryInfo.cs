/*
 * Holds a file name as its only property.
 */
using DevExpress.XtraEditors;
using ChartnotesManager.Properties;
using ChartNotesManager.Enums;
using System.ComponentModel.DataAnnotations;

namespace ChartnotesManager.Model
{
    public class ChartnoteCategoryInfo
    {
        public string FileName { get; set; }
    }
}
