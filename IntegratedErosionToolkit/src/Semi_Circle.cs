/*
 * Draws a green, black-outlined half disc into a PictureBox image, rotated by draw's angle; any
 * two instances are equal because equality and hashing use only the fixed name.
 */
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using ESRI.ArcGIS.Geometry;

namespace IntegratedErosionToolkit
{
    [DataContract]
    class Semi_Circle : Graphic
    {
        public Semi_Circle()
        {
            x = 40;
            y = 40;
            max_height = 140;
            max_width = 140;
            ratioWidth = 140;
            ratioHeight = 70;
            rotation = 0;
        }
        public override void draw(PictureBox p, float deg, double ratio)
        {
            rotation = deg;

            Pen temp = new Pen(System.Drawing.Color.Black, 2);
            Brush tempb = new SolidBrush(System.Drawing.Color.Green);

            Rectangle semi = new Rectangle(x, y, max_width, max_height);
            // With the constructor's values, x = 40 and max_width = 140 give a pivot of (110,
            // 110), the centre of the 140 by 140 square.
            System.Drawing.Point pivotPoint = new System.Drawing.Point(x + (max_width / 2), y + (max_width / 2));

            Matrix newMat = new Matrix();
            // On a fresh identity matrix this is just a rotation by deg degrees about that pivot.
            newMat.RotateAt(deg, (System.Drawing.PointF)pivotPoint, MatrixOrder.Append);

            // Each call clears the whole image and redraws the shape rotated by deg. The ratio
            // argument is unused.
            Graphics g = Graphics.FromImage(p.Image);
            g.Clear(System.Drawing.Color.White);
            g.Transform = newMat;
            // GDI+ measures angles clockwise from the positive x axis, so 0 to 180 degrees draws
            // the lower half.
            g.DrawPie(temp, semi, 0.0f, 180.0f);
            g.FillPie(tempb, semi, 0.0f, 180.0f);

            temp.Dispose();
            tempb.Dispose();
            g.Dispose();
            newMat.Dispose();
        }
        public override string ToString()
        {
            return "Semi Circle";
        }
        public override bool Equals(object obj)
        {
            Semi_Circle temp = obj as Semi_Circle;
            if (temp == null) return false;

            return (temp.ToString() == this.ToString());
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }
}
