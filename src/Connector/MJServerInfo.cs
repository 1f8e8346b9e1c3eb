/*
 * Turns an encrypted server description into an object that holds a display name, homepage, Linbin
 * and patch settings, three IPv4 endpoints, an app-center endpoint, a music URL, a check string
 * and the notice text with its font. create decrypts the text, reads tagged string records until
 * the stream ends and sends each value to a property chosen by its tag. It then checks the result
 * against the given url, and on failure disposes the object and returns null. The private
 * constructor creates the nested objects first, so the tag cases can write into them directly. The
 * delegates at the end declare callback shapes for progress percentages, completion, errors and
 * plain messages.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using System.Security.Cryptography;
using System.Drawing;

using CyleDor.MJIO;
using CyleDor.MJFileInfo;
using CyleDor.MJCommons;

namespace CyleDor.Connector
{
    public class MJServerInfo
    {
        private String mServerName = null;
        private String mHomepage = null;

        private MJLinbin mLinbin = null;
        private MJResourcePatch mResourcePatch = null;

        private MJIPv4[] mAddresses = null;

        private bool mIsSecondPassword = false;
        private MJMusic mMusic = null;
        
        private MJIPv4 mAppcenterAddress = null;

        /// <summary>
        /// Filled only by tag 17; if that tag never arrives it stays null, and isValidUrl then
        /// fails.
        /// </summary>
        private string mServerCRC = null;

        private string mNoticeFamily = null;
        private int mNoticeSize = 0;
        /// <summary>
        /// Zero is FontStyle.Regular, the same value the constructor sets.
        /// </summary>
        private FontStyle mNoticeStyle = 0;
        private Color mNoticeColor = Color.Empty;
        private string mNotice = null;

        internal static MJServerInfo gInstance = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MJServerInfo create(String fullText, String url)
        {
            MJBinaryReader binaryReader = null;
            MJServerInfo svrInfo = null;

            svrInfo = new MJServerInfo();

            // The decrypted text is read as a run of records, each one byte tag followed by one
            // string.
            binaryReader = MJBinaryReader.create(MJCryptor.dDecrypt(fullText));

            // The constructor does not create Linbin, so it is created here before tags 3 and 4
            // write into it; isValidInfo also calls its isValid.
            svrInfo.Linbin = new MJLinbin();

            byte tag = byte.MaxValue;
            String str = null;

            // Tags not handled by the switch are still read and then dropped, and a repeated tag
            // overwrites the earlier value.
            while (!binaryReader.isEndOfStream())
            {
                tag = binaryReader.rByte();

                str = binaryReader.rStr();


                // Tags 7 to 9 hold the addresses and 10 to 12 the ports of the three endpoints, so
                // tags 8 and 11 together fill Addresses[1].
                switch (tag)
                {
                    case 0:
                        svrInfo.ServerName = str;
                        break;
                    case 1:
                        svrInfo.Homepage = str;
                        break;
                    case 4:
                        svrInfo.Linbin.Ver = str;
                        break;
                    case 3:
                        svrInfo.Linbin.Url = str;
                        break;
                    case 6:
                        svrInfo.Patch.Ver = str;
                        break;
                    case 7:
                        svrInfo.Addresses[0].Address = str;
                        break;
                    case 10:
                        svrInfo.Addresses[0].Port = str;
                        break;
                    case 8:
                        svrInfo.Addresses[1].Address = str;
                        break;
                    case 11:
                        svrInfo.Addresses[1].Port = str;
                        break;
                    case 9:
                        svrInfo.Addresses[2].Address = str;
                        break;
                    case 12:
                        svrInfo.Addresses[2].Port = str;
                        break;

                    case 13:
                        // Convert.ToBoolean accepts "True" or "False" in any case; any other text
                        // throws FormatException, which leaves create without a result.
                        svrInfo.IsSecondPassword = Convert.ToBoolean(str);
                        break;

                    case 14:
                        svrInfo.Music.Url = str;
                        break;

                    case 5:
                        svrInfo.Patch.Url = str;
                        break;

                    case 15:
                        svrInfo.AppcenterAddress.Address = str;
                        break;
                    case 16:
                        svrInfo.AppcenterAddress.Port = str;
                        break;

                    case 17:
                        svrInfo.CRC = str;
                        break;

                    case 18:
                        svrInfo.NoticeFamily = str;
                        break;
                    case 19:
                        // The size is parsed as a double and then truncated, so "9.75" becomes 9.
                        svrInfo.NoticeSize = (int)Convert.ToDouble(str);
                        break;
                    case 20:
                        // The integer is used as FontStyle flags; for example 3 gives Bold |
                        // Italic (1 + 2).
                        svrInfo.NoticeStyle = (FontStyle)Convert.ToInt32(str);
                        break;
                    case 21:
                        // FromArgb reads one packed 32-bit ARGB value; for example -16777216
                        // (0xFF000000) is opaque black.
                        svrInfo.NoticeColor = Color.FromArgb(Convert.ToInt32(str));
                        break;
                    case 22:
                        svrInfo.Notice = str;
                        break;

                }

            }


            // Validation needs a valid patch, a valid Linbin and a CRC that matches url; callers
            // must expect null when any check fails.
            if (!svrInfo.isValid(url))
            {
                svrInfo.dispose();
                return null;
            }

            return svrInfo;
        }

        public String ServerName
        {
            get { return mServerName; }
            set { mServerName = value; }
        }
        public String Homepage
        {
            get { return mHomepage; }
            set { mHomepage = value; }
        }
        public MJLinbin Linbin
        {
            get { return mLinbin; }
            set { mLinbin = value; }
        }
        public MJResourcePatch Patch
        {
            get { return mResourcePatch; }
            set { mResourcePatch = value; }
        }
        public MJIPv4[] Addresses
        {
            get { return mAddresses; }
            set { mAddresses = value; }
        }
        public bool IsSecondPassword
        {
            get { return mIsSecondPassword; }
            set { mIsSecondPassword = value; }
        }
        public MJMusic Music
        {
            get { return mMusic; }
            set { mMusic = value; }
        }
        public MJIPv4 AppcenterAddress
        {
            get { return mAppcenterAddress; }
            set { mAppcenterAddress = value; }
        }


        public String CRC
        {
            get { return mServerCRC; }
            set { mServerCRC = value; }
        }

        public String NoticeFamily
        {
            get { return mNoticeFamily; }
            set { mNoticeFamily = value; }
        }
        public int NoticeSize
        {
            get { return mNoticeSize; }
            set { mNoticeSize = value; }
        }
        public FontStyle NoticeStyle
        {
            get { return mNoticeStyle; }
            set { mNoticeStyle = value; }
        }
        public Color NoticeColor
        {
            get { return mNoticeColor; }
            set { mNoticeColor = value; }
        }

        public String Notice
        {
            get { return mNotice; }
            set { mNotice = value; }
        }


        /// <summary>
        /// Drops the references to the nested objects and resets the colour; Music and the string
        /// fields keep their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void dispose()
        {
            if ( Linbin != null )
                Linbin = null;
            Patch = null;
            Addresses = null;
            AppcenterAddress = null;
            NoticeColor = Color.Empty;

        }

        /// <summary>
        /// Private, so instances come only from create; the notice defaults of size 9 and regular
        /// style stand unless tags 18 to 20 replace them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MJServerInfo()
        {
            Patch = new MJResourcePatch();
            Addresses = new MJIPv4[3] { new MJIPv4(), new MJIPv4(), new MJIPv4() };

            AppcenterAddress = new MJIPv4();
            IsSecondPassword = false;

            Music = new MJMusic();

            NoticeFamily = "굴림";
            NoticeSize = 9;
            NoticeStyle = FontStyle.Regular;
        }


        /// <summary>
        /// The content checks run first, and the url is checked only if they pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isValid(String url)
        {
            if (!isValidInfo()) { return false; }
            return isValidUrl(url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool isValidInfo()
        {
            if (!Patch.isValid()) { return false; }
            if (!Linbin.isValid()) { return false; }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool isValidUrl(String url)
        {
            // The url is encrypted, hashed to a string and compared with CRC using
            // String.CompareTo; a null CRC compares as greater, so the result is false.
            return (MJCryptor.toHashString(MJCryptor.uEncryptS(url)).CompareTo(CRC) == 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Font createFont()
        {
            // Size is in points, the default unit of this Font constructor; the caller owns the
            // returned Font and should dispose it.
            return new Font(NoticeFamily, NoticeSize, NoticeStyle);
        }

    }
}

namespace CyleDor.MJCommons
{
    /// <summary>
    /// Progress callback that receives a percentage.
    /// </summary>
    public delegate void onIOChanged(int percent);
    public delegate void onIOCompleted(MJFileInfo.MJFileInfo fInfo, bool isSuccess);
    public delegate void onIOError(Exception e);
    public delegate void onSimpleMessage(object obj);
}
