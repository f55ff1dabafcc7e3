// Stand-in (stubs/SearchMusicNative): the native client of the music metadata service; holds the
// service URL and the HTTP proxy as native strings. Unmanaged, safe on 64 bits.
/// <summary>
/// Client settings for the music metadata service.
/// </summary>
public unsafe struct CMusicBrainz
{
    public char* m_pszWebServiceUrl;
    public char* m_pszHttpProxy;

    /// <summary>
    /// Sets the service URL and proxy.
    /// </summary>
    public static void Init(CMusicBrainz* client, string webServiceUrl, string httpProxy)
    {
        NativeStrings.Set(&client->m_pszWebServiceUrl, webServiceUrl);
        NativeStrings.Set(&client->m_pszHttpProxy, httpProxy);
    }

    /// <summary>
    /// Frees the strings the client holds.
    /// </summary>
    public static void Release(CMusicBrainz* client)
    {
        NativeStrings.Free(&client->m_pszWebServiceUrl);
        NativeStrings.Free(&client->m_pszHttpProxy);
    }
}
