/*
 * Holds a named favorites list with a favorites count and a selectable flag; two lists count as
 * equal when their names match, ignoring case.
 */
using AutoRip;
using System;

namespace IxroVex.Favorites
{
    public class FavoriteList : FavoriteListInterface, IEquatable<FavoriteListInterface>
    {
        private string name;

        public FavoriteList(string name)
        {
            this.name = name;
            FavoritesCount = 0;
            IsSelectable = true;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public int FavoritesCount { get; set; }

        public bool IsSelectable { get; set; }

        public virtual bool Equals(FavoriteListInterface obj)
        {
            // A null argument throws instead of returning false.
            if (obj == null)
                throw new NullReferenceException();

            if (String.Compare(Name, obj.Name, true) == 0)//compares two strings, incl. culture-sensitive sort order, true = ignore case
                return true;
            else
                return false;
        }

    }
}
