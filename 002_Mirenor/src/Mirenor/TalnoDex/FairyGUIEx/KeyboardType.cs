namespace Mirenor.TalnoDex.FairyGUIEx
{
    /// <summary>
    /// Keyboard kinds for GTextInput.keyboardType (the values of the engine's touch-screen keyboard types).
    /// </summary>
    public enum KeyboardType
    {
        InputPhone = 5,
    }
}
