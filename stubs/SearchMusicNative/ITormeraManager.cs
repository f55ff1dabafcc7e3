// Stand-in (stubs/SearchMusicNative): the host program's native manager, handed to dialogs as their
// owner. Opaque here; the model may hold null.
/// <summary>
/// The host program's manager (opaque).
/// </summary>
public struct ITormeraManager
{
}
