// Stand-in for System.Web.UI.DataVisualization.Charting (the chart control, which cannot be had here). It has only the
// members the pages call and draws no picture: it binds each series' X and Y members from the data source and shows each
// series' points as a plain HTML table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class Chart : DataBoundControl
    {
        private readonly SeriesCollection series = new SeriesCollection();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SeriesCollection Series
        {
            get { return series; }
        }

        /// <summary>Fills each series that names its members with one point per data item.</summary>
        protected override void PerformDataBinding(IEnumerable data)
        {
            if (data == null)
                return;
            foreach (Series s in series)
            {
                // YValueMembers is read as a single field name, whereas the library's chart takes
                // a comma-separated list of Y fields.
                if (string.IsNullOrEmpty(s.YValueMembers))
                    continue;
                s.Points.Clear();
                foreach (object item in data)
                {
                    string x = string.IsNullOrEmpty(s.XValueMember) ? null : Convert.ToString(DataBinder.GetPropertyValue(item, s.XValueMember));
                    string y = Convert.ToString(DataBinder.GetPropertyValue(item, s.YValueMembers));
                    s.Points.Add(new DataPoint(x, y));
                }
            }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (Series s in series)
            {
                writer.Write("<table class=\"chart-series\" border=\"1\"><caption>" + HttpUtility.HtmlEncode(s.Name) + "</caption><tr><th>X</th><th>Y</th></tr>");
                foreach (DataPoint p in s.Points)
                    writer.Write("<tr><td>" + HttpUtility.HtmlEncode(p.AxisLabel) + "</td><td>" + HttpUtility.HtmlEncode(p.YValue) + "</td></tr>");
                writer.Write("</table>");
            }
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series this[string name]
        {
            get
            {
                Series s = this.FirstOrDefault(x => x.Name == name);
                if (s == null)
                    throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the 'SeriesCollection'.");
                return s;
            }
        }
    }

    public class Series
    {
        private readonly List<DataPoint> points = new List<DataPoint>();

        public string Name { get; set; }

        public string XValueMember { get; set; }

        public string YValueMembers { get; set; }

        public List<DataPoint> Points
        {
            get { return points; }
        }

        /// <summary>Sorts the series' points by their Y value (or by their X label).</summary>
        public void Sort(PointSortOrder order, string sortBy)
        {
            Comparison<DataPoint> compare;
            if (string.Equals(sortBy, "Y", StringComparison.OrdinalIgnoreCase))
                compare = (a, b) => a.Y.CompareTo(b.Y);
            else
                compare = (a, b) => string.Compare(a.AxisLabel, b.AxisLabel, StringComparison.Ordinal);
            // Only "Y", in any case, sorts by value here, and a Y that does not parse counts as 0.
            // Every other sortBy, X included, compares axis labels as ordinal strings, whereas the
            // library sorts X by the points' X values.
            points.Sort(order == PointSortOrder.Ascending ? compare : (a, b) => compare(b, a));
        }
    }

    public class DataPoint
    {
        public DataPoint(string axisLabel, string yValue)
        {
            AxisLabel = axisLabel;
            YValue = yValue;
        }

        public string AxisLabel { get; private set; }

        public string YValue { get; private set; }

        internal double Y
        {
            get
            {
                double y;
                return double.TryParse(YValue, NumberStyles.Any, CultureInfo.InvariantCulture, out y) ? y : 0;
            }
        }
    }

    public enum PointSortOrder
    {
        Ascending,
        Descending
    }
}
