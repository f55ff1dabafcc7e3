// Stand-in (stubs/SearchMusicNative): what the native search engine knows about clips (the real engine
// asks the video and audio sites), and the store's offers that the store searcher finds, read once from
// SearchEngineClips.tsv beside this assembly.
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The search engine's clips: one string array a clip, indexed by the column constants.
/// </summary>
public static class CSMClipCatalogue
{
    public const int ClipUID = 0, Plugin = 1, Artist = 2, Title = 3, Bitrate = 4, Rating = 5, UserRating = 6, Video = 7,
        Duration = 8, UploadDate = 9, Views = 10, Comments = 11, Likes = 12, Dislikes = 13, Categories = 14, Tags = 15, Description = 16;

    /// <summary>The columns of the store's offers (plugin StorePlugin).</summary>
    public const int Album = 17, Price = 18, PreviewUrl = 19, NumberOfTracks = 20, DetailUrl = 21;

    /// <summary>The plugin of the store's offers; the search engine does not find them.</summary>
    public const string StorePlugin = "Amazon";

    private static readonly Lazy<List<string[]>> s_clips = new Lazy<List<string[]>>(Load);

    /// <summary>
    /// Every clip of the catalogue.
    /// </summary>
    public static IList<string[]> Clips
    {
        get { return s_clips.Value.AsReadOnly(); }
    }

    /// <summary>
    /// The clip with this id; null when the engine does not know it.
    /// </summary>
    public static string[] Find(string clipUid)
    {
        return s_clips.Value.Find(c => c[ClipUID] == clipUid);
    }

    /// <summary>
    /// The text in lower case with every run of other characters than letters and digits made one blank,
    /// padded with a blank on each side: " harbour lights mp3 ".
    /// </summary>
    public static string Fold(string text)
    {
        System.Text.StringBuilder folded = new System.Text.StringBuilder(" ");
        foreach (char c in text ?? string.Empty)
        {
            if (char.IsLetterOrDigit(c))
            {
                folded.Append(char.ToLowerInvariant(c));
            }
            else if (folded[folded.Length - 1] != ' ')
            {
                folded.Append(' ');
            }
        }
        return folded[folded.Length - 1] == ' ' ? folded.ToString() : folded.Append(' ').ToString();
    }

    private static List<string[]> Load()
    {
        List<string[]> clips = new List<string[]>();
        string path = Path.Combine(Path.GetDirectoryName(typeof(CSMClipCatalogue).Assembly.Location), "SearchEngineClips.tsv");
        foreach (string line in File.ReadAllLines(path))
        {
            string[] fields = line.Split('\t');
            if (!line.StartsWith("#") && fields.Length > Description)
            {
                clips.Add(fields);
            }
        }
        return clips;
    }
}
