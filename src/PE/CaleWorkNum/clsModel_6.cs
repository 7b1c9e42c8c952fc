/*
 * Turns integer dimensions, stored in thousandths, into formula text: each method divides the
 * public fields by 1000 and splices the values into an expression string without evaluating it.
 * Callers set the fields first. GetWffs_V gives two trapezoid areas times H, and GetWffs_M a sum
 * of lengths times H.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace PE.CaleWorkNum
{
    public class clsModel_6
    {
        public int X1;
        public int X3;
        public int X2;
        public int Y1;
        public int Y2;
        public int H;
        public int Z1;
        public clsModel_6()
        {
        }

        public string GetWffs_V()
        {
            // The double division keeps the fraction in the text, so X1=1250 prints as 1.25.
            double x1 = ((double)X1) / 1000;
            double x2 = ((double)X2) / 1000;
            double x3 = ((double)X3) / 1000;
            double y1 = ((double)Y1) / 1000;
            double y2 = ((double)Y2) / 1000;
            double h = ((double)H) / 1000;

            //(X1+X3)/2*Y1*H+(X2+X3)/2*Y2*H
            string Wffs;
            Wffs = "(" + x1 + "+" + x3 + ")/2*" + y1 + "*" + h + "+(" + x2 + "+" + x3 + ")/2*" + y2 + "*" + h + "";
            return Wffs;
        }

        public string GetWffs_M()
        {
            double x1 = ((double)X1) / 1000;
            double x2 = ((double)X2) / 1000;
            double x3 = ((double)X3) / 1000;
            double y1 = ((double)Y1) / 1000;
            double y2 = ((double)Y2) / 1000;
            double h = ((double)H) / 1000;
            double z1 = ((double)Z1) / 1000;
            // m is half of x3 minus x1, and p is the slanted side from y1 and m, rounded to three
            // places. For example, X1=1000, X3=3000 and Y1=1500 give m=1 and p=1.803.
            double m = (x3 - x1) / 2;
            double p = Math.Round(Math.Sqrt(y1 * y1 + m * m), 3);
             
            //(X1+Z1+Z1+X2+P+P)*H
            string Wffs;
            Wffs = "(" + x1 + "+" + z1 + "+" + z1 + "+" + x2 + "+" + p + "+" + p + ")*" + h + "";
            return Wffs;
        }
    }
}
