// Stands in for the remote erosion services' IET report service (a plain PDF listing the iet_data sent, served at
// the link it returns) and feedback/logging service (keeps the posted form and file in a folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ErosionServices
{
    internal static class Reports
    {
        private static readonly Dictionary<string, byte[]> Pdfs = new Dictionary<string, byte[]>();
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        internal static JObject Create(JObject req, string host)
        {
            var data = Program.Value(Program.Params(req), "iet_data") as JObject;
            if (data == null) return Program.Failed("iet_data was not sent");
            var lines = new List<string> { "Integrated Erosion Toolkit report" };
            foreach (JProperty section in data.Properties())
            {
                lines.Add("");
                lines.Add(section.Name.Replace('_', ' ').ToUpperInvariant());
                foreach (JProperty field in (section.Value as JObject ?? new JObject()).Properties())
                {
                    var rows = field.Value as JArray;
                    if (rows == null)
                    {
                        lines.Add("  " + field.Name.Replace('_', ' ') + ": " + Text(field.Value));
                        continue;
                    }
                    var objects = rows.OfType<JObject>().ToList();
                    if (objects.Count > 0)
                        lines.Add("  " + string.Join(" | ", objects[0].Properties().Select(c => c.Name)));
                    lines.AddRange(objects.Select(o => "  " + string.Join(" | ", o.Properties().Select(c => Text(c.Value)))));
                }
            }
            string id = Guid.NewGuid().ToString("N");
            lock (Pdfs) Pdfs[id] = Pdf(lines);
            JObject answer = Program.Finished(Program.Item("report", host + "/svc-report/files/" + id + ".pdf"));
            answer["metainfo"]["suid"] = id;
            return answer;
        }

        internal static byte[] File(string name)
        {
            byte[] pdf;
            lock (Pdfs) Pdfs.TryGetValue(name.Replace(".pdf", ""), out pdf);
            return pdf;
        }

        private static string Text(JToken t)
        {
            return t.Type == JTokenType.String ? (string)t : t.ToString(Formatting.None);
        }

        /// <summary>A PDF of text lines in 9 pt Courier, 62 lines a page, lines wrapped at 100 characters.</summary>
        private static byte[] Pdf(List<string> text)
        {
            var lines = text.SelectMany(l => Enumerable.Range(0, Math.Max(1, (l.Length + 99) / 100))
                .Select(i => l.Substring(i * 100, Math.Min(100, l.Length - i * 100)))).ToList();
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>" };
            var kids = new List<string>();
            for (int first = 0; first < lines.Count; first += 62)
            {
                kids.Add(objects.Count + 1 + " 0 R");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count + 2) + " 0 R >>");
                string content = "BT /F1 9 Tf 11 TL 40 762 Td\n" + string.Concat(lines.Skip(first).Take(62)
                    .Select(l => "(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '\n")) + "ET";
                objects.Add("<< /Length " + Latin1.GetByteCount(content) + " >>\nstream\n" + content + "\nendstream");
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(Latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = Latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("0000000000")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Latin1.GetBytes(pdf.ToString());
        }

        /// <summary>
        /// The multipart form of the feedback: "param" (the JSON request with comment and email) and the zip in
        /// "file1". Kept in feedback/&lt;time&gt;-&lt;id&gt;/ under the working directory; Failed if email or comment is empty.
        /// </summary>
        internal static JObject Feedback(byte[] data, string contentType)
        {
            Match b = Regex.Match(contentType ?? "", "boundary=\"?([^\";]+)\"?");
            if (!b.Success) return Program.Failed("a multipart/form-data body was expected");
            string param = null;
            var files = new Dictionary<string, byte[]>();
            foreach (string part in Latin1.GetString(data).Split(new[] { "--" + b.Groups[1].Value }, StringSplitOptions.None).Skip(1))
            {
                int head = part.IndexOf("\r\n\r\n");
                if (head < 0) continue;
                string headers = part.Substring(0, head), content = part.Substring(head + 4);
                if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
                Match file = Regex.Match(headers, "filename=\"([^\"]*)\""), name = Regex.Match(headers, "(?<!file)name=\"([^\"]*)\"");
                if (file.Success)
                    files[Path.GetFileName(file.Groups[1].Value.Replace('\\', '/'))] = Latin1.GetBytes(content);
                else if (name.Success && name.Groups[1].Value == "param")
                    param = Encoding.UTF8.GetString(Latin1.GetBytes(content));
            }
            if (param == null) return Program.Failed("the form field param was not sent");
            var prm = Program.Params(JObject.Parse(param));
            string comment = (string)Program.Value(prm, "comment"), email = (string)Program.Value(prm, "email");
            if (string.IsNullOrWhiteSpace(comment) || string.IsNullOrWhiteSpace(email)) return Program.Failed("email and comment are required");

            string dir = Path.Combine("feedback", DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(dir);
            System.IO.File.WriteAllText(Path.Combine(dir, "param.json"), param);
            foreach (var f in files)
                System.IO.File.WriteAllBytes(Path.Combine(dir, f.Key == "" ? "file" : f.Key), f.Value);
            return Program.Finished(Program.Item("saved", Path.GetFullPath(dir)), Program.Item("files", files.Count));
        }
    }
}
