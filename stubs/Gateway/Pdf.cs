// Stands in for the app's REST services and sign-in service, which cannot be reached from here: the
// quote and lease documents they return, as a one-page PDF of text lines written by hand (catalog,
// pages, page, font, one text stream).
using System.Collections.Generic;
using System.Text;

namespace FastPass.Gateway
{
    public static class Pdf
    {
        public static byte[] Make(string title, IEnumerable<string> lines)
        {
            var text = new StringBuilder("BT /F1 16 Tf 50 790 Td (" + Escape(title) + ") Tj /F1 11 Tf 0 -28 Td");
            foreach (var line in lines)
            {
                text.Append(" (" + Escape(line) + ") Tj 0 -16 Td");
            }
            text.Append(" ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream",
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
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString());
        }

        /// <summary>
        /// One byte per character: characters outside Latin-1 become '?', and the string
        /// delimiters are escaped.
        /// </summary>
        private static string Escape(string s)
        {
            var result = new StringBuilder();
            foreach (char c in s ?? "")
            {
                char d = c > 255 ? '?' : c;
                if (d == '(' || d == ')' || d == '\\')
                {
                    result.Append('\\');
                }
                result.Append(d);
            }
            return result.ToString();
        }
    }
}
