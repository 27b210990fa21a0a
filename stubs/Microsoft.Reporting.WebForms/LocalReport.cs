// Stand-in for the ReportViewer's Microsoft.Reporting.WebForms (a renderer, not served here):
// no .rdlc layouts; Render("PDF", ...) writes a plain PDF that lists each data source's rows
// with their public property values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WebForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class Warning
    {
        public string Message { get; set; }
    }

    public class ReportParameterInfo
    {
        public ReportParameterInfo(string name, params string[] values)
        {
            Name = name;
            Values = new List<string>(values);
        }

        public string Name { get; private set; }
        public IList<string> Values { get; private set; }
    }

    public class ReportParameterInfoCollection : KeyedCollection<string, ReportParameterInfo>
    {
        protected override string GetKeyForItem(ReportParameterInfo item)
        {
            return item.Name;
        }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath)
        {
            ReportPath = reportPath;
            DataSources = new ReportDataSourceCollection();
            Parameters = new ReportParameterInfoCollection();
        }

        public string ReportPath { get; private set; }
        public ReportDataSourceCollection DataSources { get; private set; }
        public ReportParameterInfoCollection Parameters { get; private set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class LocalReport
    {
        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportEmbeddedResource { get; set; }
        public ReportDataSourceCollection DataSources { get; private set; }
        /// <summary>
        /// Declared but never raised in this stub, whereas the real LocalReport raises it so the
        /// caller can supply data for each subreport.
        /// </summary>
        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>
        /// Empty in this stub, so calling it has no effect.
        /// </summary>
        public void Refresh()
        {
        }

        /// <summary>
        /// This stub ignores deviceInfo and any report layout and supports only PDF. The real
        /// LocalReport renders the embedded .rdlc layout and also offers formats such as Excel,
        /// Word and Image.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Nur PDF: " + format);
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];

            List<string> zeilen = new List<string>();
            zeilen.Add(ReportEmbeddedResource ?? "Report");
            foreach (ReportDataSource ds in DataSources)
            {
                zeilen.Add("");
                zeilen.Add("[" + ds.Name + "]");
                IEnumerable rows = ds.Value as IEnumerable;
                if (rows == null || ds.Value is string)
                    rows = new object[] { ds.Value };
                foreach (object row in rows)
                    zeilen.AddRange(Zeilen(row));
            }
            return PdfSchreiben(zeilen);
        }

        // One row as "Name=Value" parts (public, simple properties), packed into lines of about 100 characters.
        private static IEnumerable<string> Zeilen(object row)
        {
            List<string> werte = new List<string>();
            if (row == null || row.GetType().IsPrimitive || row is string || row is Guid || row is DateTime)
                werte.Add(row == null ? "-" : Convert.ToString(row, CultureInfo.InvariantCulture));
            else
                foreach (var p in row.GetType().GetProperties())
                {
                    if (p.GetIndexParameters().Length > 0)
                        continue;
                    object v;
                    try { v = p.GetValue(row, null); }
                    catch { continue; }
                    if (v == null || (v.GetType().IsClass && !(v is string)))
                        continue;
                    werte.Add(p.Name + "=" + Convert.ToString(v, CultureInfo.InvariantCulture).Replace("\r", " ").Replace("\n", " "));
                }
            StringBuilder zeile = new StringBuilder();
            foreach (string w in werte)
            {
                if (zeile.Length > 0 && zeile.Length + w.Length > 100)
                {
                    yield return zeile.ToString();
                    zeile.Clear();
                }
                zeile.Append(zeile.Length > 0 ? "; " : "").Append(w);
            }
            yield return zeile.ToString();
        }

        // Minimal PDF 1.4: Helvetica, WinAnsi, 60 lines per page.
        private static byte[] PdfSchreiben(List<string> zeilen)
        {
            List<string> seiten = new List<string>();
            for (int i = 0; i < zeilen.Count || i == 0; i += 60)
            {
                StringBuilder s = new StringBuilder("BT /F1 9 Tf 36 806 Td 12 TL\n");
                for (int j = i; j < Math.Min(i + 60, zeilen.Count); j++)
                    s.Append("(").Append(zeilen[j].Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                seiten.Add(s.Append("ET").ToString());
            }

            Encoding latin = Encoding.GetEncoding(1252);
            List<string> objekte = new List<string>();
            objekte.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < seiten.Count; i++)
                kids.Append(4 + 2 * i).Append(" 0 R ");
            objekte.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + seiten.Count + " >>");
            objekte.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < seiten.Count; i++)
            {
                objekte.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objekte.Add("<< /Length " + latin.GetByteCount(seiten[i]) + " >>\nstream\n" + seiten[i] + "\nendstream");
            }

            MemoryStream ms = new MemoryStream();
            List<long> offsets = new List<long>();
            Action<string> schreibe = t => { byte[] b = latin.GetBytes(t); ms.Write(b, 0, b.Length); };
            schreibe("%PDF-1.4\n");
            for (int i = 0; i < objekte.Count; i++)
            {
                offsets.Add(ms.Position);
                schreibe((i + 1) + " 0 obj\n" + objekte[i] + "\nendobj\n");
            }
            long xref = ms.Position;
            StringBuilder x = new StringBuilder("xref\n0 " + (objekte.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long o in offsets)
                x.Append(o.ToString("D10")).Append(" 00000 n \n");
            x.Append("trailer\n<< /Size " + (objekte.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            schreibe(x.ToString());
            return ms.ToArray();
        }
    }
}
