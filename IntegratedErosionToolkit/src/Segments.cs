using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Builds a cumulative slope profile and scales it to a drawing area. The origin is shifted by
    /// the given offsets.
    /// </summary>
    class Segments
    {
        private float height, width;
        private float x_max = 0.0f, y_max = 1.0f;
        private float offset_x, offset_y; //positive the modified topo moves right and towards top respectively
        private Color color;

        public List<Tuple<float, float>> coordinates;

        public Segments(float h, float w, float off_x, float off_y, Color c)
        {
            // The offset is subtracted so the scaled points plus the offset still end at h and w.
            height = h-off_y;
            width = w-off_x;
            offset_x = off_x;
            offset_y = off_y;
            color = c;
            
            coordinates = new List<Tuple<float, float>>();
        }

        /**
         *  Adds a point to the list of points that will be used to display the modifed topo
         *  x is the change in x coordinates from the previous point, while y is the percent of x is will change y
         **/
        public void addtopoSegment(float x, float y)
        {
            // With no previous point the new segment starts from (0, 0).
            float prevX = 0, prevY = 0;
            sortCoordinates();
            // x_max grows by each horizontal run, so it equals the last x only if every run is
            // non-negative.
            x_max = x_max + x;
            if (coordinates.Count > 0) { prevX = coordinates[coordinates.Count - 1].Item1; prevY = coordinates[coordinates.Count - 1].Item2; }

            // y is a percent grade. For example, a run of 50 at 10% rises 5 above the previous
            // height.
            y = ((y / 100f) * x) + prevY;

            x = x + prevX;

            // y_max starts at 1 and never falls below it, which keeps scaling from dividing by
            // zero for flat profiles.
            if (y > y_max) { y_max = y; }

            coordinates.Add(new Tuple<float, float>(x, y));
        }

        /**
         *  clears the list of points
         **/
        public void clearPoints()
        {
            coordinates.Clear();
            x_max = 0.0f;
            y_max = 1.0f;
            // Seeds the origin point so the next segment starts from (0, 0).
            addtopoSegment(0, 0);
        }

        /**
         *  Sorts the list of points by their x coordinate, so the lines can be drawn
         **/
        public void sortCoordinates()
        {
            coordinates.Sort(delegate (Tuple<float, float> x1, Tuple<float, float> x2)
            {
                if (x1.Item1 < x2.Item1) return -1;
                else if (x1.Item1 > x2.Item1) return 1;
                else return 0;
            });
        }

        /**
         *  Draws the lines from the list of points, with the dimension specified in the Constructor
         **/
        public void drawSegments(Graphics slope_pic)
        {
            sortCoordinates();
            var coord = convertCoordToPoints();
            using (Pen pen = new Pen(color, 10))
            {
                // DrawLines needs at least two points, so at least one segment must be added after
                // clearPoints.
                slope_pic.DrawLines(pen, coord.ToArray());
            }
        }

        /**
         *  Changes the points from points of (0-->x_max, 0-->y_max) to (0-->width, 0-->height)
         *  It also converts them from Float to point
         **/
        private List<PointF> convertCoordToPoints()
        {
            List<PointF> result = new List<PointF>();
            float scaledX, scaledY;
            
            for (int i = 0; i < coordinates.Count; i++)
            {
                // For example, x = 25 with x_max = 100 and width = 400 gives 100 pixels before the
                // offset. If x_max is 0 this divides by zero.
                scaledX = (coordinates[i].Item1 / x_max) * width;
                scaledY = (coordinates[i].Item2 / y_max) * height;

                result.Add(new PointF(scaledX + offset_x, scaledY + offset_y));
            }

            return result;
        }

    }
}
