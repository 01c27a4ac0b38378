/*
 * Turns each node of a ListTreeViewData into a row of six text cells and writes the rows either as
 * a plain XML file or as a minimal xlsx package. Rows builds the cells in the order of Columns.
 * ToXML turns each row into attributes of a Node element. ToExcel writes a header row from
 * Columns, then the rows as inline strings in one worksheet, zipped with the package parts a
 * spreadsheet reader needs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;
using Ionic.Zip;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;

namespace Manager
{
    /// <summary>
    /// Writes the structure objects and measurements of an open project to an Excel workbook or an
    /// XML file: one row a node, with its id, its parent's id, its name, its kind, its status and
    /// its comment.
    /// </summary>
    public class Exporter
    {
        /// <summary>
        /// Header and attribute names; both writers pair them with the cells by index, so this
        /// order must match the cell order in Rows.
        /// </summary>
        private static readonly string[] Columns = { "Id", "ParentId", "Name", "Type", "Status", "Comment" };

        private readonly ListTreeViewData datasource;

        public Exporter(ListTreeViewData datasource)
        {
            this.datasource = datasource;
        }

        private IEnumerable<string[]> Rows()
        {
            // Rows follow the list's enumeration order, and each call enumerates it again. Only
            // Status is checked for null here; the writers handle other null cells.
            return datasource.Select(item => new[]
            {
                item.Id,
                item.ParentID,
                item.Name,
                item.IsMeasurementType ? "Measurement" : "StructureObject",
                item.Status != null ? item.Status.ToString() : string.Empty,
                item.Comment
            });
        }

        public void ToXML(string path)
        {
            // A null list name becomes an empty attribute, since XAttribute does not accept a null
            // value.
            XElement root = new XElement("Export", new XAttribute("Name", datasource.Name ?? string.Empty));
            foreach (string[] row in Rows())
            {
                XElement node = new XElement("Node");
                for (int i = 0; i < Columns.Length; i++)
                {
                    // The same null rule applies per cell, so a node without a comment gets
                    // Comment="".
                    node.Add(new XAttribute(Columns[i], row[i] ?? string.Empty));
                }
                root.Add(node);
            }
            new XDocument(root).Save(path);
        }

        public void ToExcel(string path)
        {
            StringBuilder sheet = new StringBuilder();
            sheet.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
            sheet.Append("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            int rowNumber = 1;
            // The header row goes first, so with two nodes the header is row 1 and the nodes are
            // rows 2 and 3.
            foreach (string[] row in new[] { Columns }.Concat(Rows()))
            {
                sheet.Append("<row r=\"").Append(rowNumber++).Append("\">");
                foreach (string cell in row)
                {
                    // Inline strings avoid a shared string part; SecurityElement.Escape turns
                    // characters such as < and & into entities so a name cannot break the sheet
                    // XML.
                    sheet.Append("<c t=\"inlineStr\"><is><t>").Append(SecurityElement.Escape(cell ?? string.Empty)).Append("</t></is></c>");
                }
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");

            // Removes an old file so the package is built from scratch rather than added to an
            // existing archive.
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            using (ZipFile zip = new ZipFile(path))
            {
                // These fixed parts declare the content types and link the package to the workbook
                // and the workbook to its one sheet named Export. The rId1 ids must match between
                // workbook.xml and its rels part.
                zip.AddEntry("[Content_Types].xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                    "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                    "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>" +
                    "</Types>", Encoding.UTF8);
                zip.AddEntry("_rels/.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/>" +
                    "</Relationships>", Encoding.UTF8);
                zip.AddEntry("xl/workbook.xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                    "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">" +
                    "<sheets><sheet name=\"Export\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>", Encoding.UTF8);
                zip.AddEntry("xl/_rels/workbook.xml.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/>" +
                    "</Relationships>", Encoding.UTF8);
                zip.AddEntry("xl/worksheets/sheet1.xml", sheet.ToString(), Encoding.UTF8);
                zip.Save();
            }
        }
    }
}
