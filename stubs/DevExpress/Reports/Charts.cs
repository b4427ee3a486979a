// Stand-in for DevExpress: chart series (DevExpress.XtraCharts). A series reads its points from DataSource: per row,
// the ArgumentDataMember field and the first ValueDataMembers field. XRChart prints them as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public enum ViewType
    {
        Bar
    }

    public partial class ValueDataMemberCollection
    {
        private readonly string[] members = new string[1];

        public string this[int index]
        {
            get { return members[index]; }
            set { members[index] = value; }
        }
    }

    public partial class Series
    {
        public Series(string name, ViewType view)
        {
            Name = name;
            View = view;
        }

        public string Name { get; set; }

        public ViewType View { get; set; }

        public object DataSource { get; set; }

        public string ArgumentDataMember { get; set; }

        public ValueDataMemberCollection ValueDataMembers { get; } = new ValueDataMemberCollection();

        // The points as argument and value texts, one per row of DataSource.
        public List<KeyValuePair<string, string>> GetPoints()
        {
            var points = new List<KeyValuePair<string, string>>();
            IList rows = DataSource == null ? null : ListBindingHelper.GetList(DataSource) as IList;
            if (rows == null)
            {
                return points;
            }
            foreach (object row in rows)
            {
                points.Add(new KeyValuePair<string, string>(GetText(row, ArgumentDataMember), GetText(row, ValueDataMembers[0])));
            }
            return points;
        }

        private static string GetText(object row, string member)
        {
            object value = member == null ? null : TypeDescriptor.GetProperties(row)[member]?.GetValue(row);
            return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    public partial class SeriesCollection : List<Series>
    {
    }
}
