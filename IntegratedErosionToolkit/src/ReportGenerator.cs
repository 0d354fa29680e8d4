/*
 * Writes PDF reports with iTextSharp and then opens each finished file through the shell. The
 * summary report turns every column and row of a DataTable into a landscape A4 table. The graph
 * report puts the images gathered by a ReportGraph one after another below a title. Both public
 * builders share the doc field with createTitleSection, so the title can only be written once doc
 * has been created and opened. Both report any exception through the returned IETResult instead of
 * throwing it.
 */
using System;
using NLog;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    class ReportGenerator
    {
        /// <summary>
        /// Replaced by each report method and read by createTitleSection, which writes into
        /// whichever document was opened last.
        /// </summary>
        private iTextSharp.text.Document doc;
        public IETResult generatePlannningSummaryReport(DataTable dTable, string author, string fileName)
        {

            IETResult result = new IETResult();
            try
            {
                // create document, file, and open document
                doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4.Rotate(), 0, 0, (float)0.0, 0);
                // FileMode.Create overwrites any existing file of that name; the writer sends
                // everything added to doc into this stream once doc is opened.
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(fileName, FileMode.Create));
                doc.Open();

                // add metadata
                doc.AddTitle("Integrated Erosion Tool Summary Report");
                doc.AddAuthor(author);
                doc.AddCreationDate();

                // create the title section of the document
                createTitleSection("Integrated Erosion Tool Summary Report", author);
                               
                // add a line
                doc.Add(Chunk.NEWLINE);

                // set up table for inforamation
                PdfPTable table = new PdfPTable(dTable.Columns.Count);

                // Set column widths
                float[] colWidths = new float[dTable.Columns.Count];

                // make header only show up once and make outline
                table.HeaderRows = 1;
                // Each header cell gets gray fill and 8-point text. The two narrow columns get 35
                // points and all others 75, so 5 columns including SCI total 35 + 4 × 75 = 335
                // points.
                for (int i = 0; i < dTable.Columns.Count; i++)
                {
                    PdfPCell cell = new PdfPHeaderCell();
                    cell.GrayFill = 0.6f;
                    cell.Name = dTable.Columns[i].ColumnName;
                    cell.Phrase = new Phrase(dTable.Columns[i].ColumnName);
                    cell.Phrase.Font.Size = 8;
                    if (dTable.Columns[i].ColumnName == "Average Annual STIR" ||
                        dTable.Columns[i].ColumnName == "SCI")
                        colWidths[i] = 35;
                    else
                        colWidths[i] = 75;
                        
                    table.AddCell(cell);
                }
                // With LockedWidth set, the table keeps these absolute per-column widths instead
                // of stretching to fit the page.
                table.SetTotalWidth(colWidths);
                table.LockedWidth = true;

                // fill in information from the data table
                for (int i = 0; i < dTable.Rows.Count; i++)
                {
                    DataRow dRow = dTable.Rows[i];
                    for (int j = 0; j < dTable.Columns.Count; j++)
                    {
                        // Every value is converted with ToString, so a DBNull field prints as an
                        // empty cell.
                        PdfPCell cell = new PdfPCell(new Phrase(dRow[j].ToString()));
                        cell.Phrase.Font.Size = 6;
                        // Odd row indexes are filled: row 0 stays white, row 1 is gray, row 2 is
                        // white, and so on.
                        if(i%2==1) // add grey fill to every other row
                            cell.GrayFill = 0.75f;
                        table.AddCell(cell);
                    }
                }

                doc.Add(table);

                // Closing finishes the PDF and releases the file before the shell opens it in the
                // default viewer.
                doc.Close();

                
                Process.Start(fileName);
                
            }
            catch (Exception err)
            {
                // The error flag and message replace a thrown exception, so callers must check the
                // result.
                result.error = true;
                result.e_message = err.Message;
                // Closing the document also closes its file, which is otherwise left locked.
                if (doc != null && doc.IsOpen())
                    doc.Close();
            }

            return result;
        }

        private void createTitleSection(string titleString, String author)
        {
            Phrase phrase = new Phrase(titleString);
            phrase.Font.Size = 14;
            phrase.Font.SetStyle(iTextSharp.text.Font.BOLD);
            
            Paragraph par = new Paragraph(phrase);
            par.Add(Chunk.NEWLINE);

            // The graph report passes null here, so its title block has no author line.
            if (author != null)
            {
                par.Add(author);
                par.Add(Chunk.NEWLINE);
            }
            // Local time, with year, month, day, hour and minute separated by colons.
            par.Add("Created on " + DateTime.Now.ToString("yyyy:MM:dd:HH:mm"));
            par.Alignment = Element.ALIGN_CENTER;
            doc.Add(par);
        }

        /// <summary>
        /// Builds a ReportGraph from the area, layer and series, then hands it to the overload
        /// below, which does all the file writing.
        /// </summary>
        public IETResult createGraphReport(string fileName, AoA storedAoA, ESRI.ArcGIS.Carto.IFeatureLayer layer, List<GraphData> graphData, Logger logger)
        {

            IETResult result;

            ReportGraph grapher = new ReportGraph(storedAoA, layer, graphData, logger);
            result = createGraphReport(fileName, grapher);
            return result;
        }


        public IETResult createGraphReport(string fileName, ReportGraph grapher)
        {
            IETResult result = new IETResult();

            try
            {
                // The out parameter replaces result with the one the grapher filled, so its flags
                // reach the caller when nothing throws. An empty list gives a PDF holding only the
                // title.
                List<System.Drawing.Image> images = grapher.getGraphImages(out result);


                // create document, file, and open document
                doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4.Rotate());
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(fileName, FileMode.Create));
                doc.Open();

                // create the title section of the document
                createTitleSection("Model Graphs", null);

                // loop through graph images, creating each in the PDF
                iTextSharp.text.Image image;
                for (int i = 0; i < images.Count; i++)
                {
                    // Each System.Drawing image is converted with white as the color for
                    // transparent areas, then centered on the page.
                    image = iTextSharp.text.Image.GetInstance(images[i], BaseColor.WHITE);
                    image.Alignment = Element.ALIGN_CENTER;
                    doc.Add(image);
                }


                doc.Close();

                // open the document
                Process.Start(fileName);

            }
            catch (Exception err)
            {
                // A thrown exception overrides anything getGraphImages reported and replaces its
                // message.
                result.error = true;
                result.e_message = err.Message;
                // Closing the document also closes its file, which is otherwise left locked.
                if (doc != null && doc.IsOpen())
                    doc.Close();
            }

            return result;
        }
    }
}
