/*
 * Provides the similar-artist value type, which holds a name and a float similarity, and a
 * comparer that sorts such artists by similarity.
 */
using System;
using System.Collections.Generic;
using ManagedInterfaces;

namespace IxroVex.SimilarArtists
{
    public class SortSimilarArtistsBySimilarity : IComparer<SimilarArtistInterface>
    {
        #region IComparer<SimilarArtistInterface> Members

        /// <summary>
        /// Sorts by descending similarity: an artist with 0.9 comes before one with 0.5. Equal
        /// values, and any comparison involving NaN, return 0.
        /// </summary>
        public virtual int Compare(SimilarArtistInterface obj1, SimilarArtistInterface obj2)
        {
	        if (obj1.Similarity < obj2.Similarity)
	        {
	            return 1;
	        }
	        else if (obj1.Similarity > obj2.Similarity)
	        {
	            return -1;
	        }

	        return 0;
        }
	    #endregion
    }

    public class SimilarArtistsServer : SimilarArtistInterface, IEquatable<SimilarArtistInterface>
    {
        /// <summary>
        /// The default artist has an empty name and similarity 0.
        /// </summary>
        public SimilarArtistsServer()
        {
            Name = string.Empty;
            Similarity = 0;
        }

        public SimilarArtistsServer(string name, float similarity)
        {
            Name = name;
            Similarity = similarity;
        }

        public string Name { get;set; }
        public float Similarity { get;set; }
        public override string ToString()
        {
            return Name;
        }

        #region IEquatable<SimilarArtistInterface> Members

        public virtual bool Equals(SimilarArtistInterface obj)
        {
            if (obj != null)
            {
                // Names must match with ordinal, case-sensitive comparison, and similarities must
                // be exactly equal floats. A null argument gives false.
                if (obj.Name == Name && obj.Similarity == Similarity)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        #endregion
    }
}
