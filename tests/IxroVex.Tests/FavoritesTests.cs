/*
 * Pins the rules of favourite stations and lists. It covers how a station's Id is built, how
 * Modified and IsNew react to a change of sortIndex, and when a station counts as marked to
 * delete. It also checks that equality goes by Id or list name ignoring case, and that
 * FavoriteIndexComparer orders stations by sortIndex.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using AutoRip;
using IxroVex.Favorites;
using Xunit;

namespace IxroVex.Tests
{
    public class FavoritesTests
    {
        [Fact]
        public void StationIdModifiedAndIndexFollowTheirRules()
        {
            FavoriteStation station = new FavoriteStation(12, 7, "Morning", 2);
            // The expected Id ends with the lowercase hex MD5 of the name's ASCII bytes, with the
            // dashes that BitConverter inserts removed.
            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes("Morning"))).Replace("-", "").ToLowerInvariant();
            Assert.Equal("12-7-" + md5, station.Id);
            Assert.Equal(-1, station.Modified);
            Assert.True(station.IsNew);
            Assert.False(station.IsMarkedToDelete);

            station.Modified = 1700000000.5;
            station.sortIndex = 2;
            Assert.Equal(1700000000.5, station.Modified);
            Assert.False(station.IsNew);
            // Setting sortIndex to the value it already had (2) kept Modified. Changing it to 5
            // resets Modified to -1, which makes the station new again.
            station.sortIndex = 5;
            Assert.Equal(-1, station.Modified);
            Assert.True(station.IsNew);
            // Equality looks only at Id, ignoring case: the other station differs in both numbers,
            // its name and its index.
            Assert.True(station.Equals(new FavoriteStation(station.Id.ToUpperInvariant(), 1, 1, "Other", 0)));
        }

        [Fact]
        public void StationIdMinusOneIsRefusedOrMarksAStoredStationToDelete()
        {
            // The four-argument constructor refuses -1 as its first number with an
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new FavoriteStation(-1, 7, "Morning", 0));
            Assert.True(new FavoriteStation("x", -1, -1, "Morning", 0).IsMarkedToDelete);
            // Only both numbers at -1 mark a stored station to delete; a -1 paired with 3 does
            // not.
            Assert.False(new FavoriteStation("x", -1, 3, "Morning", 0).IsMarkedToDelete);
        }

        [Fact]
        public void ListsAreEqualByNameIgnoringCase()
        {
            FavoriteList list = new FavoriteList("Morning");
            Assert.True(list.Equals(new FavoriteList("MORNING")));
            Assert.False(list.Equals(new FavoriteList("Evening")));
            Assert.Throws<NullReferenceException>(() => list.Equals(null));
            Assert.Throws<NullReferenceException>(() => new FavoriteStation(1, 1, "a", 0).Equals(null));
        }

        [Fact]
        public void ComparerOrdersStationsBySortIndex()
        {
            List<FavoriteStationInterface> stations = new List<FavoriteStationInterface>
            {
                new FavoriteStation(1, 1, "a", 3),
                new FavoriteStation(2, 1, "a", 1),
                new FavoriteStation(3, 1, "b", 2)
            };
            stations.Sort(new FavoriteIndexComparer());
            // Sort indices 3, 1 and 2 put the stations with ids 2, 3 and 1 in that order.
            Assert.Equal(new[] { 2, 3, 1 }, stations.ConvertAll(s => s.StationId));
        }
    }
}
