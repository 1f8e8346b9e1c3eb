using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace CyleDor.MJIO
{
    /// <summary>
    /// 바이트 기반의 Stream 입니다.
    /// </summary>
    public class MJBinaryReader
    {
        /// <summary>
        /// The whole payload is held in memory and every read advances offset past the bytes it
        /// consumed.
        /// </summary>
        private byte[] buff;
        private int offset;

        /// <summary>
        /// 바이트 스트림을 반환합니다.
        /// </summary>
        /// <param name="data">바이트 스트림</param>
        /// <returns>바이트 스트림</returns>
        public static MJBinaryReader create(byte[] data)
        {
            return new MJBinaryReader(data);
        }




        /// <summary>
        /// Offset이 Length 이상이면 true, 아니면 false 를 반환합니다.
        /// </summary>
        /// <returns>EOF 여부</returns>
        public bool isEndOfStream()
        {
            // Returns true once offset has reached or passed the end, so an empty array is at end
            // from the start.
            return buff.Length <= offset;
        }



        /// <summary>
        /// 파일을 바이트스트림으로 반환합니다.
        /// </summary>
        /// <param name="path">원하는 path</param>
        /// <returns>원하는 데이타 스트림</returns>
        public static MJBinaryReader create(string path)
        {
            FileStream fs = null;
            MJBinaryReader bd = null;

            try
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                // The cast to int limits the files this can load to int.MaxValue bytes.
                int len = (int)fs.Length;
                byte[] bytes = new byte[len];
                fs.Read(bytes, 0, len);
                bd = new MJBinaryReader(bytes);
            }
            catch (Exception e)
            {
                // On any failure the stack trace is shown in a dialog and bd stays null, so
                // callers must check for a null result.
                MessageBox.Show(e.StackTrace);
            }
            finally
            {
                if (fs != null) fs.Close();
            }

            return bd;
        }



        private MJBinaryReader(byte[] data)
        {
            buff = data;
            offset = 0;
        }



        /// <summary>
        /// boolean 값을 읽어냅니다(1 Byte)
        /// </summary>
        /// <returns>boolean 값</returns>
        public bool rBool()
        {
            // Only the byte value 1 reads as true; 0, 2 and any other value read as false.
            return rByte() == 1;
        }



        /// <summary>
        /// Byte 값을 읽어냅니다(1 Byte)
        /// </summary>
        /// <returns>Byte 값</returns>
        public byte rByte()
        {
            // There is no bounds check, so reading past the end throws IndexOutOfRangeException.
            return buff[offset++];
        }



        /// <summary>
        /// Short 값을 읽어냅니다(2 Byte)
        /// </summary>
        /// <returns>Short값</returns>
        public short rShort()
        {
            // BitConverter decodes in the machine's byte order, so the data must have been written
            // in that same order.
            short ret = BitConverter.ToInt16(buff, offset);
            offset += 2;

            return ret;
        }



        /// <summary>
        /// Int 값을 읽어냅니다(4 Byte)
        /// </summary>
        /// <returns>Int 값</returns>
        public int rInt()
        {
            int ret = BitConverter.ToInt32(buff, offset);
            offset += 4;

            return ret;
        }



        /// <summary>
        /// Long 값을 읽어냅니다(8 Byte)
        /// </summary>
        /// <returns>Long 값</returns>
        public long rLong()
        {
            long ret = BitConverter.ToInt64(buff, offset);
            offset += 8;

            return ret;
        }



        /// <summary>
        /// String 값을 읽어냅니다
        /// </summary>
        /// <returns>String 값</returns>
        public string rStr()
        {
            // The string is stored as a 4-byte length followed by that many UTF-8 bytes, and the
            // length counts bytes, not characters; for example, a length of 3 followed by the
            // bytes "abc" yields "abc" and advances offset by 7 in total.
            int strLen = rInt();
            string ret = Encoding.UTF8.GetString(buff, offset, strLen);
            offset += strLen;

            return ret;
        }



        /// <summary>
        /// 색상값을 읽어냅니다(4 Byte)
        /// </summary>
        /// <returns>색상값</returns>
        public Color rColor()
        {
            // Color.FromArgb(int) treats the value as 0xAARRGGBB, with alpha in the high byte.
            int color = rInt();
            return Color.FromArgb(color);
        }



        /// <summary>
        /// Float 값을 읽어냅니다(4 Byte)
        /// </summary>
        /// <returns>Float 값</returns>
        public float rFloat()
        {
            float ret = BitConverter.ToSingle(buff, offset);
            offset += 4;

            return ret;
        }
    }
}
