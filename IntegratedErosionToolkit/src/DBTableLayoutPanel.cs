using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace IntegratedErosionToolkit {
    /// <summary>
    /// Table panel that lets the user drag column dividers (and row dividers when enabled), reorder
    /// and remove rows, and paints selected, error and header cells.
    /// </summary>
    public class DBTableLayoutPanel : TableLayoutPanel {
        public List<int> SelectedRows;
        public Collection<TableLayoutPanelCellPosition> ErrorCells;
        public Color HeaderColor;

        /// <summary>
        /// Width of the grab area around each splitter line.
        /// </summary>
        public int SplitterSize { get; set; }

        public int minWidth = 5;
        public int minHeight = 15;
        public bool AllowColumnResizing = true;
        public bool AllowRowResizing = false;

        /// <summary>
        /// Row and column state mirror each other: sizingX is the divider grabbed at mouse down,
        /// currentX is the last divider the hit test found, and both reset to -1 on mouse up.
        /// </summary>
        int sizingRow = -1; // will hold the index of the row being sized, -1 for no size
        int currentRow = -1; // track which handle is being handled for possible sizing, column or row by whichever col and row rectangle the mouse cursor is in
        int oldHeight = -1; //keeps track of the original height of the row being resized

        int sizingCol = -1; // will hold the index of the col being sized, -1 for no size
        int currentCol = -1; // same as row
        float oldWidth = -1; //keeps track of the original width of the column being resized

        int[] rowHeights; //store the width and height of all the columns and rows
        float[] colWidths;

        Point mouseDownLocation = Point.Empty; //track where the mouse is on sizing a row/column
        bool isColumnResizing = false; //are we currently resizing a row/column?
        bool isRowResizing = false;

        /// <summary>
        /// Handle i is the hit strip centred on the boundary after row or column i, so there is one
        /// fewer handle than rows or columns.
        /// </summary>
        List<RectangleF> rowHandles = new List<RectangleF>(); //what rectangles/boxes are associated with the dividers
        List<RectangleF> columnHandles = new List<RectangleF>();

        public DBTableLayoutPanel() {
            rowHeights = new int[0];
            colWidths = new float[0];
            ErrorCells = new Collection<TableLayoutPanelCellPosition>();
            SelectedRows = new List<int>();

            this.DoubleBuffered = true; //drawing more efficiently and smoothly

            //register various mouse events
            this.MouseDown += new MouseEventHandler(DBTableLayoutPanel_MouseDown);
            this.MouseMove += new MouseEventHandler(DBTableLayoutPanel_MouseMove);
            this.MouseUp += new MouseEventHandler(DBTableLayoutPanel_MouseUp);
            this.ControlAdded += new ControlEventHandler(DBTableLayoutPanel_ControlAdded);
            this.Resize += new EventHandler(DBTableLayoutPanel_Resize);
            SplitterSize = 6;
        }

        /// <summary>
        /// Child controls cover the cells, so their mouse events are routed here too; otherwise a
        /// drag that starts over a child would never reach the panel.
        /// </summary>
        private void DBTableLayoutPanel_ControlAdded(object sender, ControlEventArgs e) {
            e.Control.MouseDown += new MouseEventHandler(DBTableLayoutPanel_MouseDown);
            e.Control.MouseUp += new MouseEventHandler(DBTableLayoutPanel_MouseUp);
            e.Control.MouseMove += new MouseEventHandler(DBTableLayoutPanel_MouseMove);
        }

        void DBTableLayoutPanel_Resize(object sender, EventArgs e) {
            //recalculate rectangles for upper and lower row handles
            getRowRectangles(SplitterSize);
            //recalculate rectangles for left and right col handles
            getColRectangles(SplitterSize);
        }


        void DBTableLayoutPanel_MouseDown(object sender, MouseEventArgs e) { 
            mouseDownLocation = Point.Empty; //clear out the previously saved position when the mouse is down since the mouse is just moving
            Point translatePoint = e.Location;
            // Events raised by a child carry coordinates relative to that child, so they are
            // mapped to panel coordinates before hit testing.
            if (sender.GetType() != typeof(DBTableLayoutPanel)) {
                translatePoint = this.PointToClient(((Control)sender).PointToScreen(e.Location));
            }

            //are we hovering over a handle? and which handle were we on?
            if (isOverColumnHandle(translatePoint) && isOverRowHandle(translatePoint)) {
                // The translated point is stored, as sizeRow and sizeCol compare it against panel
                // coordinates.
                mouseDownLocation = translatePoint;
                isColumnResizing = AllowColumnResizing;
                sizingCol = currentCol;
                // The column's percent width at the start of the drag.
                oldWidth = ColumnStyles[sizingCol].Width;

                isRowResizing = AllowRowResizing;
                sizingRow = currentRow;
                oldHeight = Convert.ToInt32(RowStyles[sizingRow].Height);
            //check if row or column but not both and set accordingly
            }else if (isOverColumnHandle(translatePoint)) {
                mouseDownLocation = translatePoint;
                isColumnResizing = AllowColumnResizing;
                sizingCol = currentCol;
                oldWidth = ColumnStyles[sizingCol].Width;
            } else if (isOverRowHandle(translatePoint)) {
                mouseDownLocation = translatePoint;
                isRowResizing = AllowRowResizing;
                sizingRow = currentRow;
                oldHeight = Convert.ToInt32(RowStyles[sizingRow].Height);
            }
        }

        void DBTableLayoutPanel_MouseUp(object sender, MouseEventArgs e) {
            //reset everything
            cancelMove();
        }

        /// <summary>
        /// While dragging, this resizes; otherwise it only sets the cursor shape for whichever
        /// handle the pointer is over.
        /// </summary>
        void DBTableLayoutPanel_MouseMove(object sender, MouseEventArgs e) {
            Point translatePoint = e.Location;
            if (sender.GetType() != typeof(DBTableLayoutPanel)) {
                translatePoint = this.PointToClient(((Control)sender).PointToScreen(e.Location));
            }
            if (isColumnResizing || isRowResizing) {

                if (isColumnResizing) sizeCol(translatePoint);
                if (isRowResizing) sizeRow(translatePoint);
            } else {
                //set cursor to appropriate shape
                Cursor prevCursor = this.Cursor;
                bool isRowResize = isOverRowHandle(translatePoint);
                bool isColResize = isOverColumnHandle(translatePoint);
                if (isRowResize && !isColResize) {
                    this.Cursor = Cursors.SizeNS;
                } else if (!isRowResize && isColResize) {
                    this.Cursor = Cursors.SizeWE;
                } else if (isRowResize && isColResize) {
                    this.Cursor = Cursors.SizeAll;
                } else if (prevCursor == Cursors.SizeNS || prevCursor == Cursors.SizeWE || prevCursor == Cursors.SizeAll) {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        //when the mouse button is released reset the location so we're not dragging a column/row to a new location when the user isn't intending too
        //because we don't want the handles to move around anymore
        void cancelMove() {
            // Runs on every mouse up, even with no drag, and rebuilds the handle strips from the
            // final layout.
            isColumnResizing = false;
            isRowResizing = false;
            sizingCol = -1;
            sizingRow = -1;
            oldHeight = -1;
            oldWidth = -1;
            this.Cursor = Cursors.Default;
            getRowRectangles(SplitterSize);
            getColRectangles(SplitterSize);
        }


        /// <summary>
        /// Move only up and down...
        /// </summary>
        /// <param name="mouseMoveLocation"></param>
        void sizeRow(Point mouseMoveLocation) {
            // The start point advances after each applied step, so every move event adds only the
            // change since the last step.
            int mouseDiffY = mouseMoveLocation.Y - mouseDownLocation.Y; //how much did we move our fingers/mouse?
            int newRowHeight = Convert.ToInt32(RowStyles[sizingRow].Height) + mouseDiffY; //move the dividing wall line where we moved our mouse, vertically
            this.SuspendLayout();
            // A move that would shrink the row to minHeight or less is dropped and the start point
            // stays put, so the row waits until the mouse comes back.
            if (newRowHeight > minHeight && mouseDiffY != 0) {
                RowStyles[sizingRow].Height = newRowHeight;
                mouseDownLocation.Y = mouseMoveLocation.Y;

                // The panel height is set to the summed row styles so the new row height actually
                // shows.
                this.Height = GetRowHeightSum(); 
                //Whenever you change any rows or columns you must reset the Panels height or it won't work

            }
            this.ResumeLayout();
        }


        /// <summary>
        /// Move only left and right
        /// </summary>
        void sizeCol(Point mouseMoveLocation) {
            // Column widths are percentages, so the pixel move becomes a percent of the panel
            // width; for example a 30 px move on a 600 px panel is 5.
            float mouseDiffPercentX = Convert.ToSingle(mouseMoveLocation.X - mouseDownLocation.X) / (float)this.Width * 100; //how much did we move our fingers/mouse?
            bool done = false; //don't move another divider
            this.SuspendLayout();
            //the mouse diff x is a percentage of the total width since column widths are percentages

            //Move handles one a time and move to the right and possibly beyond into other columns if neccesary
            if (mouseDiffPercentX > 0) {

                // Dragging right takes the width from the column just right of the divider, or the
                // nearest column to its right that can stay above minWidth.
                for (int i = sizingCol + 1; i < this.ColumnCount; i++) {
                    if (ColumnStyles[i].Width - mouseDiffPercentX > minWidth && !done) {
                        ColumnStyles[i].Width -= mouseDiffPercentX;
                        ColumnStyles[sizingCol].Width += mouseDiffPercentX;
                        done = true;
                        mouseDownLocation.X = mouseMoveLocation.X;
                    }
                }
            } else {
                // Dragging left shrinks the grabbed column, or the nearest column to its left that
                // can stay above minWidth, and gives that width to the column just right of the
                // divider.
                for (int i = sizingCol; i >= 0; i--) {
                    if (ColumnStyles[i].Width + mouseDiffPercentX > minWidth && !done) {
                        ColumnStyles[i].Width += mouseDiffPercentX;
                        ColumnStyles[sizingCol + 1].Width -= mouseDiffPercentX;
                        done = true;
                        mouseDownLocation.X = mouseMoveLocation.X;
                    }
                }
            }
            
            // Rebuilds the handle strips at once so the grabbed divider's hit area follows the
            // mouse during the drag.
            this.OnSizeChanged(new EventArgs()); //since the resizing is on, we're just going to call a 'resize' to update our columns and rows
            DBTableLayoutPanel_Resize(this, new EventArgs());
            this.ResumeLayout(); 
        }

        /// <summary>
        /// Use this if you have added or removed rows without using these methods
        /// </summary>
        void normalizeRowStyles() {
            // Keeps every row but the last as an absolute height, with the last row taking the
            // remaining space.
            if (rowHeights.Length == 0) {
                return;
            }

            //get all existing heights so we don't lose user resizing
            rowHeights = GetRowHeights();

            //clear out rows
            this.RowStyles.Clear();


            //set rows back to what they were before clearing
            for (int i = 0; i < RowCount - 1; i++) {
                RowStyle style = new RowStyle(SizeType.Absolute, rowHeights[i]);
                this.RowStyles.Add(style);
            }
            this.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
        }

        private bool isOverColumnHandle(Point mouseMoveLocation) {
            bool isOver = false;

            if (AllowColumnResizing) {
                // If strips overlap, the last matching index wins.
                for (int i = 0; i < columnHandles.Count; i++) { 
                        if (columnHandles[i].Contains(mouseMoveLocation)) {
                            isOver = true;
                            currentCol = i;
                        }
                }
            }
            return isOver;
        }
        private bool isOverRowHandle(Point mouseMoveLocation) { 
            bool isOver = false;

            if (AllowRowResizing) {
                for (int i = 0; i < rowHandles.Count; i++) {  
                        if (rowHandles[i].Contains(mouseMoveLocation)) {
                            isOver = true;
                            currentRow = i;
                        }
                }
            }

            return isOver;
        }

        /// <summary>
        /// Each strip is size pixels tall and centred on the boundary, so with size 6 a boundary at
        /// y=40 gives a strip from 38 to 44.
        /// </summary>
        private void getRowRectangles(float size) {
            float offset = size / 2;
            float position = 0;
            int width = ClientSize.Width; //size of the panel
            int[] rows = GetRowHeights();

            rowHandles.Clear();

            for (int i = 0; i < rows.Length - 1; i++) {
                position += rows[i];
                rowHandles.Add(new RectangleF(0, position - offset, width, size));
            }
        }

        private void getColRectangles(float size) {
            float offset = size / 2;
            float position = 0;
            int height = ClientSize.Height;
            int[] cols = GetColumnWidths();

            columnHandles.Clear();

            for (int i = 0; i < cols.Length - 1; i++) {
                position += cols[i];
                columnHandles.Add(new RectangleF(position - offset, 0, size, height));
            }
        }

        //Overriding methods and adding functionality

        /// <summary>
        /// Returns the control placed in the given cell, or null if the cell is empty.
        /// </summary>
        public Control GetAnyControlAt(int column, int row) {
            // A cell position of -1 means the control has no fixed cell, so it matches no real
            // cell.
            foreach (Control control in Controls) {
                TableLayoutPanelCellPosition position = GetCellPosition(control);
                if (position.Column == column && position.Row == row)
                    return control;
            }
            return null;
        }

        /// <summary>
        /// Move a row from one location to another. Moving it over other rows.
        /// </summary>
        public void moveRow(int startIndex, int endIndex) {
            int minChangeIndex = Math.Min(startIndex, endIndex);
            int maxChangeIndex = Math.Max(startIndex, endIndex);
            // When moving up, rows between the two indices shift down by one, and when moving down
            // they shift up by one.
            int increment = startIndex > endIndex ? 1 : -1;
            foreach (Control control in Controls)
                control.SuspendLayout();
            this.SuspendLayout();

            //Move the selected row all the way to the bottom first so there isn't a conflict.
            for (int i = 0; i < ColumnCount; i++)
                if (GetAnyControlAt(i, startIndex) != null)
                    SetCellPosition(GetAnyControlAt(i, startIndex), new TableLayoutPanelCellPosition(i, 999));

            // Rows are shifted starting next to the vacated row, so each move lands on a cell that
            // has just been emptied.
            for (int index = startIndex-increment; index != endIndex - increment; index -= increment) {
                for (int i = 0; i < ColumnCount; i++) {
                    if (GetAnyControlAt(i, index) != null)
                        SetCellPosition(GetAnyControlAt(i, index), new TableLayoutPanelCellPosition(i, index + increment));
                }

            }

            for (int i = 0; i < ColumnCount; i++)
                if (GetAnyControlAt(i, 999) != null)
                    SetCellPosition(GetAnyControlAt(i, 999), new TableLayoutPanelCellPosition(i, endIndex));

            // The extra 5 pixels give the panel some room below the last row.
            this.Height = GetRowHeightSum()+5;
            foreach (Control control in Controls)
                control.ResumeLayout(true);
            this.ResumeLayout(true);
            
        }

        /// <summary>
        /// Remove a row from the DBTableLayoutPanel while maintaining formatting properties
        /// </summary>
        /// <param name="rowIndex"></param>
        public void removeRow(int rowIndex) {
            // The pixel height is read before the style is removed so the panel can shrink by the
            // same amount.
            int height = GetRowHeights()[rowIndex];
            RowStyles.RemoveAt(rowIndex);
            RowCount--;

            for (int i = 0; i < ColumnCount; i++) {
                Control control = GetAnyControlAt(i, rowIndex);
                Controls.Remove(control);
            }

            // RowCount has already been reduced, so row <= RowCount still reaches the old last
            // row.
            for (int row = rowIndex + 1; row <= RowCount; row++) {
                for (int i = 0; i < ColumnCount; i++) {
                    Control control = GetAnyControlAt(i, row);
                    if (control != null)
                        SetRow(control, row - 1);
                }
            }

            this.Height -= height;
        }
        public void removeRows(List<int> rowIndices) {
            // The list passed in is sorted in place and rows are removed from the highest index
            // down, so earlier removals do not shift indices still waiting.
            rowIndices.Sort();
            for(int i = rowIndices.Count -1;i >-1; i--) {
                removeRow(rowIndices[i]);
            }
        }
        public void removeRowRange(int from, int to) {
            // Removes from the top end of the range down, so the lower indices stay valid.
            for (int i = to; i >= from; i--) {
                removeRow(i);
            }
        }

        /// <summary>
        /// Gets the cumulative height of all rows. This is the sum of the rowHeights internally and 
        /// doesn't equal the pixel height of the control.
        /// </summary>
        /// <returns></returns>
        public int GetRowHeightSum() {
            // The value returned is the style height of each Absolute row and the measured height of
            // each Percent or AutoSize row, whose style number is no height, plus 2 per row.
            int measuredHeight = 0;
            int[] rowHeights = GetRowHeights();
            foreach (int rowHeight in rowHeights)
                measuredHeight += rowHeight;

            int paddedHeight = 0;
            int row = 0;
            foreach (RowStyle style in RowStyles) {
                if (style.SizeType != SizeType.Absolute && row < rowHeights.Length)
                    paddedHeight += rowHeights[row] + 2;
                else
                    paddedHeight += (int)style.Height + 2;
                row++;
            }
            if (paddedHeight == measuredHeight)
                return paddedHeight;
            else
                return paddedHeight;
        }

        public int GetRowFromPosition(int yPosition) {
            int cumulativeHeight = 0;
            int i=0;
            // Returns the count of rows whose cumulative bottom is below yPosition, which is row
            // count when y is past the last row.
            while (i<this.GetRowHeights().Length && cumulativeHeight + this.GetRowHeights()[i] < yPosition) {
                cumulativeHeight += this.GetRowHeights()[i];
                i++;
            }
            return i;
        }

        protected override void OnCellPaint(TableLayoutCellPaintEventArgs e) {
            TableLayoutPanelCellPosition position = new TableLayoutPanelCellPosition(e.Column, e.Row);
            Graphics G = e.Graphics;
            // Later fills paint over earlier ones: error red over selection, and the header colour
            // over both on row 0.
            if (SelectedRows.Contains(e.Row)) {
                Rectangle cell = e.CellBounds;
                G.FillRectangle(Brushes.LightBlue, cell);
            }

            if (ErrorCells.Contains(position)) {
                Rectangle cell = e.CellBounds;
                G.FillRectangle(Brushes.Red, cell);
            }
            // An unset HeaderColor defaults to SeaGreen the first time a cell is painted.
            if (HeaderColor.IsEmpty)
                HeaderColor = Color.SeaGreen;
            if (e.Row == 0) {
                Rectangle cell = e.CellBounds;
                Brush headerColor = new SolidBrush(HeaderColor);
                G.FillRectangle(headerColor, cell);
                headerColor.Dispose();
            }
            // Raises CellPaint, so handlers subscribed to it paint over these fills.
            base.OnCellPaint(e);
        }
    }
}
