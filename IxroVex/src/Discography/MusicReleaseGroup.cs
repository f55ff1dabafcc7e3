/*
 * Holds one release group as filled from a reply row. The id and name are fixed at construction,
 * while the cover URL, release year and ASIN are set afterwards. They default to empty strings and
 * 0, and the year stays 0 when the row has no date.
 */
namespace IxroVex.Discography
{
	/// <summary>
	/// A release group represents a collection of releases that form part of the same album.
	/// </summary>
    public class MusicReleaseGroup
    {
        private string musicBrainzId;
        private string name;

        public MusicReleaseGroup(string musicBrainzId, string name)
        {
            this.musicBrainzId = musicBrainzId;
            this.name = name;
            UrlToCoverPicture = string.Empty;
            ReleaseYear = 0;
            ASIN = string.Empty;
        }

        public string MusicBrainzId
        {
            get
            {
                return musicBrainzId;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        } 

        public string UrlToCoverPicture
        {
            get;
            set;
        }

        public int ReleaseYear
        {
            get;
            set;
        }

        public string ASIN
        {
            get;
            set;
        }
    }
}
