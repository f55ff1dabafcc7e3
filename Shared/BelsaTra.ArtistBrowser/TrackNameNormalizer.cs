using System;
using System.Text;
using System.Text.RegularExpressions;

namespace BelsaTra.ArtistBrowser
{
    /// <summary>
    /// Reduces a found title to the plain track name, so results of one track match each other and
    /// the album's track list: file extension, artist prefix, leading track number, noise in
    /// brackets ("(Official Video)", "[HD]") and underscores go. A title that reduces to nothing
    /// gives "Unknown".
    /// </summary>
    public class TrackNameNormalizer
    {
        #region members
        private const string Unknown = "Unknown";
        private static readonly Regex s_extension = new Regex(@"\.(mp3|m4a|aac|wma|ogg|flac|wav|mp4|m4v|flv|avi|wmv|webm)$", RegexOptions.IgnoreCase);
        private static readonly Regex s_noise = new Regex(@"[\(\[][^\)\]]*\b(official|video|audio|lyrics?|hd|hq|clip|music)\b[^\)\]]*[\)\]]", RegexOptions.IgnoreCase);
        private static readonly Regex s_trackNumber = new Regex(@"^\d{1,3}\s*([\.\-:]\s*|\s+)");
        private static readonly Regex s_spaces = new Regex(@"\s+");
        #endregion

        /// <summary>
        /// The plain track name of a title found for the artist.
        /// </summary>
        public string NormalizeTrackTitle(string artist, string title)
        {
            if (string.IsNullOrEmpty(title))
            {
                return Unknown;
            }
            string text = s_extension.Replace(title.Trim(), string.Empty).Replace('_', ' ');
            text = s_noise.Replace(text, " ");
            text = s_spaces.Replace(text, " ").Trim();
            text = s_trackNumber.Replace(text, string.Empty);
            if (!string.IsNullOrEmpty(artist) && text.StartsWith(artist, StringComparison.OrdinalIgnoreCase))
            {
                string rest = text.Substring(artist.Length).TrimStart();
                if (rest.Length > 0 && (rest[0] == '-' || rest[0] == ':' || rest[0] == '\u2013'))
                {
                    text = rest.Substring(1);
                }
            }
            text = text.Trim(' ', '-', ':', '\u2013', '.');
            return text.Length == 0 ? Unknown : text;
        }
    }
}
