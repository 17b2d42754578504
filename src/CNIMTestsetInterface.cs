using Agilent.CTD.Calibration;

/// <summary>
/// Hands a native test-set interface to the engine. With takeOwnership true, Dispose deletes the
/// native object.
/// </summary>
internal class CNIMTestsetInterface : CNvoid, ITestsetInterface
{
    public unsafe CNIMTestsetInterface(IMTestsetInterface* testsetInterface, bool takeOwnership)
        : base(testsetInterface, takeOwnership)
    {
    }
}
