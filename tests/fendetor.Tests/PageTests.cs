/*
 * Checks that server and list pages encoded with a fixed key are read back by create, and when
 * create refuses them. Each page carries a hash of the url it is meant for: uEncryptS for server
 * pages, uEncryptL for list pages. The tests expect create to return null when that hash belongs
 * to another url or was made for the other kind of page, or when a required value is missing. The
 * last test checks that init fills the message table from its stored form.
 */
using System.Collections.Generic;
using System.Drawing;
using CyleDor.Connector;
using CyleDor.MJIO;
using Xunit;
using static fendetor.Tests.Page;

namespace fendetor.Tests
{
    public class PageTests
    {
        /// <summary>
        /// One key shared by every encode call here, so only the values and the url change between
        /// cases.
        /// </summary>
        private static readonly byte[] Key = { 0x5a, 0xc3, 0x17, 0x88 };

        [Fact]
        public void ServerPageIsReadForItsOwnUrl()
        {
            const string url = "http://127.0.0.1:8080/server";
            // Value 99 is not read by any assertion; the page is still expected to parse with it
            // present. The url hash goes last, after the other values.
            string page = Page.encode(new[] {
                R(0, "테스트 서버"), R(1, "http://home/"), R(3, "http://files/client"), R(4, "2.0.0.0"),
                R(5, "http://files/patch"), R(6, "7"), R(8, "10.1.2.3"), R(11, "2001"), R(13, "TRUE"),
                R(14, "http://files/music"), R(19, "10.7"), R(20, "3"), R(21, "-16777216"), R(22, "공지"),
                R(99, "skipped"), R(17, MJCryptor.toHashString(MJCryptor.uEncryptS(url))) }, Key);

            MJServerInfo info = MJServerInfo.create(page, url);

            Assert.Equal("테스트 서버", info.ServerName);
            Assert.Equal("http://files/client", info.Linbin.Url);
            Assert.Equal("2.0.0.0", info.Linbin.Ver);
            Assert.Equal("http://files/patch", info.Patch.Url);
            // Values 8 and 11 are expected to land together in the second entry of Addresses, at
            // index 1.
            Assert.Equal("10.1.2.3", info.Addresses[1].Address);
            Assert.Equal("2001", info.Addresses[1].Port);
            // The text TRUE in value 13 is expected to turn the flag on.
            Assert.True(info.IsSecondPassword);
            Assert.Equal("http://files/music", info.Music.Url);
            // Value 19 is written as 10.7 and expected back as 10, so the fraction is dropped
            // rather than rounded up to 11.
            Assert.Equal(10, info.NoticeSize);
            // Value 20 is 3, and since FontStyle.Bold is 1 and Italic is 2, 3 reads as both.
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, info.NoticeStyle);
            // -16777216 is the ARGB integer of opaque black. Comparing ToArgb values avoids Color
            // equality, which also compares the colour's name.
            Assert.Equal(Color.Black.ToArgb(), info.NoticeColor.ToArgb());
            Assert.Equal("공지", info.Notice);
        }

        [Fact]
        public void ServerPageIsRefusedWithoutItsPartsOrForAnotherUrl()
        {
            const string url = "http://127.0.0.1:8080/server";
            // One hash value reused in every page below, so each case changes only the url or the
            // set of values.
            var crc = R(17, MJCryptor.toHashString(MJCryptor.uEncryptS(url)));
            var parts = new[] { R(3, "c"), R(4, "1"), R(5, "p"), R(6, "1"), crc };

            // With values 3 to 6 plus the hash the page is accepted. The last assertion drops
            // value 6 from this set and expects refusal.
            Assert.NotNull(MJServerInfo.create(Page.encode(parts, Key), url));
            Assert.Null(MJServerInfo.create(Page.encode(parts, Key), "http://127.0.0.1:8080/other"));
            Assert.Null(MJServerInfo.create(Page.encode(new[] { R(3, "c"), R(4, "1"), R(5, "p"), crc }, Key), url));
        }

        [Fact]
        public void ListPageIsReadForItsOwnUrl()
        {
            const string url = "http://127.0.0.1:8080/list";
            string page = Page.encode(new[] {
                R(0, "http://files/dll"), R(1, "1.0.0.1"), R(2, "http://files/resource"), R(3, "1.0.0.2"),
                R(4, "http://files/fastping"), R(5, "1.0.0.3"), R(6, MJCryptor.toHashString(MJCryptor.uEncryptL(url))) }, Key);

            MJListInfo info = MJListInfo.create(page, url);

            Assert.Equal("http://files/dll", info.DLL.Url);
            Assert.Equal("1.0.0.1", info.DLL.Ver);
            Assert.Equal("http://files/resource", info.Launcher.Url);
            Assert.Equal("1.0.0.2", info.Launcher.Ver);
            Assert.Equal("http://files/fastping", info.FastPing.Url);
            Assert.Equal("1.0.0.3", info.FastPing.Ver);
        }

        [Fact]
        public void ListPageIsRefusedForAnotherUrlOrWithoutTheLauncher()
        {
            const string url = "http://127.0.0.1:8080/list";
            var crc = R(6, MJCryptor.toHashString(MJCryptor.uEncryptL(url)));

            // The page is valid except for the url passed in, which has a trailing 2.
            Assert.Null(MJListInfo.create(Page.encode(new[] { R(0, "d"), R(1, "1"), R(2, "l"), R(3, "1"), crc }, Key), url + "2"));
            // Value 3, which the read test shows going into Launcher.Ver, is left out here.
            Assert.Null(MJListInfo.create(Page.encode(new[] { R(0, "d"), R(1, "1"), R(2, "l"), crc }, Key), url));
            // The server key's hash is not the list's.
            Assert.Null(MJListInfo.create(Page.encode(new[] { R(0, "d"), R(1, "1"), R(2, "l"), R(3, "1"),
                R(6, MJCryptor.toHashString(MJCryptor.uEncryptS(url))) }, Key), url));
        }

        [Fact]
        public void MessagesComeBackFromTheirEncryptedForm()
        {
            CyleDor.MesssagingBox.init();

            // init is expected to produce exactly one text in message for each entry of b.
            Assert.Equal(CyleDor.MesssagingBox.b.Length, CyleDor.MesssagingBox.message.Count);
            Assert.Equal("서버 정보를 가져오는 중입니다.", CyleDor.MesssagingBox.message[CyleDor.MesssagingBox.MM_UPDATOR_LOADSERVINFO]);
            // The first entry's stored bytes differ from the UTF-8 bytes of its text, so b does
            // not hold the texts in plain form.
            Assert.NotEqual(System.Text.Encoding.UTF8.GetBytes(CyleDor.MesssagingBox.message[0]), CyleDor.MesssagingBox.b[0]);
        }
    }
}
