using Agilent.CTD.Calibration;

/// <summary>
/// The managed object that a native CMCallbackInterface holds through the handle at its offset 4.
/// It keeps the native callback pointer, which it does not own.
/// </summary>
internal class CallbackInterface : CNvoid, ICallbackInterface
{
    public unsafe CallbackInterface(CMCallbackInterface* callback)
        : base(callback, false)
    {
    }
}
