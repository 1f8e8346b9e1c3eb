/*
 * Keeps every user-facing launcher message as an encrypted byte array, built when the class is
 * first used, and turns them into plain strings only when init runs. Main calls init once at
 * startup, before the main window opens. The MM_ constants are consecutive byte values starting at
 * zero. message keeps the order of b, so message[i] is the text decrypted from b[i].
 */
using CyleDor.MJIO;
using System.Collections.Generic;
using System.Text;

namespace CyleDor {
    public class MesssagingBox {
        /// <summary>
        /// Consecutive values from 0 to 36, one per name, with none repeated.
        /// </summary>
        public const byte
            MM_UPDATOR_ERRORPAGE = 0,
            MM_UPDATOR_ERRORPAGE2 = 1,
            MM_UPDATOR_LOADAPPINFO = 2,
            MM_UPDATOR_FAILUPDATE = 3,
            MM_UPDATOR_SUCCESSUPDATE = 4,
            MM_PATCH_LOAD = 5,
            MM_PATCH_LOADFAIL = 6,
            MM_PATCH_DECODING = 7,
            MM_PATCH_DECODINGFAIL = 8,
            MM_PATCH_BOXINGFAIL = 9,
            MM_PATCH_BOXING = 10,
            MM_PATCH_SUCCESSPATCH = 11,
            MM_LINBIN_LOAD = 12,
            MM_LINBIN_FAIL = 13,
            MM_LINBIN_SUCCESS = 14,
            MM_CONTROL_ERRORPAGE = 15,
            MM_CONTROL_ERRORPAGE2 = 16,
            MM_CONTROL_NEEDPATCH = 17,
            MM_CONTROL_NEEDLINBIN = 18,
            MM_CONTROL_SUCCESS = 19,
            MM_CONNECT_NOT_INITIALIZE = 20,
            MM_CONNECT_MAXCLIENT = 21,
            MM_CONNECT_INVALIDDATA = 22,
            MM_PATH_32 = 23,
            MM_PATH_64 = 24,
            MM_PATH_BASE = 25,
            MM_DW_AGENT = 26,
            MM_DW_HEADER = 27,
            MM_UPDATOR_LOADSERVINFO = 28,
			MM_UPDATOR_COMPLETEDLOAD = 29,
            MM_FASTPING_DOWNLOAD = 30,
            MM_FASTPING_COMPLETED = 31,
            MM_FASTPING_FAIL = 32,
            MM_UPDATOR_DELETECOOKIE = 33,
            MM_PATH_33 = 34,
            MM_PATH_66 = 35,
            MM_PATH_BASE1 = 36;
        /// <summary>
        /// Null until init runs. Each call to init replaces it with a fresh list holding b.Length
        /// strings.
        /// </summary>
        public static List<string> message;
        /// <summary>
        /// Each element is produced by MJCryptor.encrypt in the static field initializer, so the
        /// table itself holds only encrypted bytes. Entries are positional, so inserting one shifts
        /// every later index. Several positions repeat the same text.
        /// </summary>
        public static byte[][] b = {
            MJCryptor.encrypt("업데이트 파일 목록을 가져오는데 실패했습니다!"),
            MJCryptor.encrypt("업데이트 서버에 연결할 수 없습니다!"),
            MJCryptor.encrypt("업데이트 파일 목록을 가져오는 중입니다.."),
            MJCryptor.encrypt("업데이트 파일 목록을 가져오는데 실패했습니다!"),
            MJCryptor.encrypt("업데이트 파일을 가져오는 중입니다.."),
            MJCryptor.encrypt("리니지에 필요한 파일을 확인 중입니다.."),
            MJCryptor.encrypt("리니지에 필요한 파일을 가져오지 못했습니다."),
            MJCryptor.encrypt("리니지에 필요한 파일을 구분 중입니다.."),
            MJCryptor.encrypt("업데이트 파일의 구분에 실패했습니다."),
            MJCryptor.encrypt("파일 적용에 실패했습니다."),
            MJCryptor.encrypt("리니지에 필요한 파일을 적용 중입니다.."),
            MJCryptor.encrypt("성공적으로 파일이 적용되었습니다.."),
            MJCryptor.encrypt("리니지 실행 파일을 실행하지 못했습니다."),
            MJCryptor.encrypt("리니지 실행 파일을 실행하지 못했습니다."),
            MJCryptor.encrypt("리니지 실행 파일을 실행 중입니다.."),
            MJCryptor.encrypt("패치 서버와 통신을 할 수 없습니다.\n\n다시 시도 해주시고, 문제가 지속될 경우\n\n공식 홈페이지로 문의 바랍니다."),
            MJCryptor.encrypt("패치 서버와 통신을 할 수 없습니다.\n\n다시 시도 해주시고, 문제가 지속될 경우\n\n공식 홈페이지로 문의 바랍니다."),
            MJCryptor.encrypt("리니지에 필요한 파일이 최신 버전이 아닙니다.\n\n패치를 시작하시겠습니까?"),
            MJCryptor.encrypt("리니지에 필요한 파일이 최신 버전이 아닙니다.\n\n일부 파일이 손상되었을 수 있습니다.\n\n패치를 시작하시겠습니까?"),
            MJCryptor.encrypt("리니지에 필요한 모든 파일이 최신 버전 입니다.\n\n실행 후 버그가 발생하면\n\n파일을 수동으로 지우고 실행해 주시길 바랍니다."),
            MJCryptor.encrypt("서버가 초기화되지 않았습니다."),
            MJCryptor.encrypt("동시에 접속하는 유저수가 제한을 초과했습니다."),
            MJCryptor.encrypt("서버에 알려지지 않은 P2P 노드가 접속했습니다.\n\n이런 일이 자주 발생한다면, 클라이언트를 재실행해주세요."),
            MJCryptor.encrypt("게임이 설치된 폴더\n\n패치할 폴더\n\n이동하시겠습니까?"),
            MJCryptor.encrypt("게임이 설치된 폴더(64비트 운영체제)\n\n패치할 폴더\n\n이동하시겠습니까?"),
            MJCryptor.encrypt("리니지가 설치된 폴더로 이동하시겠습니까?"),
            MJCryptor.encrypt("파일 Down Agent가 설치되지 않았습니다."),
            MJCryptor.encrypt("Down Agent 헤더가 존재하지 않습니다."),
            MJCryptor.encrypt("서버 정보를 가져오는 중입니다."),
            MJCryptor.encrypt("손상된 파일이 존재하지 않습니다."),
            MJCryptor.encrypt("로컬 파일과 서버 파일의 차이가 심하게 발생했습니다.\n\n새로운 파일을 다운로드합니다."),
            MJCryptor.encrypt("로컬 파일을 갱신할 수 없습니다."),
            MJCryptor.encrypt("리니지가 설치된 폴더 (64비트 운영체제)로 이동하시겠습니까?"),
            MJCryptor.encrypt("리니지가 설치된 폴더 (64비트 운영체제)로 이동하시겠습니까?"),
            MJCryptor.encrypt("리니지가 설치된 폴더로 이동하시겠습니까?")
        };
        /// <summary>
        /// Decrypts b in order with MJCryptor.mDecrypt and reads each result as UTF-8, so encrypt
        /// and mDecrypt must return the same bytes for the text to come back intact. The list is
        /// sized to b.Length up front, so adding the entries does not make it grow.
        /// </summary>
        public static void init() {
            message = new List<string>(b.Length);
            foreach (byte[] bs in b)
                message.Add(Encoding.UTF8.GetString(MJCryptor.mDecrypt(bs)));
        }
    }
}
