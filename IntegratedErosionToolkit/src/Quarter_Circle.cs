using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// The lower right quarter of a 140 px circle, turned about the circle's centre. Equality is
    /// by type name only, like Semi_Circle.
    /// </summary>
    [DataContract]
    class Quarter_Circle : Graphic
    {
        public Quarter_Circle()
        {
            x = 40;
            y = 40;
            max_height = 140;
            max_width = 140;
            ratioWidth = 70;
            ratioHeight = 70;
            rotation = 0;
        }
        public override void draw(PictureBox p, float deg, double ratio)
        {
            rotation = deg;

            Pen temp = new Pen(Color.Black, 2);
            Brush tempb = new SolidBrush(Color.Green);

            Rectangle circle = new Rectangle(x, y, max_width, max_height);
            Matrix newMat = new Matrix();
            newMat.RotateAt(deg, new PointF(x + (max_width / 2), y + (max_height / 2)), MatrixOrder.Append);

            Graphics g = Graphics.FromImage(p.Image);
            g.Clear(Color.White);
            g.Transform = newMat;
            // A sweep from 0 to 90 degrees is the quarter right of and below the centre, where
            // BarrierGraphic puts its strips for a quarter circle.
            g.DrawPie(temp, circle, 0.0f, 90.0f);
            g.FillPie(tempb, circle, 0.0f, 90.0f);

            temp.Dispose();
            tempb.Dispose();
            g.Dispose();
        }
        public override string ToString()
        {
            return "Quarter Circle";
        }
        public override bool Equals(object obj)
        {
            Quarter_Circle temp = obj as Quarter_Circle;
            if (temp == null) return false;

            return (temp.ToString() == this.ToString());
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }
}
