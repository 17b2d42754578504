/*
 * Builds every native input from zeroed Module1.@new blocks, constructs an error reporter and an
 * error-correction manager, and attaches the reporter to the manager. It then drives the manager
 * in order: initialization, marking each connection's measurements complete, computing error
 * terms, setting a strategy priority and reading the validated methods. ComputeOnePortTerms then
 * solves one-port terms from synthetic data, and a connection's topology is checked for mating
 * connectors. The manager pointer is the shared state across these steps. The reporter's queue is
 * printed last, so it shows whatever conditions the earlier calls left there.
 */
using System;
using Agilent.CTD.Calibration;
using NComplex = System.Numerics.Complex;

/// <summary>
/// Plays the native caller: every native block comes from Module1.@new, and every step goes
/// through the bridge's own functions.
/// </summary>
internal static unsafe class Program
{
    /// <summary>
    /// Every byte is cleared one at a time. A block handed to AppendStringArray or AppendInts then
    /// starts as an empty header with all pointers null. A size of 0 skips the loop.
    /// </summary>
    private static void* NewBlock(uint size)
    {
        byte* block = (byte*)Module1.@new(size);
        for (uint index = 0; index < size; index++)
        {
            block[index] = 0;
        }
        return block;
    }

    /// <summary>
    /// Each call allocates a fresh 20-byte zeroed block, and AppendStringArray appends the values
    /// in argument order.
    /// </summary>
    private static std.u* Strings(params string[] values)
    {
        std.u* vector = (std.u*)NewBlock(20);
        Module1.AppendStringArray(values, vector);
        return vector;
    }

    private static void Main()
    {
        std.u* calKits = Strings("3.5 mm kit", "Type-N kit");
        std.aa* ports = (std.aa*)NewBlock(20);
        // The ports vector receives 1 then 2, in that order.
        Module1.AppendInts(new[] { 1, 2 }, ports);

        // Both objects are constructed in place in zeroed 4-byte blocks before any call that uses
        // them. The reporter is attached before the first Ecm call, and the queue printed at the
        // end is read from this same reporter.
        CMReportError* reporter = (CMReportError*)NewBlock(4);
        Module1.ConstructReportError(reporter);
        CMErrorCorrectionManager* manager = (CMErrorCorrectionManager*)NewBlock(4);
        Module1.ConstructErrorCorrectionManager(manager);
        Module1.EcmSetErrorReporter(manager, reporter);

        Console.WriteLine("InitializeCalibration: " + Module1.EcmInitializeCalibration(manager, 1, calKits, ports));
        // A size of 0 skips the loop below, so no connection is marked complete.
        int size = Module1.EcmGetConnectionListSize(manager);
        Console.WriteLine("Connection list size: " + size);
        for (int index = 0; index < size; index++)
        {
            Console.WriteLine("SetMeasurementsComplete(" + index + "): " + Module1.EcmSetMeasurementsComplete(manager, index));
        }
        Console.WriteLine("ComputeErrorTerms: " + Module1.EcmComputeErrorTerms(manager, 1));

        // The priority strings are passed in this order; each Strings call builds a new vector.
        Module1.EcmSetTwoPortCalStrategyPriority(manager, Strings("SOLT", "TRL", "QSOLT"));
        // The zeroed header is the output vector, and ToStringArray reads whatever the call
        // appended to it.
        std.u* methods = (std.u*)NewBlock(20);
        bool validated = Module1.EcmGetValidatedListOfCalMethods(manager, ports, calKits, 1, methods);
        Console.WriteLine("Validated two-port cal methods: " + validated + " [" + string.Join(", ", Module1.ToStringArray(methods)) + "]");

        ComputeOnePortTerms(manager);

        CMConnection* connection = (CMConnection*)NewBlock(4);
        Module1.ConstructConnection(connection);
        Module1.SetTopology(connection, Strings("1:3.5 mm:male", "2:3.5 mm:female"));
        // Set false first, so the printout shows false if ConnectorsMate leaves it unwritten.
        bool mate = false;
        bool found = Module1.ConnectorsMate(connection, 1, 2, &mate);
        Console.WriteLine("Connectors of ports 1 and 2: found " + found + ", mate " + mate);

        // GetReportError is called once for the count and again for the loop, so both read the
        // reporter's queue at that moment.
        Console.WriteLine("Reporter queue: " + Module1.GetReportError(reporter).ErrorConditionQueue.Count + " condition(s)");
        foreach (ErrorCondition condition in Module1.GetReportError(reporter).ErrorConditionQueue)
        {
            Console.WriteLine("  " + condition.Severity + " from " + condition.Source + ": " + condition.Message);
        }
    }

