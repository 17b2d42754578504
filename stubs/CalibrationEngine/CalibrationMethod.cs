// Stand-in for the calibration engine assembly: replaces its cal method factory and one-port error term solver.
using System;
using NComplex = System.Numerics.Complex;
using Complex = Agilent.CTD.Utility.Complex;

namespace Agilent.CTD.Calibration.CalibrationMethod
{
    public class CalMethodFactory
    {
        private CalMethodFactory()
        {
        }

        public static CalMethodFactory Instance { get; } = new CalMethodFactory();

        public string[] ThruMethodPriorities { get; set; } = new string[0];

        public string[] ECalThruMethodPriorities { get; set; } = new string[0];

        public string[] OnePortCalMethodPriorities { get; set; } = new string[0];
    }

    public class OnePortCal
    {
        private const int Unknowns = 3;

        // A pivot smaller than this fraction of the largest normal-matrix entry counts as singular.
        private const double RelativePivotTolerance = 1e-12;

        // Per point, fits M = e00 + e10e01*G/(1 - e11*G) over the standards by weighted least squares
        // on the linear form M = e00 + e11*(G*M) - D*G, then e10e01 = e00*e11 - D. Outputs are
        // [npoints, 2] (real, imaginary) and are written only when every point solves.
        public bool computeErrorTermsDirect(Complex[][] measured, Complex[][] actual, double[] accData, ref Array e00, ref Array e1001, ref Array e11)
        {
            int standards = measured.Length;
            int used = 0;
            for (int s = 0; s < standards; s++)
            {
                if (accData[s] > 0.0)
                {
                    used++;
                }
            }
            if (used < Unknowns)
            {
                return false;
            }

            int npoints = measured[0].Length;
            var e00Out = new double[npoints, 2];
            var e1001Out = new double[npoints, 2];
            var e11Out = new double[npoints, 2];
            var row = new NComplex[Unknowns];
            for (int p = 0; p < npoints; p++)
            {
                var normal = new NComplex[Unknowns, Unknowns];
                var rhs = new NComplex[Unknowns];
                for (int s = 0; s < standards; s++)
                {
                    double w = accData[s];
                    if (w == 0.0)
                    {
                        continue;
                    }
                    var m = new NComplex(measured[s][p].Real, measured[s][p].Imaginary);
                    var g = new NComplex(actual[s][p].Real, actual[s][p].Imaginary);
                    row[0] = NComplex.One;
                    row[1] = g * m;
                    row[2] = -g;
                    for (int r = 0; r < Unknowns; r++)
                    {
                        NComplex conjR = NComplex.Conjugate(row[r]) * w;
                        for (int c = 0; c < Unknowns; c++)
                        {
                            normal[r, c] += conjR * row[c];
                        }
                        rhs[r] += conjR * m;
                    }
                }

                NComplex[] x = Solve(normal, rhs);
                if (x == null)
                {
                    return false;
                }
                NComplex e10e01 = x[0] * x[1] - x[2];
                Store(e00Out, p, x[0]);
                Store(e1001Out, p, e10e01);
                Store(e11Out, p, x[1]);
            }

            e00 = e00Out;
            e1001 = e1001Out;
            e11 = e11Out;
            return true;
        }

        private static void Store(double[,] target, int point, NComplex value)
        {
            target[point, 0] = value.Real;
            target[point, 1] = value.Imaginary;
        }

        // Gaussian elimination with partial pivoting; works on the arrays in place and returns null
        // when the system is singular.
        private static NComplex[] Solve(NComplex[,] a, NComplex[] b)
        {
            int n = b.Length;
            double scale = 0.0;
            for (int r = 0; r < n; r++)
            {
                for (int c = 0; c < n; c++)
                {
                    scale = Math.Max(scale, a[r, c].Magnitude);
                }
            }
            double tolerance = scale * RelativePivotTolerance;

            for (int k = 0; k < n; k++)
            {
                int pivot = k;
                for (int r = k + 1; r < n; r++)
                {
                    if (a[r, k].Magnitude > a[pivot, k].Magnitude)
                    {
                        pivot = r;
                    }
                }
                if (a[pivot, k].Magnitude < tolerance)
                {
                    return null;
                }
                if (pivot != k)
                {
                    for (int c = 0; c < n; c++)
                    {
                        NComplex t = a[k, c];
                        a[k, c] = a[pivot, c];
                        a[pivot, c] = t;
                    }
                    NComplex tb = b[k];
                    b[k] = b[pivot];
                    b[pivot] = tb;
                }
                for (int r = k + 1; r < n; r++)
                {
                    NComplex f = a[r, k] / a[k, k];
                    for (int c = k; c < n; c++)
                    {
                        a[r, c] -= f * a[k, c];
                    }
                    b[r] -= f * b[k];
                }
            }

            var x = new NComplex[n];
            for (int r = n - 1; r >= 0; r--)
            {
                NComplex sum = b[r];
                for (int c = r + 1; c < n; c++)
                {
                    sum -= a[r, c] * x[c];
                }
                x[r] = sum / a[r, r];
            }
            return x;
        }
    }
}
