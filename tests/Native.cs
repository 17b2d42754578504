/// <summary>
/// Native blocks for the tests, all from Module1.@new and zeroed (an all-zero header is an empty
/// vector).
/// </summary>
internal static unsafe class Native
{
    internal static void* Block(uint size)
    {
        byte* block = (byte*)Module1.@new(size);
        for (uint index = 0; index < size; index++)
        {
            block[index] = 0;
        }
        return block;
    }

    internal static std.u* Strings(params string[] values)
    {
        std.u* vector = (std.u*)Block(20);
        Module1.AppendStringArray(values, vector);
        return vector;
    }

    internal static std.aa* Ints(params int[] values)
    {
        std.aa* vector = (std.aa*)Block(20);
        Module1.AppendInts(values, vector);
        return vector;
    }

    /// <summary>
    /// Word n of a native object, such as a vector's first (1), last (2) or end (3) pointer.
    /// </summary>
    internal static int Word(void* native, int index)
    {
        return ((int*)native)[index];
    }

    internal static CMErrorCorrectionManager* Manager()
    {
        CMErrorCorrectionManager* manager = (CMErrorCorrectionManager*)Block(4);
        Module1.ConstructErrorCorrectionManager(manager);
        return manager;
    }

    /// <summary>
    /// A manager initialized with stimulus ID 7, two cal kits and ports 1 and 2.
    /// </summary>
    internal static CMErrorCorrectionManager* InitializedManager()
    {
        CMErrorCorrectionManager* manager = Manager();
        Module1.EcmInitializeCalibration(manager, 7, Strings("3.5 mm kit", "Type-N kit"), Ints(1, 2));
        return manager;
    }
}
