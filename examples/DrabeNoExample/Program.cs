/*
 * Runs one demo picked by the first command-line argument and exits with 0 once its window closes,
 * or 1 after printing the usage text. Each case builds its data with Make, which samples a
 * function into a Vector, or with Hills, which fills a square Matrix over the grid x. Most cases
 * then call RunUntilClosed so the process waits for that window. The live case instead keeps
 * pushing new series while any form is open. The vector, complexvector and unlock cases run their
 * own form through Application.Run.
 */
using DrabeNo;

namespace DrabeNoExample
{
    /// <summary>
    /// Opens the DrabeNo window named on the command line, fed with data made here, and runs until
    /// that window is closed.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Each name here matches a case of the switch in Main, and unlock takes the key as a
        /// second argument.
        /// </summary>
        private const string Usage = "DrabeNoExample NAME, where NAME is one of line, contour, histogram, moving, 3d, " +
                                     "export, replay, matrixreplay, live, vector, complexvector or unlock KEY";

        /// <summary>
        /// Windows Forms needs its main thread to be a single-threaded COM apartment, for example
        /// for its print and file dialogs.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // With no argument the name is empty, which matches no case, so Main prints the usage
            // and returns 1.
            string name = args.Length > 0 ? args[0] : "";
            // t holds 200 samples from 0 to 9.95 in steps of 0.05, and x holds 41 points from -2
            // to 2 in steps of 0.1; x serves as both axes of every Hills matrix.
            var t = Make(200, i => i * 0.05);
            var x = Make(41, i => -2 + i * 0.1);
            switch (name)
            {
                case "line":
                    var line = new Graph();
                    line.Plot(t, Make(t.Dim, i => Math.Sin(t[i])));
                    line.Plot(t, Make(t.Dim, i => Math.Cos(t[i])), "Red", "Dash", 2);
                    line.AddTitle("Sine and cosine");
                    line.AddXLabel("t (s)");
                    line.AddYLabel("Amplitude");
                    line.AddLegend("sin t");
                    line.AddLegend("cos t");
                    line.AddAnnotation(Math.PI / 2, 1, "sin t peaks at t = pi/2");
                    RunUntilClosed();
                    break;
                case "contour":
                    var contour = new Graph();
                    contour.Plot(Hills(x, 0), x, x, 12);
                    contour.Fill(true, true, 2);
                    contour.AddTitle("Two hills and a hollow");
                    contour.AddXLabel("x");
                    contour.AddYLabel("y");
                    RunUntilClosed();
                    break;
                case "histogram":
                    var random = new Random(7);
                    var histogram = new Graph();
                    // Each value is a sum of 12 uniform draws in [0, 1), with mean 6 and variance
                    // 12 × 1/12 = 1, so subtracting 6 gives values close to a standard normal. The
                    // fixed seed 7 gives the same draws on every run.
                    histogram.Histogram(Make(2000, i => Enumerable.Range(0, 12).Sum(k => random.NextDouble()) - 6), 20);
                    histogram.AddTitle("2000 draws, near normal");
                    RunUntilClosed();
                    break;
                case "moving":
                    var moving = new Graph();
                    moving.AddTitle("A point moving along a damped wave");
                    // The envelope exp(-0.2 t) falls to about 0.37 at t = 5 and to about 0.14 at t
                    // = 9.95.
                    moving.Video(Make(t.Dim, i => Math.Exp(-0.2 * t[i]) * Math.Sin(3 * t[i])), t);
                    RunUntilClosed();
                    break;
                case "3d":
                    var graph3D = new Graph3D();
                    // 600 angles from 0 to 59.9 rad make about 9.5 turns. The radius grows from 1
                    // to about 3 and the height from 0 to about 6, giving a widening helix.
                    var angle = Make(600, i => i * 0.1);
                    graph3D.drawAxes = true;
                    graph3D.Plot(Make(600, i => Math.Cos(angle[i]) * (1 + angle[i] / 30)),
                                 Make(600, i => Math.Sin(angle[i]) * (1 + angle[i] / 30)),
                                 Make(600, i => angle[i] / 10), Make(600, i => angle[i]));
                    RunUntilClosed();
                    break;
                case "export":
                    var export = new GraphExport(Hills(x, 0), x, x, 10);
                    export.Fill(true, true, 2);
                    export.Plot();
                    RunUntilClosed();
                    break;
                case "replay":
                    var replay = new Video();
                    replay.AddTitle("Replay of two saved series");
                    replay.AddXLabel("t (s)");
                    replay.AddYLabel("Amplitude");
                    replay.AddSeries(Make(t.Dim, i => Math.Sin(2 * t[i])));
                    replay.AddSeries(Make(t.Dim, i => 0.5 * Math.Cos(3 * t[i])));
                    replay.AddLegend("sin 2t");
                    replay.AddLegend("cos 3t / 2");
                    replay.PlayVideo(t);
                    RunUntilClosed();
                    break;
                case "matrixreplay":
                    var matrixReplay = new Video();
                    matrixReplay.SetContrast(0);
                    // 40 shifts from 0 to 3.9 rad turn the landscape by a little more than half a
                    // turn, one matrix per frame.
                    var frames = Make(40, i => i * 0.1);
                    for (int k = 0; k < frames.Dim; k++)
                    {
                        matrixReplay.AddMatrix(Hills(x, frames[k]));
                    }
                    matrixReplay.PlayMatrixVideo(frames);
                    RunUntilClosed();
                    break;
                case "live":
                    var live = new Video();
                    live.AddTitle("Live travelling wave");
                    live.AddXLabel("x");
                    live.AddYLabel("Amplitude");
                    var xs = Make(100, i => i * 0.1);
                    // The loop stops once no form is open, so it ends at once if none was shown.
                    // Each pass moves the wave sin(x - phase) 0.1 towards larger x, at roughly 25
                    // passes per second.
                    for (double phase = 0; Application.OpenForms.Count > 0; phase += 0.1)
                    {
                        live.AddRealTimeSeries(0, xs, Make(xs.Dim, i => Math.Sin(xs[i] - phase)));
                        Thread.Sleep(40);
                    }
                    break;
                case "vector":
                    // Application.Run returns when this editor closes, so RunUntilClosed is not
                    // needed here.
                    Application.Run(new VectorEditor(Make(20, i => Math.Sin(i * 0.4))));
                    break;
                case "complexvector":
                    var complexVector = new ComplexVector(20);
                    for (int i = 0; i < complexVector.Dim; i++)
                    {
                        // The value is exp(-0.1 i)·(cos 0.5i + i·sin 0.5i), a spiral whose
                        // magnitude shrinks from 1 to about 0.37 at i = 10.
                        complexVector[i] = new Complex(Math.Exp(-0.1 * i) * Math.Cos(i * 0.5), Math.Exp(-0.1 * i) * Math.Sin(i * 0.5));
                    }
                    Application.Run(new VectorEditor(complexVector));
                    break;
                // Without a key, unlock falls through to the default case.
                case "unlock" when args.Length > 1:
                    Application.Run(new UnlockForm { Key = args[1] });
                    break;
                default:
                    Console.Error.WriteLine(Usage);
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// Graph, Graph3D, GraphExport and Video show their form when built and do not hand it
        /// out, so the message loop runs on the form that is open, if it is still open.
        /// </summary>
        private static void RunUntilClosed()
        {
            // The check avoids indexing an empty OpenForms when the window was already closed or
            // never shown.
            if (Application.OpenForms.Count > 0)
            {
                // Application.Run returns once this first open form closes.
                Application.Run(Application.OpenForms[0]);
            }
        }

        /// <summary>
        /// f is called once for each index, in order from 0, which fixes the sequence of random
        /// draws in the histogram case.
        /// </summary>
        private static Vector Make(int n, Func<int, double> f)
        {
            var v = new Vector(n);
            for (int i = 0; i < n; i++)
            {
                v[i] = f(i);
            }
            return v;
        }

        /// <summary>
        /// Heights z[row, col] at (x[col], y[row]) with y = x, all positive: two hills and a hollow
        /// that turn about the centre as shift grows.
        /// </summary>
        private static Matrix Hills(Vector x, double shift)
        {
            // Rows follow y and columns follow x, both taken from the same grid.
            var z = new Matrix(x.Dim, x.Dim);
            double cx = Math.Cos(shift), sx = Math.Sin(shift);
            for (int r = 0; r < x.Dim; r++)
            {
                for (int c = 0; c < x.Dim; c++)
                {
                    // (u, w) is (x, y) in axes turned by shift; at shift 0, u = x and w = y.
                    double u = x[c] * cx + x[r] * sx, w = x[r] * cx - x[c] * sx;
                    // The hollow subtracts at most 0.8, so with the base of 2 every height stays
                    // above 1.2. At (u, w) = (1, 0): 2 + 1 + 0.7·e^-5 − 0.8·e^-2 ≈ 2.90.
                    z[r, c] = 2 + Math.Exp(-(u - 1) * (u - 1) - w * w) + 0.7 * Math.Exp(-(u + 1) * (u + 1) - (w - 1) * (w - 1))
                              - 0.8 * Math.Exp(-u * u - (w + 1) * (w + 1));
                }
            }
            return z;
        }
    }
}
