/*
 * Decrypts an update-list package into the file entries for the DLL, the launcher and FastPing,
 * plus a CRC, and keeps the result only if it matches the url it was fetched from. create builds
 * an empty instance through the private constructor, fills its properties from the decoded
 * records, then calls isValid and disposes the instance on failure. isValid depends on the three
 * entries the constructor allocates, so it cannot run after dispose.
 */
using System;
using System.Runtime.CompilerServices;

using CyleDor.MJIO;
using CyleDor.MJFileInfo;

namespace CyleDor.Connector
{
    /// <summary>
    /// The update list decoded from an encrypted package, read like MJServerInfo. Instances come
    /// only from create.
    /// </summary>
    public class MJListInfo
    {
        /// <summary>
        /// Set to fresh objects by the constructor and to null by dispose.
        /// </summary>
        private MJFileInfo.MJFileInfo mDLL = null;
        private MJL1Launcher mLauncher = null;
        private MJFastPing mFastPing = null;

        private string mListCRC = null;

        /// <summary>
        /// Decrypts fullText and reads (tag byte, string) records until the stream ends. Returns
        /// null unless the result passes isValid for url.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MJListInfo create(String fullText, String url)
        {
            MJListInfo listInfo = new MJListInfo();
            // The text is decrypted before parsing. Each record is a tag byte followed by a
            // string.
            MJBinaryReader binaryReader = MJBinaryReader.create(MJCryptor.dDecrypt(fullText));

            while (!binaryReader.isEndOfStream())
            {
                byte tag = binaryReader.rByte();
                String str = binaryReader.rStr();

                // The string of an unknown tag has already been read, so the stream stays aligned
                // and the record is ignored. When a tag repeats, the last value wins.
                switch (tag)
                {
                    case 0:
                        listInfo.DLL.Url = str;
                        break;
                    case 1:
                        listInfo.DLL.Ver = str;
                        break;
                    case 2:
                        listInfo.Launcher.Url = str;
                        break;
                    case 3:
                        listInfo.Launcher.Ver = str;
                        break;
                    case 4:
                        listInfo.FastPing.Url = str;
                        break;
                    case 5:
                        listInfo.FastPing.Ver = str;
                        break;
                    case 6:
                        listInfo.CRC = str;
                        break;
                }
            }

            // A failed check returns null rather than a partial list, so callers must test for
            // null.
            if (!listInfo.isValid(url))
            {
                listInfo.dispose();
                return null;
            }

            return listInfo;
        }

        public MJFileInfo.MJFileInfo DLL
        {
            get { return mDLL; }
            set { mDLL = value; }
        }
        public MJL1Launcher Launcher
        {
            get { return mLauncher; }
            set { mLauncher = value; }
        }
        public MJFastPing FastPing
        {
            get { return mFastPing; }
            set { mFastPing = value; }
        }
        public String CRC
        {
            get { return mListCRC; }
            set { mListCRC = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void dispose()
        {
            // After this, isValid throws on the null DLL, so the instance should not be used
            // again.
            DLL = null;
            Launcher = null;
            FastPing = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private MJListInfo()
        {
            // These objects exist before any record is read, so create can set their Url and Ver
            // without null checks.
            DLL = new MJFileInfo.MJFileInfo();
            Launcher = new MJL1Launcher();
            FastPing = new MJFastPing();
        }

        /// <summary>
        /// The DLL and the resource launcher must be named, and the CRC tag must equal the hash of
        /// the encrypted url.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isValid(String url)
        {
            // Only the DLL and the launcher are checked; FastPing may be empty.
            if (!DLL.isValid() || !Launcher.isValid()) { return false; }
            // If the package had no tag 6, CRC is null and String.CompareTo(null) returns 1, so
            // the list is rejected.
            return (MJCryptor.toHashString(MJCryptor.uEncryptL(url)).CompareTo(CRC) == 0);
        }
    }
}
