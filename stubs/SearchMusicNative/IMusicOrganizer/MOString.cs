// Stand-in (stubs/SearchMusicNative): the music organizer's native string (a CString-like slot
// holding a NUL-terminated UTF-16 string; see NativeStrings). Unmanaged, safe on 64 bits.
namespace IMusicOrganizer
{
    /// <summary>
    /// A native string field.
    /// </summary>
    public unsafe struct MOString
    {
        private static readonly System.IntPtr s_empty = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(string.Empty);

        private char* m_pszData;

        /// <summary>
        /// The characters; never null (an empty string when unset).
        /// </summary>
        public char* GetString()
        {
            return m_pszData == null ? (char*)s_empty : m_pszData;
        }

        /// <summary>
        /// Replaces the characters with a native copy of the text.
        /// </summary>
        public void SetString(string text)
        {
            fixed (char** slot = &m_pszData)
            {
                NativeStrings.Set(slot, text);
            }
        }

        /// <summary>
        /// Frees the characters.
        /// </summary>
        public void Free()
        {
            fixed (char** slot = &m_pszData)
            {
                NativeStrings.Free(slot);
            }
        }
    }
}
