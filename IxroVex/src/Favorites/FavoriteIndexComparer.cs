/*
 * Orders favorite stations by ascending sortIndex. The same reference, including two nulls,
 * compares equal before any index is read.
 */
using System.Collections.Generic;
using System;
using AutoRip;

namespace IxroVex.Favorites
{
    public class FavoriteIndexComparer : IComparer<FavoriteStationInterface>
    {
        #region IComparer Members

        public int Compare(FavoriteStationInterface x, FavoriteStationInterface y)
        {
            if (x == y)
                return 0;

            return x.sortIndex.CompareTo(y.sortIndex);
        }

        #endregion
    }
}
