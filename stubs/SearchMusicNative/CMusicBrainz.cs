// Stand-in (stubs/SearchMusicNative): the native client of the music metadata service; holds the
// service URL and the HTTP proxy as native strings. Unmanaged, safe on 64 bits. Query asks the service
// (stubs/Services answers it): GET URL + RESOURCE/?NAME=VALUE&..., one line per hit, tab-separated columns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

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

    /// <summary>
    /// Asks the service for RESOURCE with the given name/value pairs, through the client's proxy
    /// (none set: the standard one); the columns of each line of the answer. Throws when the
    /// service cannot be reached or refuses.
    /// </summary>
    public static List<string[]> Query(CMusicBrainz* client, string resource, params string[] nameValuePairs)
    {
        StringBuilder url = new StringBuilder(NativeStrings.Read(client->m_pszWebServiceUrl));
        url.Append(resource).Append("/?");
        for (int i = 0; i + 1 < nameValuePairs.Length; i += 2)
        {
            url.Append(i == 0 ? "" : "&").Append(nameValuePairs[i]).Append('=').Append(Uri.EscapeDataString(nameValuePairs[i + 1]));
        }
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.ToString());
        request.Timeout = 10000;
        string proxy = NativeStrings.Read(client->m_pszHttpProxy);
        if (proxy.Length > 0)
        {
            request.Proxy = new WebProxy(proxy);
        }
        List<string[]> rows = new List<string[]>();
        using (WebResponse response = request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Length > 0)
                {
                    rows.Add(line.Split('\t'));
                }
            }
        }
        return rows;
    }
}
