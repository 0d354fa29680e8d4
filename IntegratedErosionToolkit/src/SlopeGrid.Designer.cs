namespace IntegratedErosionToolkit
{
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// This is the class responcable for drawing the slope grid on the panel.
    /// It is part of the Slope Length and Steepness tool.
    /// </summary>
    public class SlopeGrid : UserControl
    {
        // Height of the grid area
        internal float height;
        // Width of the grid area
        internal float width;

        private static Logger LOGGER = LogManager.GetCurrentClassLogger();
        private class Segments
        {
            private SlopeGrid grid;
            private float offset;
            private Color color;

            // [0] Not really a coordinate this serves as the first 
            //     starting coordinate of the grid0,0
            // Consective coordinates
            //  keep PositionINList + 1 to get the correct positioning tuple
            public List<Tuple<float, float>> coordinates = new List<Tuple<float, float>>();
            internal float x_max = 0; // Max value of the x badis
            internal float y_max = 1; // Max value of the y badis
            // This is the offset for the EB soil panel so the two topography lines don't overlap
            public Segments(SlopeGrid grid, float offset, Color c)
            {
                this.grid = grid;
                this.offset = offset;
                this.color = c;
                // Sets the first coordinate to 0,0
                this.coordinates.Add(new Tuple<float, float>(0, 0));

            }
            /// <summary>
            /// Adds a segment onto the grid.
            /// </summary>
            /// <param name="x">X value</param>
            /// <param name="y">Y valie</param>
            public void addSegment(float x, float y)
            {
                this.coordinates.Add(new Tuple<float, float>(x, y));
            }
            /// <summary>
            /// Removes the newest segment.
            /// </summary>
            public void removeSegment()
            {
                coordinates.RemoveAt(coordinates.Count - 1);
            }
            /// <summary>
            /// Updates the values of any segment
            /// </summary>
            /// <param name="index">Which segment is getting updated. zero indexed.</param>
            /// <param name="x">X value</param>
            /// <param name="y">Y value</param>
            public void updateSegment(int index, float x, float y)
            {
                coordinates.RemoveAt(index);
                coordinates.Insert(index, new Tuple<float, float>(x, y));
            }

            /// <summary>
            /// Clear the points so that only the original one is kept
            /// (Should only ever be one) Doesn't draw a segement.
            /// </summary>
            public void clearPoints()
            {
                coordinates.Clear();
                x_max = 0;
                y_max = 1;
                addSegment(0, 0);
            }
            public void sortCoordinates()
            {
                coordinates.Sort((x1, x2) =>
                {
                    if (x1.Item1 < x2.Item1) return -1;
                    else if (x1.Item1 > x2.Item1) return 1;
                    else return 0;
                });
            }
            /// <summary>
            /// Takes the segment list and puts it through the contverter then loops through and connects them all.
            /// This is imporant as it sets the max x and y values which are used the converter.
            /// </summary>
            /// <param name="slope_pic">Pic Graphics objects</param>
            public void drawSegments(Graphics slope_pic)
            {
                List<Tuple<float, float>> consecutiveCoords = new List<Tuple<float, float>>();
                if (coordinates.Count > 1)
                {
                    x_max = 0;
                    y_max = 0;
                    float px;
                    float py;
                    for (int i = 0; i < coordinates.Count; i++)
                    {
                        px = coordinates[i].Item1;
                        py = coordinates[i].Item2;
                        x_max += coordinates[i].Item1;
                        y_max = (py / 100 * px) + y_max;
                        consecutiveCoords.Add(new Tuple<float, float>(x_max, y_max));
                    }
                    // Convert them all to slope_grid coordinates
                    List<PointF> con = convertCoordToPoints(consecutiveCoords);
                    // Draw the shizzle
                    Pen seg = new Pen(this.color, 4);
                    slope_pic.DrawLines(seg, con.ToArray());
                    seg.Dispose();
                }
            }
            /// <summary>
            /// Converts consequetive coordinate to points inside of the slope_grid panel
            /// </summary>
            /// <param name="consecutiveCoords">List of consequetive coordinates</param>
            /// <returns></returns>
            private List<PointF> convertCoordToPoints(List<Tuple<float, float>> consecutiveCoords)
            {
                List<PointF> convertedPoints = new List<PointF>();
                for (int i = 0; i < consecutiveCoords.Count; i++)
                {
                    float x = consecutiveCoords[i].Item1;
                    float y = consecutiveCoords[i].Item2;
                    float new_x = ((x / x_max) * grid.width) + grid.left_padding_x;
                    // A flat profile (every steepness 0) has y_max 0 and is drawn along the top.
                    float new_y = (y_max == 0 ? 0 : (y / y_max) * grid.height) + grid.top_padding_y;
                    convertedPoints.Add(new PointF(new_x, new_y + offset));
                }
                return convertedPoints;
            }
        }

        [System.ComponentModel.Category("Positioning")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The horizontal padding to add to the grid")]
        [global::System.ComponentModel.DefaultValueAttribute(10)]
        public float leftPadding
        {
            get
            {
                return this.left_padding_x;
            }
            set
            {
                this.left_padding_x = value;
                this.Invalidate();
            }
        }
        private float left_padding_x = 10;

        [System.ComponentModel.Category("Positioning")]
        [System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValueAttribute(35)]
        [System.ComponentModel.Description("The horizontal padding to add to the grid")]
        public float rightPadding
        {
            get
            {
                return this.right_padding_x;
            }
            set
            {
                this.right_padding_x = value;
                this.Invalidate();
            }
        }
        private float right_padding_x = 35;

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The vertical padding to add to the grid")]
        [System.ComponentModel.Category("Positioning")]
        [global::System.ComponentModel.DefaultValueAttribute(30)]
        public float topPadding
        {
            get
            {
                return this.top_padding_y;
            }
            set
            {
                this.top_padding_y = value;
                this.Invalidate();
            }
        }
        private float top_padding_y = 30;

        [System.ComponentModel.Category("Positioning")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The vertical padding to add to the grid")]
        [global::System.ComponentModel.DefaultValueAttribute(15)]
        public float bottomPadding
        {
            get
            {
                return this.bottom_padding_y;
            }
            set
            {
                this.bottom_padding_y = value;
                this.Invalidate();
            }
        }
        private float bottom_padding_y = 15;

        [System.ComponentModel.Category("Positioning")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The horizontal position of the numbers to the grid line")]
        [global::System.ComponentModel.DefaultValueAttribute(-5)]
        public float HorizontalNumPosition
        {
            get
            {
                return this.num_position_x;
            }
            set
            {
                this.num_position_x = value;
                this.Invalidate();
            }
        }
        private float num_position_x = -5;

        [System.ComponentModel.Category("Positioning")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The virtical position of the numbers to the grid line")]
        [global::System.ComponentModel.DefaultValueAttribute(-7)]
        public float VirticalNumPosition
        {
            get
            {
                return this.num_position_y;
            }
            set
            {
                this.num_position_y = value;
                this.Invalidate();
            }
        }
        private float num_position_y = -7;

        [System.ComponentModel.Category("Positioning")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Grid scale font size")]
        [global::System.ComponentModel.DefaultValueAttribute(-7)]
        public float fontSize
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
                this.Invalidate();
            }
        }
        private float size = 10;
        Font scaleF;
        PointF top_left;
        PointF top_right;
        PointF bottom_left;
        PointF bottom_right;
        PointF horizontal_1_left;
        PointF horizontal_1_right;
        PointF horizontal_2_left;
        PointF horizontal_2_right;
        PointF vertical_1_top;
        PointF vertical_1_botton;
        PointF vertical_2_top;
        PointF vertical_2_bottom;
        PointF vertical_3_top;
        PointF vertical_3_bottom;
        PointF vertical_4_top;
        PointF vertical_4_bottom;
        PointF vertical_5_top;
        PointF vertical_5_bottom;
        private Segments topo;
        private PictureBox pb_grid;
        private PictureBox pb_l_item1;
        private Label lbl_l_item1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Conntructor calls intialize componet which sets up the controls
        /// Sets the pb_grid image to the size of the pb_grid then draws the grid
        /// </summary>
        public SlopeGrid()
        {

            try
            {
                topo = new Segments(this, 0, Color.Red);
                scaleF = new Font("Arial", size, FontStyle.Regular);

                InitializeComponent();
                pb_grid.Image = new Bitmap(pb_grid.Width, pb_grid.Height);
                pb_l_item1.BackColor = Color.Red;
                lbl_l_item1.Text = "Topography";
            }
            catch (Exception ex)
            {
                SlopeGrid.LOGGER.Fatal(ex.ToString());
                MessageBox.Show("This is the Grid Contructor error " + ex.ToString());
            }
            
        }
        /// <summary>
        /// Draws the actual grid using a bitmap with the same size as the picturebox.
        /// Also draws the topography and the scale.
        /// </summary>
        public void drawGrid()
        {
            // Setup the drawing objects 
            Pen blackPen = new Pen(Color.Black, 2);
            Bitmap slope = new Bitmap(pb_grid.Width, pb_grid.Height);
            Image shown = pb_grid.Image;
            pb_grid.Image = slope;
            // The image shown before is no longer used
            shown?.Dispose();
            Graphics slope_pic = Graphics.FromImage(pb_grid.Image);
            slope_pic.Clear(Color.White);

            // Use paddings to fix grid size to be the same everytime
            height = pb_grid.Height - top_padding_y - bottom_padding_y;
            width = pb_grid.Width - left_padding_x - right_padding_x;
           
            // Create point objects for the grid
            top_left = new PointF(0 + left_padding_x, 0 + top_padding_y);
            top_right = new PointF(width + left_padding_x, 0 + top_padding_y);
            bottom_left = new PointF(0 + left_padding_x, height + top_padding_y);
            bottom_right = new PointF(width + left_padding_x, height + top_padding_y);
            
            // 1/3rd up on the Y axis
            horizontal_1_left = new PointF(0 + left_padding_x, (height * (1f / 3f)) + top_padding_y);
            horizontal_1_right = new PointF(width + left_padding_x, (height * (1f / 3f)) + top_padding_y);
            
            // 2/3rd up on the Y axis
            horizontal_2_left = new PointF(0 + left_padding_x, (height * (2f / 3f)) + top_padding_y);
            horizontal_2_right = new PointF(width + left_padding_x, (height * (2f / 3f)) + top_padding_y);
            
            //1/6 up on the x axis
            vertical_1_top = new PointF((width * (1f / 6f)) + left_padding_x, 0 + top_padding_y);
            vertical_1_botton = new PointF((width * (1f / 6f)) + left_padding_x, height + top_padding_y);

            //1/3 up on the x axis
            vertical_2_top = new PointF((width * (2f / 6f)) + left_padding_x, 0 + top_padding_y);
            vertical_2_bottom = new PointF((width * (2f / 6f)) + left_padding_x, height + top_padding_y);

            //1/2 up on the x axis
            vertical_3_top = new PointF((width * (3f / 6f)) + left_padding_x, 0 + top_padding_y);
            vertical_3_bottom = new PointF((width * (3f / 6f)) + left_padding_x, height + top_padding_y);

            //2/3 up on the x axis
            vertical_4_top = new PointF((width * (4f / 6f)) + left_padding_x, 0 + top_padding_y);
            vertical_4_bottom = new PointF((width * (4f / 6f)) + left_padding_x, height + top_padding_y);

            //5/6 up on the x axis
            vertical_5_top = new PointF((width * (5f / 6f)) + left_padding_x, 0 + top_padding_y);
            vertical_5_bottom = new PointF((width * (5f / 6f)) + left_padding_x, height + top_padding_y);

            // Draw the Lines
            // all four edges
            slope_pic.DrawLine(blackPen, top_left, top_right);
            slope_pic.DrawLine(blackPen, bottom_left, bottom_right);
            slope_pic.DrawLine(blackPen, top_left, bottom_left);
            slope_pic.DrawLine(blackPen, top_right, bottom_right);

            // row lines
            slope_pic.DrawLine(blackPen, horizontal_1_left, horizontal_1_right);
            slope_pic.DrawLine(blackPen, horizontal_2_left, horizontal_2_right);

            // col lines
            slope_pic.DrawLine(blackPen, vertical_1_top, vertical_1_botton);
            slope_pic.DrawLine(blackPen, vertical_2_top, vertical_2_bottom);
            slope_pic.DrawLine(blackPen, vertical_3_top, vertical_3_bottom);
            slope_pic.DrawLine(blackPen, vertical_4_top, vertical_4_bottom);
            slope_pic.DrawLine(blackPen, vertical_5_top, vertical_5_bottom);

            // Dispose the pen because its not needed anymore
            blackPen.Dispose();
            // Pens have to disposed after you use them
            // Draw the segments from topography
            topo.drawSegments(slope_pic);
            // Drawing the scale labeling every 1/3 on the y axis and every 1/6 on the x axis
            updateScale(slope_pic);
            slope_pic.Dispose();
        }
        /// <summary>
        /// Draws the labels on the scale
        /// Gets the x and y max from the segment class which is update everytime there is a change in topography
        /// </summary>
        /// <param name="slope_pic">Grpahics object from the paint constructor</param>
        public void updateScale(Graphics slope_pic)
        {
            Brush aBrush = new SolidBrush(Color.Black);
            // Create the font each time there is a draw requested so font size changes are picked up.
            scaleF.Dispose();
            scaleF = new Font("Arial", size, FontStyle.Regular);
            
            //-----Zero labels-----
            string zero_string = "0";
            PointF zero_zero = new PointF(0 + left_padding_x + num_position_x, height + top_padding_y);
            PointF zero_zero_top = new PointF(width + left_padding_x, 0 + top_padding_y + num_position_y);
            
            //-----Right side-----
            float y = topo.y_max;
            float x = topo.x_max;
            string y_1_third_string = Math.Round((y / 3), 2).ToString();
            string y_2_thirds_string = Math.Round((y / 3 * 2), 2).ToString();
            string y_max_string = Math.Round(y, 2).ToString();
            
            PointF y_1_third = new PointF(width + left_padding_x, (height *(1f/3f)) + top_padding_y + num_position_y);
            PointF y_2_thirds = new PointF(width + left_padding_x, (height * (2f/3f)) + top_padding_y + num_position_y);
            PointF y_max_point = new PointF(width + left_padding_x, height + top_padding_y + num_position_y - 5);
            //-----Bottom-----
            string x_1_sixth_string = Math.Round((x / 6), 2).ToString();
            string x_2_sixths_string = Math.Round((x / 6 * 2), 2).ToString();
            string x_3_sixths_string = Math.Round((x / 6 * 3), 2).ToString();
            string x_4_sixths_string = Math.Round((x / 6 * 4), 2).ToString();
            string x_5_sixths_string = Math.Round((x / 6 * 5), 2).ToString();
            string x_max_string = Math.Round(x, 2).ToString();
            PointF x_1_sixth = new PointF((width * (1f / 6f)) + left_padding_x + num_position_x, height + top_padding_y);
            PointF x_2_sixths = new PointF((width * (2f / 6f)) + left_padding_x + num_position_x, height + top_padding_y);
            PointF x_3_sixths = new PointF((width * (3f / 6f)) + left_padding_x + num_position_x, height + top_padding_y);
            PointF x_4_sixths = new PointF((width * (4f / 6f)) + left_padding_x + num_position_x, height + top_padding_y);
            PointF x_5_sixths = new PointF((width * (5f / 6f)) + left_padding_x + num_position_x, height + top_padding_y);

            PointF x_max_point = new PointF(width + left_padding_x + num_position_x - 10, height + top_padding_y);
            slope_pic.DrawString(zero_string, scaleF, aBrush, zero_zero);
            slope_pic.DrawString(zero_string, scaleF, aBrush, zero_zero_top);
            slope_pic.DrawString(y_max_string, scaleF, aBrush, y_max_point);
            slope_pic.DrawString(y_1_third_string, scaleF, aBrush, y_1_third);
            slope_pic.DrawString(y_2_thirds_string, scaleF, aBrush, y_2_thirds);

            slope_pic.DrawString(x_1_sixth_string, scaleF, aBrush, x_1_sixth);
            slope_pic.DrawString(x_2_sixths_string, scaleF, aBrush, x_2_sixths);
            slope_pic.DrawString(x_3_sixths_string, scaleF, aBrush, x_3_sixths);
            slope_pic.DrawString(x_4_sixths_string, scaleF, aBrush, x_4_sixths);
            slope_pic.DrawString(x_5_sixths_string, scaleF, aBrush, x_5_sixths);
            slope_pic.DrawString(x_max_string, scaleF, aBrush, x_max_point);
            // Must be disposed as well
            aBrush.Dispose();
        }
        /// <summary>
        /// Hands of information to segement holder which then holds the information
        /// Redraws the topography on the grid
        /// </summary>
        /// <param name="x">Coordinate X</param>
        /// <param name="y">Coordinate Y</param>
        public void addSegment(float x, float y)
        {
            topo.addSegment(x, y);
            drawGrid();

        }
        /// <summary>
        /// hands the  call off to the segment class
        /// </summary>
        public void removeSegment()
        {
            topo.removeSegment();
            drawGrid();
        }

        /// <summary>
        /// Hands the call off to the segment class
        /// </summary>
        /// <param name="index">Index of the segment to update.</param>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        public void updateSegment(int index, float x, float y)
        {
            topo.updateSegment(index+1, x, y);
            drawGrid();
        }

        /// <summary>
        /// This is a event handeler for the paint event
        /// so just draws everything when this event is fired
        /// </summary>
        /// <param name="sender">Object that called it</param>
        /// <param name="e">Paint event</param>
        private void SlopeGrid_Paint(object sender, PaintEventArgs e)
        {
            drawGrid();
            
            
        }
        /// <summary>
        /// Redrawes everythng each time the user resize the window because of how I draw it on the grid
        /// </summary>
        /// <param name="sender">Object that called it</param>
        /// <param name="e">Event arguments</param>
        private void SlopeGrid_Resize(object sender, EventArgs e)
        {
            drawGrid();
        }

        /// <summary>
        /// Hands the call off to the segment class
        /// </summary>
        public void clearSegments()
        {
            topo.clearPoints();
        }
        /// <summary>
        /// Helpe method for finding the totle length of the grid in the x axis
        /// Used for showing the user if their length masures up with their slope grid
        /// </summary>
        /// <returns>MAX x value</returns>
        public float getTotalLength()
        {
            return topo.x_max;
        }

        private void SlopeGrid_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pb_grid = new PictureBox();
            this.pb_l_item1 = new PictureBox();
            this.lbl_l_item1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_l_item1)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_grid
            // 
            this.pb_grid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.pb_grid.Location = new Point(3, 0);
            this.pb_grid.Name = "pb_grid";
            this.pb_grid.Size = new Size(405, 219);
            this.pb_grid.TabIndex = 0;
            this.pb_grid.TabStop = false;
            // 
            // pb_l_item1
            // 
            this.pb_l_item1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.pb_l_item1.Location = new Point(426, 22);
            this.pb_l_item1.Name = "pb_l_item1";
            this.pb_l_item1.Size = new Size(36, 22);
            this.pb_l_item1.TabIndex = 1;
            this.pb_l_item1.TabStop = false;
            // 
            // lbl_l_item1
            // 
            this.lbl_l_item1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lbl_l_item1.AutoSize = true;
            this.lbl_l_item1.Location = new Point(468, 27);
            this.lbl_l_item1.Name = "lbl_l_item1";
            this.lbl_l_item1.Size = new Size(35, 13);
            this.lbl_l_item1.TabIndex = 2;
            this.lbl_l_item1.Text = "label1";
            // 
            // SlopeGrid
            // 
            this.Controls.Add(this.lbl_l_item1);
            this.Controls.Add(this.pb_l_item1);
            this.Controls.Add(this.pb_grid);
            this.Name = "SlopeGrid";
            this.Size = new Size(591, 219);
            this.Load += new System.EventHandler(this.SlopeGrid_Load);
            this.Paint += new PaintEventHandler(this.SlopeGrid_Paint);
            this.Resize += new System.EventHandler(this.SlopeGrid_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pb_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_l_item1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
