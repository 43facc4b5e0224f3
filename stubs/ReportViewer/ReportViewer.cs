// Stand-in for Microsoft.Reporting.WebForms (the report viewer, which cannot be had here). It has only the members the
// pages call, renders no report layout, and shows what the page gave the report: its path, its parameters and each data
// source's rows, as plain HTML tables.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public class ReportViewer : WebControl
    {
        private readonly LocalReport localReport = new LocalReport();

        public ReportViewer() : base(HtmlTextWriterTag.Div)
        {
        }

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        /// <summary>Raised by a real viewer when a drillthrough link of the report is followed; the pages wire it.</summary>
#pragma warning disable 67
        public event DrillthroughEventHandler Drillthrough;
#pragma warning restore 67

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"report\"><h3>Report: " + HttpUtility.HtmlEncode(System.IO.Path.GetFileName(localReport.ReportPath ?? "")) + "</h3>");
            writer.Write("<table class=\"report-parameters\" border=\"1\"><tr><th>Parameter</th><th>Value</th></tr>");
            foreach (ReportParameter p in localReport.Parameters)
                writer.Write("<tr><td>" + HttpUtility.HtmlEncode(p.Name) + "</td><td>" + HttpUtility.HtmlEncode(string.Join(", ", p.Values.Cast<string>())) + "</td></tr>");
            writer.Write("</table>");
            foreach (ReportDataSource source in localReport.DataSources)
            {
                writer.Write("<h4>Data source: " + HttpUtility.HtmlEncode(source.Name) + "</h4>");
                DataTable table = source.Value as DataTable;
                if (table == null)
                {
                    writer.Write("<p>" + HttpUtility.HtmlEncode(Convert.ToString(source.Value)) + "</p>");
                    continue;
                }
                writer.Write("<table class=\"report-data\" border=\"1\"><tr>");
                foreach (DataColumn c in table.Columns)
                    writer.Write("<th>" + HttpUtility.HtmlEncode(c.ColumnName) + "</th>");
                writer.Write("</tr>");
                foreach (DataRow r in table.Rows)
                {
                    writer.Write("<tr>");
                    foreach (DataColumn c in table.Columns)
                        writer.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(r[c])) + "</td>");
                    writer.Write("</tr>");
                }
                writer.Write("</table>");
            }
            writer.Write("</div>");
        }
    }

    public abstract class Report
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        internal IList<ReportParameter> Parameters
        {
            get { return parameters; }
        }

        /// <summary>Sets (or replaces, by name) the report's parameters.</summary>
        public void SetParameters(IEnumerable<ReportParameter> values)
        {
            foreach (ReportParameter p in values)
            {
                parameters.RemoveAll(x => x.Name == p.Name);
                parameters.Add(p);
            }
        }

        public ReportParameterInfoCollection GetParameters()
        {
            return new ReportParameterInfoCollection(parameters.Select(p => new ReportParameterInfo(p.Name, p.Values.Cast<string>().ToList())).ToList());
        }

        public abstract void Refresh();
    }

    public class LocalReport : Report
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        private readonly List<ReportParameter> drillthroughParameters = new List<ReportParameter>();

        public string ReportPath { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }

        /// <summary>The parameters the parent report passed to a drillthrough report.</summary>
        public IList<ReportParameter> OriginalParametersToDrillthrough
        {
            get { return drillthroughParameters; }
        }

        public override void Refresh()
        {
        }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportParameter
    {
        private readonly StringCollection values = new StringCollection();

        public ReportParameter(string name, string value)
        {
            Name = name;
            values.Add(value);
        }

        public string Name { get; set; }

        public StringCollection Values
        {
            get { return values; }
        }
    }

    public class ReportParameterInfo
    {
        internal ReportParameterInfo(string name, IList<string> values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; private set; }

        public IList<string> Values { get; private set; }
    }

    public class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list)
        {
        }
    }

    public class DrillthroughEventArgs : CancelEventArgs
    {
        public DrillthroughEventArgs(string reportPath, Report report)
        {
            ReportPath = reportPath;
            Report = report;
        }

        public string ReportPath { get; private set; }

        public Report Report { get; private set; }
    }

    public delegate void DrillthroughEventHandler(object sender, DrillthroughEventArgs e);
}