    /// <summary>
    /// Four standards (open, short, load and an offset load) measured through known error terms,
    /// at two points; the bridge recovers the terms.
    /// </summary>
    private static void ComputeOnePortTerms(CMErrorCorrectionManager* manager)
    {
        // Each array holds one complex value per point. Every native buffer below stores 2 *
        // points doubles, with real and imaginary parts interleaved.
        const int points = 2;
        NComplex[] e00 = { new NComplex(0.05, -0.02), new NComplex(0.08, 0.01) };
        NComplex[] e11 = { new NComplex(0.1, 0.05), new NComplex(-0.04, 0.12) };
        NComplex[] e10e01 = { new NComplex(0.9, -0.1), new NComplex(0.85, 0.2) };
        // Reflection coefficients of the four standards: 1, -1, 0 and 0.3+0.4j.
        NComplex[] actual = { 1, -1, 0, new NComplex(0.3, 0.4) };

        double*[] measured = new double*[4];
        double*[] actualData = new double*[4];
        // One weight per standard, each set to 1.0.
        double* weights = (double*)NewBlock(4 * sizeof(double));
        for (int standard = 0; standard < 4; standard++)
        {
            measured[standard] = (double*)NewBlock(2 * points * sizeof(double));
            actualData[standard] = (double*)NewBlock(2 * points * sizeof(double));
            weights[standard] = 1.0;
            for (int point = 0; point < points; point++)
            {
                NComplex g = actual[standard];
                // Forward one-port model: m = e00 + e10e01·g / (1 − e11·g). For the load g = 0, so
                // m = e00, giving 0.05−0.02j at point 0. For the open at point 0, 1 − e11 =
                // 0.9−0.05j and e10e01 divided by that is about 1.0031−0.0554j, so m ≈
                // 1.0531−0.0754j.
                NComplex m = e00[point] + e10e01[point] * g / (1 - e11[point] * g);
                // Point p's real part goes to index 2p and its imaginary part to 2p+1, so point 1
                // fills indices 2 and 3.
                measured[standard][2 * point] = m.Real;
                measured[standard][2 * point + 1] = m.Imaginary;
                actualData[standard][2 * point] = g.Real;
                actualData[standard][2 * point + 1] = g.Imaginary;
            }
        }
        // The output blocks are zeroed, so any term the solver leaves unwritten prints as
        // 0.0000+0.0000j.
        double* e00Out = (double*)NewBlock(2 * points * sizeof(double));
        double* e1001Out = (double*)NewBlock(2 * points * sizeof(double));
        double* e11Out = (double*)NewBlock(2 * points * sizeof(double));
        // Arguments go in this order: the four measured arrays, the four actual arrays, the
        // weights, then the outputs for e00, e10e01 and e11. When solved, the printed terms can be
        // compared directly with the arrays above.
        bool solved = Module1.EcmComputeOnePortErrorTermsDirect(manager, points,
            (a.dw*)measured[0], (a.dw*)measured[1], (a.dw*)measured[2], (a.dw*)measured[3],
            (a.dw*)actualData[0], (a.dw*)actualData[1], (a.dw*)actualData[2], (a.dw*)actualData[3],
            weights, (a.dw*)e00Out, (a.dw*)e1001Out, (a.dw*)e11Out);
        Console.WriteLine("One-port error terms computed directly: " + solved);
        for (int point = 0; point < points; point++)
        {
            // The two-section format forces a sign on the imaginary part. For example, 0.05 and
            // −0.02 print as 0.0500-0.0200j.
            Console.WriteLine(string.Format("  point {0}: e00 = {1:F4}{2:+0.0000;-0.0000}j, e10e01 = {3:F4}{4:+0.0000;-0.0000}j, e11 = {5:F4}{6:+0.0000;-0.0000}j",
                point, e00Out[2 * point], e00Out[2 * point + 1], e1001Out[2 * point], e1001Out[2 * point + 1], e11Out[2 * point], e11Out[2 * point + 1]));
        }
    }
}
