// Stand-in for the Crystal Reports runtime (CrystalDecisions.*), a renderer not rebuilt here:
// the members the controllers call; ExportToDisk writes a one-page PDF naming what was set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum ReportObjectKind
    {
        FieldObject,
        TextObject,
        LineObject,
        BoxObject,
        PictureObject,
        SubreportObject,
    }

    public enum ExportFormatType
    {
        PortableDocFormat,
        WordForWindows,
        Excel,
    }

    public class ConnectionInfo
    {
        public string UserID { get; set; }

        public string Password { get; set; }

        public string ServerName { get; set; }

        public string DatabaseName { get; set; }
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Table
    {
        public TableLogOnInfo LogOnInfo { get; private set; } = new TableLogOnInfo();

        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo)
        {
            LogOnInfo = logOnInfo;
        }
    }

    public class Database
    {
        public IList<Table> Tables { get; } = new List<Table>();
    }

    public class ReportObject
    {
        public ReportObjectKind Kind { get; protected set; }
    }

    public class SubreportObject : ReportObject
    {
        public SubreportObject(string subreportName)
        {
            Kind = ReportObjectKind.SubreportObject;
            SubreportName = subreportName;
        }

        public string SubreportName { get; }

        public ReportDocument OpenSubreport(string subreportName)
        {
            return new ReportDocument { Name = subreportName };
        }
    }

    public class Section
    {
        public IList<ReportObject> ReportObjects { get; } = new List<ReportObject>();
    }

    public class ReportDefinition
    {
        public IList<Section> Sections { get; } = new List<Section>();
    }

    public class Subreports
    {
        public ReportDocument this[int index]
        {
            get { return new ReportDocument { Name = "Subreport" + index }; }
        }
    }

    public class ReportDocument : IDisposable
    {
        private readonly List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
        private string reportPath;

        public string Name { get; internal set; }

        public Database Database { get; } = new Database();

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        public Subreports Subreports { get; } = new Subreports();

        public string RecordSelectionFormula { get; set; } = string.Empty;

        public void Load(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException("Load report failed.", filename);
            }
            reportPath = filename;
            Name = Path.GetFileName(filename);
        }

        public void SetParameterValue(string name, object value)
        {
            SetParameter(name, value);
        }

        public void SetParameterValue(string name, object value, string subreport)
        {
            SetParameter(name + " (" + subreport + ")", value);
        }

        private void SetParameter(string key, object value)
        {
            parameters.RemoveAll(p => p.Key == key);
            parameters.Add(new KeyValuePair<string, string>(key, Convert.ToString(value, CultureInfo.InvariantCulture)));
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            var lines = new List<string> { "Report: " + Path.GetFileName(reportPath) };
            lines.AddRange(parameters.Select(p => p.Key + " = " + p.Value));
            lines.Add("Selection: " + RecordSelectionFormula);

            var content = new StringBuilder("BT\n/F1 11 Tf\n14 TL\n50 790 Td\n");
            foreach (string line in lines)
            {
                content.Append('(').Append(PdfString(line)).Append(") Tj T*\n");
            }
            content.Append("ET\n");

            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "endstream",
            };

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n")
                .Append(xref).Append("\n%%EOF\n");
            File.WriteAllBytes(fileName, Encoding.GetEncoding(28591).GetBytes(pdf.ToString()));
        }

        // Keeps printable Latin-1 (one byte a character, shown through WinAnsi); the rest becomes "?".
        private static string PdfString(string text)
        {
            var result = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '(' || c == ')' || c == '\\')
                {
                    result.Append('\\');
                }
                result.Append((c >= ' ' && c <= '~') || (c >= '\u00a0' && c <= '\u00ff') ? c : '?');
            }
            return result.ToString();
        }

        public void Close()
        {
            parameters.Clear();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
