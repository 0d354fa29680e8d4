/*
 * Pairs a color with a begin and end floating-point value.
 */
using System;
using System.Drawing;

namespace IntegratedErosionToolkit
{
    class Segment
    {
        private System.Single begin;
        private System.Single end;
        private System.Drawing.Color color;
    }
}
