using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace IntegratedErosionToolkit
{
    /// <summary>
    /// TableLayoutPanel with two new properties:
    /// SelectedRows, to implement row selections
    /// ErrorCells, to wrap cells red for errors
    /// </summary>
    public class DBLayoutPanel : TableLayoutPanel
    {
        /// <summary>
        /// Row indices painted light blue in OnCellPaint.
        /// </summary>
        public List<int> SelectedRows;

        /// <summary>
        /// A collection of all the cells which have errors
        /// </summary>
        public System.Collections.ObjectModel.Collection<Point> ErrorCells;

        /// <summary>
        /// Color of header (row 0)
        /// </summary>
        public Color HeaderColor;

        public DBLayoutPanel()
        {
            // Double buffering keeps the per-cell fills in OnCellPaint from flickering.
            this.DoubleBuffered = true;
            ErrorCells = new System.Collections.ObjectModel.Collection<Point>();
            SelectedRows = new List<int>();
        }

        /// <summary>
        /// The container argument is not used. Initialisation is the same as in the parameterless
        /// constructor.
        /// </summary>
        public DBLayoutPanel(IContainer container)
        {
            this.DoubleBuffered = true;
            ErrorCells = new System.Collections.ObjectModel.Collection<Point>();
            SelectedRows = new List<int>();
        }

        /// <summary>
        /// Gets any control at the specified column and row.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="row">The row.</param>
        /// <returns>A control in the specified cell</returns>
        public Control GetAnyControlAt(int column, int row)
        {
            // Returns the first control found in the cell, or null if the cell is empty. Each call
            // scans every control, so loops over all cells grow quadratically.
            foreach (Control C in Controls)
            {
                TableLayoutPanelCellPosition pos = GetCellPosition(C);
                if ((pos.Column == column) && (pos.Row == row))
                    return C;
            }
            return null;
        }

  

        /// <summary>
        /// Moves a row to a new location, shifting other rows to accomodate
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        public void moveRow(int startIndex, int endIndex)
        {
            // Layout is suspended on every child and on the panel so that clearing and re-adding
            // does not lay out once per control.
            foreach (Control c in this.Controls)
            {
                c.SuspendLayout();
            }
            this.SuspendLayout();

            // Gather all controls by row, indexed into Rows[row][column]
            List<List<Control>> Rows = new List<List<Control>>();
            // Sized from the laid-out row heights and column widths. Empty cells are kept as null
            // so each control keeps its column index.
            for (int Row = 0; Row < this.GetRowHeights().Length; Row++)
            {
                List<Control> cons = new List<Control>();
                for (int Column = 0; Column < this.GetColumnWidths().Length; Column++)
                {
                    cons.Add(GetAnyControlAt(Column, Row));
                }
                Rows.Add(cons);
            }
            
            // Move the row collection around
            List<Control> tmprow = Rows[startIndex];
            // endIndex indexes the list after removal. Example: rows 0–4, moveRow(1,3) puts old
            // row 1 at 3 and shifts old rows 2 and 3 up to 1 and 2.
            Rows.Remove(tmprow);
            Rows.Insert(endIndex, tmprow);

            // Clear the controls
            this.Controls.Clear();

            // Re-add each row
            for (int Row = 0; Row < Rows.Count; Row++)
            {
                for (int Column = 0; Column < Rows[Row].Count; Column++)
                {
                    Control control = Rows[Row][Column];
                    // Null placeholders are skipped, so empty cells stay empty.
                    if (control != null)
                        this.Controls.Add(Rows[Row][Column], Column, Row);
                }
            }

            // Because the table is not wrapped in a control container, this call is necessary!
            //  Without it, controls get added, but the LayoutEngine is not notified
            this.Height = GetRowHeightSum() + 5;


            foreach (Control c in this.Controls)
            {
                c.ResumeLayout(true);
            }
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Moves an entire row's controls to a new location
        /// </summary>
        /// <param name="rowNumber"></param>
        /// <param name="destinationRow"></param>
        public void moveWholeRow(int rowNumber, int destinationRow)
        {
            // Only the moved row's controls change row. Other rows are not shifted, and controls
            // already in destinationRow stay there too.
            for (int Column = 0; Column < this.GetColumnWidths().Length; Column++)
            {
                // An empty cell has no control to move.
                Control control = this.GetAnyControlAt(Column, rowNumber);
                if (control != null)
                    this.SetRow(control, destinationRow);
            }
        }
        #region Row Changers

        /// <summary>
        /// Removes a row from the table
        /// </summary>
        /// <param name="rowIndex">Row to remove</param>
        public void removeRow(int rowIndex)
        {
            //Get row height
            int heightToRemove = this.GetRowHeights()[rowIndex];

            // Throw away the rowstyle
            RowStyles.RemoveAt(rowIndex);
            // The height is read before the style is dropped. RowCount is lowered first, so the
            // loop bound "Row <= RowCount" still reaches the old last row. Example: 4 rows,
            // removing row 1 moves rows 2 and 3 up to 1 and 2.
            RowCount--;

            // remove all objects at this row
            for (int Column = 0; Column < this.ColumnCount; Column++)
            {
                Control C = GetAnyControlAt(Column, rowIndex);
                Controls.Remove(C);
            }

            // Move all controls down one
            for (int Row = rowIndex + 1; Row <= RowCount; Row++)
            {
                for (int Column = 0; Column < this.ColumnCount; Column++)
                {
                    Control C = GetAnyControlAt(Column, Row);
                    if (C != null)
                        this.SetRow(C, Row - 1);
                }
            }

            // Fix height
            this.Height -= heightToRemove;
        }

        /// <summary>
        /// Removes all rows in RowIndices
        /// </summary>
        /// <param name="rowIndices">List of rows to remove</param>
        public void removeRows(List<int> rowIndices)
        {
            //Descending order we want to remove here
            rowIndices.Sort();

            // Go down the line and remove these things
            for (int i = rowIndices.Count - 1; i >= 0; i--)
            {
                // The list is sorted ascending and walked from the end, so higher rows go first
                // and lower indices are not shifted. Example: [3,1] removes 3, then 1. The
                // caller's list is sorted in place.
                removeRow(rowIndices[i]);
            }
        }

        /// <summary>
        /// Removes all rows between from and to.
        /// </summary>
        /// <param name="from">Row to start removing at.</param>
        /// <param name="to">Row to stop removing at (inclusive)</param>
        public void removeRowRange(int from, int to)
        {
            // Removal runs from 'to' down for the same index-shift reason. If from > to, nothing
            // is removed.
            for (int i = to; i >= from; i--)
            {
                removeRow(i);
            }
        }

        /// <summary>
        /// Returns the total height in px of all rows, corrected for invalidity where % does not go over
        /// </summary>
        /// <returns></returns>
        public int GetRowHeightSum()
        {
            // Both branches return the style-based total: each Absolute row's style height
            // truncated to int plus 2, and each laid-out Percent or AutoSize row's height plus 2,
            // as their style number is no height. Example: three Absolute rows of 25 give 81.
            int totalHeight = 0;
            int[] rowHeights = GetRowHeights();
            foreach (int i in rowHeights)
                totalHeight += i;

            int totalPct = 0;
            int row = 0;
            foreach (RowStyle RowStyle in this.RowStyles)
            {
                    if (RowStyle.SizeType != SizeType.Absolute && row < rowHeights.Length)
                        totalPct += rowHeights[row] + 2;
                    else
                        totalPct += (int)RowStyle.Height + 2; // for stupid extra padding
                    row++;
            }
            if (totalPct != totalHeight)
                return totalPct;
            else
                return totalHeight;
        }

        /// <summary>
        /// Returns the row at a specified Y-Position
        /// </summary>
        /// <param name="yPosition"></param>
        /// <returns></returns>
        public int GetRowFromPosition(int yPosition)
        {
            // A y exactly on a row boundary counts as the upper row, and a y below all rows
            // returns the row count. Example: heights 20 and 30 give y=20→0, y=21→1, y=60→2.
            int current = 0;
            int row = 0;
            while ((row < GetRowHeights().Length) && (current + GetRowHeights()[row] < yPosition))
            {
                current += GetRowHeights()[row];
                row++;
            }
            return row;
        }
        #endregion


        #region Cell Paint
        protected override void OnCellPaint(TableLayoutCellPaintEventArgs e)
        {
            // Built as (Row, Column), so ErrorCells entries must hold the row in X and the column
            // in Y.
            Point newPoint = new Point(e.Row, e.Column);
            Graphics g = e.Graphics;
            Rectangle r;

            // Fill order matters: red error covers selection, and the header colour covers both,
            // so row 0 never shows selection or error.
            if (SelectedRows.Contains(e.Row))
            {
                r = e.CellBounds;
                g.FillRectangle(Brushes.LightBlue, r);
            }

            // Color in the cell if it is marked as an error
            if (ErrorCells.Contains(newPoint))
            {
                r = e.CellBounds;
                g.FillRectangle(Brushes.Red, r);
            }

            // If the cell is in the first row, color it in with the header color
            if (e.Row == 0)
            {
                r = e.CellBounds;
                // Created per cell from HeaderColor and disposed right away, since the colour may
                // change between paints.
                Brush b = new SolidBrush(HeaderColor);
                g.FillRectangle(b, r);
                b.Dispose();
            }

            // Raises CellPaint, so handlers subscribed to it paint over these fills.
            base.OnCellPaint(e);
        }
        #endregion
    }
}
