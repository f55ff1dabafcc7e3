/*
 * Represents one station in a named favorites list. Its id joins stationId, uberId and a hash of
 * the list name; it also carries a modification stamp and a sort index. Changing the sort index
 * resets Modified to -1, and any Modified value of zero or less makes IsNew true. A station
 * therefore reads as new until a positive stamp is assigned. Equality compares ids, ignoring case.
 */
using AutoRip;
using System;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics.Contracts;

namespace IxroVex.Favorites
{
    public class FavoriteStation : FavoriteStationInterface, IEquatable<FavoriteStationInterface>
    {
        private readonly string id;//stationId-uberId-MD5(listname) - calculated
        private double modified;
        private int index;
        private readonly int stationId;
        private readonly int uberId;
        private readonly string listName;
        private bool isNew;

        /// <summary>
        /// Produces 32 lowercase hex characters from the 16-byte MD5 digest. ASCII encoding turns
        /// every non-ASCII character into '?', so names that differ only in such characters hash
        /// the same.
        /// </summary>
        public static string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            MD5 md5 = MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }


        public FavoriteStation(int stationId, int uberId, string listName, int sortIndex)
        {
            // Only -1 is rejected; other negative ids pass.
            if (stationId == -1)
                throw new ArgumentException("The station id must be a positive number!");
            this.stationId = stationId;
            this.uberId = uberId;
            this.listName = listName;
            id = CreateId(stationId, uberId, listName);
            modified = -1;
            isNew = true;
            IsMarkedToDelete = false;
            // modified is already -1 at this point, so the setter's reset to -1 changes nothing
            // during construction.
            this.sortIndex = sortIndex;
        }

        public FavoriteStation(string id, int stationId, int uberId, string listName, int sortIndex)
        {
            // The given id is stored without being recomputed from the other arguments.
            this.id = id;
            this.stationId = stationId;
            this.uberId = uberId;
            this.listName = listName;
            modified = -1;
            isNew = true;
            // A station and uberId that are both -1 mark the entry for deletion.
            IsMarkedToDelete = (stationId == -1) && (uberId == -1);
            this.sortIndex = sortIndex;
        }


        public static string CreateId(long stationId, long uberId, string name)
        {
            // Example: stationId 12, uberId 3 gives "12-3-" followed by the 32-character hash of
            // the list name.
            return String.Format("{0}-{1}-{2}", stationId.ToString(), uberId.ToString(), CalculateMD5Hash(name));
        }

        #region FavoriteStationInterface

        public string Id
        {
            get
            {
                return id;
            }
        }

        public double Modified
        {
            get
            {
                return modified;
            }
            set
            {
                // Assigning the current value leaves isNew untouched.
                if (modified != value)
                {
                    modified = value;
                    // A stamp such as 1291929325.24 clears isNew, while -1 or 0 sets it.
                    isNew = value <= 0;
                }
            }
        }
        public int StationId
        {
            get
            {
                return stationId;
            }
        }
        public int UberId
        {
            get
            {
                return uberId;
            }
        }
        public bool IsMarkedToDelete { get; set; }
        public string ListName
        {
            get
            {
                return listName;
            }
        }
        public int sortIndex
        {
            get
            {
                return index;
            }
            set
            {
                if (index != value)
                {
                    index = value;
                    // The reset goes through the Modified property so that isNew is recomputed and
                    // becomes true.
                    Modified = -1;
                }
            }
        }

        public bool IsNew
        {
            get
            {
                return isNew;
            }
        }


        #endregion

        #region IEquatable<FavoriteStationInterface> Members

        public virtual bool Equals(FavoriteStationInterface obj)
        {
            // A null argument throws rather than returning false.
            if (obj == null)
                throw new NullReferenceException();

            if (String.Compare(Id, obj.Id, true) == 0)//compares two strings, incl. culture-sensitive sort order, true = ignore case
                return true;
            else
                return false;
        }

        #endregion
    }
}
